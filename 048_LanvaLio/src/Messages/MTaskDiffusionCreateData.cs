using System;
using System.Collections.Generic;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de base d'une diffusion de tâche 
    /// </summary>
    [Serializable]
    public class MTaskDiffusionCreateData: IMessage
    {
        #region variables

        /// <summary>Liste des utilisateurs</summary>
        [JsonProperty (PropertyName = "users")]
        public IList<MCode> Users { get;  set;} = new List<MCode>();

        #endregion

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MTaskDiffusionCreateData()
        {
            // Users has already been set to an empty list by its initialiser.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskDiffusionCreateData(MTaskDiffusionCreateData toCopy)
        {
            // TaskType is copied through its runtime type.
            TaskType = toCopy.TaskType != null ? (MCode)Activator.CreateInstance(toCopy.TaskType.GetType(), toCopy.TaskType) : null;
            // The list is new, but its MCode items are shared with toCopy. Throws if toCopy.Users
            // is null.
            Users = new List<MCode>(toCopy.Users);
        }

        #endregion

        #region propriétés

        /// <summary>Code du type de tâche</summary>
        [JsonProperty (PropertyName = "taskType")]
        public MCode TaskType { get; set; }

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public virtual void Initialize()
        {
            // Users is not cleared by this reset.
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
