/*
 * Groups the four settings blocks for the IDRS16 engine into one JSON message. The condition block
 * is the same MRenditionSettingsPdfCondition type as in the IDRS15 message, while preprocessing,
 * OCR and output use IDRS16 types. All four blocks start null.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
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
		/// Deep-copies each block the same way as the IDRS15 message: Activator.CreateInstance on
		/// the block's runtime type, with the block as the argument. Each block type therefore
		/// needs a public constructor that takes one instance of itself, or the call throws
		/// MissingMethodException. Null blocks stay null.
		/// </summary>
		public MRenditionSettingsIDRS16(MRenditionSettingsIDRS16 toCopy)
		{
			ConditionSettings = (MRenditionSettingsPdfCondition)((toCopy.ConditionSettings != null) ? Activator.CreateInstance(toCopy.ConditionSettings.GetType(), toCopy.ConditionSettings) : null);
			PreProcessSettings = (MRenditionSettingsIDRS16PreProcess)((toCopy.PreProcessSettings != null) ? Activator.CreateInstance(toCopy.PreProcessSettings.GetType(), toCopy.PreProcessSettings) : null);
			OcrSettings = (MRenditionSettingsIDRS16Ocr)((toCopy.OcrSettings != null) ? Activator.CreateInstance(toCopy.OcrSettings.GetType(), toCopy.OcrSettings) : null);
			OutputSettings = (MRenditionSettingsIDRS16Output)((toCopy.OutputSettings != null) ? Activator.CreateInstance(toCopy.OutputSettings.GetType(), toCopy.OutputSettings) : null);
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
