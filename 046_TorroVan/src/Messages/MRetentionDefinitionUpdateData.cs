/*
 * Carries the editable part of a retention definition: a deletion action code plus localized
 * labels and descriptions, serialized under "action", "labels" and "descriptions".
 * MRetentionDefinitionCreateData and MRetentionDefinitionInfo build on it. Its
 * InitializeSpecificFields is where Action gets its default "P", and every subclass's constructor
 * and Initialize reach that step.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class MRetentionDefinitionUpdateData : TorroVan.LowLevel.IMessage
    {
        public static readonly string ACTION_PERMITTED_DELETION = "P";

        public static readonly string ACTION_FORCED_DELETION = "F";

        public static readonly string[] ALL_ACTION = new string[] {
                ACTION_PERMITTED_DELETION,
                ACTION_FORCED_DELETION};

        [JsonProperty(PropertyName = "action")]
        public string Action;

        /// <summary>
        /// l'ensemble des libellés localisés du genre mortuaire
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
        
        /// <summary>
        /// l'ensemble des descriptions localisées du genre mortuaire
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        public MRetentionDefinitionUpdateData()
        {
            this.InitializeSpecificFields();
        }

        public MRetentionDefinitionUpdateData(MRetentionDefinitionUpdateData toCopy)
        {
            // New lists let the copy gain or lose entries independently, but the MLocalizedLabel
            // and MLocalizedDescription objects inside are the same instances as in the source.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            // The copy keeps the source's Action exactly, including null, rather than falling back
            // to "P".
            this.Action = toCopy.Action;
        }

        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
            // Any message built with the default constructor, including create and info messages
            // derived from this one, starts with action "P", and JSON without an "action" key
            // leaves it so.
            this.Action = ACTION_PERMITTED_DELETION;
        }
    }
}
