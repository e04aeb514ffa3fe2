/*
 * Serves as the base for search requests: a single id and a list of ids, a single state and a list
 * of states, and optional counting, paging and sorting parts. MRetentionDefinitionSearchCriteria
 * extends it and copies through its copy constructor. Counting, Paging and Sorting start null, so
 * their own defaults, such as a page size of 25 or a count limit of 500, apply only once the
 * caller creates those objects.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class MSearchCriteria : TorroVan.LowLevel.IMessage
    {
        [JsonProperty(PropertyName = "id")]
        public MCode Id;
        
        [JsonProperty(PropertyName = "ids")]
        public IList<MCode> Ids = new List<MCode>();
        
        [JsonProperty(PropertyName = "state")]
        public MState State;
        
        [JsonProperty(PropertyName = "states")]
        public IList<MState> States = new List<MState>();
        
        [JsonProperty(PropertyName = "counting")]
        public MSearchCounting Counting;
        
        [JsonProperty(PropertyName = "paging")]
        public MSearchPaging Paging;
        
        [JsonProperty(PropertyName = "sorting")]
        public MSearchSorting Sorting;

        /// <summary>
        /// Only the two lists are non-null after construction; every other member starts null.
        /// </summary>
        public MSearchCriteria()
        {
            this.InitializeSpecificFields();
        }

        public MSearchCriteria(MSearchCriteria toCopy)
        {
            // Id and State are cloned through their runtime types' constructors, while the lists
            // below are rebuilt and still share their MCode and MState entries with the source.
            this.Id = (toCopy.Id!=null ? (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id) : null);
            this.Ids = new List<MCode>(toCopy.Ids);
            this.State = (toCopy.State!=null ? (MState) Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null);
            this.States = new List<MState>(toCopy.States);
            // Each optional part is cloned through its runtime type's copy constructor, so a
            // paging of offset 50 and size 25 becomes an independent MSearchPaging with the same
            // two values; null parts stay null.
            this.Counting = (toCopy.Counting!=null ? (MSearchCounting) Activator.CreateInstance(toCopy.Counting.GetType(), toCopy.Counting) : null);
            this.Paging = (toCopy.Paging!=null ? (MSearchPaging) Activator.CreateInstance(toCopy.Paging.GetType(), toCopy.Paging) : null);
            this.Sorting = (toCopy.Sorting!=null ? (MSearchSorting) Activator.CreateInstance(toCopy.Sorting.GetType(), toCopy.Sorting) : null);
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
