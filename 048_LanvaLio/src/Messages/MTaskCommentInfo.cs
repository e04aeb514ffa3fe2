using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations d'un commentaire 
    /// </summary>
    [Serializable]
    public class MTaskCommentInfo : MTaskCommentData
    {

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MTaskCommentInfo()
        {
            // MTaskCommentData's constructor has already run, so the base fields are set up.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCommentInfo(MTaskCommentInfo toCopy)
            : base(toCopy)
        {
            // Only Code is copied here; the base copy constructor has already handled Task,
            // Author, the dates and the text.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
        }

        #endregion

        #region propriétés

        /// <summary>Code de l'élément</summary>
        [JsonProperty (PropertyName = "code")]
        public MCode Code { get; set; }

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public override void Initialize()
        {
            // The base reset runs first; this class adds only Code.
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
