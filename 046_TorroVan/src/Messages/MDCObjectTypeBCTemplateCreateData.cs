using System;

using System.Xml.Serialization;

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
    public class MDCObjectTypeBCTemplateCreateData : MDCObjectTypeBCTemplateBaseInfo
    {
        /// <summary>
        /// <para>Contenu Binaire du signing Certificate</para>
        /// </summary>
        [JsonProperty( PropertyName="binaryData")]
        public BinaryData BinaryData = new BinaryData();

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTypeBCTemplateCreateData() : base()
        {
            // BinaryData is created by its field initialiser, not by this call.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectTypeBCTemplateCreateData(MDCObjectTypeBCTemplateCreateData toCopy) : base(toCopy)
        {
            if (toCopy != null)
            {
                this.BinaryData = toCopy.BinaryData;
            }
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public override void Initialize()
        {
            // BinaryData is not reset here and keeps its value.
            base.Initialize();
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
