using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace LanvaLio.Messages
{
    /// <summary>
    /// The deprecated value filter. Negate is nullable, so JSON can carry null, but construction
    /// sets it to false.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilterValue : IMessage
    {
        #region Properties

        /// <summary>
        /// Negation flag. 
        /// If true, the filtering is reversed
        /// by using a NOT operator
        /// </summary>
        [JsonProperty(PropertyName = "negate")]
        public bool? Negate { get; set; }

        /// <summary>
        /// Code of the columns to display
        /// </summary>
        [JsonProperty(PropertyName = "values")]
        public IList<string> Values { get; set; } = new List<string>();

        #endregion

        /// <summary>
        /// After construction Negate is false and Values is an empty list.
        /// </summary>
        public MExternalTableListFilterValue()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// Negate copies by value, including null. Values becomes a new list of the same strings. A
        /// null source list throws.
        /// </summary>
        public MExternalTableListFilterValue(MExternalTableListFilterValue toCopy)
        {
            // Copy construct members
            Negate = toCopy.Negate ;
            // Strings are immutable, so this copy is independent of the source list.
            Values = new List<string>(toCopy.Values);

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Resets Negate to false, overwriting a true or null value already set.
            InitializeSpecificFields();

            //----------------------
            // Custom Initialization
            //----------------------


            //----------------------
        }

        /// <summary>
        /// Initializes class specific fields
        /// <remarks>
        /// Use this method to initialize a Mandatory property with a default value.
        /// It will be called during construction or at deserialization time.
        /// </remarks>
        /// </summary>
        private void InitializeSpecificFields()
        {
            //----------------------
            // Field Initialization
            //----------------------

            // Each mandatory property shall be initialized to a valid default value too.

            Negate = false;

            //----------------------
        }

        #endregion
    }
}
