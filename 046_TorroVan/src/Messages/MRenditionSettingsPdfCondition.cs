/*
 * Holds two flags about ignoring signed PDFs and PDFs with text, as a JSON message. Both are true
 * after the default constructor or Initialize, and the copy constructor copies both from its
 * source.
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
	/// Model representing Pdf Condition Settings
	/// </summary>
	[Serializable]
	public class MRenditionSettingsPdfCondition : IMessage
	{
		/// <summary>
		/// MRenditionSettingsTesseract holds one of these as its ConditionSettings and clones it
		/// through the copy constructor below.
		/// </summary>
		[JsonProperty(PropertyName = "ignoreSignedPdf")]
		
		public bool IgnoreSignedPdf;

		[JsonProperty(PropertyName = "ignoreTxtPdf")]
		
		public bool IgnoreTxtPdf;

		#region Constructors

		public MRenditionSettingsPdfCondition()
		{
			InitializeSpecificFields();
		}
		
		public MRenditionSettingsPdfCondition(MRenditionSettingsPdfCondition toCopy)
		{
			IgnoreSignedPdf = toCopy.IgnoreSignedPdf;
			IgnoreTxtPdf = toCopy.IgnoreTxtPdf;
		}

		#endregion

		#region Methods
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
			IgnoreSignedPdf = true;
			IgnoreTxtPdf = true;

		} 
		#endregion
	}
}
