/*
 * Describes one search criterion that compares a field against string values using a short
 * operator code, together with edit-mode, default-value and visibility settings. The copy
 * constructor duplicates the Field code and both string lists so the copy can be changed
 * independently. computeSimplifiedCopy builds a trimmed filter for searching, or returns null when
 * the criterion cannot take effect. The default constructor and Initialize both apply the same
 * defaults through InitializeSpecificFields. The OPERATOR_, EDITMODE_ and DEFAULTVALUEMODE_
 * constants, with their ALL_ arrays, list the codes the three string fields use.
 */
#pragma warning disable 0108, 1591

namespace TorroVan.Messages
{

   /*============================================================*/
   /*  MDCObjectSearchFilterOnField                                  */
   /*============================================================*/
   [System.Serializable]
   public class MDCObjectSearchFilterOnField : MDCObjectSearchFilterBase
   {
      // Constructors

      public MDCObjectSearchFilterOnField()
      {
         InitializeSpecificFields();
      }

      /// <summary>
      /// Makes an independent copy. Field is rebuilt through its own runtime type, so MCode
      /// subclasses keep their type. Values and DefaultValuesExpressions become new lists holding
      /// the same strings. Both source lists must be non-null, because the List constructor throws
      /// on null.
      /// </summary>
      public MDCObjectSearchFilterOnField(MDCObjectSearchFilterOnField toCopy)
        : base(toCopy)
      {
         // Activator calls the public constructor of Field's runtime type that accepts the source
         // instance; if that type has no such constructor, creation throws at run time.
         this.Field = (toCopy.Field != null ? (MCode)System.Activator.CreateInstance(toCopy.Field.GetType(), new object[] { toCopy.Field }) : null);
         this.Operator = toCopy.Operator;
         this.Values = new System.Collections.Generic.List<string>(toCopy.Values);
         this.EditMode = toCopy.EditMode;
         this.DefaultValuesExpressions = new System.Collections.Generic.List<string>(toCopy.DefaultValuesExpressions);
         this.DefaultValueMode = toCopy.DefaultValueMode;
         this.ShowField = toCopy.ShowField;
      }

      // Methods

      public override void Initialize()
      {
         base.Initialize();
         InitializeSpecificFields();
      }

      /// <summary>
      /// Sets the defaults shared by the default constructor and Initialize: open edit mode,
      /// plain-value defaults and a visible field. Operator, Field and the two lists are not
      /// touched here.
      /// </summary>
      private void InitializeSpecificFields()
      {
         this.EditMode = EDITMODE_OPEN;
         this.DefaultValueMode = DEFAULTVALUEMODE_VALUE;
         this.ShowField = true;
      }

