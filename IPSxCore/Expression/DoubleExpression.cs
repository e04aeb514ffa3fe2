using System;
using System.Globalization;
using System.Xml;

namespace IPSxCore.Expression
{
    /// <summary>
    /// An expression whose result is a number; nothing gives 0.
    /// </summary>
    public class DoubleExpression : ExpressionBase
    {
        public DoubleExpression()
        {
        }

        public DoubleExpression(string expression) : base(expression)
        {
        }

        public DoubleExpression(XmlReader xml) : base(xml)
        {
        }

        internal override string CheckType(string staticType)
        {
            return staticType == null || staticType == "Integer" || staticType == "Double" ? null : "A numeric expression is expected, not a " + staticType.ToLowerInvariant() + " one";
        }

        protected override object Convert(object value)
        {
            return value == null ? 0.0 : System.Convert.ToDouble(value, CultureInfo.CurrentCulture);
        }
    }
}
