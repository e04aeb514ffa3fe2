/*
 * Carries paging settings and an optional flag for hiding logically deleted objects, and is the
 * base of MWFSearchData.
 */
using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

/// search workflow base data
namespace TorroVan.Messages
{
    [Serializable]
    public class MWFSearchBaseData : IMessage
    {
        [JsonProperty(PropertyName = "paging")]
        public MSearchPaging Paging;

        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects;

        public MWFSearchBaseData()
        {
            InitializeSpecificFields();
        }

        public MWFSearchBaseData(MWFSearchBaseData toCopy)
        {
            Paging = (null != toCopy.Paging) ? (MSearchPaging)Activator.CreateInstance(toCopy.Paging.GetType(), toCopy.Paging) : default(MSearchPaging);
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // The nullable flag defaults to false rather than null. A new object, or one
            // deserialized from JSON that lacks this key, therefore has it false.
            HideLogicallyDeletedObjects = false;
        }
    }
}
