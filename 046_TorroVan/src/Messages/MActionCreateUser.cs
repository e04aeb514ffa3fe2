/*
 * Describes a create-user step as a serializable message. Its fields hold expressions for the user
 * code, labels, descriptions, password, groups and email, plus a result variable name. All three
 * lists start empty through field initializers. The copy constructor builds new lists from the
 * source's lists and copies the strings; Initialize resets only base-class state.
 */
using System;
using TorroVan.LowLevel;
using System.Collections.Generic;
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace TorroVan.Messages {
  [Serializable()]
  public class MActionCreateUser : MAction {

    [JsonProperty(PropertyName = "userCodeExpression")]
    public string UserCodeExpression;
    /// <summary>
    /// The three lists start empty rather than null, which the copy constructor needs: new
    /// List&lt;T&gt;(null) throws ArgumentNullException.
    /// </summary>
    [JsonProperty(PropertyName = "labelsExpression")]
    public IList<MLocalizedString> LabelsExpression = new List<MLocalizedString>();
    [JsonProperty(PropertyName = "descriptionsExpression")]
    public IList<MLocalizedString> DescriptionsExpression = new List<MLocalizedString>();
    [JsonProperty(PropertyName = "passwordExpression")]
    public string PasswordExpression;
    [JsonProperty(PropertyName = "groupsExpression")]
    public IList<string> GroupsExpression = new List<string>();
    [JsonProperty(PropertyName = "emailExpression")]
    public string EmailExpression;
    [JsonProperty(PropertyName = "resultVariableName")]
    public string ResultVariableName;


    // Default constructor
    public MActionCreateUser() : base() {
      InitializeSpecificFields();
    }

    // Copy constructor
    public MActionCreateUser(MActionCreateUser toCopy) : base(toCopy) {
      UserCodeExpression = toCopy.UserCodeExpression;
      // Shallow copy: the copy gets its own list but shares the MLocalizedString objects, so
      // editing a label through one instance changes the other.
      LabelsExpression = new List<MLocalizedString>(toCopy.LabelsExpression); // Shallow copy
      DescriptionsExpression = new List<MLocalizedString>(toCopy.DescriptionsExpression); // Shallow copy
      PasswordExpression = toCopy.PasswordExpression;
      // Strings are immutable, so this copy is fully independent of the source list.
      GroupsExpression = new List<string>(toCopy.GroupsExpression); // Shallow copy
      EmailExpression = toCopy.EmailExpression;
      ResultVariableName = toCopy.ResultVariableName;
    }

    /// <summary>
    /// InitializeSpecificFields is empty, so fields set on this class, including list contents,
    /// survive a call to Initialize.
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
