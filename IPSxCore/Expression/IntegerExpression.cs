using System;
using System.Globalization;
using System.Xml;

namespace IPSxCore.Expression
{
    /// <summary>
    /// An expression whose result is a whole number; nothing gives 0.
    /// </summary>
    public class IntegerExpression : ExpressionBase
    {
        public IntegerExpression()
        {
        }

        public IntegerExpression(string expression) : base(expression)
        {
        }

        public IntegerExpression(XmlReader xml) : base(xml)
        {
        }

        internal override string CheckType(string staticType)
        {
            return staticType == null || staticType == "Integer" ? null : "An integer expression is expected, not a " + staticType.ToLowerInvariant() + " one";
        }

        protected override object Convert(object value)
        {
            return value == null ? 0 : System.Convert.ToInt32(value, CultureInfo.CurrentCulture);
        }
    }
}
