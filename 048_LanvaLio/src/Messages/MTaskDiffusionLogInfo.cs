using System;
using System.Collections.Generic;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de journalisation d'une diffusion de tâche 
    /// </summary>
    [Serializable]
    public class MTaskDiffusionLogInfo : MLoggingDetail
    {

        #region variables

        /// <summary>Liste des codes des tâches</summary>
        [JsonProperty (PropertyName = "diffusedTasks")]
        public IList<MCode> DiffusedTasks { get;  set;} = new List<MCode>();

        #endregion

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MTaskDiffusionLogInfo()
        {
            // DiffusedTasks starts as an empty list from its initialiser.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskDiffusionLogInfo(MTaskDiffusionLogInfo toCopy)
            : base(toCopy)
        {
            // A new list that holds the same MCode items as toCopy. Throws if toCopy.DiffusedTasks
            // is null.
            DiffusedTasks = new List<MCode>(toCopy.DiffusedTasks);
        }

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public override void Initialize()
        {
            // The MLoggingDetail reset runs first.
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
