/*
 * Label and value pair attached to an IPSxNode, with an error text, a visibility flag and an
 * untyped Values slot.
 */
namespace IPSx.Api
{
    public class IPSxField
    {
        public IPSxFieldType Type { get; }

        public string Label { get; }

        public string Error { get; set; }

        public object Value { get; set; }

        public object Values { get; set; }

        public bool IsVisible { get; set; }

        /// <summary>
        /// Type is not set here, so it keeps the enum default Number, and Values starts as an empty
        /// string array.
        /// </summary>
        public IPSxField(string label, object value)
        {
            Label = label;
            Value = value;
            Values = new string[0];
            IsVisible = true;
        }

        /// <summary>
        /// Unlike the label-only constructor, Values is left null here.
        /// </summary>
        public IPSxField(IPSxFieldType type, string label, object value)
        {
            Type = type;
            Label = label;
            Value = value;
            Values = null;
            IsVisible = true;
        }
    }
}
