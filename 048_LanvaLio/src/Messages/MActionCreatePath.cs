using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
  /// <summary>
  /// Summary of MActionCreatePath.
  /// </summary>
  [Serializable]
  public class MActionCreatePath : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionCreatePath()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionCreatePath"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionCreatePath(MActionCreatePath toCopy) : base(toCopy)
    {
      // Create full copy here
      // Container
      this.ObjectType = ((toCopy.ObjectType != null) ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null);
      // Primitive
      this.RootType = toCopy.RootType;
      // Container
      this.FixedRoot = ((toCopy.FixedRoot != null) ? (MCode)Activator.CreateInstance(toCopy.FixedRoot.GetType(), toCopy.FixedRoot) : null);
      // Primitive
      this.RootExpression = toCopy.RootExpression;
      // Primitive
      this.PathExpression = toCopy.PathExpression;
      // Primitive
      this.ResultVariableName = toCopy.ResultVariableName;
      // Primitive
      this.LastPathElementName = toCopy.LastPathElementName;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The object type to use for the new path element.
    /// </summary>
    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType
    {
      // Every path element that is created uses this object type.
      get;
      set;
    }

    /// <summary>
    /// Specifies the origin type of the new path element.
    /// </summary>
    [JsonProperty(PropertyName = "rootType")]
    public Enums.EActionCreatePathRootType RootType
    {
      // Not nullable. RootType decides whether FixedRoot or RootExpression gives the start of the
      // path.
      get;
      set;
    }

    /// <summary>
    /// Specfifies the origin object code of the new path element, if fixed.
    /// </summary>
    [JsonProperty(PropertyName = "fixedRoot")]
    public MCode FixedRoot
    {
      // Used only when RootType selects a fixed root.
      get;
      set;
    }

    /// <summary>
    /// Specifies the origin object code expression of the new path element, if type is
    /// specified.
    /// </summary>
    [JsonProperty(PropertyName = "rootExpression")]
    public string RootExpression
    {
      // Used only when RootType selects an expression root.
      get;
      set;
    }

    /// <summary>
    /// Specifies relative path from origin to create - <code>Path1/Path2/Path3</code>.
    /// </summary>
    [JsonProperty(PropertyName = "pathExpression")]
    public string PathExpression
    {
      // Segments are separated by "/". For example, "A/B/C" creates up to three nested elements
      // under the root.
      get;
      set;
    }

    /// <summary>
    /// Name of the variable set the return value of the execution will be assigned to.
    /// Return value: Code refernce of the created path element as string.
    /// </summary>
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName
    {
      // Receives the code of the created element, as a string. Going by the summary, this is the
      // last element of the path.
      get;
      set;
    }

    /// <summary>
    /// Optional name for the last element in the path - this allows to specify a name 
    /// different from the target path - but allowing to use a different one for linking a 
    /// single item instead of multiple nested elements
    /// </summary>
    [JsonProperty(PropertyName = "lastPathElementName")]
    public string LastPathElementName
    {
      // Optional. When set, the last element uses this name instead of the final segment of
      // PathExpression. For example, with "A/B/C" and the name "X", the last element is X.
      get;
      set;
    }
    #endregion

    #region Generic Object Methods

    /// <summary>
    /// This function initializes all members.
    /// </summary>
    public override void Initialize()
    {
      // Initialize base members
      base.Initialize();

      // Initialize members
      this.InitializeSpecificFields();
    }

    #endregion

    #region Private Methods

    /// <summary>
    /// No defaults. Every field starts as null, and RootType starts at the enum's zero value.
    /// </summary>
    private void InitializeSpecificFields()
    {

    }
    #endregion
  }
}
