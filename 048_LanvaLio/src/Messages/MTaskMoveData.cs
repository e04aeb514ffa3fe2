using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de déplacement de tâche 
    /// </summary>
	[Serializable]
	public class MTaskMoveData: MTaskData
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskMoveData()
		{
			// MTaskData's constructor runs before this one.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskMoveData(MTaskMoveData toCopy) : base(toCopy)
        {
            // Operator and NewBasket are copied through their runtime types, and null values stay
            // null.
            Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
            NewBasket = toCopy.NewBasket != null ? (MCode)Activator.CreateInstance(toCopy.NewBasket.GetType(), toCopy.NewBasket) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Code de l'opérateur qui doit réaliser la tâche</summary>
        [JsonProperty (PropertyName = "operator")]
        public MCode Operator { get; set; }

        /// <summary>Identifiant de la nouvelle corbeille affectée à la tâche</summary>
        [JsonProperty (PropertyName = "newBasket")]
        public MCode NewBasket { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public override void Initialize()
		{
			// The MTaskData reset runs first.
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
