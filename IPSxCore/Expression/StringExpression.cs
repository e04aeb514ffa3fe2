using System;
using System.Globalization;
using System.Xml;

namespace IPSxCore.Expression
{
    /// <summary>
    /// An expression whose result is a text (numbers and dates written in the current culture; nothing gives "").
    /// </summary>
    public class StringExpression : ExpressionBase
    {
        public StringExpression()
        {
        }

        public StringExpression(string expression) : base(expression)
        {
        }

        public StringExpression(XmlReader xml) : base(xml)
        {
        }

        internal override string CheckType(string staticType)
        {
            return null;
        }

        protected override object Convert(object value)
        {
            return ToText(value);
        }
    }
}
