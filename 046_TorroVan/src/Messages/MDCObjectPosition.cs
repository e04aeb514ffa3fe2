using System;
using Newtonsoft.Json;

#pragma warning disable CS0108
#pragma warning disable CS1591

namespace TorroVan.Messages {
  [Serializable]
  public class MDCObjectPosition: TorroVan.LowLevel.IMessage {
    [JsonProperty(PropertyName = "reference")]
    public MCode Reference;
    /// <summary>
    /// Position status. If no position is specified, the value "LC" (Last Child Of) is used.
    /// </summary>
    [JsonProperty(PropertyName = "position")]
    public string Position;
    /// <summary>
    /// Position rank in the relative direction.
    /// </summary>
    [JsonProperty(PropertyName = "order")]
    public int? Order;

    #region Life cycle
    //Constructor
    public MDCObjectPosition() {
      InitializeSpecificFields();
    }

    //Copy constructor
    public MDCObjectPosition(MDCObjectPosition toCopy) {
      Reference = toCopy.Reference != null ? (MCode)Activator.CreateInstance(toCopy.Reference.GetType(), toCopy.Reference) : null;
      Position = toCopy.Position;
      // A null Order means no rank was given.
      Order = toCopy.Order;
    }

    /// <summary>
    /// Perform lazy initialization.
    /// </summary>
    public virtual void Initialize() {
      InitializeSpecificFields();
    }
    /// <summary>
    /// A new or re-initialized position defaults to last child of the reference. The copy
    /// constructor keeps the source value, null included.
    /// </summary>
    private void InitializeSpecificFields() {
      Position = POSITION_LAST_CHILD_OF;
    }
    #endregion

    /// <summary>
    /// Position = first child of reference
    /// </summary>
    public static readonly string POSITION_FIRST_CHILD_OF = "FC";
    /// <summary>
    /// Position = last child of reference
    /// </summary>
    public static readonly string POSITION_LAST_CHILD_OF = "LC";
    /// <summary>
    /// Position = before sibling
    /// </summary>
    public static readonly string POSITION_BEFORE_SIBLING = "BS";
    /// <summary>
    /// Position = after sibling
    /// </summary>
    public static readonly string POSITION_AFTER_SIBLING = "AS";
    /// <summary>
    /// Position = label sorted child of reference
    /// </summary>
    public static readonly string POSITION_LABEL_SORTED_CHILD_OF = "LS";
    /// <summary>
    /// Position = internal order
    /// </summary>
    public static readonly string POSITION_INTERNAL_ORDER = "IO";

    /// <summary>
    /// Lists every accepted Position value; add any new position constant here too.
    /// </summary>
    public static readonly string[] ALL_POSITION = { POSITION_FIRST_CHILD_OF, POSITION_LAST_CHILD_OF, POSITION_BEFORE_SIBLING, POSITION_AFTER_SIBLING, POSITION_LABEL_SORTED_CHILD_OF, POSITION_INTERNAL_ORDER };
  }
}
