/*
 * Task user entry that adds two lists of codes, userFields and userGroupFields, to MWFTaskUser.
 * Copying chains to the base copy and then gives each list a new list holding the same MCode
 * objects.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
	[Serializable()]
    public class MWFFormFieldTaskUser : MWFTaskUser
    {
        [JsonProperty(PropertyName = "userFields")]
        public IList<MCode> UserFields = new List<MCode>();

        [JsonProperty(PropertyName = "userGroupFields")]
        public IList<MCode> UserGroupFields = new List<MCode>();

		public MWFFormFieldTaskUser() : base()
		{
			InitializeSpecificFields();
		}

		public MWFFormFieldTaskUser(MWFFormFieldTaskUser toCopy) : base(toCopy) 
		{
			UserFields = new List<MCode>(toCopy.UserFields);
			UserGroupFields = new List<MCode>(toCopy.UserGroupFields);
		}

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
