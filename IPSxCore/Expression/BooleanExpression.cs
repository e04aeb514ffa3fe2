using System;
using System.Globalization;
using System.Xml;

namespace IPSxCore.Expression
{
    /// <summary>
    /// An expression whose result is true or false (a condition); nothing gives false.
    /// </summary>
    public class BooleanExpression : ExpressionBase
    {
        public BooleanExpression()
        {
        }

        public BooleanExpression(string expression) : base(expression)
        {
        }

        public BooleanExpression(XmlReader xml) : base(xml)
        {
        }

        internal override string CheckType(string staticType)
        {
            return staticType == null || staticType == "Boolean" ? null : "A boolean expression is expected, not a " + staticType.ToLowerInvariant() + " one";
        }

        protected override object Convert(object value)
        {
            return ToBoolean(value);
        }
    }
}
