using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message for ActionCreateObject
	/// </summary>
	[Serializable]
  public class MActionCreateObject : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionCreateObject()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionCreateObject"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionCreateObject(MActionCreateObject toCopy) : base(toCopy)
    {
      // Create full copy here
      // Primitive
      this.ActionMode = toCopy.ActionMode;
      // Primitive
      this.ObjectCodeExpression = toCopy.ObjectCodeExpression;
      // Container
      this.ObjectType = ((toCopy.ObjectType != null) ? (MCode)Activator.CreateInstance(toCopy.ObjectType.GetType(), toCopy.ObjectType) : null);
      // Primitive
      this.ParentExpression = toCopy.ParentExpression;
      // Primitive
      this.OrderInParent = toCopy.OrderInParent;
      // Collection
      this.DescriptionsExpression = new List<MLocalizedString>(toCopy.DescriptionsExpression);
      // Container
      this.CardExpression = ((toCopy.CardExpression != null) ? (MIndexCard)Activator.CreateInstance(toCopy.CardExpression.GetType(), toCopy.CardExpression) : null);
      // Primitive
      this.BinaryContentMode = toCopy.BinaryContentMode;
      // Container
      this.BinaryContentObjectType = ((toCopy.BinaryContentObjectType != null) ? (MCode)Activator.CreateInstance(toCopy.BinaryContentObjectType.GetType(), toCopy.BinaryContentObjectType) : null);
      // Primitive
      this.BinaryContentMinRange = toCopy.BinaryContentMinRange;
      // Primitive
      this.BinaryContentMaxRange = toCopy.BinaryContentMaxRange;
      // Primitive
      this.BinaryContentExpressionMode = toCopy.BinaryContentExpressionMode;
      // Primitive
      this.BinaryContentExpressionBase = toCopy.BinaryContentExpressionBase;
      // Primitive
      this.BinaryContentExpression = toCopy.BinaryContentExpression;
      // Primitive
      this.BinaryContentMimeTypeExpression = toCopy.BinaryContentMimeTypeExpression;
      // Primitive
      this.BinaryContentLanguageExpression = toCopy.BinaryContentLanguageExpression;
      // Container
      this.BinaryContentRenditionOptions = ((toCopy.BinaryContentRenditionOptions != null) ? (MRenditionOptions)Activator.CreateInstance(toCopy.BinaryContentRenditionOptions.GetType(), toCopy.BinaryContentRenditionOptions) : null);
      // Primitive
      this.PriorityExpression = toCopy.PriorityExpression;
      // Container
      this.SecuritySettings = ((toCopy.SecuritySettings != null) ? (MActionSecuritySettings)Activator.CreateInstance(toCopy.SecuritySettings.GetType(), toCopy.SecuritySettings) : null);
      // Primitive
      this.ResultVariableName = toCopy.ResultVariableName;
      // Primitive
      this.RetentionType = toCopy.RetentionType;
      // Container
      this.RetentionFixed = ((toCopy.RetentionFixed != null) ? (MCode)Activator.CreateInstance(toCopy.RetentionFixed.GetType(), toCopy.RetentionFixed) : null);
      // Primitive
      this.RetentionExpression = toCopy.RetentionExpression;
      // Primitive
      this.RetVerStarted = toCopy.RetVerStarted;
      // Primitive
      this.RetentionHold = toCopy.RetentionHold;
      // Primitive
      this.RetentionRecursive = toCopy.RetentionRecursive;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Indicate the mode in which the Create action is working
    /// </summary>
    [JsonProperty(PropertyName = "actionMode")]
    public Enums.EActionCreateObjectOperatingMode ActionMode
    {
      // A non-nullable enum, so an unset mode serializes as the enum's zero value.
      get;
      set;
    }

    /// <summary>
    /// Expression to define code of new document.
    /// </summary>
    [JsonProperty(PropertyName = "objectCodeExpression")]
    public string ObjectCodeExpression
    {
      // Null means the code of the new object is not given by an expression.
      get;
      set;
    }

    /// <summary>
    /// Reference to the type of the new object.
    /// </summary>
    [JsonProperty(PropertyName = "objectType")]
    public MCode ObjectType
    {
      // Copied in the copy constructor by its runtime type, like every other MCode field in this
      // class.
      get;
      set;
    }

    /// <summary>
    /// BSH expression that returns a reference to the parent code of the new object as a string. It may also return an array of references
    /// to different parents.
    /// </summary>
    [JsonProperty(PropertyName = "parentExpression")]
    public string ParentExpression
    {
      // May yield a single parent code or an array of codes, so one action can place the object
      // under several parents.
      get;
      set;
    }

    /// <summary>
    /// Defines the position of the new object in the parent container.
    /// </summary>
    [JsonProperty(PropertyName = "orderInParent")]
    public Enums.EActionCreateObjectOrderInParent OrderInParent
    {
      // Not nullable. It defaults to LastChildOf through InitializeSpecificFields.
      get;
      set;
    }

    /// <summary>
    /// Localized descriptions for the new object.
    /// </summary>
    [JsonProperty(PropertyName = "descriptionsExpression")]
    public IList<MLocalizedString> DescriptionsExpression { get; set; } = new List<MLocalizedString>();

    /// <summary>
    /// This field defines the metadata of an element.
    /// </summary>
    [JsonProperty(PropertyName = "cardExpression")]
    public MIndexCard CardExpression
    {
      // Copied by its runtime type. MIndexCard must have a public constructor that accepts an
      // instance, or the copy throws.
      get;
      set;
    }



    /// <summary>
    /// The content mode for the document.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentMode")]
    public Enums.EActionCreateObjectBinaryContentMode? BinaryContentMode
    {
      // Nullable. Null leaves the content mode unset, unlike the non-nullable ActionMode, which is
      // always sent.
      get;
      set;
    }

    /// <summary>
    /// The binary content object type code (if there is a content doc).
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentObjectType")]
    public MCode BinaryContentObjectType
    {
      // Used only when a separate content document is created.
      get;
      set;
    }



    /// <summary>
    /// Minimal range of the binary document.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentMinRange")]
    public string BinaryContentMinRange
    {
      // Kept as a string. No numeric range check is done here.
      get;
      set;
    }

    /// <summary>
    /// Maximal range of the binary document.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentMaxRange")]
    public string BinaryContentMaxRange
    {
      // Also a string, and not compared with BinaryContentMinRange.
      get;
      set;
    }

    /// <summary>
    /// Defines how the content expression is evaluated.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentExpressionMode")]
    public Enums.EActionBinaryContentExpressionMode? BinaryContentExpressionMode
    {
      // Nullable. Null means no evaluation mode is sent.
      get;
      set;
    }

    /// <summary>
    /// This expression defines the element from which the content information is retrieved.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentExpressionBase")]
    public string BinaryContentExpressionBase
    {
      // The element from which BinaryContentExpression reads its content.
      get;
      set;
    }

    /// <summary>
    /// This expression defines the content.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentExpression")]
    public string BinaryContentExpression
    {
      // The content itself, interpreted according to BinaryContentExpressionMode.
      get;
      set;
    }

    /// <summary>
    /// This expression determines the content type.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentMimeTypeExpression")]
    public string BinaryContentMimeTypeExpression
    {
      // The content type, given as an expression string.
      get;
      set;
    }

    /// <summary>
    /// This expression determines the language of the new document.
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentLanguageExpression")]
    public string BinaryContentLanguageExpression
    {
      // The language of the new document, given as an expression.
      get;
      set;
    }
    /// <summary>
    /// Options for the content conversion service
    /// </summary>
    [JsonProperty(PropertyName = "binaryContentRenditionOptions")]
    public MRenditionOptions BinaryContentRenditionOptions
    {
      // Copied by its runtime type. Null means the default conversion options are used.
      get;
      set;
    }

    /// <summary>
    /// Expression that determines the priority.
    /// </summary>
    [JsonProperty(PropertyName = "priorityExpression")]
    public string PriorityExpression
    {
      // The priority, given as an expression string and not as a number.
      get;
      set;
    }

    /// <summary>
    /// Defines which initial ACL and Owner should be assigned to the created doc.
    /// </summary>
    [JsonProperty(PropertyName = "securitySettings")]
    public MActionSecuritySettings SecuritySettings
    {
      // The initial ACL and owner for the created object. The copy is made through
      // MActionSecuritySettings' constructor.
      get;
      set;
    }

    /// <summary>
    /// Name of the variable set the return value of the execution will be assigned to.
    /// </summary>
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName
    {
      // The variable that receives the created object's result.
      get;
      set;
    }
    /// <summary>
    /// Type of retention
    /// </summary>
    [JsonProperty(PropertyName = "retentionType")]
    public Enums.EActionCreateObjectRetentionType? RetentionType
    {
      // Nullable, but InitializeSpecificFields sets it to Expression, so a new instance uses
      // RetentionExpression and not RetentionFixed.
      get;
      set;
    }

    /// <summary>
    /// Retention code if static type is chosen
    /// </summary>
    [JsonProperty(PropertyName = "retentionFixed")]
    public MCode RetentionFixed
    {
      // Read only when RetentionType selects the fixed retention code.
      get;
      set;
    }

    /// <summary>
    /// Retention expression
    /// </summary>
    [JsonProperty(PropertyName = "retentionExpression")]
    public string RetentionExpression
    {
      // Read when RetentionType is Expression, which is the default.
      get;
      set;
    }

    /// <summary>
    /// Retention expression is relative to retention started or last modification of content (default = false)
    /// </summary>
    [JsonProperty(PropertyName = "retVerStarted")]
    public bool? RetVerStarted
    {
      // Defaults to false, meaning retention is measured from the last content modification and
      // not from when retention started.
      get;
      set;
    }

    /// <summary>
    /// Retention hold mark initially
    /// </summary>
    [JsonProperty(PropertyName = "retentionHold")]
    public bool? RetentionHold
    {
      // Not set in InitializeSpecificFields, so it stays null.
      get;
      set;
    }

    /// <summary>
    /// Retention initial for linked objects (default = false)
    /// </summary>
    [JsonProperty(PropertyName = "retentionRecursive")]
    public bool? RetentionRecursive
    {
      // Defaults to false, so linked objects do not get the initial retention.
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
    /// Initialize calls this again, so it overwrites these four fields with their defaults even
    /// after a copy.
    /// </summary>
    private void InitializeSpecificFields()
    {
      // New objects go to the end of the parent container unless this is changed.
      this.OrderInParent = Enums.EActionCreateObjectOrderInParent.LastChildOf;
      // The retention source defaults to the expression.
      this.RetentionType = Enums.EActionCreateObjectRetentionType.Expression;
      // Set to an explicit false, not left null, so the value is always serialized.
      this.RetVerStarted = false;
      // Also an explicit false. RetentionHold, by contrast, stays null.
      this.RetentionRecursive = false;
    }

    #endregion
  }
}
