using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de notification de tâche selon les règles trigger 
    /// </summary>
	[Serializable]
	public class MTaskNotificationData: IMessage
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskNotificationData()
		{
			// Both codes default to null.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskNotificationData(MTaskNotificationData toCopy)
        {
            // User and Type are copied through their runtime types, so subclasses keep their type.
            User = toCopy.User != null ? (MCode)Activator.CreateInstance(toCopy.User.GetType(), toCopy.User) : null;
            Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Code de l'utilisateur</summary>
        [JsonProperty (PropertyName = "user")]
        public MCode User { get; set; }

        /// <summary>Code du type de notification pour l'utilisateur</summary>
        [JsonProperty (PropertyName = "type")]
        public MCode Type { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public virtual void Initialize()
		{
			// Virtual so that subclasses can extend the reset.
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
