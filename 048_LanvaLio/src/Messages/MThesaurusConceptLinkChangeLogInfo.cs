using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Define changes on thesaurus concept links following an update operation
    /// </summary>
    [Serializable]
    public class MThesaurusConceptLinkChangeLogInfo : IMessage
    {
        /// <summary>
        /// List of created links
        /// </summary>
        [JsonProperty(PropertyName = "createdLinks")]
        public IList<MThesaurusLinkLogInfo> CreatedLinks { get; set; } = new List<MThesaurusLinkLogInfo>();

        /// <summary>
        /// List of deleted links
        /// </summary>
        [JsonProperty(PropertyName = "deletedLinks")]
        public IList<MThesaurusLinkLogInfo> DeletedLinks { get; set; } = new List<MThesaurusLinkLogInfo>();


        /// <summary>
        /// Default constructor
        /// </summary>
        public MThesaurusConceptLinkChangeLogInfo()
        {
            // Both lists start empty, so an update with no link changes serializes two empty
            // arrays.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Source object to copy</param>
        public MThesaurusConceptLinkChangeLogInfo(MThesaurusConceptLinkChangeLogInfo toCopy)
        {
            // New lists with shared entries; throws if either source list is null.
            this.CreatedLinks = new List<MThesaurusLinkLogInfo>(toCopy.CreatedLinks);
            this.DeletedLinks = new List<MThesaurusLinkLogInfo>(toCopy.DeletedLinks);
        }


        /// <summary>
        /// Initialize all fields
        /// </summary>
        public virtual void Initialize()
        {
            // Nothing to reset; recorded link changes are kept.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize proper fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
