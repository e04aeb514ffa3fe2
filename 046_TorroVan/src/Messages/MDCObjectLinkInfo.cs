/*
 * Extends link creation data with a direction string, whose accepted values are the constants at
 * the end of the class. The copy constructor lets the base copy the target and category codes,
 * then copies the direction.
 */
using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectLinkInfo: MDCObjectLinkCreateData {
    [JsonProperty(PropertyName = "direction")]
    public string Direction;

    #region Life cycle

    //Constructor
    public MDCObjectLinkInfo() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectLinkInfo(MDCObjectLinkInfo toCopy) : base(toCopy) {
      // A string reference copy is enough, since .NET strings cannot be changed.
      Direction = toCopy.Direction;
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

    public static readonly string DIRECTION_OUTGOING = "O";
    public static readonly string DIRECTION_INCOMING = "I";

    /// <summary>
    /// Lists the accepted direction values, with outgoing first and then incoming.
    /// </summary>
    public static readonly string[] ALL_DIRECTION = { DIRECTION_OUTGOING, DIRECTION_INCOMING };
  }
}
