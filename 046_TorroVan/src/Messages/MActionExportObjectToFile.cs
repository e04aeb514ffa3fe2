/*
 * Describes an export-object-to-file step as a serializable message, with an export format code,
 * an output folder, an object expression and a binary type code. No defaults are applied, so the
 * four fields are null after construction or Initialize until a caller or deserializer sets them.
 * The copy constructor copies the four strings.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionExportObjectToFile : MAction {
    /// <summary>
    /// The format codes are whole uppercase words ("XML", "JSON"), not letters, so ExportFormat
    /// compares against these exact strings.
    /// </summary>
    public static readonly string EXPORTFORMAT_XML = "XML";
    public static readonly string EXPORTFORMAT_JSON = "JSON";
    public static readonly string[] ALL_EXPORTFORMAT = new string[] { EXPORTFORMAT_XML, EXPORTFORMAT_JSON };
    /// <summary>
    /// Codes for BinaryType, listed in ALL_BINARYTYPE.
    /// </summary>
    public static readonly string BINARYTYPE_SOURCE_FILE = "SOURCE_FILE";
    public static readonly string BINARYTYPE_RENDITION_FILE = "RENDITION_FILE";
    public static readonly string[] ALL_BINARYTYPE = new string[] { BINARYTYPE_SOURCE_FILE, BINARYTYPE_RENDITION_FILE };
    

    /// <summary>
    /// No default is set for this field, so code reading it must handle null.
    /// </summary>
    [JsonProperty(PropertyName = "exportFormat")]
    public string ExportFormat;
    [JsonProperty(PropertyName = "outputFolder")]
    public string OutputFolder;
    [JsonProperty(PropertyName = "objectExpression")]
    public string ObjectExpression;
    [JsonProperty(PropertyName = "binaryType")]
    public string BinaryType;


    // Default constructor
    public MActionExportObjectToFile() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionExportObjectToFile(MActionExportObjectToFile toCopy) : base(toCopy) {
      ExportFormat = toCopy.ExportFormat;
      OutputFolder = toCopy.OutputFolder;
      ObjectExpression = toCopy.ObjectExpression;
      BinaryType = toCopy.BinaryType;
    }

    /// <summary>
    /// Only base-class state is reset; the four fields here keep their values.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
    }
  }
}
