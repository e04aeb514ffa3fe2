/*
 * Names the column that search results are sorted by and whether the order is ascending,
 * serialized under "sortColumn" and "sortAscending".
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MSearchSorting : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// champ de tri
        /// </summary>
        [JsonProperty(PropertyName = "sortColumn")]
        public string SortColumn;
        
        /// <summary>
        /// sens de tri ascendant à vrai
        /// </summary>
        [JsonProperty(PropertyName = "sortAscending")]
        public bool SortAscending;

        /// <summary>
        /// Nothing is set by default: SortColumn is null and SortAscending is false until the
        /// caller fills them, for example with "CODE" from MRetentionDefinitionSearchCriteria.
        /// </summary>
        public MSearchSorting()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copies the column string and the flag directly, so the copy sorts the same way as the
        /// source.
        /// </summary>
        public MSearchSorting(MSearchSorting toCopy)
        {
            this.SortColumn = toCopy.SortColumn;
            this.SortAscending = toCopy.SortAscending;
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
