/*
 * Groups a PDF condition block and an OCR block into one JSON message. Both blocks stay null after
 * the default constructor or Initialize, because InitializeSpecificFields sets nothing, so callers
 * must create them before reading their fields.
 */
using System;

using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
namespace TorroVan.Messages
{
	#pragma warning disable CS0067, CS1591

	#region Using directives


	#endregion

	/// <summary>
	/// Model representing Tesseract settings
	/// </summary>
	[Serializable]
	public class MRenditionSettingsTesseract : IMessage
	{
		[JsonProperty(PropertyName = "conditionSettings")]
		
		public MRenditionSettingsPdfCondition ConditionSettings;

		[JsonProperty(PropertyName = "ocrSettings")]
		
		public MRenditionSettingsTesseractOcr OcrSettings;

		#region Constructors

		public MRenditionSettingsTesseract()
		{
			InitializeSpecificFields();
		}
		
		public MRenditionSettingsTesseract(MRenditionSettingsTesseract toCopy)
		{
 			// Each block is cloned through the public constructor of its runtime type that takes
 			// the source object, so subclasses keep their type. A null block stays null in the
 			// copy.
 			ConditionSettings = toCopy.ConditionSettings != null ? (MRenditionSettingsPdfCondition)Activator.CreateInstance(toCopy.ConditionSettings.GetType(), toCopy.ConditionSettings): null; 

 			OcrSettings = toCopy.OcrSettings != null ? (MRenditionSettingsTesseractOcr)Activator.CreateInstance(toCopy.OcrSettings.GetType(), toCopy.OcrSettings): null; 
		}

		#endregion

		#region Methods
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
		} 
		#endregion
	}
}
