using System;
using LanvaLio.Messages;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations de journalisation d'une suppression de commentaire 
    /// </summary>
    [Serializable]
    public class MTaskCommentDeleteLogInfo : MTaskCommentCreateLogInfo
    {

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MTaskCommentDeleteLogInfo()
        {
            // The delete log adds no fields; it shares the create-log layout so both serialise
            // with the same JSON names.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MTaskCommentDeleteLogInfo(MTaskCommentDeleteLogInfo toCopy) : base(toCopy)
        {
        }

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public override void Initialize()
        {
            // All fields live in MTaskCommentCreateLogInfo; the call keeps the reset chain intact.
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
