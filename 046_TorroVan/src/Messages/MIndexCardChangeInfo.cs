/*
 * Collects the changes made to an index card as three lists of group log entries: created groups,
 * updated groups and deleted groups. Each list starts empty, so a category with no changes
 * serializes as an empty array.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexCardChangeInfo : IMessage
    {

        [JsonProperty(PropertyName = "createdGroups")]
        public IList<MIndexCardCreatedGroupLogInfo> CreatedGroups = new List<MIndexCardCreatedGroupLogInfo>();

        [JsonProperty(PropertyName = "updatedGroups")]
        public IList<MIndexCardUpdatedGroupLogInfo> UpdatedGroups = new List<MIndexCardUpdatedGroupLogInfo>();

        [JsonProperty(PropertyName = "deletedGroups")]
        public IList<MIndexCardDeletedGroupLogInfo> DeletedGroups = new List<MIndexCardDeletedGroupLogInfo>();

        public MIndexCardChangeInfo()
        {
            InitializeSpecificFields();
        }

        public MIndexCardChangeInfo(MIndexCardChangeInfo toCopy)
        {
            // The new lists hold the same entry objects as toCopy, so editing an entry through one
            // message changes it in both. A null list in toCopy makes the List constructor throw
            // ArgumentNullException.
            CreatedGroups = new List<MIndexCardCreatedGroupLogInfo>(toCopy.CreatedGroups);
            UpdatedGroups = new List<MIndexCardUpdatedGroupLogInfo>(toCopy.UpdatedGroups);
            DeletedGroups = new List<MIndexCardDeletedGroupLogInfo>(toCopy.DeletedGroups);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexCardChangeInfo
} // namespace TorroVan.Messages
