using System;
using System.Globalization;
using System.Xml;

namespace IPSxCore.Expression
{
    /// <summary>
    /// An expression whose result is a date: a date value or a text read as a date in the current culture; nothing gives DateTime.MinValue.
    /// </summary>
    public class DateTimeExpression : ExpressionBase
    {
        public DateTimeExpression()
        {
        }

        public DateTimeExpression(string expression) : base(expression)
        {
        }

        public DateTimeExpression(XmlReader xml) : base(xml)
        {
        }

        internal override string CheckType(string staticType)
        {
            return staticType == null || staticType == "DateTime" || staticType == "String" ? null : "A date expression is expected, not a " + staticType.ToLowerInvariant() + " one";
        }

        protected override object Convert(object value)
        {
            return value == null ? DateTime.MinValue : System.Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }
    }
}
