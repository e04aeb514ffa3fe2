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
    public class MDCObjectTypeCreateData : MDCObjectTypeData
    {
        /// <summary>
        /// <para>code système</para>
        /// </summary>
        [JsonProperty( PropertyName="code")]
        public MCode Code = null;

        /// <summary>
        /// <para>classe d&apos;objet</para>
        /// </summary>
        [JsonProperty( PropertyName="objectClass")]
        public MCode ObjectClass = null;

        /// <summary>
        /// <para>Templates de Binary Content</para>
        /// </summary>
        [JsonProperty( PropertyName="binaryContentTemplates")]
        public IList<MDCObjectTypeBCTemplateCreateData> BinaryContentTemplates = new List<MDCObjectTypeBCTemplateCreateData>();

        /// <summary>
        /// <para>Certificats de signature</para>
        /// </summary>
        [JsonProperty( PropertyName="signingCertificates")]
        public IList<MDCObjectTypeSigningCertificateCreateData> SigningCertificates = new List<MDCObjectTypeSigningCertificateCreateData>();

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTypeCreateData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectTypeCreateData(MDCObjectTypeCreateData toCopy) : base(toCopy)
        {
            // The base MDCObjectTypeData copy has already run before these fields are set.
            this.Code = toCopy.Code == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code));
            this.ObjectClass = toCopy.ObjectClass == null ? null : ((MCode)System.Activator.CreateInstance(toCopy.ObjectClass.GetType(), toCopy.ObjectClass));
            // Only the lists are new; the template and certificate objects inside are shared, so
            // the BinaryData of each template is also shared.
            this.BinaryContentTemplates = new List<MDCObjectTypeBCTemplateCreateData>(toCopy.BinaryContentTemplates);
            this.SigningCertificates = new List<MDCObjectTypeSigningCertificateCreateData>(toCopy.SigningCertificates);
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public override void Initialize()
        {
            // Code, ObjectClass and both lists are not cleared by a reset.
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
