using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
	/// <summary>
	/// Classe de message pour une String
	/// </summary>
	[Serializable]
	public class MString: IMessage
	{
		#region constructeurs

		/// <summary>
		/// Constructeur par défaut.
		/// </summary>
		public MString()
		{
			// The default Value is null, not an empty string.
			InitializeSpecificFields();
		}

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MString(MString toCopy)
        {
            // toCopy must not be null, or a NullReferenceException is thrown here.
            Value = toCopy.Value;
        }

        #endregion

        #region propriétés

        /// <summary>Valeur de la string</summary>
        [JsonProperty (PropertyName = "value")]
        public String Value { get; set; }

        #endregion

        #region méthodes

        /// <summary>
		/// Méthode d'initialisation.
		/// </summary>
		public virtual void Initialize()
		{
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
