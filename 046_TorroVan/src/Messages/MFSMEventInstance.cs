using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFSMEventInstance : IMessage

    /// <summary>
    /// Message representing data associated with an event instance
    /// </summary>
    [Serializable]
    public class MFSMEventInstance : IMessage
    {

        #region fields

        /// <summary>
        /// Event
        /// </summary>
        [JsonProperty(PropertyName = "eventCode")]
        public MCode EventCode;

        /// <summary>
        /// Form data
        /// </summary>
        [JsonProperty(PropertyName = "formData")]
        public MIndexCard FormData;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFSMEventInstance()
        {
            // EventCode and FormData start null; callers must fill both.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFSMEventInstance(MFSMEventInstance toCopy)
        {
            // The event code is cloned through its runtime type; the clone only refers to the
            // event and does not resolve it.
            this.EventCode = toCopy.EventCode == null ? null : (MCode)System.Activator.CreateInstance(toCopy.EventCode.GetType(), new object[] { toCopy.EventCode });
            // FormData is copied through a constructor of its runtime type that takes an instance
            // of itself; a null source FormData stays null.
            this.FormData = toCopy.FormData == null ? null : (MIndexCard)System.Activator.CreateInstance(toCopy.FormData.GetType(), new object[] { toCopy.FormData });

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // This has no effect; EventCode and FormData are left as they are.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion
    }
    #endregion
}
