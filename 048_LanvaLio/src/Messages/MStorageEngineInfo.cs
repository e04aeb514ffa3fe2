using System;
using LanvaLio.Messages;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Message de transfert des informations des moteurs de stockage 
    /// </summary>
    [Serializable]
    public class MStorageEngineInfo: IMessage
    {

        #region constructeurs

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public MStorageEngineInfo()
        {
            // Every constructor runs the same field setup that Initialize repeats, so a fresh
            // instance and a re-initialised one start in the same state.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructeur de copie.
        /// </summary>
        /// <param name="toCopy">l'objet à copier.</param>
        public MStorageEngineInfo(MStorageEngineInfo toCopy)
        {
            // Activator builds the copy from the runtime type, so a subclass of MCode stays that
            // subclass; that type must have a public constructor taking the instance, or a
            // MissingMethodException is thrown.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            // A null state stays null in the copy instead of being created empty.
            State = toCopy.State != null ? (MState)Activator.CreateInstance(toCopy.State.GetType(), toCopy.State) : null;
            SupportsRetention = toCopy.SupportsRetention;
            SupportsNoRetention = toCopy.SupportsNoRetention;
        }

        #endregion

        #region propriétés

        /// <summary>Code de l'élément</summary>
        [JsonProperty (PropertyName = "code")]
        public MCode Code { get; set; }

        /// <summary>Etat du code</summary>
        [JsonProperty (PropertyName = "state")]
        public MState State { get; set; }

        /// <summary>Support pour la rétention de données?</summary>
        [JsonProperty (PropertyName = "supportsRetention")]
        public Boolean SupportsRetention { get; set; }

        /// <summary>Support pour la non-rétention de données?</summary>
        [JsonProperty (PropertyName = "supportsNoRetention")]
        public Boolean SupportsNoRetention { get; set; }

        #endregion

        #region méthodes

        /// <summary>
        /// Méthode d'initialisation.
        /// </summary>
        public virtual void Initialize()
        {
            // Virtual so that subclasses can add their own reset after this one.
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
