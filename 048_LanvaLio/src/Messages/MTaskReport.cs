using System;
using System.Collections.Generic;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations pour la génération d'un état de statistique des tâches.
    /// </summary>
    [Serializable]
    public class MTaskReport: MStatReport
    {
        #region variables

        /// <summary>Liste des codes des opérateurs</summary>
        [JsonProperty (PropertyName = "operators")]
        public IList<MCode> Operators { get;  set;} = new List<MCode>();

        /// <summary>Liste des codes des créateurs</summary>
        [JsonProperty (PropertyName = "creators")]
        public IList<MCode> Creators { get;  set;} = new List<MCode>();

        /// <summary>Liste des codes des superviseurs</summary>
        [JsonProperty (PropertyName = "supervisors")]
        public IList<MCode> Supervisors { get;  set;} = new List<MCode>();

        /// <summary>Liste des codes des types</summary>
        [JsonProperty (PropertyName = "types")]
        public IList<MCode> Types { get;  set;} = new List<MCode>();

        #endregion

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MTaskReport()
        {
            // The four code lists are already empty from their initialisers, never null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskReport(MTaskReport toCopy) : base(toCopy)
        {
            // Each list is new, but the MCode items in it are shared with toCopy. Any null list in
            // toCopy throws here.
            Operators = new List<MCode>(toCopy.Operators);
            Creators = new List<MCode>(toCopy.Creators);
            Supervisors = new List<MCode>(toCopy.Supervisors);
            Types = new List<MCode>(toCopy.Types);
            // Null dates leave that end of the period open.
            BeginDate = toCopy.BeginDate;
            EndDate = toCopy.EndDate;
        }

        #endregion

        #region propriétés

        /// <summary>Date de début de la période de recherche</summary>
        [JsonProperty (PropertyName = "beginDate")]
        public DateTime? BeginDate { get; set; }

        /// <summary>Date de fin de la période de recherche</summary>
        [JsonProperty (PropertyName = "endDate")]
        public DateTime? EndDate { get; set; }

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public override void Initialize()
        {
            // The MStatReport reset runs first; the lists are not cleared.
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
