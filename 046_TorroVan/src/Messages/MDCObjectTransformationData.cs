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
    public class MDCObjectTransformationData : MDCObjectCreateData
    {
        /// <summary>
        /// <para>détermine s&apos;il est nécessaire appliquer le paramétrage de sécurité automatique du moteur (true/false)</para>
        /// </summary>
        [JsonProperty( PropertyName="applyRecursiveSecurity" )]
        public bool? ApplyRecursiveSecurity;

        /// <summary>
        /// <para>détermine s&apos;il est nécessaire appliquer le paramétrage de rétention automatique du moteur (true/false)</para>
        /// </summary>
        [JsonProperty( PropertyName="applyRecursiveRetention" )]
        public bool? ApplyRecursiveRetention;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectTransformationData() : base()
        {
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectTransformationData(MDCObjectTransformationData toCopy) : base(toCopy)
        {
            // Null is kept on purpose: null is a third state next to true and false, and it is
            // copied unchanged.
            this.ApplyRecursiveSecurity = toCopy.ApplyRecursiveSecurity;
            this.ApplyRecursiveRetention = toCopy.ApplyRecursiveRetention;
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public override void Initialize()
        {
            // Only the base fields are reset here. The two nullable flags are not touched and keep
            // their values.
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
