using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de la tâche parente
    /// </summary>
	[Serializable]
	public class MTaskParentInfo: IMessage
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskParentInfo()
		{
			// After this call LockParent is false.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskParentInfo(MTaskParentInfo toCopy)
        {
            // A null parent id stays null in the copy.
            ActiveTaskParentId = toCopy.ActiveTaskParentId != null ? (MCode)Activator.CreateInstance(toCopy.ActiveTaskParentId.GetType(), toCopy.ActiveTaskParentId) : null;
            // The copy constructor does not run InitializeSpecificFields, so the source's flag is
            // kept as it is and not reset.
            LockParent = toCopy.LockParent;
        }

        #endregion

        #region propriétés

        /// <summary>Identifiant de l'élément principal actif</summary>
        [JsonProperty (PropertyName = "activeTaskParentId")]
        public MCode ActiveTaskParentId { get; set; }

        /// <summary>Blocage Objet parent</summary>
        [JsonProperty (PropertyName = "lockParent")]
        public Boolean LockParent { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public virtual void Initialize()
		{
			// A call to Initialize resets LockParent to false on an existing instance.
			InitializeSpecificFields();
		}

		/// <summary>
		/// Méthode d'initialisation des champs.
		/// </summary>
		private void InitializeSpecificFields()
		{
            // Setting this explicitly documents the default; bool would already be false.
            LockParent = false;
		}

		#endregion
	}
}
