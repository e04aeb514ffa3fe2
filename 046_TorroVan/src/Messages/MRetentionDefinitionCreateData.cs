namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;

    /// <summary>
    /// Create data extends the update data with the identifying code and the two retention
    /// durations, both counted in months.
    /// </summary>
    [Serializable()]
    public class MRetentionDefinitionCreateData : MRetentionDefinitionUpdateData
    {
        /// <summary>
        /// le code unique permettant d'identifier le genre mortuaire
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        /// <summary>
        /// la durée minimum de conservation exprimée en mois; 0 pour tout conserver
        /// </summary>
        [JsonProperty(PropertyName = "retMinDuration")]
        public int RetMinDuration;
        
        /// <summary>
        /// la durée de conservation des pièces vérifiées exprimée en mois; 0 pour tout conserver
        /// </summary>
        [JsonProperty(PropertyName = "retVerDuration")]
        public int RetVerDuration;

        public MRetentionDefinitionCreateData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// The base copy runs first and copies Action, Labels and Descriptions; only the fields
        /// added here are copied below.
        /// </summary>
        public MRetentionDefinitionCreateData(MRetentionDefinitionCreateData toCopy)
            : base(toCopy)
        {
            this.Code = (toCopy.Code!=null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
            this.RetMinDuration = toCopy.RetMinDuration;
            this.RetVerDuration = toCopy.RetVerDuration;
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
