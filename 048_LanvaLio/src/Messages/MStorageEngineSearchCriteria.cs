using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message de transfert des informations de filtre pour les moteurs de stockage 
	/// </summary>
	[Serializable]
	public class MStorageEngineSearchCriteria: MSearchCriteria
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MStorageEngineSearchCriteria()
		{
			// Only this class's fields are set here; the base class constructor has already run.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MStorageEngineSearchCriteria(MStorageEngineSearchCriteria toCopy)
            : base(toCopy)
        {
            // Strings are immutable, so sharing the reference is enough for a deep copy.
            CodeContaining = toCopy.CodeContaining;
            // Null is kept, so a copy that had no filter on this flag still has none.
            SupportsNoRetentionDefinition = toCopy.SupportsNoRetentionDefinition;
            // The runtime type is kept through Activator; a null filter stays null.
            SupportsRetentionDefinition = toCopy.SupportsRetentionDefinition != null ? (MCode)Activator.CreateInstance(toCopy.SupportsRetentionDefinition.GetType(), toCopy.SupportsRetentionDefinition) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Filtre sur le code contenant la valeur</summary>
        [JsonProperty (PropertyName = "codeContaining")]
        public String CodeContaining { get; set; }

        /// <summary>Filtre sur le support des rétentions de données</summary>
        [JsonProperty (PropertyName = "supportsNoRetentionDefinition")]
        public Boolean? SupportsNoRetentionDefinition { get; set; }

        /// <summary>Code du type de rétention</summary>
        [JsonProperty (PropertyName = "supportsRetentionDefinition")]
        public MCode SupportsRetentionDefinition { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs first, so this class's fields get the last word.
			base.Initialize();
			InitializeSpecificFields();
		}

		/// <summary>
		/// Méthode d'initialisation des champs.
		/// </summary>
		private void InitializeSpecificFields()
		{
		}

		#endregion
	}
}
