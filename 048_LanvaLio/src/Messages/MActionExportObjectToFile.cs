/*
 * Holds the format, output folder, object expression and binary kind for a file export step as a
 * JSON-serializable message. Its two nested enums are written to JSON as the strings given in
 * their EnumMember attributes. Both enum properties are nullable and get no default, so an
 * instance may carry neither choice.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Runtime.Serialization;

namespace LanvaLio.Messages
{
	[Serializable]
	public class MActionExportObjectToFile : MAction
	{
		public MActionExportObjectToFile()
		{
			InitializeSpecificFields();
		}

		public MActionExportObjectToFile(MActionExportObjectToFile toCopy)
			: base(toCopy)
		{
			ExportFormat = toCopy.ExportFormat;
			OutputFolder = toCopy.OutputFolder;
			ObjectExpression = toCopy.ObjectExpression;
			BinaryType = toCopy.BinaryType;
		}

		/// <summary>
		/// StringEnumConverter reads the EnumMember values, so Xml serializes as "XML" and Json as
		/// "JSON" rather than as 0 and 1.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverter))]
		public enum ExportFormatEnum
		{
			[EnumMember(Value = "XML")]
			Xml,
			[EnumMember(Value = "JSON")]
			Json
		}

		[JsonProperty(PropertyName = "exportFormat")]
		public ExportFormatEnum? ExportFormat { get; set; }
		
		[JsonProperty(PropertyName = "outputFolder")]
		public string OutputFolder { get; set; }
		
		[JsonProperty(PropertyName = "objectExpression")]
		public string ObjectExpression { get; set; }

		[JsonConverter(typeof(StringEnumConverter))]
		public enum BinaryTypeEnum
		{
			[EnumMember(Value = "SOURCE_FILE")]
			SourceFile,
			[EnumMember(Value = "RENDITION_FILE")]
			RenditionFile
		}

		[JsonProperty(PropertyName = "binaryType")]
		public BinaryTypeEnum? BinaryType { get; set; }

		public override void Initialize()
		{
			base.Initialize();
			InitializeSpecificFields();
		}

		private void InitializeSpecificFields()
		{
		}
	}
}
