using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace TorroVan.Messages
{
    /// <summary>
    /// Filter on a column for external table entries.
    /// </summary>
    [Serializable]
    public class MExternalTableEntryFilterOnColumn : MExternalTableEntryFilterBase
    {
        #region Fields

        /// <summary>
        /// The filtered column.
        /// </summary>
        [JsonProperty("column")]
        public MCode Column;

        /// <summary>
        /// The operator.
        /// </summary>
        [JsonProperty("operator")]
        public string Operator;

        /// <summary>
        /// The value list.
        /// </summary>
        [JsonProperty("operands")]
        public IList<string> Operands = new List<string>();

        #endregion Fields


        #region Operator Constants

        /// <summary>
        /// Equality
        /// </summary>
        public static readonly string OPERATOR_EQUALS = "eq";

        /// <summary>
        /// Inequality
        /// </summary>
        public static readonly string OPERATOR_NOT_EQUALS = "ne";

        /// <summary>
        /// Specified (non empty or non null)
        /// </summary>
        public static readonly string OPERATOR_IS_SPECIFIED = "sp";

        /// <summary>
        /// Undefined (empty or null)
        /// </summary>
        public static readonly string OPERATOR_IS_UNDEFINED = "un";

        /// <summary>
        /// Lower than
        /// </summary>
        public static readonly string OPERATOR_LOWER_THAN = "lt";

        /// <summary>
        /// Lower or equal
        /// </summary>
        public static readonly string OPERATOR_LOWER_OR_EQUALS = "le";

        /// <summary>
        /// Greater than
        /// </summary>
        public static readonly string OPERATOR_GREATER_THAN = "gt";

        /// <summary>
        /// Greater or equal
        /// </summary>
        public static readonly string OPERATOR_GREATER_OR_EQUALS = "ge";

        /// <summary>
        /// Value equals or narrower
        /// </summary>
        public static readonly string OPERATOR_EQUALS_OR_NARROWER = "en";

        /// <summary>
        /// Value equals or broader
        /// </summary>
        public static readonly string OPERATOR_EQUALS_OR_BROADER = "eb";

        /// <summary>
        /// Value begins with
        /// </summary>
        public static readonly string OPERATOR_BEGINS_WITH = "bw";

        /// <summary>
        /// Value not begins with
        /// </summary>
        public static readonly string OPERATOR_NOT_BEGINS_WITH = "nw";

        /// <summary>
        /// Value ends with
        /// </summary>
        public static readonly string OPERATOR_ENDS_WITH = "ew";

        /// <summary>
        /// Value not ends with
        /// </summary>
        public static readonly string OPERATOR_NOT_ENDS_WITH = "nd";

        /// <summary>
        /// Value contains
        /// </summary>
        public static readonly string OPERATOR_CONTAINS = "co";

        /// <summary>
        /// Value not contains
        /// </summary>
        public static readonly string OPERATOR_NOT_CONTAINS = "nc";

        /// <summary>
        /// Inside numbers range
        /// </summary>
        public static readonly string OPERATOR_INSIDE_RANGE = "ir";

        /// <summary>
        /// Outside numbers range
        /// </summary>
        public static readonly string OPERATOR_OUTSIDE_RANGE = "or";

        /// <summary>
        /// In the values list
        /// </summary>
        public static readonly string OPERATOR_IN_LIST = "il";

        /// <summary>
        /// Not in the values list
        /// </summary>
        public static readonly string OPERATOR_NOT_IN_LIST = "ol";

        /// <summary>
        /// At least one in the values list
        /// </summary>
        public static readonly string OPERATOR_AT_LEAST_ONE_IN_LIST = "al";

        /// <summary>
        /// Every in the values list
        /// </summary>
        public static readonly string OPERATOR_EVERY_IN_LIST = "el";

        /// <summary>
        /// Tomorrow
        /// </summary>
        public static readonly string OPERATOR_TOMORROW = "dn";

        /// <summary>
        /// Today
        /// </summary>
        public static readonly string OPERATOR_TODAY = "dc";

        /// <summary>
        /// Yesterday
        /// </summary>
        public static readonly string OPERATOR_YESTERDAY = "dp";

        /// <summary>
        /// Next week
        /// </summary>
        public static readonly string OPERATOR_NEXT_WEEK = "wn";

        /// <summary>
        /// This week
        /// </summary>
        public static readonly string OPERATOR_THIS_WEEK = "wc";

        /// <summary>
        /// Previous week
        /// </summary>
        public static readonly string OPERATOR_PREVIOUS_WEEK = "wp";

        /// <summary>
        /// Next month
        /// </summary>
        public static readonly string OPERATOR_NEXT_MONTH = "mn";

        /// <summary>
        /// This month
        /// </summary>
        public static readonly string OPERATOR_THIS_MONTH = "mc";

        /// <summary>
        /// Previous month
        /// </summary>
        public static readonly string OPERATOR_PREVIOUS_MONTH = "mp";

        /// <summary>
        /// Next year
        /// </summary>
        public static readonly string OPERATOR_NEXT_YEAR = "yn";

        /// <summary>
        /// This year
        /// </summary>
        public static readonly string OPERATOR_THIS_YEAR = "yc";

        /// <summary>
        /// Previous year
        /// </summary>
        public static readonly string OPERATOR_PREVIOUS_YEAR = "yp";

        /// <summary>
        /// In the past
        /// </summary>
        public static readonly string OPERATOR_IN_THE_PAST = "ip";

        /// <summary>
        /// In the future
        /// </summary>
        public static readonly string OPERATOR_IN_THE_FUTURE = "if";

        /// <summary>
        /// All possible operator values
        /// </summary>
        public static readonly string[] ALL_OPERATOR = { OPERATOR_EQUALS, OPERATOR_NOT_EQUALS,
                        OPERATOR_IS_SPECIFIED, OPERATOR_IS_UNDEFINED,
                        OPERATOR_LOWER_THAN, OPERATOR_LOWER_OR_EQUALS, OPERATOR_GREATER_THAN, OPERATOR_GREATER_OR_EQUALS,
                        OPERATOR_EQUALS_OR_NARROWER, OPERATOR_EQUALS_OR_BROADER,
                        OPERATOR_BEGINS_WITH, OPERATOR_NOT_BEGINS_WITH, OPERATOR_ENDS_WITH, OPERATOR_NOT_ENDS_WITH,
                        OPERATOR_CONTAINS, OPERATOR_NOT_CONTAINS,
                        OPERATOR_INSIDE_RANGE, OPERATOR_OUTSIDE_RANGE,
                        OPERATOR_IN_LIST, OPERATOR_NOT_IN_LIST, OPERATOR_AT_LEAST_ONE_IN_LIST, OPERATOR_EVERY_IN_LIST,
                        OPERATOR_TOMORROW, OPERATOR_TODAY, OPERATOR_YESTERDAY,
                        OPERATOR_NEXT_WEEK, OPERATOR_THIS_WEEK, OPERATOR_PREVIOUS_WEEK,
                        OPERATOR_NEXT_MONTH, OPERATOR_THIS_MONTH, OPERATOR_PREVIOUS_MONTH,
                        OPERATOR_NEXT_YEAR, OPERATOR_THIS_YEAR, OPERATOR_PREVIOUS_YEAR,
                        OPERATOR_IN_THE_PAST, OPERATOR_IN_THE_FUTURE
                        };

        #endregion Operator Constants


        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public MExternalTableEntryFilterOnColumn() : base()
        {
            // The copy constructor skips this call, so a copy takes every value from the source
            // rather than from defaults.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        public MExternalTableEntryFilterOnColumn(MExternalTableEntryFilterOnColumn toCopy)
            : base(toCopy)
        {
            // Activator builds the copy with the runtime type of the code, so a subclass of MCode
            // stays that subclass. This needs that type to have a public constructor taking its
            // own type; without one, the call throws at run time.
            Column = toCopy.Column != null ? (MCode)Activator.CreateInstance(toCopy.Column.GetType(), toCopy.Column) : null;
            // Operator is a short code such as "eq" or "ir". ALL_OPERATOR lists every accepted
            // value, 36 in all.
            Operator = toCopy.Operator;
            // Operands is copied into a new list of the same strings. The number of operands the
            // operator needs is not enforced here: for example "il" takes many values, while "dc"
            // takes none.
            Operands = new List<string>(toCopy.Operands);
        }

        #endregion Constructors


        #region Methods

        /// <summary>
        /// Initialize fields (with default values)
        /// </summary>
        public override void Initialize()
        {
            // Base defaults are applied first; the column filter's own defaults come after.
            base.Initialize();
            InitializeSpecificFields();
        }

        /// <summary>
        /// Initialize specific fields (with default values)
        /// </summary>
        private void InitializeSpecificFields()
        {
        }

        #endregion Methods
    }
}
