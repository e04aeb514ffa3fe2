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
    public class MDCObjectSecurityDataUpdate : MDCObjectSecurityData
    {
        /// <summary>
        /// <para>récursivité sur fils (true/false)</para>
        /// </summary>
        [JsonProperty( PropertyName="recursive")]
        public bool Recursive;

        /// <summary>
        /// <para>Mode d&apos;affectation, true = Seul les affectations dont l&apos;usager ou ces groupes d&apos;appartenance sont dans la liste des affectations, false = Toutes les affectations sont appliquées</para>
        /// </summary>
        [JsonProperty( PropertyName="strict")]
        public bool Strict;

        /// <summary>
        /// Default constructor
        /// </summary>
        public MDCObjectSecurityDataUpdate() : base()
        {
            // Recursive and Strict start false, which is the same as their default values for
            // bool.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">The object to copy</param>
        public MDCObjectSecurityDataUpdate(MDCObjectSecurityDataUpdate toCopy) : base(toCopy)
        {
            // The base copy constructor has already copied AclInstance and AclInstanceData deeply;
            // only the two flags are copied here.
            this.Recursive = toCopy.Recursive;
            this.Strict = toCopy.Strict;
        }

        /// <summary>
        /// Initialisateur de l'objet
        /// </summary>
        public override void Initialize()
        {
            // Base first, then the two flags are set back to false.
            base.Initialize();
            this.InitializeSpecificFields();
        }


        /// <summary>
        /// Methode d'initialisation des champs spécifiques
        /// </summary>
        private void InitializeSpecificFields()
        {
            this.Recursive = false;
            this.Strict = false;
        }
    }
}
