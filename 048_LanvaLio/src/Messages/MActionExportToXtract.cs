/*
 * Collects binarization, JPEG and PDF rasterization settings, plus the export directory, object
 * expression and script, for an export step as a JSON-serializable message. Apart from the mode,
 * every image setting is nullable, so a value can be absent. InitializeSpecificFields fills them
 * all with defaults, and it runs from both the parameterless constructor and Initialize. The copy
 * constructor takes each of the seventeen properties straight from its source.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionExportToXtract : MAction
	{
		public MActionExportToXtract()
		{
			InitializeSpecificFields();
		}

		/// <summary>
		/// Copies values as they are, nulls included, and does not reapply defaults. A source with
		/// a null setting therefore yields a copy with a null setting.
		/// </summary>
		public MActionExportToXtract(MActionExportToXtract toCopy)
			: base(toCopy)
		{
			BinarizationMode = toCopy.BinarizationMode;
			AllowJpeg2000 = toCopy.AllowJpeg2000;
			BinarizeEngine = toCopy.BinarizeEngine;
			BinarizeSmooth = toCopy.BinarizeSmooth;
			BinarizeThreshold = toCopy.BinarizeThreshold;
			BinarizeBrightness = toCopy.BinarizeBrightness;
			BinarizeContrast = toCopy.BinarizeContrast;
			BinarizeDropoutMode = toCopy.BinarizeDropoutMode;
			BinarizeDropoutThreshold = toCopy.BinarizeDropoutThreshold;
			BinarizeDropoutDelta = toCopy.BinarizeDropoutDelta;
			JpegQuality = toCopy.JpegQuality;
			PdfRasterizeDpiX = toCopy.PdfRasterizeDpiX;
			PdfRasterizeDpiY = toCopy.PdfRasterizeDpiY;
			PdfRasterColor = toCopy.PdfRasterColor;
			ExportDirectory = toCopy.ExportDirectory;
			ObjectExpression = toCopy.ObjectExpression;
			Script = toCopy.Script;
		}

		/// <summary>
		/// This is the one image setting that cannot be null; Basic is set as its default.
		/// </summary>
		[JsonProperty(PropertyName = "binarizationMode")]
		public EActionExportToXtractBinarizationMode BinarizationMode { get; set; }
		
		[JsonProperty(PropertyName = "allowJpeg2000")]
		public bool? AllowJpeg2000 { get; set; }
		
		[JsonProperty(PropertyName = "binarizeEngine")]
		public EActionExportToXtractBinarizeEngine? BinarizeEngine { get; set; }
		
		[JsonProperty(PropertyName = "binarizeSmooth")]
		public int? BinarizeSmooth { get; set; }
		
		[JsonProperty(PropertyName = "binarizeThreshold")]
		public int? BinarizeThreshold { get; set; }
		
		[JsonProperty(PropertyName = "binarizeBrightness")]
		public int? BinarizeBrightness { get; set; }
		
		[JsonProperty(PropertyName = "binarizeContrast")]
		public int? BinarizeContrast { get; set; }
		
		[JsonProperty(PropertyName = "binarizeDropoutMode")]
		public EActionExportToXtractBinarizeDropoutMode? BinarizeDropoutMode { get; set; }
		
		[JsonProperty(PropertyName = "binarizeDropoutThreshold")]
		public int? BinarizeDropoutThreshold { get; set; }
		
		[JsonProperty(PropertyName = "binarizeDropoutDelta")]
		public int? BinarizeDropoutDelta { get; set; }
		
		[JsonProperty(PropertyName = "jpegQuality")]
		public int? JpegQuality { get; set; }
		
		[JsonProperty(PropertyName = "pdfRasterizeDpiX")]
		public int? PdfRasterizeDpiX { get; set; }
		
		[JsonProperty(PropertyName = "pdfRasterizeDpiY")]
		public int? PdfRasterizeDpiY { get; set; }
		
		[JsonProperty(PropertyName = "pdfRasterColor")]
		public EActionExportToXtractPdfRasterColor? PdfRasterColor { get; set; }
		
		[JsonProperty(PropertyName = "exportDirectory")]
		public string ExportDirectory { get; set; }
		
		[JsonProperty(PropertyName = "objectExpression")]
		public string ObjectExpression { get; set; }
		
		[JsonProperty(PropertyName = "script")]
		public string Script { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Sets every image setting but leaves the three strings null until they are assigned.
		/// Newtonsoft.Json builds an instance through the parameterless constructor before applying
		/// the JSON. Keys missing from the input therefore keep these values, while an explicit
		/// null overrides them.
		/// </summary>
		private void InitializeSpecificFields()
		{
			BinarizationMode = EActionExportToXtractBinarizationMode.Basic;
			AllowJpeg2000 = false;
			BinarizeEngine = EActionExportToXtractBinarizeEngine.Automatic;
			BinarizeSmooth = 0;
			// Threshold and contrast start non-zero, while smoothing and brightness start at zero.
			// The numbers are passed on as stored, with no range check here.
			BinarizeThreshold = 128;
			BinarizeBrightness = 0;
			BinarizeContrast = 40;
			BinarizeDropoutMode = EActionExportToXtractBinarizeDropoutMode.None;
			BinarizeDropoutThreshold = 20;
			BinarizeDropoutDelta = 20;
			JpegQuality = 3;
			PdfRasterizeDpiX = 300;
			PdfRasterizeDpiY = 300;
			PdfRasterColor = EActionExportToXtractPdfRasterColor.Auto;
		}
	}
}
