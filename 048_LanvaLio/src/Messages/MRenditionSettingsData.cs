using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using LanvaLio;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message class to convert to JSON when creating rendition settings
	/// </summary>
	[Serializable]
	public class MRenditionSettingsData : IMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionSettingsData" /> class.
		/// </summary>
		public MRenditionSettingsData()
		{
			// A new instance starts with Mode set to Add and with empty lists.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MRenditionSettingsData" /> class.
		/// </summary>
		/// <param name="toCopy">Other object to copy</param>
		public MRenditionSettingsData(MRenditionSettingsData toCopy)
		{
			// Each list is a new list holding the same element references. The source lists must
			// not be null, because the List constructor throws on a null collection.
			Labels = new List<MLocalizedLabel>(toCopy.Labels);
			Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
			Mode = toCopy.Mode;
			EngineMappings = new List<MRenditionSettingsEngineMapping>(toCopy.EngineMappings);
			// Each engine settings object is copied as a new instance of its runtime type. A null
			// value means no settings for that engine and stays null.
			IdrsSettings = toCopy.IdrsSettings == null ? null : (MRenditionSettingsIDRS) Activator.CreateInstance(toCopy.IdrsSettings.GetType(), new object[] { toCopy.IdrsSettings });
			MsOfficeSettings = toCopy.MsOfficeSettings == null ? null : (MRenditionSettingsMsOffice) Activator.CreateInstance(toCopy.MsOfficeSettings.GetType(), new object[] { toCopy.MsOfficeSettings });
			NeeviaSettings = toCopy.NeeviaSettings == null ? null : (MRenditionSettingsNeevia) Activator.CreateInstance(toCopy.NeeviaSettings.GetType(), new object[] { toCopy.NeeviaSettings });
			LibreOfficeSettings = toCopy.LibreOfficeSettings == null ? null : (MRenditionSettingsLibreOffice) Activator.CreateInstance(toCopy.LibreOfficeSettings.GetType(), new object[] { toCopy.LibreOfficeSettings });
			TextEngineSettings = toCopy.TextEngineSettings == null ? null : (MRenditionSettingsTextEngine) Activator.CreateInstance(toCopy.TextEngineSettings.GetType(), new object[] { toCopy.TextEngineSettings });
		}

        /// <summary>
        /// List of labels
        /// </summary>
        [JsonProperty(PropertyName="labels")]
        public IList<MLocalizedLabel> Labels { get; set; } = new List<MLocalizedLabel>();

        /// <summary>
        /// List of descriptions
        /// </summary>
        [JsonProperty(PropertyName="descriptions")]
        public IList<MLocalizedDescription> Descriptions { get; set; } = new List<MLocalizedDescription>();

        /// <summary>
        /// Resolution mode of the rendition settings
        /// </summary>
        [JsonProperty(PropertyName="mode")]
        public ERenditionResolutionMode? Mode { get; set; }

        /// <summary>
        /// List of engine mappings
        /// </summary>
        [JsonProperty(PropertyName="engineMappings")]
        public IList<MRenditionSettingsEngineMapping> EngineMappings { get; set; } = new List<MRenditionSettingsEngineMapping>();

        /// <summary>
        /// Settings for the IDRS and FileConverter engines
        /// </summary>
        [JsonProperty(PropertyName="idrsSettings")]
        public MRenditionSettingsIDRS IdrsSettings { get; set; }

        /// <summary>
        /// Settings for all MsOffice engines
        /// Conversion modules: WORD, EXCEL, POWERPOINT, PUBLISHER,
        /// VISIO, OUTLOOK,  MSPROJECT and MIDASQUERY
        /// </summary>
        [JsonProperty(PropertyName="msOfficeSettings")]
        public MRenditionSettingsMsOffice MsOfficeSettings { get; set; }

        /// <summary>
        /// Settings for Neevia engines
        /// Conversion modules: NEEVIA
        /// </summary>
        [JsonProperty(PropertyName="neeviaSettings")]
        public MRenditionSettingsNeevia NeeviaSettings { get; set; }

        /// <summary>
        /// Settings for the LibreOfficeSetings engines
        /// Conversion module: LIBREOFFICE
        /// </summary>
        [JsonProperty(PropertyName="libreOfficeSettings")]
        public MRenditionSettingsLibreOffice LibreOfficeSettings { get; set; }

        /// <summary>
        /// Contains settings for the TextEngine conversion module
        /// </summary>
        [JsonProperty(PropertyName="textEngineSettings")]
        public MRenditionSettingsTextEngine TextEngineSettings { get; set; }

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
			// Only Mode is reset. The lists and engine settings keep their contents.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Which fields must be set to default values?
		/// </summary>
		private void InitializeSpecificFields()
		{
			// Mode is nullable, but a reset sets it to Add rather than null.
			Mode = ERenditionResolutionMode.Add;
		}

		#endregion IMessage Members

	}
}
