/*
 * Extends MJobData with a scheduled job's details; MScheduledJobCreateData builds on it by adding
 * a job type.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MScheduledJobUpdateData : MJobData
    {
        /// <summary>
        /// détails de la tâche planifiée
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public MScheduledJobDetails Details;

        public MScheduledJobUpdateData()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobUpdateData(MScheduledJobUpdateData toCopy)
            : base(toCopy)
        {
            // base(toCopy) copies the MJobData part first. Details is then cloned through its
            // runtime type's copy constructor, which gives it its own parameter list, and null
            // stays null.
            this.Details = (toCopy.Details!=null ? (MScheduledJobDetails) Activator.CreateInstance(toCopy.Details.GetType(), toCopy.Details) : null);
        }

        /// <summary>
        /// Resets inherited fields first; Details is not touched.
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
