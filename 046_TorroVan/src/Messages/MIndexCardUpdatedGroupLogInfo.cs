/*
 * Records one updated index card group by its string code and two field lists: the fields removed
 * from it and the fields added to it. Both lists start empty, so a group with only additions still
 * carries an empty DeletedFields.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexCardUpdatedGroupLogInfo : IMessage
    {

        [JsonProperty(PropertyName = "code")]
        public string Code;

        [JsonProperty(PropertyName = "deletedFields")]
        public IList<MIndexField> DeletedFields = new List<MIndexField>();

        [JsonProperty(PropertyName = "createdFields")]
        public IList<MIndexField> CreatedFields = new List<MIndexField>();

        public MIndexCardUpdatedGroupLogInfo()
        {
            InitializeSpecificFields();
        }

        public MIndexCardUpdatedGroupLogInfo(MIndexCardUpdatedGroupLogInfo toCopy)
        {
            Code = toCopy.Code;
            // Both lists are copied into new lists, but their MIndexField entries stay shared with
            // toCopy.
            DeletedFields = new List<MIndexField>(toCopy.DeletedFields);
            CreatedFields = new List<MIndexField>(toCopy.CreatedFields);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexCardUpdatedGroupLogInfo
} // namespace TorroVan.Messages