      /// <summary>
      /// Returns null when the filter has no operator or not enough non-blank values, so callers
      /// can drop it. Field is shared with the source, not copied. Edit mode and default-value
      /// settings are not carried over; ShowField is.
      /// </summary>
      public override MDCObjectSearchFilterBase computeSimplifiedCopy()
      {
         // A missing operator makes the whole criterion disappear, because callers receive null
         // instead of a filter.
         if (this.Operator == null)
            return null;

         MDCObjectSearchFilterOnField result = new MDCObjectSearchFilterOnField();
         result.Field = this.Field;
         result.Operator = this.Operator;
         result.ShowField = this.ShowField;

         // The operators listed here take no operand, so the copy is returned at once with an
         // empty Values list whatever the source holds. Example: Operator "dc" with Values {"x"}
         // yields a copy with no values.
         if (OPERATOR_IS_SPECIFIED.Equals(this.Operator) || OPERATOR_IS_UNDEFINED.Equals(this.Operator) ||
             OPERATOR_TOMORROW.Equals(this.Operator) || OPERATOR_TODAY.Equals(this.Operator) || OPERATOR_YESTERDAY.Equals(this.Operator) ||
             OPERATOR_NEXT_WEEK.Equals(this.Operator) || OPERATOR_THIS_WEEK.Equals(this.Operator) || OPERATOR_PREVIOUS_WEEK.Equals(this.Operator) ||
             OPERATOR_NEXT_MONTH.Equals(this.Operator) || OPERATOR_THIS_MONTH.Equals(this.Operator) || OPERATOR_PREVIOUS_MONTH.Equals(this.Operator) ||
             OPERATOR_NEXT_YEAR.Equals(this.Operator) || OPERATOR_THIS_YEAR.Equals(this.Operator) || OPERATOR_PREVIOUS_YEAR.Equals(this.Operator) ||
             OPERATOR_IN_THE_PAST.Equals(this.Operator) || OPERATOR_IN_THE_FUTURE.Equals(this.Operator))
         {
            return result;
         }


         // Keeps only non-null values that contain a non-whitespace character, in their original
         // order and untrimmed. Example: {"a", " ", null, " b"} becomes {"a", " b"}.
         foreach (string value in this.Values)
         {
            if ((value != null) && (value.Trim().Length > 0))
            {
               result.Values.Add(value);
            }
         }

         // Range operators need at least two surviving values, and any extra ones are kept. Every
         // other operator needs at least one, including a code that is not in ALL_OPERATOR.
         // Example: "ir" with {"10", "", "20"} keeps {"10", "20"} and returns the copy, while "ir"
         // with {"10", " "} returns null.
         if (OPERATOR_INSIDE_RANGE.Equals(this.Operator) || OPERATOR_OUTSIDE_RANGE.Equals(this.Operator))
         {
            // We must have 2 values
            if (result.Values.Count < 2)
               return null;
         }
         else
         // We must have at least 1 value
         if (result.Values.Count < 1)
            return null;

         return result;
      }


      #region MODE lists initialization
      /// <summary>
      /// Operator codes are matched with string Equals, so a match must be exact and
      /// case-sensitive.
      /// </summary>
      public static readonly string OPERATOR_EQUALS = "eq";
      public static readonly string OPERATOR_NOT_EQUALS = "ne";
      public static readonly string OPERATOR_IS_SPECIFIED = "sp";
      public static readonly string OPERATOR_IS_UNDEFINED = "un";
      public static readonly string OPERATOR_LOWER_THAN = "lt";
      public static readonly string OPERATOR_LOWER_OR_EQUALS = "le";
      public static readonly string OPERATOR_GREATER_THAN = "gt";
      public static readonly string OPERATOR_GREATER_OR_EQUALS = "ge";
      public static readonly string OPERATOR_EQUALS_OR_NARROWER = "en";
      public static readonly string OPERATOR_EQUALS_OR_BROADER = "eb";
      public static readonly string OPERATOR_BEGINS_WITH = "bw";
      public static readonly string OPERATOR_NOT_BEGINS_WITH = "nw";
      public static readonly string OPERATOR_ENDS_WITH = "ew";
      public static readonly string OPERATOR_NOT_ENDS_WITH = "nd";
      public static readonly string OPERATOR_CONTAINS = "co";
      public static readonly string OPERATOR_NOT_CONTAINS = "nc";
      public static readonly string OPERATOR_INSIDE_RANGE = "ir";
      public static readonly string OPERATOR_OUTSIDE_RANGE = "or";
      public static readonly string OPERATOR_IN_LIST = "il";
      public static readonly string OPERATOR_NOT_IN_LIST = "ol";
      public static readonly string OPERATOR_AT_LEAST_ONE_IN_LIST = "al";
      public static readonly string OPERATOR_EVERY_IN_LIST = "el";
      public static readonly string OPERATOR_TOMORROW = "dn";
      public static readonly string OPERATOR_TODAY = "dc";
      public static readonly string OPERATOR_YESTERDAY = "dp";
      public static readonly string OPERATOR_NEXT_WEEK = "wn";
      public static readonly string OPERATOR_THIS_WEEK = "wc";
      public static readonly string OPERATOR_PREVIOUS_WEEK = "wp";
      public static readonly string OPERATOR_NEXT_MONTH = "mn";
      public static readonly string OPERATOR_THIS_MONTH = "mc";
      public static readonly string OPERATOR_PREVIOUS_MONTH = "mp";
      public static readonly string OPERATOR_NEXT_YEAR = "yn";
      public static readonly string OPERATOR_THIS_YEAR = "yc";
      public static readonly string OPERATOR_PREVIOUS_YEAR = "yp";
      public static readonly string OPERATOR_IN_THE_PAST = "ip";
      public static readonly string OPERATOR_IN_THE_FUTURE = "if";

