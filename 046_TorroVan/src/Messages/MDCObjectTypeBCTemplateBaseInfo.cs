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
    public class MDCObjectTypeBCTemplateBaseInfo : MDCObjectTypeBCTemplateUpdateData
    {
        /// <summary>
        /// <para>code système</para>
        /// </summary>
        [JsonProperty( PropertyName="code")]
        public MCode Code = null;

        /// <summary>
        /// <para>nom du template dans le serveur de stockage binaire</para>
        /// </summary>
        [JsonProperty( PropertyName="originalTemplateName")]
        public string OriginalTemplateName;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTypeBCTemplateBaseInfo() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectTypeBCTemplateBaseInfo(MDCObjectTypeBCTemplateBaseInfo toCopy) : base(toCopy)
        {
            // Runs after the base copy, which has already copied Labels and Descriptions into new
            // lists.
            this.Code = toCopy.Code == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code));
            this.OriginalTemplateName = toCopy.OriginalTemplateName;
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public override void Initialize()
        {
            // Code and OriginalTemplateName survive a reset; only the base labels and descriptions
            // step is run.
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
