using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert complètes des informations d'une tâche 
    /// </summary>
	[Serializable]
	public class MTaskFullInfo: MTaskInfo
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MTaskFullInfo()
		{
			// The whole chain of constructors, from MTaskData up to MTaskInfo, has run before this
			// one.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskFullInfo(MTaskFullInfo toCopy) : base(toCopy)
        {
            // ObjectInfo is copied through its runtime type, so a subclass of MDCObjectInfo keeps
            // its type; a null value stays null.
            ObjectInfo = toCopy.ObjectInfo != null ? (MDCObjectInfo)Activator.CreateInstance(toCopy.ObjectInfo.GetType(), toCopy.ObjectInfo) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Explications de l'objet associé à la tâche</summary>
        [JsonProperty (PropertyName = "objectInfo")]
        public MDCObjectInfo ObjectInfo { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public override void Initialize()
		{
			// The reset runs through MTaskInfo, MTaskCreateData and MTaskData before this class's
			// own.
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
