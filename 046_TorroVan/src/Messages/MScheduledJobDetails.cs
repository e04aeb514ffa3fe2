/*
 * Extends MJobDetails with the scheduled job's parameters as a list of MFormField, serialized
 * under "parameters".
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class MScheduledJobDetails : MJobDetails
    {
        /// <summary>
        /// paramètres de la tâche planifiée
        /// </summary>
        [JsonProperty(PropertyName = "parameters")]
        public IList<MFormField> Parameters = new List<MFormField>();

        public MScheduledJobDetails()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobDetails(MScheduledJobDetails toCopy)
            : base(toCopy)
        {
            // Only the list is new; each MFormField inside is shared with the source, so a change
            // to a field object shows in both instances.
            this.Parameters = new List<MFormField>(toCopy.Parameters);
        }

        /// <summary>
        /// Inherited fields are reset first; the parameter list is left as it is.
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
