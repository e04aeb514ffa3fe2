using System;
using LanvaLio.Enums;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations d'une tâche 
    /// </summary>
	[Serializable]
	public class MTaskInfo: MTaskCreateData
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskInfo()
		{
			// MTaskCreateData's constructor has already run.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskInfo(MTaskInfo toCopy) : base(toCopy)
        {
            // Each reference field is rebuilt through its runtime type and keeps null as null, so
            // the copy shares no objects with toCopy.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            Creator = toCopy.Creator != null ? (MCode)Activator.CreateInstance(toCopy.Creator.GetType(), toCopy.Creator) : null;
            // Date and BasketEntryDate are not nullable, so an unset value is copied as
            // DateTime.MinValue.
            Date = toCopy.Date;
            BasketEntryDate = toCopy.BasketEntryDate;
            // BeginDate and EndDate are null while the task has not been started or finished.
            BeginDate = toCopy.BeginDate;
            EndDate = toCopy.EndDate;
            ParentTaskCode = toCopy.ParentTaskCode != null ? (MCode)Activator.CreateInstance(toCopy.ParentTaskCode.GetType(), toCopy.ParentTaskCode) : null;
            // Parent goes through the MTaskParentInfo copy constructor, which also copies
            // ActiveTaskParentId.
            Parent = toCopy.Parent != null ? (MTaskParentInfo)Activator.CreateInstance(toCopy.Parent.GetType(), toCopy.Parent) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Code de l'élément</summary>
        [JsonProperty (PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>Etat du code</summary>
        [JsonProperty (PropertyName = "state")]
        public MState State { get; set; }

        /// <summary>Code du créateur de la tâche</summary>
        [JsonProperty (PropertyName = "creator")]
        public MCode Creator { get; set; }

        /// <summary>Date de création de la tâche</summary>
        [JsonProperty (PropertyName = "date")]
        public DateTime Date { get; set; }

        /// <summary>Date d'entrée en corbeille de la tâche</summary>
        [JsonProperty (PropertyName = "basketEntryDate")]
        public DateTime BasketEntryDate { get; set; }

        /// <summary>Date de début de traitement de la tâche</summary>
        [JsonProperty (PropertyName = "beginDate")]
        public DateTime? BeginDate { get; set; }

        /// <summary>Date de fin de traitement de la tâche</summary>
        [JsonProperty (PropertyName = "endDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>Code de la tâche parente</summary>
        [JsonProperty (PropertyName = "parentTaskCode")]
        public MCode ParentTaskCode { get; set; }

        /// <summary>Informations de la tâche parente</summary>
        [JsonProperty (PropertyName = "parent")]
        public MTaskParentInfo Parent { get; set; }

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
