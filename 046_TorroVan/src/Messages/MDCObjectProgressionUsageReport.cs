using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectProgressionUsageReport: MDCObjectUsageReport {
    [JsonProperty(PropertyName = "displayMode")]
    public string DisplayMode;

    #region Life cycle
    //Constructor
    public MDCObjectProgressionUsageReport() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectProgressionUsageReport(MDCObjectProgressionUsageReport toCopy) : base(toCopy) {
      // Base report fields are copied by the base constructor first.
      DisplayMode = toCopy.DisplayMode;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }
    private void InitializeSpecificFields() { /* Nothing */ }
    #endregion

    /// <summary>
    /// Display mode daily
    /// </summary>
    public static readonly string DISPLAYMODE_DAILY = "D";
    /// <summary>
    /// Display mode weekly
    /// </summary>
    public static readonly string DISPLAYMODE_WEEKLY = "W";
    /// <summary>
    /// Display mode monthly
    /// </summary>
    public static readonly string DISPLAYMODE_MONTHLY = "M";
    /// <summary>
    /// Display mode yearly
    /// </summary>
    public static readonly string DISPLAYMODE_YEARLY = "Y";

    /// <summary>
    /// Lists every accepted DisplayMode value; keep it in step with the constants above.
    /// </summary>
    public static readonly string[] ALL_DISPLAYMODE = { DISPLAYMODE_DAILY, DISPLAYMODE_WEEKLY, DISPLAYMODE_MONTHLY, DISPLAYMODE_YEARLY };
  }
}
