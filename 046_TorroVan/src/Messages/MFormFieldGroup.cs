using System;
using System.Linq;
using Newtonsoft.Json;
using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    #region public class MFormFieldGroup : IMessage

    /// <summary>
    /// Message representing a form field group
    /// </summary>
    [Serializable]
    public class MFormFieldGroup : IMessage
    {

        #region fields

        /// <summary>
        /// The mandatory code of the form field group
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public MCode Code;

        #endregion

        #region constructors

        /// <summary>
        /// Default message constructor
        /// </summary>
        public MFormFieldGroup()
        {
            // Nothing has a default here, so Code stays null until it is set.
            this.InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MFormFieldGroup(MFormFieldGroup toCopy)
        {
            // The copy keeps the runtime type of Code, so that type must have a constructor taking
            // one instance of itself. A null toCopy throws.
            this.Code = toCopy.Code == null ? null : (MCode)System.Activator.CreateInstance(toCopy.Code.GetType(), new object[] { toCopy.Code });

        }

        #endregion

        #region methods


        /// <Summary Inherited from IMessage />
        public virtual void Initialize()
        {
            // This has no effect today, because InitializeSpecificFields sets nothing; Code is
            // left unchanged.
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
