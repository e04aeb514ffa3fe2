using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFormField : IMessage

    /// <summary>
    /// Message representing a form field
    /// </summary>
    [Serializable]
    public  class MFormField : IMessage
    {

        #region fields

        /// <summary>
        /// Code
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        /// <summary>
        /// Value (A value of 'null' means delete)
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value;

        /// <summary>
        /// (A value of 'TRUE' leads to deleting ol value even if no value is supplied)
        /// </summary>
        [JsonProperty(PropertyName = "deleteOldValue")]
        public bool DeleteOldValue;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFormField()
        {
            // Defaults are applied here so a fresh message starts with DeleteOldValue false; the
            // copy constructor skips this and takes every value from the source.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormField(MFormField toCopy)
        {
            // Activator builds the copy from the runtime type of Code, so a subclass of MCode
            // stays that subclass; that type needs a public constructor taking the instance to
            // copy. A null toCopy throws here.
            this.Code = toCopy.Code == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });
            this.Value = toCopy.Value;
            this.DeleteOldValue = toCopy.DeleteOldValue;

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // Resets only the fields this class gives defaults to; Code and Value keep whatever
            // they held.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Initializes all fields
        /// </summary>
        private void InitializeSpecificFields()
        {

            // With false, a null Value alone decides deletion; true asks for the old value to be
            // removed even when none is supplied.
            this.DeleteOldValue = false;

        }
        #endregion
    }
    #endregion
}
