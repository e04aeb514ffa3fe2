/*
 * Describes one type of scheduled job: its code, localized labels and descriptions, and a list of
 * MFormFieldInfo under "fields". The three lists start empty through their field initializers, so
 * after default construction they are never null. The copy constructor gives the copy lists of its
 * own while sharing the objects held in them.
 */
namespace TorroVan.Messages
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class MScheduledJobTypeInfo : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// le code de la tâche planifiée
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;
        
        /// <summary>
        /// l'ensemble des libellés localisés de la tâche planifiée
        /// </summary>
        [JsonProperty(PropertyName = "labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();
        
        /// <summary>
        /// l'ensemble des descriptions localisées de la tâche planifiée
        /// </summary>
        [JsonProperty(PropertyName = "descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();
        
        [JsonProperty(PropertyName = "fields")]
        public IList<MFormFieldInfo> Fields = new List<MFormFieldInfo>();

        public MScheduledJobTypeInfo()
        {
            this.InitializeSpecificFields();
        }

        public MScheduledJobTypeInfo(MScheduledJobTypeInfo toCopy)
        {
            // Unlike the list entries, Code is cloned through its runtime type's constructor; null
            // stays null.
            this.Code = (toCopy.Code!=null ? (MCode) Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null);
            // The three lists are rebuilt so adding or removing entries on the copy leaves the
            // source alone, while the label, description and field-info objects are shared. A null
            // list in toCopy makes the List constructor throw ArgumentNullException.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
            this.Fields = new List<MFormFieldInfo>(toCopy.Fields);
        }

        /// <summary>
        /// Nothing is assigned here, so calling it keeps the code and the three lists as they are.
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }

        private void InitializeSpecificFields()
        {
        }
    }
}
