using System;
using System.Collections.Generic;
using Newtonsoft.Json;


namespace TorroVan.Messages
{
    /// <summary>
    /// List of columns data for an entry.
    /// </summary>
    [Serializable]
    public class MExternalTableListValueEntryData : TorroVan.LowLevel.IMessage
    {
        #region Fields

        /// <summary>
        /// Value code.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;

        /// <summary>
        /// Value label.
        /// </summary>
        [JsonProperty("label")]
        public string Label;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListValueEntryData()
        {
            // Code and Label start as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListValueEntryData(MExternalTableListValueEntryData toCopy)
        {
            // A null code stays null; otherwise it is rebuilt with its runtime type.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Label = toCopy.Label;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize has no defaults to reset.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
