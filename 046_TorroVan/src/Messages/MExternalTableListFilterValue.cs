using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// Filter info.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilterValue : TorroVan.LowLevel.IMessage
    {
        #region Fields

        /// <summary>
        /// Should we negate all values.
        /// </summary>
        [JsonProperty("negate")]
        public bool? Negate;

        /// <summary>
        /// The list of filtered values.
        /// </summary>
        [JsonProperty("values")]
        public IList<string> Values = new List<string>();

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListFilterValue()
        {
            // Negate is nullable, but a new object sets it to false, so it is null only after a
            // copy or deserialization supplies null.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListFilterValue(MExternalTableListFilterValue toCopy)
        {
            // The copy keeps a null Negate; it is not replaced with false.
            Negate = toCopy.Negate;
            // The values are copied into a new list of the same strings.
            Values = new List<string>(toCopy.Values);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize sets Negate back to false and leaves Values as they are.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
            // Values are not negated by default.
            Negate = false;
        }

        #endregion Methods
    }
}
