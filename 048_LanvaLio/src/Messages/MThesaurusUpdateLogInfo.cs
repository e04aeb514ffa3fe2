/*
 * Records the changes made by one thesaurus update as a logging detail. It holds value changes for
 * labels, descriptions and state, plus created, updated and deleted lists for concepts, micro
 * thesauri and concept types. All eleven lists start empty through property initializers, and
 * State starts null because the class-specific initializer sets nothing. The copy constructor lets
 * MLoggingDetail copy its part first. It then gives this object new lists holding the same entry
 * objects and a new State of the same runtime type. Initialize likewise runs the base reset before
 * the empty local one.
 */
using LanvaLio.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Thesaurus logging info
    /// </summary>
    [Serializable]
    public class MThesaurusUpdateLogInfo : MLoggingDetail
    {
        /// <summary>
        /// Labels
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedValueChangeInfo> Labels { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// Descriptions
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedValueChangeInfo> Descriptions { get; set; } = new List<MLocalizedValueChangeInfo>();

        /// <summary>
        /// Thesaurus state
        /// </summary>
        [JsonProperty(PropertyName = "state")]
        public MValueChangeInfo State { get; set; }

        /// <summary>
        /// Created concepts
        /// </summary>
        [JsonProperty(PropertyName = "createdConcepts")]
        public IList<MThesaurusConceptCreateLogInfo> CreatedConcepts { get; set; } = new List<MThesaurusConceptCreateLogInfo>();

        /// <summary>
        /// Updated concepts
        /// </summary>
        [JsonProperty(PropertyName = "updatedConcepts")]
        public IList<MThesaurusConceptUpdateLogInfo> UpdatedConcepts { get; set; } = new List<MThesaurusConceptUpdateLogInfo>();

        /// <summary>
        /// Deleted concepts
        /// </summary>
        [JsonProperty(PropertyName = "deletedConcepts")]
        public IList<MThesaurusConceptDeleteLogInfo> DeletedConcepts { get; set; } = new List<MThesaurusConceptDeleteLogInfo>();

        /// <summary>
        /// Created micro thesauri
        /// </summary>
        [JsonProperty(PropertyName = "createdMicroThesaurus")]
        public IList<MMicroThesaurusCreateLogInfo> CreatedMicroThesaurus { get; set; } = new List<MMicroThesaurusCreateLogInfo>();

        /// <summary>
        /// Updated micro thesauri
        /// </summary>
        [JsonProperty(PropertyName = "updatedMicroThesaurus")]
        public IList<MMicroThesaurusUpdateLogInfo> UpdatedMicroThesaurus { get; set; } = new List<MMicroThesaurusUpdateLogInfo>();

        /// <summary>
        /// Deleted micro thesauri
        /// </summary>
        [JsonProperty(PropertyName = "deletedMicroThesaurus")]
        public IList<MMicroThesaurusDeleteLogInfo> DeletedMicroThesaurus { get; set; } = new List<MMicroThesaurusDeleteLogInfo>();

        /// <summary>
        /// Created concept types
        /// </summary>
        [JsonProperty(PropertyName = "createdConceptTypes")]
        public IList<MThesaurusConceptTypeCreateLogInfo> CreatedConceptTypes { get; set; } = new List<MThesaurusConceptTypeCreateLogInfo>();

        /// <summary>
        /// Updated concept types
        /// </summary>
        [JsonProperty(PropertyName = "updatedConceptTypes")]
        public IList<MThesaurusConceptTypeUpdateLogInfo> UpdatedConceptTypes { get; set; } = new List<MThesaurusConceptTypeUpdateLogInfo>();

        /// <summary>
        /// Deleted concept types
        /// </summary>
        [JsonProperty(PropertyName = "deletedConceptTypes")]
        public IList<MThesaurusConceptTypeDeleteLogInfo> DeletedConceptTypes { get; set; } = new List<MThesaurusConceptTypeDeleteLogInfo>();

        /// <summary>
        /// Runs MLoggingDetail's parameterless constructor first and then the empty local setup.
        /// Every list here is empty and State is null until they are set or deserialized.
        /// </summary>
        public MThesaurusUpdateLogInfo()
        {
            InitializeSpecificFields();
        }

        public MThesaurusUpdateLogInfo(MThesaurusUpdateLogInfo toCopy) : base(toCopy)
        {
            // new List<T>(source) copies references only. Adding or removing entries on either
            // object leaves the other untouched, but edits to a shared entry appear in both. A
            // null source list throws ArgumentNullException.
            Labels = new List<MLocalizedValueChangeInfo>(toCopy.Labels);

            Descriptions = new List<MLocalizedValueChangeInfo>(toCopy.Descriptions);

            // Activator passes the original State to the one-argument constructor of its runtime
            // type, so a subclass of MValueChangeInfo survives the copy. A null State stays null.
            State = toCopy.State != null
                ? (MValueChangeInfo)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State)
                : null;

            // The nine created, updated and deleted lists below follow the same rule. They are
            // grouped by concepts, then micro thesauri, then concept types.
            CreatedConcepts = new List<MThesaurusConceptCreateLogInfo>(toCopy.CreatedConcepts);

            UpdatedConcepts = new List<MThesaurusConceptUpdateLogInfo>(toCopy.UpdatedConcepts);

            DeletedConcepts = new List<MThesaurusConceptDeleteLogInfo>(toCopy.DeletedConcepts);

            CreatedMicroThesaurus = new List<MMicroThesaurusCreateLogInfo>(toCopy.CreatedMicroThesaurus);

            UpdatedMicroThesaurus = new List<MMicroThesaurusUpdateLogInfo>(toCopy.UpdatedMicroThesaurus);

            DeletedMicroThesaurus = new List<MMicroThesaurusDeleteLogInfo>(toCopy.DeletedMicroThesaurus);

            CreatedConceptTypes = new List<MThesaurusConceptTypeCreateLogInfo>(toCopy.CreatedConceptTypes);

            UpdatedConceptTypes = new List<MThesaurusConceptTypeUpdateLogInfo>(toCopy.UpdatedConceptTypes);

            DeletedConceptTypes = new List<MThesaurusConceptTypeDeleteLogInfo>(toCopy.DeletedConceptTypes);
        }

        /// <summary>
        /// The base reset runs first, so any default set later by the local setup would override a
        /// base one. The local setup is empty, so the lists keep their entries.
        /// </summary>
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
