/*
 * Holds rendition settings: localized labels and descriptions, a mode string, a list of engine
 * mappings and one optional settings object per engine. Mode defaults to MODE_ADD on construction
 * and on Initialize; the lists start empty and every engine settings object starts null.
 * MRenditionSettingsCreateData extends it with a code.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable]
	/// <summary>Repräsentation der RenditionSettings.</summary>
	public class MRenditionSettingsData : IMessage
	{
		public MRenditionSettingsData()
		{
			InitializeSpecificFields();
		}
		public MRenditionSettingsData(MRenditionSettingsData toCopy)
		{
            // The three lists are copied into new List instances, so the copy can gain or lose
            // entries without touching the source, but the entries are not rebuilt through copy
            // constructors; a null list on the source throws ArgumentNullException.
            Labels = new List<MLocalizedLabel>(toCopy.Labels);
            Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            Mode = toCopy.Mode;
            EngineMappings = new List<MRenditionSettingsEngineMapping>(toCopy.EngineMappings);
            // Each engine settings object is cloned separately through the constructor of its
            // runtime type that takes the source, and a null one stays null, so a copy holding
            // only some engines keeps the rest null.
            Idrs15Settings = toCopy.Idrs15Settings != null ? (MRenditionSettingsIDRS15)Activator.CreateInstance(toCopy.Idrs15Settings.GetType(), toCopy.Idrs15Settings) : null;
            Idrs16Settings = toCopy.Idrs16Settings != null ? (MRenditionSettingsIDRS16)Activator.CreateInstance(toCopy.Idrs16Settings.GetType(), toCopy.Idrs16Settings) : null;
            TesseractSettings = toCopy.TesseractSettings != null ? (MRenditionSettingsTesseract)Activator.CreateInstance(toCopy.TesseractSettings.GetType(), toCopy.TesseractSettings) : null;
            MsOfficeSettings = toCopy.MsOfficeSettings != null ? (MRenditionSettingsMsOffice)Activator.CreateInstance(toCopy.MsOfficeSettings.GetType(), toCopy.MsOfficeSettings) : null;
            NeeviaSettings = toCopy.NeeviaSettings != null ? (MRenditionSettingsNeevia)Activator.CreateInstance(toCopy.NeeviaSettings.GetType(), toCopy.NeeviaSettings) : null;
            LibreOfficeSettings = toCopy.LibreOfficeSettings != null ? (MRenditionSettingsLibreOffice)Activator.CreateInstance(toCopy.LibreOfficeSettings.GetType(), toCopy.LibreOfficeSettings) : null;
            TextEngineSettings = toCopy.TextEngineSettings != null ? (MRenditionSettingsTextEngine)Activator.CreateInstance(toCopy.TextEngineSettings.GetType(), toCopy.TextEngineSettings) : null;
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		     // Sets Mode alone; labels, descriptions, mappings and engine settings keep their
		     // current contents when Initialize is called.
		     Mode = MODE_ADD;
		}
		public static readonly string MODE_ADD = "A";
		public static readonly string MODE_REPLACE = "R";

		/// <summary>
		/// Lists the two mode strings, MODE_ADD first; Mode is a plain string and nothing here
		/// checks it against this array.
		/// </summary>
		public static readonly string[] ALL_MODE = { MODE_ADD, MODE_REPLACE };

		[JsonProperty(PropertyName = "labels")]
		public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

		[JsonProperty(PropertyName = "descriptions")]
		public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

		[JsonProperty(PropertyName = "mode")]
		public string Mode;

		[JsonProperty(PropertyName = "engineMappings")]
		public IList<MRenditionSettingsEngineMapping> EngineMappings = new List<MRenditionSettingsEngineMapping>();

		[JsonProperty(PropertyName = "idrs15Settings")]
		public MRenditionSettingsIDRS15 Idrs15Settings;

		[JsonProperty(PropertyName = "idrs16Settings")]
		public MRenditionSettingsIDRS16 Idrs16Settings;

		[JsonProperty(PropertyName = "tesseractSettings")]
		public MRenditionSettingsTesseract TesseractSettings;

		[JsonProperty(PropertyName = "msOfficeSettings")]
		public MRenditionSettingsMsOffice MsOfficeSettings;

		[JsonProperty(PropertyName = "neeviaSettings")]
		public MRenditionSettingsNeevia NeeviaSettings;

		[JsonProperty(PropertyName = "libreOfficeSettings")]
		public MRenditionSettingsLibreOffice LibreOfficeSettings;

		[JsonProperty(PropertyName = "textEngineSettings")]
		public MRenditionSettingsTextEngine TextEngineSettings;
	}
}
