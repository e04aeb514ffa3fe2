/*
 * Holds one language-specific label and description for a document settings entry;
 * MMobileCaptureDocumentSettings keeps a list of these. Id is a non-nullable long, so it reads 0
 * when unset or missing from the JSON. Language is nullable and stays null.
 */
using Newtonsoft.Json;
using System;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// MMobileCaptureDocumentPresentationSettings
	/// </summary>
    [Serializable]
    public class MMobileCaptureDocumentPresentationSettings: IMessage
    {

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public MMobileCaptureDocumentPresentationSettings() : base()
		{
            InitializeSpecificFields();
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		public MMobileCaptureDocumentPresentationSettings(MMobileCaptureDocumentPresentationSettings toCopy)
		{
			// Every property is a value type, an enum or a string, so assigning them field by
			// field gives a copy that shares no mutable state with the source.
			Id = toCopy.Id;
			Language = toCopy.Language;
			SettingsLabel = toCopy.SettingsLabel;
			SettingsDescription = toCopy.SettingsDescription;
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

		/// <summary>
		/// settingsLabel
		/// </summary>
		[JsonProperty(PropertyName = "settingsLabel")]
		public string SettingsLabel { get; set; }

		/// <summary>
		/// settingsDescription
		/// </summary>
		[JsonProperty(PropertyName = "settingsDescription")]
		public string SettingsDescription { get; set; }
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
