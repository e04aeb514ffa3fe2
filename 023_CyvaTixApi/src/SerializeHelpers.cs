/*
 * Reads an optional boolean XML attribute, falling back to the given default when it is absent,
 * blank or not a valid boolean.
 */
using System;
using System.Xml;

namespace CyvaTixApi
{
    public static class SerializeHelpers
    {
        public static void Attribute(XmlReader xml, string name, out bool result, bool defaultValue)
        {
            var attrResult = xml.GetAttribute(name);
            if (string.IsNullOrWhiteSpace(attrResult) || !bool.TryParse(attrResult, out result))
                result = defaultValue;
        }
    }
}
