using TorroVan.LowLevel;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace TorroVan.Messages
{
    /// <summary>
    /// List filter.
    /// </summary>
    [Serializable]
    public class MExternalTableListFilter : TorroVan.LowLevel.IMessage
    {
        #region Constants

        /// <summary>
        /// VARCHAR type
        /// </summary>
        public static readonly string TYPE_VARCHAR = "VARCHAR";

        /// <summary>
        /// All possible types
        /// </summary>
        public static readonly String[] ALL_TYPE = { TYPE_VARCHAR };


        /// <summary>
        /// Operator contains.
        /// </summary>
        public static readonly string OPERATOR_CONTAINS = "CONTAINS";

        /// <summary>
        /// Operator starts with.
        /// </summary>
        public static readonly string OPERATOR_STARTS_WITH = "STARTS_WITH";

        /// <summary>
        /// All possible comparison operator.
        /// </summary>
        public static readonly string[] ALL_OPERATOR = { OPERATOR_CONTAINS, OPERATOR_STARTS_WITH };


        /// <summary>
        /// Use database comparison mode.
        /// </summary>
        public static readonly string COMPARISONMODE_DB_DEFAULT = "DB";

        /// <summary>
        /// Case insensitive comparison mode.
        /// </summary>
        public static readonly string COMPARISONMODE_CASE_INSENSITIVE = "CI";

        /// <summary>
        /// Accent insensitive comparison mode.
        /// </summary>
        public static readonly string COMPARISONMODE_ACCENT_INSENSITIVE = "AI";

        /// <summary>
        /// All possible comparison mode values.
        /// </summary>
        public static readonly string[] ALL_COMPARISONMODE = { COMPARISONMODE_DB_DEFAULT, COMPARISONMODE_CASE_INSENSITIVE, COMPARISONMODE_ACCENT_INSENSITIVE };

        #endregion Constants


        #region Fields

        /// <summary>
        /// The filter expression.
        /// </summary>
        [JsonProperty("expression")]
        public string Expression;

        /// <summary>
        /// The filter type.
        /// </summary>
        [JsonProperty("type")]
        public string Type;

        /// <summary>
        /// The value for the filter expression.
        /// </summary>
        [JsonProperty("value")]
        public string Value;

        /// <summary>
        /// The comparison operator.
        /// </summary>
        [JsonProperty("operator")]
        public string Operator;

        /// <summary>
        /// The comparison mode.
        /// </summary>
        [JsonProperty("comparisonMode")]
        public string ComparisonMode;

        #endregion Fields


        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public MExternalTableListFilter()
        {
            // These defaults are set only on fresh objects: type VARCHAR, operator CONTAINS, and
            // the database's own comparison mode.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        public MExternalTableListFilter(MExternalTableListFilter toCopy)
        {
            // A copy takes all five fields from the source, including nulls, and does not fall
            // back to the defaults.
            Expression = toCopy.Expression;
            Type = toCopy.Type;
            Value = toCopy.Value;
            Operator = toCopy.Operator;
            ComparisonMode = toCopy.ComparisonMode;
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values).
        /// </summary>
        public virtual void Initialize()
        {
            // Initialize resets Type, Operator and ComparisonMode. Expression and Value are left
            // as they are.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values).
        /// </summary>
        private void InitializeSpecificFields()
        {
            // VARCHAR is the only entry in ALL_TYPE.
            Type = TYPE_VARCHAR;
            // The operator values here are "CONTAINS" and "STARTS_WITH". They are separate from
            // the short codes used in MExternalTableEntryFilterOnColumn.
            Operator = OPERATOR_CONTAINS;
            // "DB" leaves comparison rules to the database; "CI" and "AI" ask for case-insensitive
            // and accent-insensitive matching.
            ComparisonMode = COMPARISONMODE_DB_DEFAULT;
        }

        #endregion Methods
    }
}
