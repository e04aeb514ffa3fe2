using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;

namespace TorroVan.Messages
{
    /// <summary>
    /// Table entry (row).
    /// </summary>
    [Serializable]
    public class MExternalTableListEntryData : TorroVan.LowLevel.IMessage
    {
        #region Public attributes

        /// <summary>
        /// The code.
        /// </summary>
        [JsonProperty("code")]
        public MCode Code;

        /// <summary>
        /// The label.
        /// </summary>
        [JsonProperty("label")]
        public string Label;

        /// <summary>
        /// The description.
        /// </summary>
        [JsonProperty("description")]
        public string Description;

        #endregion Public attributes


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListEntryData()
        {
            // Nothing is defaulted here: Code, Label and Description start as null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListEntryData(MExternalTableListEntryData toCopy)
        {
            // The code is cloned with its runtime type. Label and Description are strings, so they
            // are simply assigned.
            Code = toCopy.Code != null ? (MCode)Activator.CreateInstance(toCopy.Code.GetType(), toCopy.Code) : null;
            Label = toCopy.Label;
            Description = toCopy.Description;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Subclasses override Initialize and call this base version first.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
