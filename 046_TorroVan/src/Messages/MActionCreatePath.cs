/*
 * Describes a create-path step as a serializable message, with JSON-named fields for the object
 * type, the root settings, the path expression, the result variable name and the last path
 * element's name. InitializeSpecificFields is empty, so the default constructor and Initialize
 * leave every field declared here at null. The copy constructor clones the two MCode fields
 * through their runtime types and copies the strings.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionCreatePath : MAction {
    /// <summary>
    /// Codes for RootType; the field gets no default, so it is null until set.
    /// </summary>
    public static readonly string ROOTTYPE_FIXED_ROOT = "F";
    public static readonly string ROOTTYPE_COMPUTED_ROOT = "C";
    public static readonly string[] ALL_ROOTTYPE = new string[] { ROOTTYPE_FIXED_ROOT, ROOTTYPE_COMPUTED_ROOT };
    

    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType;
    [JsonProperty(PropertyName = "rootType")]
    public string RootType;
    [JsonProperty(PropertyName = "fixedRoot")]
    public MCode FixedRoot;
    [JsonProperty(PropertyName = "rootExpression")]
    public string RootExpression;
    [JsonProperty(PropertyName = "pathExpression")]
    public string PathExpression;
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName;
    [JsonProperty(PropertyName = "lastPathElementName")]
    public string LastPathElementName;


    // Default constructor
    public MActionCreatePath() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionCreatePath(MActionCreatePath toCopy) : base(toCopy) {
      // Each MCode is rebuilt through its own runtime type's copy constructor, so changes to the
      // copy's ObjectType or FixedRoot do not reach the source; null stays null.
      ObjectType = ((toCopy.ObjectType != null) ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }) : null);
      RootType = toCopy.RootType;
      FixedRoot = ((toCopy.FixedRoot != null) ? (MCode)Activator.CreateInstance(toCopy.FixedRoot.GetType(), new object[] { toCopy.FixedRoot }) : null);
      RootExpression = toCopy.RootExpression;
      PathExpression = toCopy.PathExpression;
      ResultVariableName = toCopy.ResultVariableName;
      LastPathElementName = toCopy.LastPathElementName;
    }

    /// <summary>
    /// InitializeSpecificFields assigns nothing, so this resets only base-class state; the seven
    /// fields declared here keep their values.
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
