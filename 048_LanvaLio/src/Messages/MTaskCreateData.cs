using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de création de tâche 
    /// </summary>
	[Serializable]
	public class MTaskCreateData: MTaskData
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskCreateData()
		{
			// MTaskData's constructor runs before this one.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCreateData(MTaskCreateData toCopy) : base(toCopy)
        {
            // Type, Object and Operator are copied through their runtime types; the base copy has
            // already taken the dates, priority, state and description.
            Type = toCopy.Type != null ? (MCode)Activator.CreateInstance(toCopy.Type.GetType(), toCopy.Type) : null;
            Object = toCopy.Object != null ? (MCode)Activator.CreateInstance(toCopy.Object.GetType(), toCopy.Object) : null;
            Operator = toCopy.Operator != null ? (MCode)Activator.CreateInstance(toCopy.Operator.GetType(), toCopy.Operator) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Code du type de tâche</summary>
        [JsonProperty (PropertyName = "type")]
        public MCode Type { get; set; }

        /// <summary>Code de l'objet concerné</summary>
        [JsonProperty (PropertyName = "object")]
        public MCode Object { get; set; }

        /// <summary>Code de l'opérateur qui doit réaliser la tâche</summary>
        [JsonProperty (PropertyName = "operator")]
        public MCode Operator { get; set; }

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
