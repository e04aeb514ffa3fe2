/*
 * Describes one create-object step as a serializable message. Groups of string code constants list
 * the allowed values for its mode fields. The public fields hold the step's settings, many of them
 * as expression strings, under the camelCase JSON names given by JsonProperty. The default
 * constructor and Initialize both finish in InitializeSpecificFields, so a new or reset instance
 * starts with last-child placement, expression retention, and RetVerStarted and RetentionRecursive
 * set to false. The copy constructor skips those defaults and takes every field from the source
 * instead; nested message objects are cloned through their own copy constructors and the
 * descriptions list is copied shallowly.
 */
using System;
using TorroVan.LowLevel;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionCreateObject : MAction {
    /// <summary>
    /// Action modes are stored as short string codes, not an enum, so ActionMode is compared by
    /// string value; for example Array.IndexOf(ALL_ACTIONMODE, "TU") gives 4.
    /// </summary>
    public static readonly string ACTIONMODE_CREATE_OR_UPDATE = "CU";
    /// <summary>
    /// "FC" is also the value of ORDERINPARENT_FIRST_CHILD_OF, so a bare "FC" only has meaning
    /// together with the field that holds it.
    /// </summary>
    public static readonly string ACTIONMODE_FORCE_CREATE = "FC";
    public static readonly string ACTIONMODE_TRY_CREATE = "TC";
    public static readonly string ACTIONMODE_FORCE_UPDATE = "FU";
    public static readonly string ACTIONMODE_TRY_UPDATE = "TU";
    /// <summary>
    /// Static field initializers run in textual order, so each ALL_ array must stay below the
    /// constants it lists; moved above them, it would capture nulls.
    /// </summary>
    public static readonly string[] ALL_ACTIONMODE = new string[] { ACTIONMODE_CREATE_OR_UPDATE, ACTIONMODE_FORCE_CREATE, ACTIONMODE_TRY_CREATE, ACTIONMODE_FORCE_UPDATE, ACTIONMODE_TRY_UPDATE };
    /// <summary>
    /// Codes for OrderInParent; InitializeSpecificFields picks "LC" as the default.
    /// </summary>
    public static readonly string ORDERINPARENT_FIRST_CHILD_OF = "FC";
    public static readonly string ORDERINPARENT_LAST_CHILD_OF = "LC";
    public static readonly string ORDERINPARENT_LABEL_SORTED_CHILD_OF = "LS";
    public static readonly string[] ALL_ORDERINPARENT = new string[] { ORDERINPARENT_FIRST_CHILD_OF, ORDERINPARENT_LAST_CHILD_OF, ORDERINPARENT_LABEL_SORTED_CHILD_OF };
    /// <summary>
    /// These codes differ only by letter case ("m" against "M"), so any comparison against them
    /// must be ordinal and case-sensitive.
    /// </summary>
    public static readonly string BINARYCONTENTMODE_ADD_CHILDREN = "c";
    public static readonly string BINARYCONTENTMODE_MINOR = "m";
    public static readonly string BINARYCONTENTMODE_MAJOR = "M";
    public static readonly string BINARYCONTENTMODE_TRANSLATION = "T";
    public static readonly string[] ALL_BINARYCONTENTMODE = new string[] { BINARYCONTENTMODE_ADD_CHILDREN, BINARYCONTENTMODE_MINOR, BINARYCONTENTMODE_MAJOR, BINARYCONTENTMODE_TRANSLATION };
    /// <summary>
    /// Codes for BinaryContentExpressionMode; no default is set for that field, so it stays null
    /// until assigned or deserialized.
    /// </summary>
    public static readonly string BINARYCONTENTEXPRESSIONMODE_RELATIVE_BATCH = "R";
    public static readonly string BINARYCONTENTEXPRESSIONMODE_RELATIVE_BASE = "B";
    public static readonly string BINARYCONTENTEXPRESSIONMODE_ABSOLUTE = "A";
    public static readonly string[] ALL_BINARYCONTENTEXPRESSIONMODE = new string[] { BINARYCONTENTEXPRESSIONMODE_RELATIVE_BATCH, BINARYCONTENTEXPRESSIONMODE_RELATIVE_BASE, BINARYCONTENTEXPRESSIONMODE_ABSOLUTE };
    public static readonly string HASHALGO1_CRC32 = "CRC32";
    public static readonly string HASHALGO1_MD5 = "MD5";
    public static readonly string HASHALGO1_SHA_2_224 = "SHA_2_224";
    public static readonly string HASHALGO1_SHA_2_256 = "SHA_2_256";
    public static readonly string HASHALGO1_SHA_2_384 = "SHA_2_384";
    public static readonly string HASHALGO1_SHA_2_512 = "SHA_2_512";
    public static readonly string HASHALGO1_SHA_3_224 = "SHA_3_224";
    public static readonly string HASHALGO1_SHA_3_256 = "SHA_3_256";
    public static readonly string HASHALGO1_SHA_3_384 = "SHA_3_384";
    public static readonly string HASHALGO1_SHA_3_512 = "SHA_3_512";
    public static readonly string HASHALGO1_RIPEMD_320 = "RIPEMD_320";
    public static readonly string HASHALGO1_WHIRLPOOL = "WHIRLPOOL";
    /// <summary>
    /// Twelve entries, in the order declared above; HashAlgo1 is meant to hold one of them.
    /// </summary>
    public static readonly string[] ALL_HASHALGO1 = new string[] { HASHALGO1_CRC32, HASHALGO1_MD5, HASHALGO1_SHA_2_224, HASHALGO1_SHA_2_256, HASHALGO1_SHA_2_384, HASHALGO1_SHA_2_512, HASHALGO1_SHA_3_224, HASHALGO1_SHA_3_256, HASHALGO1_SHA_3_384, HASHALGO1_SHA_3_512, HASHALGO1_RIPEMD_320, HASHALGO1_WHIRLPOOL };
    /// <summary>
    /// Same twelve strings as the HASHALGO1 set, so a value from either set compares equal to its
    /// counterpart in the other; each set belongs to its own hash field.
    /// </summary>
    public static readonly string HASHALGO2_CRC32 = "CRC32";
    public static readonly string HASHALGO2_MD5 = "MD5";
    public static readonly string HASHALGO2_SHA_2_224 = "SHA_2_224";
    public static readonly string HASHALGO2_SHA_2_256 = "SHA_2_256";
    public static readonly string HASHALGO2_SHA_2_384 = "SHA_2_384";
    public static readonly string HASHALGO2_SHA_2_512 = "SHA_2_512";
    public static readonly string HASHALGO2_SHA_3_224 = "SHA_3_224";
    public static readonly string HASHALGO2_SHA_3_256 = "SHA_3_256";
    public static readonly string HASHALGO2_SHA_3_384 = "SHA_3_384";
    public static readonly string HASHALGO2_SHA_3_512 = "SHA_3_512";
    public static readonly string HASHALGO2_RIPEMD_320 = "RIPEMD_320";
    public static readonly string HASHALGO2_WHIRLPOOL = "WHIRLPOOL";
    public static readonly string[] ALL_HASHALGO2 = new string[] { HASHALGO2_CRC32, HASHALGO2_MD5, HASHALGO2_SHA_2_224, HASHALGO2_SHA_2_256, HASHALGO2_SHA_2_384, HASHALGO2_SHA_2_512, HASHALGO2_SHA_3_224, HASHALGO2_SHA_3_256, HASHALGO2_SHA_3_384, HASHALGO2_SHA_3_512, HASHALGO2_RIPEMD_320, HASHALGO2_WHIRLPOOL };
    /// <summary>
    /// Codes for RetentionType; the default is "E" (RETENTIONTYPE_EXPRESSION).
    /// </summary>
    public static readonly string RETENTIONTYPE_FIXED = "F";
    public static readonly string RETENTIONTYPE_EXPRESSION = "E";
    public static readonly string[] ALL_RETENTIONTYPE = new string[] { RETENTIONTYPE_FIXED, RETENTIONTYPE_EXPRESSION };
    

    /// <summary>
    /// Receives no default, so it is null after construction or Initialize unless a deserializer or
    /// caller fills it.
    /// </summary>
    [JsonProperty(PropertyName = "actionMode")]
    public string ActionMode;
    [JsonProperty(PropertyName = "objectCodeExpression")]
    public string ObjectCodeExpression;
    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType;
    [JsonProperty(PropertyName = "parentExpression")]
    public string ParentExpression;
    [JsonProperty(PropertyName = "orderInParent")]
    public string OrderInParent;
    [JsonProperty(PropertyName = "descriptionsExpression")]
    public IList<MLocalizedString> DescriptionsExpression = new List<MLocalizedString>();
    [JsonProperty(PropertyName = "cardExpression")]
    public MIndexCard CardExpression;
    [JsonProperty(PropertyName = "binaryContentMode")]
    public string BinaryContentMode;
    [JsonProperty(PropertyName = "binaryContentObjectType")]
    public MCode BinaryContentObjectType;
    [JsonProperty(PropertyName = "binaryContentMinRange")]
    public string BinaryContentMinRange;
    [JsonProperty(PropertyName = "binaryContentMaxRange")]
    public string BinaryContentMaxRange;
    [JsonProperty(PropertyName = "binaryContentExpressionMode")]
    public string BinaryContentExpressionMode;
    [JsonProperty(PropertyName = "binaryContentExpressionBase")]
    public string BinaryContentExpressionBase;
    [JsonProperty(PropertyName = "binaryContentExpression")]
    public string BinaryContentExpression;
    [JsonProperty(PropertyName = "binaryContentMimeTypeExpression")]
    public string BinaryContentMimeTypeExpression;
    [JsonProperty(PropertyName = "binaryContentLanguageExpression")]
    public string BinaryContentLanguageExpression;
    [JsonProperty(PropertyName = "binaryContentRenditionOptions")]
    public MRenditionOptions BinaryContentRenditionOptions;
    [JsonProperty(PropertyName = "hashAlgo1")]
    public string HashAlgo1;
    [JsonProperty(PropertyName = "hashExpression1")]
    public string HashExpression1;
    [JsonProperty(PropertyName = "hashAlgo2")]
    public string HashAlgo2;
    [JsonProperty(PropertyName = "hashExpression2")]
    public string HashExpression2;
    [JsonProperty(PropertyName = "priorityExpression")]
    public string PriorityExpression;
    [JsonProperty(PropertyName = "securitySettings")]
    public MActionSecuritySettings SecuritySettings;
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName;
    [JsonProperty(PropertyName = "retentionType")]
    public string RetentionType;
    [JsonProperty(PropertyName = "retentionFixed")]
    public MCode RetentionFixed;
    [JsonProperty(PropertyName = "retentionExpression")]
    public string RetentionExpression;
    /// <summary>
    /// Nullable, so null stays distinct from false. InitializeSpecificFields sets this flag and
    /// RetentionRecursive to false but never touches RetentionHold, which therefore stays null on a
    /// new instance.
    /// </summary>
    [JsonProperty(PropertyName = "retVerStarted")]
    public bool? RetVerStarted; // Nullable
    [JsonProperty(PropertyName = "retentionHold")]
    public bool? RetentionHold; // Nullable
    [JsonProperty(PropertyName = "retentionRecursive")]
    public bool? RetentionRecursive; // Nullable


    // Default constructor
    public MActionCreateObject() : base() {
      // base() runs first, then this class's defaults are applied on top of it.
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionCreateObject(MActionCreateObject toCopy) : base(toCopy) {
      // InitializeSpecificFields is not called here, so a null or custom value in the source (for
      // example OrderInParent = "FC") carries over unchanged.
      ActionMode = toCopy.ActionMode;
      ObjectCodeExpression = toCopy.ObjectCodeExpression;
      // Activator.CreateInstance uses the source object's runtime type and passes the source as
      // the single argument, so a derived MCode is cloned as that derived type. The type needs a
      // public constructor that accepts it, or a MissingMethodException is thrown. A null source
      // field gives null.
      ObjectType = ((toCopy.ObjectType != null) ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), new object[] { toCopy.ObjectType }) : null);
      ParentExpression = toCopy.ParentExpression;
      OrderInParent = toCopy.OrderInParent;
      // A new list holding the same MLocalizedString objects: adding or removing entries in the
      // copy leaves the source alone, but editing an element changes both. It throws if the source
      // list is null.
      DescriptionsExpression = new List<MLocalizedString>(toCopy.DescriptionsExpression); // Shallow copy
      CardExpression = ((toCopy.CardExpression != null) ? (MIndexCard)Activator.CreateInstance(toCopy.CardExpression.GetType(), new object[] { toCopy.CardExpression }) : null);
      BinaryContentMode = toCopy.BinaryContentMode;
      BinaryContentObjectType = ((toCopy.BinaryContentObjectType != null) ? (MCode)Activator.CreateInstance(toCopy.BinaryContentObjectType.GetType(), new object[] { toCopy.BinaryContentObjectType }) : null);
      BinaryContentMinRange = toCopy.BinaryContentMinRange;
      BinaryContentMaxRange = toCopy.BinaryContentMaxRange;
      BinaryContentExpressionMode = toCopy.BinaryContentExpressionMode;
      BinaryContentExpressionBase = toCopy.BinaryContentExpressionBase;
      BinaryContentExpression = toCopy.BinaryContentExpression;
      BinaryContentMimeTypeExpression = toCopy.BinaryContentMimeTypeExpression;
      BinaryContentLanguageExpression = toCopy.BinaryContentLanguageExpression;
      BinaryContentRenditionOptions = ((toCopy.BinaryContentRenditionOptions != null) ? (MRenditionOptions)Activator.CreateInstance(toCopy.BinaryContentRenditionOptions.GetType(), new object[] { toCopy.BinaryContentRenditionOptions }) : null);
      HashAlgo1 = toCopy.HashAlgo1;
      HashExpression1 = toCopy.HashExpression1;
      HashAlgo2 = toCopy.HashAlgo2;
      HashExpression2 = toCopy.HashExpression2;
      PriorityExpression = toCopy.PriorityExpression;
      SecuritySettings = ((toCopy.SecuritySettings != null) ? (MActionSecuritySettings)Activator.CreateInstance(toCopy.SecuritySettings.GetType(), new object[] { toCopy.SecuritySettings }) : null);
      ResultVariableName = toCopy.ResultVariableName;
      RetentionType = toCopy.RetentionType;
      RetentionFixed = ((toCopy.RetentionFixed != null) ? (MCode)Activator.CreateInstance(toCopy.RetentionFixed.GetType(), new object[] { toCopy.RetentionFixed }) : null);
      RetentionExpression = toCopy.RetentionExpression;
      // Nullable bools are value types, so plain assignment gives an independent copy, null
      // included.
      RetVerStarted = toCopy.RetVerStarted;
      RetentionHold = toCopy.RetentionHold;
      RetentionRecursive = toCopy.RetentionRecursive;
    }

    /// <summary>
    /// The base class is reset first, then this class's four defaults are reapplied. Fields not
    /// named in InitializeSpecificFields, such as ActionMode or RetentionHold, keep their current
    /// values.
    /// </summary>
    public override void Initialize() {
      base.Initialize();
      InitializeSpecificFields();
    }

    // Initialize specific fields
    private void InitializeSpecificFields() {
      // A step that never sets OrderInParent is placed as the last child.
      OrderInParent = MActionCreateObject.ORDERINPARENT_LAST_CHILD_OF;
      RetentionType = MActionCreateObject.RETENTIONTYPE_EXPRESSION;
      RetVerStarted = false;
      RetentionRecursive = false;
    }
  }
}