      /// <summary>
      /// Holds all 36 operator codes in declaration order.
      /// </summary>
      public static readonly string[] ALL_OPERATOR = new string[] { OPERATOR_EQUALS, OPERATOR_NOT_EQUALS, OPERATOR_IS_SPECIFIED, OPERATOR_IS_UNDEFINED, OPERATOR_LOWER_THAN, OPERATOR_LOWER_OR_EQUALS, OPERATOR_GREATER_THAN, OPERATOR_GREATER_OR_EQUALS, OPERATOR_EQUALS_OR_NARROWER, OPERATOR_EQUALS_OR_BROADER, OPERATOR_BEGINS_WITH, OPERATOR_NOT_BEGINS_WITH, OPERATOR_ENDS_WITH, OPERATOR_NOT_ENDS_WITH, OPERATOR_CONTAINS, OPERATOR_NOT_CONTAINS, OPERATOR_INSIDE_RANGE, OPERATOR_OUTSIDE_RANGE, OPERATOR_IN_LIST, OPERATOR_NOT_IN_LIST, OPERATOR_AT_LEAST_ONE_IN_LIST, OPERATOR_EVERY_IN_LIST, OPERATOR_TOMORROW, OPERATOR_TODAY, OPERATOR_YESTERDAY, OPERATOR_NEXT_WEEK, OPERATOR_THIS_WEEK, OPERATOR_PREVIOUS_WEEK, OPERATOR_NEXT_MONTH, OPERATOR_THIS_MONTH, OPERATOR_PREVIOUS_MONTH, OPERATOR_NEXT_YEAR, OPERATOR_THIS_YEAR, OPERATOR_PREVIOUS_YEAR, OPERATOR_IN_THE_PAST, OPERATOR_IN_THE_FUTURE };

      /// <summary>
      /// Edit-mode codes. New filters start as EDITMODE_OPEN.
      /// </summary>
      public static readonly string EDITMODE_OPEN = "O";
      public static readonly string EDITMODE_VARIABLE = "V";
      public static readonly string EDITMODE_MANDATORY = "M";
      public static readonly string EDITMODE_CLOSED = "C";

      public static readonly string[] ALL_EDITMODE = new string[] { EDITMODE_OPEN, EDITMODE_VARIABLE, EDITMODE_MANDATORY, EDITMODE_CLOSED };

      /// <summary>
      /// DefaultValueMode codes, with new filters starting at DEFAULTVALUEMODE_VALUE. Its "V"
      /// shares a letter with EDITMODE_VARIABLE but belongs to a different field.
      /// </summary>
      public static readonly string DEFAULTVALUEMODE_VALUE = "V";
      public static readonly string DEFAULTVALUEMODE_EXPRESSION = "E";

      public static readonly string[] ALL_DEFAULTVALUEMODE = new string[] { DEFAULTVALUEMODE_VALUE, DEFAULTVALUEMODE_EXPRESSION };

      #endregion

      #region field initialization

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "field")]
      public MCode Field;

      /// <summary>
      /// Null means no operator, which makes computeSimplifiedCopy return null.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "operator")]
      public string Operator;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "editMode")]
      public string EditMode;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "defaultValueMode")]
      public string DefaultValueMode;

      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "showField")]
      public bool ShowField;

      /// <summary>
      /// Starts as an empty list. Assigning null would make both the copy constructor and
      /// computeSimplifiedCopy throw.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "values")]
      public System.Collections.Generic.IList<string> Values = new System.Collections.Generic.List<string>();

      /// <summary>
      /// The copy constructor copies this list, but the simplified copy leaves it empty.
      /// </summary>
      [Newtonsoft.Json.JsonPropertyAttribute(PropertyName = "defaultValuesExpressions")]
      public System.Collections.Generic.IList<string> DefaultValuesExpressions = new System.Collections.Generic.List<string>();

    #endregion

  }
}
