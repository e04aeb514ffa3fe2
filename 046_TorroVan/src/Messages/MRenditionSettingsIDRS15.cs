/*
 * Groups the four settings blocks for the IDRS15 engine (PDF condition, preprocessing, OCR and
 * output) into one JSON message. InitializeSpecificFields sets nothing, so a new instance leaves
 * all four blocks null.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
	[Serializable]
	public class MRenditionSettingsIDRS15 : IMessage
	{
		[JsonProperty(PropertyName = "conditionSettings")]
		public MRenditionSettingsPdfCondition ConditionSettings;

		[JsonProperty(PropertyName = "preProcessSettings")]
		public MRenditionSettingsIDRS15PreProcess PreProcessSettings;

		[JsonProperty(PropertyName = "ocrSettings")]
		public MRenditionSettingsIDRS15Ocr OcrSettings;

		[JsonProperty(PropertyName = "outputSettings")]
		public MRenditionSettingsIDRS15Output OutputSettings;

		public MRenditionSettingsIDRS15()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Deep-copies each block with Activator.CreateInstance on the block's runtime type,
		/// passing the block itself, which calls that type's public single-argument copy
		/// constructor. A subclass instance therefore stays its own subclass and a null block stays
		/// null. A type without such a constructor makes this throw MissingMethodException.
		/// </summary>
		public MRenditionSettingsIDRS15(MRenditionSettingsIDRS15 toCopy)
		{
			ConditionSettings = (MRenditionSettingsPdfCondition)((toCopy.ConditionSettings != null) ? Activator.CreateInstance(toCopy.ConditionSettings.GetType(), toCopy.ConditionSettings) : null);
			PreProcessSettings = (MRenditionSettingsIDRS15PreProcess)((toCopy.PreProcessSettings != null) ? Activator.CreateInstance(toCopy.PreProcessSettings.GetType(), toCopy.PreProcessSettings) : null);
			OcrSettings = (MRenditionSettingsIDRS15Ocr)((toCopy.OcrSettings != null) ? Activator.CreateInstance(toCopy.OcrSettings.GetType(), toCopy.OcrSettings) : null);
			OutputSettings = (MRenditionSettingsIDRS15Output)((toCopy.OutputSettings != null) ? Activator.CreateInstance(toCopy.OutputSettings.GetType(), toCopy.OutputSettings) : null);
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
