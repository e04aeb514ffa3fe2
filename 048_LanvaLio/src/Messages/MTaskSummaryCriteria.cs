/*
 * Holds task summary filters: three MCode values (CanBeDoneBy, CreatedBy, SupervisedBy), a list of
 * task type codes and the HideLogicallyDeletedObjects flag. It derives from no message class, so
 * the copy constructor copies every field itself and Initialize only reapplies the one default.
 */
namespace LanvaLio.Messages
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [System.Serializable]
    public class MTaskSummaryCriteria : IMessage
    {
        [JsonProperty(PropertyName = "taskTypes")]
        public IList<MCode> TaskTypes { get; set; } = new List<MCode>();

        public MTaskSummaryCriteria()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// Each MCode is rebuilt through its runtime type's one-argument constructor, with null
        /// staying null. TaskTypes becomes a new list of the same MCode objects, so the source list
        /// must not be null.
        /// </summary>
        public MTaskSummaryCriteria(MTaskSummaryCriteria toCopy)
        {
            CanBeDoneBy = toCopy.CanBeDoneBy != null ? (MCode)System.Activator.CreateInstance(toCopy.CanBeDoneBy.GetType(), toCopy.CanBeDoneBy) : null;
            CreatedBy = toCopy.CreatedBy != null ? (MCode)System.Activator.CreateInstance(toCopy.CreatedBy.GetType(), toCopy.CreatedBy) : null;
            SupervisedBy = toCopy.SupervisedBy != null ? (MCode)System.Activator.CreateInstance(toCopy.SupervisedBy.GetType(), toCopy.SupervisedBy) : null;
            TaskTypes = new List<MCode>(toCopy.TaskTypes);
            HideLogicallyDeletedObjects = toCopy.HideLogicallyDeletedObjects;
        }

        [JsonProperty(PropertyName = "canBeDoneBy")]
        public MCode CanBeDoneBy { get; set; }

        [JsonProperty(PropertyName = "createdBy")]
        public MCode CreatedBy { get; set; }

        [JsonProperty(PropertyName = "supervisedBy")]
        public MCode SupervisedBy { get; set; }

        [JsonProperty(PropertyName = "hideLogicallyDeletedObjects")]
        public bool? HideLogicallyDeletedObjects { get; set; }

        public virtual void Initialize()
        {
            InitializeSpecificFields();
        }

        /// <summary>
        /// HideLogicallyDeletedObjects starts as false rather than null, so the flag has a value
        /// unless it is set to null later.
        /// </summary>
        private void InitializeSpecificFields()
        {
            HideLogicallyDeletedObjects = false;
        }
    }
}
