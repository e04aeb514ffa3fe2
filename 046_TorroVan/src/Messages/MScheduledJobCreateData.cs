/*
 * Adds the job type code to MScheduledJobUpdateData, so a creation request carries the scheduled
 * job details and the type of job to create.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MScheduledJobCreateData : MScheduledJobUpdateData
    {
        /// <summary>
        /// le code du type de la tâche planifiée à créer
        /// </summary>
        [JsonProperty(PropertyName = "jobType")]
        public MCode JobType;

        public MScheduledJobCreateData()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobCreateData(MScheduledJobCreateData toCopy)
            : base(toCopy)
        {
            // base(toCopy) has already cloned Details by this point. JobType is then cloned
            // through its runtime type's constructor taking the source instance, and a null
            // JobType stays null.
            this.JobType = (toCopy.JobType!=null ? (MCode) Activator.CreateInstance(toCopy.JobType.GetType(), toCopy.JobType) : null);
        }

        /// <summary>
        /// base.Initialize runs first so inherited fields are reset before the empty local step.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
