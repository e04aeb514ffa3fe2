using System;
using LanvaLio.Enums;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message de transfert des informations de journalisation d'une création de tâche 
	/// </summary>
	[Serializable]
	public class MTaskCreateLogInfo: MLoggingDetail
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskCreateLogInfo()
		{
			// The MLoggingDetail constructor runs before this one.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCreateLogInfo(MTaskCreateLogInfo toCopy)
            : base(toCopy)
        {
            // A null parent means the log has no parent task, and the copy keeps that.
            ParentTaskCode = toCopy.ParentTaskCode != null ? (MCode)Activator.CreateInstance(toCopy.ParentTaskCode.GetType(), toCopy.ParentTaskCode) : null;
            Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
            // Priority is nullable here, unlike in MTaskData, so the log can leave it unset.
            Priority = toCopy.Priority;
            OpportunDate = toCopy.OpportunDate;
            Limit1Date = toCopy.Limit1Date;
            Limit2Date = toCopy.Limit2Date;
            Description = toCopy.Description;
        }

        #endregion

        #region propriétés

        /// <summary>Code de la tâche parente</summary>
        [JsonProperty (PropertyName = "parentTaskCode")]
        public MCode ParentTaskCode { get; set; }

        /// <summary>Code de l'opérateur qui doit réaliser la tâche</summary>
        [JsonProperty (PropertyName = "operator")]
        public MCode Operator { get; set; }

        /// <summary>Priorité de la tâche</summary>
        [JsonProperty (PropertyName = "priority")]
        public ETaskPriority? Priority { get; set; }

        /// <summary>L'échéance de la tâche</summary>
        [JsonProperty (PropertyName = "opportunDate")]
        public DateTime? OpportunDate { get; set; }

        /// <summary>Date d'almerte 1 pour la tâche</summary>
        [JsonProperty (PropertyName = "limit1Date")]
        public DateTime? Limit1Date { get; set; }

        /// <summary>Date d'almerte 2 pour la tâche</summary>
        [JsonProperty (PropertyName = "limit2Date")]
        public DateTime? Limit2Date { get; set; }

        /// <summary>Descriptif de la tâche</summary>
        [JsonProperty (PropertyName = "description")]
        public String Description { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public override void Initialize()
		{
			// The base reset runs before this class's own.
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
