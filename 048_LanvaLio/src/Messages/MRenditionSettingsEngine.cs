using System;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Holds the engine used in conversions
	/// </summary>
	[Serializable]
	public class MRenditionSettingsEngine : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionSettingsEngine" /> class.
		/// </summary>
		public MRenditionSettingsEngine()
		{
			// There is no default, so Engine starts at the enum's zero value.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionSettingsEngine" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionSettingsEngine(MRenditionSettingsEngine toCopy)
		{
			// Engine is an enum, so it is copied by value.
			Engine = toCopy.Engine;
		}

        /// <summary>
        /// File converter engine used for the conversion
        /// </summary>
        [JsonProperty(PropertyName="engine")]
        public ERenditionEngine Engine { get; set; }

        #region private value properties
        #endregion private value properties

	    #region inner classes
	    #endregion inner classes

        #region IMessage Members

        /// <summary>
        /// Reset the instance to standard values
        /// </summary>
        public virtual void Initialize()
		{
			// Resets nothing, so Engine keeps its value.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion IMessage Members

	}
}
