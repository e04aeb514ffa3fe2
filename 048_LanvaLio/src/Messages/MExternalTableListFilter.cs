using System;
using Newtonsoft.Json;
using LanvaLio.Enums;

namespace LanvaLio.Messages
{
    /// <summary>
    /// Class MExternalTableListFilter
    /// </summary>
    [Serializable]
    public class MExternalTableListFilter : IMessage
    {
        /// <summary>
        /// Defaults: Varchar type, Contains operator, and the database's own comparison mode. A
        /// filter with only Expression and Value set is therefore a text "contains" test.
        /// </summary>
        public MExternalTableListFilter()
        {
            InitializeSpecificFields();

            //----------------------
            // Custom construction
            //----------------------

            //----------------------
        }

        /// <summary>
        /// All members are strings or enums, so the copy is fully independent.
        /// </summary>
        public MExternalTableListFilter(MExternalTableListFilter toCopy)
        {
            // Copy construct members
            Expression = toCopy.Expression;
            // Enum values copy by value.
            Type = toCopy.Type;
            // Value is carried as a string whatever the Type is. The Type says how the server
            // should read it.
            Value = toCopy.Value;
            // Enum value, copied by value.
            Operator = toCopy.Operator;
            // Enum value, copied by value.
            ComparisonMode = toCopy.ComparisonMode;

            //----------------------
            // Copy construction
            //----------------------

            //----------------------
        }

        #region Properties

        /// <summary>
        /// Code of the expression to filter on
        /// Expressed using SQL language
        /// </summary>
        [JsonProperty(PropertyName = "expression")]
        public string Expression { get; set; }

        /// <summary>
        /// Database SQL type
        /// </summary>
        [JsonProperty(PropertyName = "type")]
        public EExternalTableListFilterType Type { get; set; }

        /// <summary>
        /// Value to use for the filter
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// Operator to use for the filter
        /// </summary>
        [JsonProperty(PropertyName = "operator")]
        public EExternalTableListFilterOperator Operator { get; set; }

        /// <summary>
        /// Case sensitive or insensitive
        /// </summary>
        [JsonProperty(PropertyName = "comparisonMode")]
        public EExternalTableListFilterComparisonMode ComparisonMode { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Used to initialize optional properties
        /// </summary>
        public virtual void Initialize()
        {

            // Calling this resets Type, Operator and ComparisonMode to their defaults, and
            // overwrites any values already set.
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

            Type = EExternalTableListFilterType.Varchar;
            // Contains is the default, so a caller expecting an exact match must set Operator
            // explicitly.
            Operator = EExternalTableListFilterOperator.Contains;
            // DbDefault leaves case sensitivity to the database's own collation.
            ComparisonMode = EExternalTableListFilterComparisonMode.DbDefault;

            //----------------------
        }

        #endregion
    }
}
