/*
 * Describes an export-to-Xtract step as a serializable message. It carries tuning settings for
 * binarization, JPEG and PDF rasterization, plus an export directory, an object expression and a
 * script. InitializeSpecificFields gives the fourteen tuning fields fixed defaults, both from the
 * default constructor and from Initialize. The directory, expression and script fields get no
 * default. The copy constructor copies all seventeen fields by plain assignment, since each one is
 * a string or a nullable value type.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionExportToXtract : MAction {
    /// <summary>
    /// Codes for BinarizationMode; the default is "BA".
    /// </summary>
    public static readonly string BINARIZATIONMODE_BASIC = "BA";
    public static readonly string BINARIZATIONMODE_ADVANCED = "AD";
    public static readonly string[] ALL_BINARIZATIONMODE = new string[] { BINARIZATIONMODE_BASIC, BINARIZATIONMODE_ADVANCED };
    /// <summary>
    /// These codes are mixed-case words. "None" is shared by BINARIZEENGINE_NONE and
    /// BINARIZEDROPOUTMODE_NONE, so the field holding the value decides its meaning.
    /// </summary>
    public static readonly string BINARIZEENGINE_NONE = "None";
    public static readonly string BINARIZEENGINE_FIXED = "Fixed";
    public static readonly string BINARIZEENGINE_AUTOMATIC = "Automatic";
    public static readonly string[] ALL_BINARIZEENGINE = new string[] { BINARIZEENGINE_NONE, BINARIZEENGINE_FIXED, BINARIZEENGINE_AUTOMATIC };
    public static readonly string BINARIZEDROPOUTMODE_NONE = "None";
    public static readonly string BINARIZEDROPOUTMODE_RED = "Red";
    public static readonly string BINARIZEDROPOUTMODE_GREEN = "Green";
    public static readonly string BINARIZEDROPOUTMODE_BLUE = "Blue";
    public static readonly string BINARIZEDROPOUTMODE_GREY = "Grey";
    public static readonly string[] ALL_BINARIZEDROPOUTMODE = new string[] { BINARIZEDROPOUTMODE_NONE, BINARIZEDROPOUTMODE_RED, BINARIZEDROPOUTMODE_GREEN, BINARIZEDROPOUTMODE_BLUE, BINARIZEDROPOUTMODE_GREY };
    /// <summary>
    /// Codes for PdfRasterColor; the default is "Auto".
    /// </summary>
    public static readonly string PDFRASTERCOLOR_AUTO = "Auto";
    public static readonly string PDFRASTERCOLOR_GREYSCALE = "Greyscale";
    public static readonly string PDFRASTERCOLOR_COLOR = "Color";
    public static readonly string[] ALL_PDFRASTERCOLOR = new string[] { PDFRASTERCOLOR_AUTO, PDFRASTERCOLOR_GREYSCALE, PDFRASTERCOLOR_COLOR };
    

    [JsonProperty(PropertyName = "binarizationMode")]
    public string BinarizationMode;
    [JsonProperty(PropertyName = "allowJpeg2000")]
    public bool? AllowJpeg2000; // Nullable
    [JsonProperty(PropertyName = "binarizeEngine")]
    public string BinarizeEngine;
    [JsonProperty(PropertyName = "binarizeSmooth")]
    public int? BinarizeSmooth; // Nullable
    [JsonProperty(PropertyName = "binarizeThreshold")]
    public int? BinarizeThreshold; // Nullable
    [JsonProperty(PropertyName = "binarizeBrightness")]
    public int? BinarizeBrightness; // Nullable
    [JsonProperty(PropertyName = "binarizeContrast")]
    public int? BinarizeContrast; // Nullable
    [JsonProperty(PropertyName = "binarizeDropoutMode")]
    public string BinarizeDropoutMode;
    [JsonProperty(PropertyName = "binarizeDropoutThreshold")]
    public int? BinarizeDropoutThreshold; // Nullable
    [JsonProperty(PropertyName = "binarizeDropoutDelta")]
    public int? BinarizeDropoutDelta; // Nullable
    [JsonProperty(PropertyName = "jpegQuality")]
    public int? JpegQuality; // Nullable
    [JsonProperty(PropertyName = "pdfRasterizeDpiX")]
    public int? PdfRasterizeDpiX; // Nullable
    [JsonProperty(PropertyName = "pdfRasterizeDpiY")]
    public int? PdfRasterizeDpiY; // Nullable
    [JsonProperty(PropertyName = "pdfRasterColor")]
    public string PdfRasterColor;
    /// <summary>
    /// ExportDirectory, ObjectExpression and Script are not set by InitializeSpecificFields, so
    /// they are null on a new instance.
    /// </summary>
    [JsonProperty(PropertyName = "exportDirectory")]
    public string ExportDirectory;
    [JsonProperty(PropertyName = "objectExpression")]
    public string ObjectExpression;
    [JsonProperty(PropertyName = "script")]
    public string Script;


    // Default constructor
    public MActionExportToXtract() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionExportToXtract(MActionExportToXtract toCopy) : base(toCopy) {
      // Strings are immutable and the nullable ints and bools are value types, so this copy shares
      // no mutable state with the source.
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
    /// After the base reset, all fourteen tuning settings return to their defaults, while
    /// ExportDirectory, ObjectExpression and Script keep their current values.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
      // These assignments overwrite any earlier values, so calling Initialize discards tuning
      // changes made before it.
      BinarizationMode = MActionExportToXtract.BINARIZATIONMODE_BASIC;
      AllowJpeg2000 = false;
      BinarizeEngine = MActionExportToXtract.BINARIZEENGINE_AUTOMATIC;
      BinarizeSmooth = 0;
      BinarizeThreshold = 128;
      BinarizeBrightness = 0;
      BinarizeContrast = 40;
      BinarizeDropoutMode = MActionExportToXtract.BINARIZEDROPOUTMODE_NONE;
      BinarizeDropoutThreshold = 20;
      BinarizeDropoutDelta = 20;
      JpegQuality = 3;
      // The X and Y rasterization values start equal at 300; changing one does not change the
      // other.
      PdfRasterizeDpiX = 300;
      PdfRasterizeDpiY = 300;
      PdfRasterColor = MActionExportToXtract.PDFRASTERCOLOR_AUTO;
    }
  }
}
