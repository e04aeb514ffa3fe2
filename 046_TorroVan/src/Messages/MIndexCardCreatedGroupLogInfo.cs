/*
 * Records one index card group that was created: its code as a plain string and the list of fields
 * it was created with.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexCardCreatedGroupLogInfo : IMessage
    {

        [JsonProperty(PropertyName = "code")]
        public string Code;

        [JsonProperty(PropertyName = "fields")]
        public IList<MIndexField> Fields = new List<MIndexField>();

        public MIndexCardCreatedGroupLogInfo()
        {
            InitializeSpecificFields();
        }

        public MIndexCardCreatedGroupLogInfo(MIndexCardCreatedGroupLogInfo toCopy)
        {
            Code = toCopy.Code;
            // The copy owns a new list, but the MIndexField objects in it are shared with toCopy.
            // A null Fields in toCopy makes the List constructor throw.
            Fields = new List<MIndexField>(toCopy.Fields);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexCardCreatedGroupLogInfo
} // namespace TorroVan.Messages
