using System;
using LanvaLio.Enums;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Message de transfert des informations de base d'une tâche 
	/// </summary>
	[Serializable]
	public class MTaskData: IMessage
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskData()
		{
			// Priority and Complete are enum values that start at their default value 0 unless
			// they are set.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskData(MTaskData toCopy)
        {
            // Every field is a value type or a string, so these assignments already give an
            // independent copy.
            OpportunDate = toCopy.OpportunDate;
            Limit1Date = toCopy.Limit1Date;
            Limit2Date = toCopy.Limit2Date;
            Priority = toCopy.Priority;
            Complete = toCopy.Complete;
            Description = toCopy.Description;
            // Recall is a number of days; null means no recall.
            Recall = toCopy.Recall;
        }

        #endregion

        #region propriétés

        /// <summary>Echéance de la tâche</summary>
        [JsonProperty (PropertyName = "opportunDate")]
        public DateTime? OpportunDate { get; set; }

        /// <summary>Première date d'alarme pour la tâche</summary>
        [JsonProperty (PropertyName = "limit1Date")]
        public DateTime? Limit1Date { get; set; }

        /// <summary>seconde date d'alarme pour la tâche</summary>
        [JsonProperty (PropertyName = "limit2Date")]
        public DateTime? Limit2Date { get; set; }

        /// <summary>Priorité de la tâche</summary>
        [JsonProperty (PropertyName = "priority")]
        public ETaskPriority Priority { get; set; }

        /// <summary>Etat de la tâche</summary>
        [JsonProperty (PropertyName = "complete")]
        public ETaskCompletion Complete { get; set; }

        /// <summary>Description de la tâche</summary>
        [JsonProperty (PropertyName = "description")]
        public String Description { get; set; }

        /// <summary>Durée avant la relance d'une tâche terminée (en jour)</summary>
        [JsonProperty (PropertyName = "recall")]
        public Int32? Recall { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public virtual void Initialize()
		{
			// Virtual so that the create, move and other task messages can chain their reset after
			// this one.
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
