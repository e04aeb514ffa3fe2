/*
 * Extends MJobInfo with the scheduled job's details, kept as one MScheduledJobDetails object under
 * the "details" key.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    [Serializable()]
    public class MScheduledJobInfo : MJobInfo
    {
        /// <summary>
        /// détails de la tâche planifiée
        /// </summary>
        [JsonProperty(PropertyName = "details")]
        public MScheduledJobDetails Details;

        public MScheduledJobInfo()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobInfo(MScheduledJobInfo toCopy)
            : base(toCopy)
        {
            // Calls the copy constructor of the runtime type of Details, which for
            // MScheduledJobDetails also gives the copy its own parameter list; null stays null.
            this.Details = (toCopy.Details!=null ? (MScheduledJobDetails) Activator.CreateInstance(toCopy.Details.GetType(), toCopy.Details) : null);
        }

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
