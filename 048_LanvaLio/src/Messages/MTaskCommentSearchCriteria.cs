using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message de transfert des informations de filtre pour les commentaires 
	/// </summary>
	[Serializable]
	public class MTaskCommentSearchCriteria: MSearchCriteria
	{
        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MTaskCommentSearchCriteria()
        {
            // All filters default to null, which means no restriction on that field.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCommentSearchCriteria(MTaskCommentSearchCriteria toCopy)
            : base(toCopy)
        {
            // Each bound is nullable and copied as is, so an open-ended range stays open in the
            // copy.
            Task = toCopy.Task != null ? (MCode)Activator.CreateInstance(toCopy.Task.GetType(), toCopy.Task) : null;
            Author = toCopy.Author != null ? (MCode)Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
            MinCreationDate = toCopy.MinCreationDate;
            MaxCreationDate = toCopy.MaxCreationDate;
            MinLastUpdateDate = toCopy.MinLastUpdateDate;
            MaxLastUpdateDate = toCopy.MaxLastUpdateDate;
        }

        #endregion

        #region propriétés

        /// <summary>Code de la tâche recherchée</summary>
        [JsonProperty (PropertyName = "task")]
        public MCode Task { get; set; }

        /// <summary>Code de l'auteur recherché</summary>
        [JsonProperty (PropertyName = "author")]
        public MCode Author { get; set; }

        /// <summary>Date de création minimale</summary>
        [JsonProperty (PropertyName = "minCreationDate")]
        public DateTime? MinCreationDate { get; set; }

        /// <summary>Date de création maximale</summary>
        [JsonProperty (PropertyName = "maxCreationDate")]
        public DateTime? MaxCreationDate { get; set; }

        /// <summary>Date de dernière mise à jour minimale</summary>
        [JsonProperty (PropertyName = "minLastUpdateDate")]
        public DateTime? MinLastUpdateDate { get; set; }

        /// <summary>Date de dernière mise à jour maximale</summary>
        [JsonProperty (PropertyName = "maxLastUpdateDate")]
        public DateTime? MaxLastUpdateDate { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public override void Initialize()
		{
			// The MSearchCriteria reset runs before this class's own.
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

        /// <summary>
        /// Column codes for sorting comments; the values are the strings the server expects, so
        /// renaming a constant is safe but changing a value is not.
        /// </summary>
        public static class SortingSortColumn
        {
            public const String Author = "AUTHOR";
            public const String Task = "TASK";
            public const String CreationDate = "CRDATE";
            public const String LastUpdateDate = "LUPDATE";
        }

    }
}
