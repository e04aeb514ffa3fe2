/*
 * Extends the workflow task user with two code lists, userFields and userGroupFields, both
 * starting empty.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
  [Serializable]
  public class MWFFormFieldTaskUser : MWFTaskUser
  {
    public MWFFormFieldTaskUser()
    {
      InitializeSpecificFields();
    }

    public MWFFormFieldTaskUser(MWFFormFieldTaskUser toCopy) : base(toCopy)
    {
      // Both source lists must be non-null, since the List constructor throws
      // ArgumentNullException on null.
      UserFields = new List<MCode>(toCopy.UserFields);
      UserGroupFields = new List<MCode>(toCopy.UserGroupFields);
    }

    [JsonProperty(PropertyName = "userFields")]
    public IList<MCode> UserFields { get; set; } = new List<MCode> ();
    [JsonProperty(PropertyName = "userGroupFields")]
    public IList<MCode> UserGroupFields { get; set; } = new List<MCode> ();

    public override void Initialize()
    {
      base.Initialize();
      InitializeSpecificFields();
    }

    private void InitializeSpecificFields()
    {
    }
  }
}
