using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
  /// <summary>
  /// This message holds the information of an authority list entry completed from given identifiers.
  /// </summary>
  [Serializable]
  public class MActionCompleteAuthorityList : MAction
  {
    #region Constructors and Destructor

    /// <summary>
    /// Create a new instance.
    /// </summary>
    public MActionCompleteAuthorityList()
    {
      // Initialize members
      this.InitializeSpecificFields();
    }

    /// <summary>
    /// Create a copy of the <see cref="MActionCompleteAuthorityList"/> message.
    /// </summary>
    /// <param name="toCopy">The message to copy.</param>
    public MActionCompleteAuthorityList(MActionCompleteAuthorityList toCopy) : base(toCopy)
    {
      // Create full copy here
      // Container
      this.AuthorityList = ((toCopy.AuthorityList != null) ? (MCode)Activator.CreateInstance(toCopy.AuthorityList.GetType(), toCopy.AuthorityList) : null);
      // Primitive
      this.MatchMode = toCopy.MatchMode;
      // Primitive
      this.CodeExpression = toCopy.CodeExpression;
      // Collection
      this.LabelsExpression = new List<MLocalizedString>(toCopy.LabelsExpression);
      // Collection
      this.DescriptionsExpression = new List<MLocalizedString>(toCopy.DescriptionsExpression);
      // Primitive
      this.ResultVariableName = toCopy.ResultVariableName;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Reference to the autority list whose entries should be used to attempt an entry completion.
    /// </summary>
    [JsonProperty(PropertyName = "authorityList")]
    public MCode AuthorityList
    {
      // Copied by its runtime type in the copy constructor. The expression lists are copied as new
      // lists that share their elements.
      get;
      set;
    }

    /// <summary>Determines the authority list completion mode.</summary>
    [JsonProperty(PropertyName = "matchMode")]
    public Enums.EActionCompleteAuthorityListMatchMode MatchMode
    {
      // A non-nullable enum, so it defaults to the enum's zero value and is always serialized.
      get;
      set;
    }

    /// <summary>Completion according to this expression.</summary>
    [JsonProperty(PropertyName = "codeExpression")]
    public string CodeExpression
    {
      // The code to match or create the entry with, evaluated on the server.
      get;
      set;
    }


    /// <summary>
    /// Localized labels for a new entry.
    /// </summary>
    [JsonProperty(PropertyName = "labelsExpression")]
    public IList<MLocalizedString> LabelsExpression { get; set; } = new List<MLocalizedString>();


    /// <summary>
    /// Localized descriptions for a new entry.
    /// </summary>
    [JsonProperty(PropertyName = "descriptionsExpression")]
    public IList<MLocalizedString> DescriptionsExpression { get; set; } = new List<MLocalizedString>();

    /// <summary>
    /// Name of the variable set the return value of the execution will be assigned to.
    /// </summary>
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName
    {
      // The variable that receives the completed entry.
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
    /// No defaults beyond the empty expression lists from the property initializers.
    /// </summary>
    private void InitializeSpecificFields()
    {

    }

    #endregion
  }
}
