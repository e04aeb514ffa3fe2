using System;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.Collections;

using Newtonsoft.Json;

using TorroVan.Types;

namespace TorroVan.Messages
{
    /// <summary>
    /// Auto Generated object
    /// 
    /// Warning, any change made in this file will be lost when the source file is regenerated.
    /// </summary>
    [Serializable]
    public class MDCObjectTypeBCTemplateUpdateData : TorroVan.LowLevel.IMessage
    {
        /// <summary>
        /// <para>Libellés Localisés</para>
        /// </summary>
        [JsonProperty( PropertyName="labels")]
        public IList<MLocalizedLabel> Labels = new List<MLocalizedLabel>();

        /// <summary>
        /// <para>Libellés Descriptions</para>
        /// </summary>
        [JsonProperty( PropertyName="descriptions")]
        public IList<MLocalizedDescription> Descriptions = new List<MLocalizedDescription>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTypeBCTemplateUpdateData()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectTypeBCTemplateUpdateData(MDCObjectTypeBCTemplateUpdateData toCopy)
        {
            // Only the lists are new; the label and description items inside are shared with the
            // source.
            this.Labels = new List<MLocalizedLabel>(toCopy.Labels);
            this.Descriptions = new List<MLocalizedDescription>(toCopy.Descriptions);
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public virtual void Initialize()
        {
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
