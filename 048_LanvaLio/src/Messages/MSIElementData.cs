using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// ReSharper disable RedundantArgumentDefaultValue
namespace LanvaLio.Messages
{
    /// <summary> Information required to create or update a batch, a unit, a document or a page </summary>
    [Serializable]
    public class MSIElementData : IMessage
    {
        #region Constructors

        /// <summary> Default constructor </summary>
        public MSIElementData()
        {
            // Root of the element hierarchy, so every batch, unit, document and page message
            // passes through here first.
            InitializeSpecificFields();
        }

        /// <summary> Copy constructor </summary>
        public MSIElementData(MSIElementData toCopy)
        {
            // Strings are immutable, so sharing the external id is enough.
            ExternalId = toCopy.ExternalId;
            // The JRaw instance is shared, not cloned, so both objects refer to the same raw JSON.
            Variables = toCopy.Variables;
        }

        #endregion

        #region Public Properties

        /// <summary> Optional external identifier </summary>
        [JsonProperty(PropertyName = "externalId")]
        public String ExternalId { get; set; }

        /// <summary> Task variables </summary>
        [JsonProperty(PropertyName = "variables")]
        public JRaw Variables { get; set; }

        #endregion

        #region Base Overrides

        /// <inheritdoc />
        public virtual void Initialize()
        {

            // Variables and ExternalId are not cleared by Initialize.
            InitializeSpecificFields();
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Nothing to set at this level.
        /// </summary>
        private void InitializeSpecificFields()
        {

        }

        #endregion
    }
}
