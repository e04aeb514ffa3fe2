using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	/// <summary>
	/// Same layout as the IDRS15 settings but typed to the IDRS16 parts, so the two versions' parts
	/// are not interchangeable.
	/// </summary>
	[Serializable]
	public class MRenditionSettingsIDRS16 : IMessage
	{
		[JsonProperty(PropertyName = "conditionSettings")]
		public MRenditionSettingsPdfCondition ConditionSettings;

		[JsonProperty(PropertyName = "preProcessSettings")]
		public MRenditionSettingsIDRS16PreProcess PreProcessSettings;

		[JsonProperty(PropertyName = "ocrSettings")]
		public MRenditionSettingsIDRS16Ocr OcrSettings;

		[JsonProperty(PropertyName = "outputSettings")]
		public MRenditionSettingsIDRS16Output OutputSettings;

		public MRenditionSettingsIDRS16()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Deep copy; each non-null part is rebuilt via its runtime type's copy constructor and
		/// null parts stay null.
		/// </summary>
		public MRenditionSettingsIDRS16(MRenditionSettingsIDRS16 toCopy)
		{
			ConditionSettings = (MRenditionSettingsPdfCondition)((object)((toCopy.ConditionSettings != null) ? Activator.CreateInstance(toCopy.ConditionSettings.GetType(), (object)toCopy.ConditionSettings) : null));
			PreProcessSettings = (MRenditionSettingsIDRS16PreProcess)((object)((toCopy.PreProcessSettings != null) ? Activator.CreateInstance(toCopy.PreProcessSettings.GetType(), (object)toCopy.PreProcessSettings) : null));
			OcrSettings = (MRenditionSettingsIDRS16Ocr)((object)((toCopy.OcrSettings != null) ? Activator.CreateInstance(toCopy.OcrSettings.GetType(), (object)toCopy.OcrSettings) : null));
			OutputSettings = (MRenditionSettingsIDRS16Output)((object)((toCopy.OutputSettings != null) ? Activator.CreateInstance(toCopy.OutputSettings.GetType(), (object)toCopy.OutputSettings) : null));
		}

		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
