/*
 * Records one index card group that was deleted: its code as a plain string and the list of fields
 * it held.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    [Serializable]
    public class MIndexCardDeletedGroupLogInfo : IMessage
    {

        [JsonProperty(PropertyName = "code")]
        public string Code;

        [JsonProperty(PropertyName = "fields")]
        public IList<MIndexField> Fields = new List<MIndexField>();

        public MIndexCardDeletedGroupLogInfo()
        {
            InitializeSpecificFields();
        }

        public MIndexCardDeletedGroupLogInfo(MIndexCardDeletedGroupLogInfo toCopy)
        {
            Code = toCopy.Code;
            // Only the list is new; its MIndexField entries are the same objects as in toCopy, and
            // a null Fields there throws ArgumentNullException.
            Fields = new List<MIndexField>(toCopy.Fields);
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields(); // client fields initializations
        }

        private void InitializeSpecificFields()
        {
        }
    } // class MIndexCardDeletedGroupLogInfo
} // namespace TorroVan.Messages
