/*
 * Holds the language of one presentation entry for a unit settings record;
 * MMobileCaptureUnitSettings keeps a list of these. The non-nullable Id reads 0 when not set,
 * while Language stays null.
 */
using Newtonsoft.Json;
using System;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureUnitPresentationSettings
	/// </summary>
    [Serializable]
    public class MMobileCaptureUnitPresentationSettings: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureUnitPresentationSettings() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureUnitPresentationSettings(MMobileCaptureUnitPresentationSettings toCopy)
		{
			// Both fields are value types, so these assignments fully separate the copy from the
			// source.
			Id = toCopy.Id;
			Language = toCopy.Language;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// id
		/// </summary>
		[JsonProperty(PropertyName = "id")]
		public long Id { get; set; }

		/// <summary>
		/// language
		/// </summary>
		[JsonProperty(PropertyName = "language")]
		public ELanguage? Language { get; set; }
		#endregion Properties

		#region Initialize

		/// <summary>
		/// Initialize message
		/// </summary>
		public virtual void Initialize()
		{
            InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}

		#endregion Initialize
	}
}
