/*
 * Describes a delete-object step as a serializable message, with an object expression, a deletion
 * type code and a reason. InitializeSpecificFields makes logical deletion ("L") the default for
 * both new and reset instances, while the expression and the reason are left untouched.
 */
using System;
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionDeleteObject : MAction {
    /// <summary>
    /// Codes for DeletionType; ALL_DELETIONTYPE lists all three in declaration order.
    /// </summary>
    public static readonly string DELETIONTYPE_LOGICAL_DELETE = "L";
    public static readonly string DELETIONTYPE_DELETE = "D";
    public static readonly string DELETIONTYPE_PRIVILEGE_DELETE = "P";
    public static readonly string[] ALL_DELETIONTYPE = new string[] { DELETIONTYPE_LOGICAL_DELETE, DELETIONTYPE_DELETE, DELETIONTYPE_PRIVILEGE_DELETE };
    

    [JsonProperty(PropertyName = "objectExpression")]
    public string ObjectExpression;
    [JsonProperty(PropertyName = "deletionType")]
    public string DeletionType;
    [JsonProperty(PropertyName = "reason")]
    public string Reason;


    // Default constructor
    public MActionDeleteObject() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionDeleteObject(MActionDeleteObject toCopy) : base(toCopy) {
      ObjectExpression = toCopy.ObjectExpression;
      // Copied as-is; if the source holds null, the copy keeps null instead of falling back to
      // "L".
      DeletionType = toCopy.DeletionType;
      Reason = toCopy.Reason;
    }

    /// <summary>
    /// After the base reset, DeletionType goes back to "L" while ObjectExpression and Reason keep
    /// their values.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
      DeletionType = MActionDeleteObject.DELETIONTYPE_LOGICAL_DELETE;
    }
  }
}
