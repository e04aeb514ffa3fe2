/*
 * Holds one routing condition as a JSON-serializable message: a field code, an operand code taken
 * from a fixed set of short strings, a list of comparison values and an arc name. The OPERAND_
 * constants and ALL_OPERAND describe the accepted codes, but nothing in this class checks Operand
 * against them. The copy constructor clones FieldName by its runtime type and gives the copy its
 * own Values list, so MActionRouting can duplicate its conditions without sharing them. Both the
 * default constructor and Initialize run InitializeSpecificFields, which sets no field.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using TorroVan.LowLevel;

namespace TorroVan.Messages
{
    /// <summary>
    /// Generated class corresponding to the message type MActionRoutingCondition.
    /// </summary>
    [Serializable]
    public class MActionRoutingCondition
        : IMessage
    {
        /// <summary>
        /// May be null; the copy constructor keeps null as null rather than cloning it.
        /// </summary>
        [JsonProperty(PropertyName = "fieldName")] public MCode FieldName; // MCode
        /// <summary>
        /// Expected to hold one of the OPERAND_ codes below; any other string is stored and
        /// serialized unchanged.
        /// </summary>
        [JsonProperty(PropertyName = "operand")] public string Operand; // string
        /// <summary>
        /// Strings are immutable, so copying the reference is enough for an independent copy.
        /// </summary>
        [JsonProperty(PropertyName = "arcName")] public string ArcName; // string
        /// <summary>
        /// Starts as an empty list so a new condition never has null Values; the copy constructor
        /// relies on this, since building a List from a null source throws.
        /// </summary>
        [JsonProperty(PropertyName = "values")] public IList<string> Values = new List<string>(); // IList<string>

        // Allowed choices for prop Operand.
        public static readonly string OPERAND_EQUALS = "eq";
        /// <summary>
        /// Each code is a distinct two-character string, and ALL_OPERAND lists all 36 in
        /// declaration order.
        /// </summary>
        public static readonly string OPERAND_NOT_EQUALS = "ne";
        public static readonly string OPERAND_IS_SPECIFIED = "sp";
        public static readonly string OPERAND_IS_UNDEFINED = "un";
        public static readonly string OPERAND_LOWER_THAN = "lt";
        public static readonly string OPERAND_LOWER_OR_EQUALS = "le";
        public static readonly string OPERAND_GREATER_THAN = "gt";
        public static readonly string OPERAND_GREATER_OR_EQUALS = "ge";
        public static readonly string OPERAND_EQUALS_OR_NARROWER = "en";
        public static readonly string OPERAND_EQUALS_OR_BROADER = "eb";
        public static readonly string OPERAND_BEGINS_WITH = "bw";
        public static readonly string OPERAND_NOT_BEGINS_WITH = "nw";
        public static readonly string OPERAND_ENDS_WITH = "ew";
        public static readonly string OPERAND_NOT_ENDS_WITH = "nd";
        public static readonly string OPERAND_CONTAINS = "co";
        public static readonly string OPERAND_NOT_CONTAINS = "nc";
        public static readonly string OPERAND_INSIDE_RANGE = "ir";
        public static readonly string OPERAND_OUTSIDE_RANGE = "or";
        public static readonly string OPERAND_IN_LIST = "il";
        public static readonly string OPERAND_NOT_IN_LIST = "ol";
        public static readonly string OPERAND_AT_LEAST_ONE_IN_LIST = "al";
        public static readonly string OPERAND_EVERY_IN_LIST = "el";
        public static readonly string OPERAND_TOMORROW = "dn";
        public static readonly string OPERAND_TODAY = "dc";
        public static readonly string OPERAND_YESTERDAY = "dp";
        public static readonly string OPERAND_NEXT_WEEK = "wn";
        public static readonly string OPERAND_THIS_WEEK = "wc";
        public static readonly string OPERAND_PREVIOUS_WEEK = "wp";
        public static readonly string OPERAND_NEXT_MONTH = "mn";
        public static readonly string OPERAND_THIS_MONTH = "mc";
        public static readonly string OPERAND_PREVIOUS_MONTH = "mp";
        public static readonly string OPERAND_NEXT_YEAR = "yn";
        public static readonly string OPERAND_THIS_YEAR = "yc";
        public static readonly string OPERAND_PREVIOUS_YEAR = "yp";
        public static readonly string OPERAND_IN_THE_PAST = "ip";
        /// <summary>
        /// ALL_OPERAND is written out by hand, so a code added here must also be added to that
        /// array.
        /// </summary>
        public static readonly string OPERAND_IN_THE_FUTURE = "if";
        // Array of all allowed choices for prop Operand.
        public static readonly string[] ALL_OPERAND = new string[] {
            OPERAND_EQUALS,
            OPERAND_NOT_EQUALS,
            OPERAND_IS_SPECIFIED,
            OPERAND_IS_UNDEFINED,
            OPERAND_LOWER_THAN,
            OPERAND_LOWER_OR_EQUALS,
            OPERAND_GREATER_THAN,
            OPERAND_GREATER_OR_EQUALS,
            OPERAND_EQUALS_OR_NARROWER,
            OPERAND_EQUALS_OR_BROADER,
            OPERAND_BEGINS_WITH,
            OPERAND_NOT_BEGINS_WITH,
            OPERAND_ENDS_WITH,
            OPERAND_NOT_ENDS_WITH,
            OPERAND_CONTAINS,
            OPERAND_NOT_CONTAINS,
            OPERAND_INSIDE_RANGE,
            OPERAND_OUTSIDE_RANGE,
            OPERAND_IN_LIST,
            OPERAND_NOT_IN_LIST,
            OPERAND_AT_LEAST_ONE_IN_LIST,
            OPERAND_EVERY_IN_LIST,
            OPERAND_TOMORROW,
            OPERAND_TODAY,
            OPERAND_YESTERDAY,
            OPERAND_NEXT_WEEK,
            OPERAND_THIS_WEEK,
            OPERAND_PREVIOUS_WEEK,
            OPERAND_NEXT_MONTH,
            OPERAND_THIS_MONTH,
            OPERAND_PREVIOUS_MONTH,
            OPERAND_NEXT_YEAR,
            OPERAND_THIS_YEAR,
            OPERAND_PREVIOUS_YEAR,
            OPERAND_IN_THE_PAST,
            OPERAND_IN_THE_FUTURE
        };

        /// <summary>
        /// Default constructor: initialize the message with default values.
        /// </summary>
        public MActionRoutingCondition()
            : base()
        {
            // Nothing gets a default here: FieldName and Operand start null and Values starts
            // empty.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Constructor by copying: perform deep copy of toCopy into the new message.
        /// </summary>
        /// <param name="toCopy">The message to copy</param>
        public MActionRoutingCondition(MActionRoutingCondition toCopy)
            : base()
        {
            // Activator.CreateInstance with the object as its only argument calls the
            // one-parameter constructor of the runtime type, so a subclass of MCode stays that
            // subclass; that type must have such a constructor or the call throws
            // MissingMethodException.
            FieldName = toCopy.FieldName != null ? (MCode)Activator.CreateInstance(toCopy.FieldName.GetType(), new object[] { toCopy.FieldName }) : null;
            Operand = toCopy.Operand;
            // A new list over the same strings, so adding or removing values on the copy leaves
            // the source list unchanged.
            Values = new List<string>(toCopy.Values);
            ArcName = toCopy.ArcName;
        }

        /// <summary>
        /// Fields initializer: set all fields (or prop) to their default values. (API v2)
        /// </summary>
        public virtual void Initialize()
        {
            // There is no base call because the class implements IMessage directly; since
            // InitializeSpecificFields sets nothing, calling this leaves every existing field
            // value as it was.
            InitializeSpecificFields();
        }

        /// <summary>
        /// Specific fields initializer: set the fields to their default values. (API v2)
        /// </summary>
        private void InitializeSpecificFields()
        {
        }
    }
}
