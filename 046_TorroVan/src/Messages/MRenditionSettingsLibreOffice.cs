/*
 * Holds a PDF format choice as a JSON message. The value is one of ALL_PDFFORMAT, set to
 * PDFFORMAT_PDF by both the default constructor and Initialize, while the copy constructor takes
 * it from its source.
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
	/// Model representing LibreOffice settings
	/// </summary>
	[Serializable]
	public class MRenditionSettingsLibreOffice : IMessage
	{
		/// <summary>
		/// Only the two strings in ALL_PDFFORMAT are named, but nothing here checks the value, so
		/// any string, including null, can arrive through JSON.
		/// </summary>
		[JsonProperty(PropertyName = "pdfFormat")]
		
		public string PdfFormat;
		
		public static readonly string PDFFORMAT_PDF = "PDF";
		public static readonly string PDFFORMAT_PDF_A = "PDFA1A";
		
		public static readonly string[] ALL_PDFFORMAT = new[]
		{
 			PDFFORMAT_PDF,
 			PDFFORMAT_PDF_A
		};
 
		#region Constructors

		public MRenditionSettingsLibreOffice()
		{
			InitializeSpecificFields();
		}
		
		public MRenditionSettingsLibreOffice(MRenditionSettingsLibreOffice toCopy)
		{
			PdfFormat = toCopy.PdfFormat;
		}

		#endregion

		#region Methods
		public virtual void Initialize()
		{
			InitializeSpecificFields();
		}


		private void InitializeSpecificFields()
		{
			PdfFormat = PDFFORMAT_PDF;

		} 
		#endregion
	}
}
