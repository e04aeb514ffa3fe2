using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de réallocation de tâche 
    /// </summary>
	[Serializable]
	public class MTaskReassignData: IMessage
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskReassignData()
		{
			// Data and NewUser start as null.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskReassignData(MTaskReassignData toCopy)
        {
            // Data is rebuilt from its runtime type, so an MTaskMoveData or an MTaskCreateData
            // placed here is copied as that subclass.
            Data = toCopy.Data != null ? (MTaskData)Activator.CreateInstance(toCopy.Data.GetType(), toCopy.Data) : null;
            NewUser = toCopy.NewUser != null ? (MCode)Activator.CreateInstance(toCopy.NewUser.GetType(), toCopy.NewUser) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Infos génériques de la tâche</summary>
        [JsonProperty (PropertyName = "data")]
        public MTaskData Data { get; set; }

        /// <summary>Code de l'opérateur qui doit réaliser la tâche</summary>
        [JsonProperty (PropertyName = "newUser")]
        public MCode NewUser { get; set; }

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
