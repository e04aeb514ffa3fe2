/*
 * Extends MWFTaskUser with a list of user codes and a list of user-group codes, each serialized
 * under its own JSON key. The copy constructor copies the base part, then builds new lists holding
 * the source's items. Initialize resets the base only, because its own part is empty.
 */
namespace LanvaLio.Messages
{
    using System;
    using System.Collections.Generic;

    using Newtonsoft.Json;

    [Serializable]
    public class MWFApplicationTaskUser : MWFTaskUser
    {
        public MWFApplicationTaskUser() :
            base()
        {
            InitializeSpecificFields();
        }

        public MWFApplicationTaskUser(MWFApplicationTaskUser toCopy) :
            base(toCopy)
        {
            // Throws ArgumentNullException if either source list is null. The items themselves are
            // not rebuilt.
            Users = new List<Messages.MCode>(toCopy.Users);
            UserGroups = new List<Messages.MCode>(toCopy.UserGroups);
        }

        [JsonProperty(PropertyName = "users")]
        public IList<Messages.MCode> Users { get; set; } = new List<Messages.MCode>();

        [JsonProperty(PropertyName = "userGroups")]
        public IList<Messages.MCode> UserGroups { get; set; } = new List<Messages.MCode>();

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {

        }

        #endregion

    }
}
