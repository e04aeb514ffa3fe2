using Newtonsoft.Json;
using System;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message WF SEARCH BASE DATA
    /// </summary>
    [Serializable]
    public class MWFSearchBaseData : IMessage
    {
        /// <summary>
        /// Constructeur for serialization actions
        /// </summary>
        public MWFSearchBaseData() : base()
        {
           InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor to copy an existing object
        /// </summary>
        /// <param name="toCopy">Object to copy.</param>
        public MWFSearchBaseData(MWFSearchBaseData toCopy)
        {
            // The paging object is created through its runtime type, so a subclass of
            // MSearchPaging is copied as that subclass and does not lose its extra fields. That
            // type needs a constructor taking its own type, or the call throws.
            Paging = toCopy.Paging != null ? (MSearchPaging)Activator.CreateInstance(toCopy.Paging.GetType(), toCopy.Paging) : null;
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        /// <summary>
        /// Paging
        /// </summary>
        [JsonProperty(PropertyName = "paging")]
        public MSearchPaging Paging { get; set; }

        /// <summary>
        /// Hide logically deleted objects present in the workflow, this parameter is used to hide the objects cleared in the workflow
        /// </summary>
        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects { get; set; }

        /// <summary>
        /// From serialization default values are not set, this method needs to be called manually to set the default values
        /// </summary>
        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // False means logically deleted objects are shown unless the caller asks for them to
            // be hidden.
            HideLogicallyDeletedObjects = false;
        }
    }
}
