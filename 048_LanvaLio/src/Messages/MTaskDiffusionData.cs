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
	public class MTaskDiffusionData: IMessage
	{
		#region variables

		/// <summary>Liste des types</summary>
        [JsonProperty(PropertyName = "data")]
        public IList<MTaskDiffusionCreateData> Data { get; set; } = new List<MTaskDiffusionCreateData>();

		#endregion

		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskDiffusionData()
		{
			// Data starts as an empty list, never null.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskDiffusionData(MTaskDiffusionData toCopy)
        {
            // Only the outer list is new; each MTaskDiffusionCreateData item is the same object as
            // in toCopy.
            Data = new List<MTaskDiffusionCreateData>(toCopy.Data);
        }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public virtual void Initialize()
		{
			// Data is not cleared by this reset.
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
