using System;
using System.Collections.Generic;
using Newtonsoft.Json;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information to retrieve or update a container and its children </summary>
    [Serializable]
    public class MSIContainerInfo : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIContainerInfo()
        {
            // Batches is already an empty list from its initializer, so it is never null after
            // default construction.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIContainerInfo(MSIContainerInfo toCopy)
        {
            // A null Id stays null in the copy.
            if (toCopy.Id != null)
                Id = (MCode) Activator.CreateInstance(toCopy.Id.GetType(), toCopy.Id);
            // Only the list is new. The MSIBatchInfo items are shared with the source, and a null
            // source list throws here.
            Batches = new List<MSIBatchInfo>(toCopy.Batches);
        }

        #endregion

        #region Public Properties

        /// <summary> Container identifier </summary>
        [JsonProperty(PropertyName = "id")]
        public MCode Id { get; set; }

        /// <summary> Batches </summary>
        [JsonProperty(PropertyName = "batches")]
        public IList<MSIBatchInfo> Batches { get; set; } = new List<MSIBatchInfo>();

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {

            // Nothing resets Batches, so Initialize leaves existing batches in place.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
}
