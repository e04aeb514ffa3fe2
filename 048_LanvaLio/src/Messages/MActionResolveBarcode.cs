/*
 * Holds the inputs and outputs of a barcode-resolving step as a JSON-serializable message. Inputs
 * are an image-analysis flag, a barcode text expression and a group of binary-content settings:
 * mode, base, expression, MIME type expression and rendition options. Outputs are three variable
 * names for the barcode, object and version ids. Within this class only the mode gets a default,
 * applied by both the parameterless constructor and Initialize.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionResolveBarcode : MAction
	{
		public MActionResolveBarcode()
		{
			InitializeSpecificFields();
		}

		public MActionResolveBarcode(MActionResolveBarcode toCopy)
			: base(toCopy)
		{
			UseImageAnalysis = toCopy.UseImageAnalysis;
			BarcodeTextExpression = toCopy.BarcodeTextExpression;
			BinaryContentExpressionMode = toCopy.BinaryContentExpressionMode;
			BinaryContentExpressionBase = toCopy.BinaryContentExpressionBase;
			BinaryContentExpression = toCopy.BinaryContentExpression;
			BinaryContentMimeTypeExpression = toCopy.BinaryContentMimeTypeExpression;
			// Recreated through its runtime type's one-argument constructor, so the copy owns a
			// separate rendition options instance. A null value stays null, and a type lacking
			// that constructor makes Activator throw.
			BinaryContentRenditionOptions = toCopy.BinaryContentRenditionOptions != null ? System.Activator.CreateInstance(toCopy.BinaryContentRenditionOptions.GetType(), new Object[] { toCopy.BinaryContentRenditionOptions }) as MRenditionOptions : null;
			ResultVariableBarcodeId = toCopy.ResultVariableBarcodeId;
			ResultVariableObjectId = toCopy.ResultVariableObjectId;
			ResultVariableVersionId = toCopy.ResultVariableVersionId;
		}

		[JsonProperty(PropertyName = "useImageAnalysis")]
		public bool UseImageAnalysis { get; set; }
		
		[JsonProperty(PropertyName = "barcodeTextExpression")]
		public string BarcodeTextExpression { get; set; }
		
		[JsonProperty(PropertyName = "binaryContentExpressionMode")]
		public EActionBinaryContentExpressionMode BinaryContentExpressionMode { get; set; }
		
		[JsonProperty(PropertyName = "binaryContentExpressionBase")]
		public string BinaryContentExpressionBase { get; set; }
		
		[JsonProperty(PropertyName = "binaryContentExpression")]
		public string BinaryContentExpression { get; set; }
		
		[JsonProperty(PropertyName = "binaryContentMimeTypeExpression")]
		public string BinaryContentMimeTypeExpression { get; set; }
		
		[JsonProperty(PropertyName = "binaryContentRenditionOptions")]
		public MRenditionOptions BinaryContentRenditionOptions { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableBarcodeId")]
		public string ResultVariableBarcodeId { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableObjectId")]
		public string ResultVariableObjectId { get; set; }
		
		[JsonProperty(PropertyName = "resultVariableVersionId")]
		public string ResultVariableVersionId { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
			// RelativeBatch is the starting mode; the copy constructor does not reapply it.
			BinaryContentExpressionMode = EActionBinaryContentExpressionMode.RelativeBatch;
		}
	}
}
