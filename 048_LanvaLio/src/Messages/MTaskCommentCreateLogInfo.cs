using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message de transfert des informations de journalisation d'une création de commentaire 
	/// </summary>
	[Serializable]
	public class MTaskCommentCreateLogInfo: MLoggingDetail
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskCommentCreateLogInfo()
		{
			// The MLoggingDetail constructor runs before this one.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCommentCreateLogInfo(MTaskCommentCreateLogInfo toCopy)
            : base(toCopy)
        {
            // Task and Author are copied through their runtime types; nulls stay null.
            Task = toCopy.Task != null ? (MCode)Activator.CreateInstance(toCopy.Task.GetType(), toCopy.Task) : null;
            Author = toCopy.Author != null ? (MCode)Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
            // DateTime is a value type, so the copy is independent; a value that was never set
            // stays DateTime.MinValue.
            CreationDate = toCopy.CreationDate;
            Text = toCopy.Text;
        }

        #endregion

        #region propriétés

        /// <summary>Code de la tâche parente</summary>
        [JsonProperty (PropertyName = "task")]
        public MCode Task { get; set; }

        /// <summary>Code de l'auteur</summary>
        [JsonProperty (PropertyName = "author")]
        public MCode Author { get; set; }

        /// <summary>Date de création</summary>
        [JsonProperty (PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>Texte du commentaire</summary>
        [JsonProperty (PropertyName = "text")]
        public String Text { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public override void Initialize()
		{
			// The MLoggingDetail reset runs before this class's own.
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
