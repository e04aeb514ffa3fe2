using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message de transfert des informations d'un commentaire 
	/// </summary>
	[Serializable]
	public class MTaskCommentData: IMessage
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskCommentData()
		{
			// CreationDate is not nullable, so an unset date is DateTime.MinValue, while
			// LastUpdateDate stays null until set.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCommentData(MTaskCommentData toCopy)
        {
            // The MCode fields are copied through their runtime types, so subclasses keep their
            // type.
            Task = toCopy.Task != null ? (MCode)Activator.CreateInstance(toCopy.Task.GetType(), toCopy.Task) : null;
            Author = toCopy.Author != null ? (MCode)Activator.CreateInstance(toCopy.Author.GetType(), toCopy.Author) : null;
            CreationDate = toCopy.CreationDate;
            // Null means the comment was never updated, and the copy keeps that.
            LastUpdateDate = toCopy.LastUpdateDate;
            Text = toCopy.Text;
        }

        #endregion

        #region propriétés

        /// <summary>Code de la tâche</summary>
        [JsonProperty (PropertyName = "task")]
        public MCode Task { get; set; }

        /// <summary>Code de l'auteur</summary>
        [JsonProperty (PropertyName = "author")]
        public MCode Author { get; set; }

        /// <summary>Date de création</summary>
        [JsonProperty (PropertyName = "creationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>Date de dernière mise à jour</summary>
        [JsonProperty (PropertyName = "lastUpdateDate")]
        public DateTime? LastUpdateDate { get; set; }

        /// <summary>Texte du commentaire</summary>
        [JsonProperty (PropertyName = "text")]
        public String Text { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public virtual void Initialize()
		{
			// Virtual so that MTaskCommentInfo can chain its own reset after this one.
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
