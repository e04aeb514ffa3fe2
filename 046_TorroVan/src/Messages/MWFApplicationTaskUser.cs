/*
 * Extends MWFTaskUser with two lists of MCode values, one for users and one for user groups,
 * written to JSON as users and userGroups. Both lists start empty, not null, so callers can add to
 * them straight after construction.
 */
using System;
using TorroVan.LowLevel;
using log4net;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TorroVan.Messages
{
    [Serializable]
    public class MWFApplicationTaskUser : MWFTaskUser
	{

		[JsonProperty(PropertyName = "users")]
        public IList<MCode> Users = new List<MCode>();

		[JsonProperty(PropertyName = "userGroups")]
        public IList<MCode> UserGroups = new List<MCode>();



        /// <summary>
        /// Deafult constructor
        /// </summary>
        public MWFApplicationTaskUser() : base()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor for MWFApplicationTaskUser
        /// </summary>
        /// <param name="toCopy"></param>
        public MWFApplicationTaskUser(MWFApplicationTaskUser toCopy) : base(toCopy)
        {
            // Copies build fresh lists holding the same entries, so adding or removing on the copy
            // leaves toCopy untouched; a null list in toCopy makes the List constructor throw.
            Users = new List<MCode>(toCopy.Users);
            UserGroups = new List<MCode>(toCopy.UserGroups);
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
