/*
 * Static helpers that write single typed values as XML elements through the XmlTextWriter of a
 * SerializationContext, and read them back through the XmlTextReader of a DeserializationContext.
 * Each writer wraps one value in an element named by tagname, and the Optional writers emit
 * nothing for null. Formats are fixed per type: bools as y/n, decimals with the invariant culture,
 * date-times as UTC round-trip text and dates as yyyy-MM-dd. Readers take the current element's
 * text with ReadString and parse it, and the Mandatory bool, number and date readers turn null
 * into the type's default. Binary data is not inlined: only an attachment id and a size are
 * written, and reading registers the target BinaryData with the context under that id.
 */
using System;
using System.Xml;
using System.Globalization;
using System.Collections.Generic;
using SpecTools.Types;
using TorroVan.Types;

using TorroVan.LowLevel;
using TorroVan.Extensions;

namespace SpecTools.Tools
{
    public class XMLTools
    {
        /// <summary>
        /// ReadOptionalBoolInElement reads "y" back as true, and it reads "n" as false because that
        /// text is not in its true list.
        /// </summary>
        public static void WriteMandatoryBoolInElement(bool b, SerializationContext context, String tagname)
        {
            context.XmlTextWriter.WriteStartElement(tagname);
            context.XmlTextWriter.WriteString(b ? "y" : "n");
            context.XmlTextWriter.WriteEndElement();
        }

        /// <summary>
        /// A null value writes no element at all, so a reader finds the element missing rather than
        /// empty.
        /// </summary>
        public static void WriteOptionalBoolInElement(bool? b, SerializationContext context, String tagname)
        {
            if (b is bool)
            {
                WriteMandatoryBoolInElement((bool) b, context, tagname);
            }
        }

        public static void WriteMandatoryIntInElement(int i, SerializationContext context, String tagname)
        {
            context.XmlTextWriter.WriteStartElement(tagname);
            context.XmlTextWriter.WriteString(i.ToString());
            context.XmlTextWriter.WriteEndElement();
        }

        public static void WriteOptionalIntInElement(int? i, SerializationContext context, String tagname)
        {
            if (i is int)
            {
                WriteMandatoryIntInElement((int) i, context, tagname);
            }
        }

        public static void WriteMandatoryDecimalInElement(decimal d, SerializationContext context, String tagname)
        {
            context.XmlTextWriter.WriteStartElement(tagname);
            // Written with the invariant culture, matching ReadOptionalDecimalInElement, so the
            // decimal separator is always '.'.
            context.XmlTextWriter.WriteString(d.ToString(CultureInfo.InvariantCulture));
            context.XmlTextWriter.WriteEndElement();
        }

        public static void WriteOptionalDecimalInElement(decimal? d, SerializationContext context, String tagname)
        {
            if (d is decimal)
            {
                WriteMandatoryDecimalInElement((decimal) d, context, tagname);
            }
        }

        public static void WriteMandatoryLongInElement(long? l, SerializationContext context, String tagname)
        {
            context.XmlTextWriter.WriteStartElement(tagname);
            context.XmlTextWriter.WriteString(l.ToString());
            context.XmlTextWriter.WriteEndElement();
        }

        public static void WriteOptionalLongInElement(long? l, SerializationContext context, String tagname)
        {
            if (l is long)
            {
                WriteMandatoryLongInElement((long) l, context, tagname);
            }
        }

        
        /// <summary>
        /// The value is converted with the LocalToUtc extension against the local time zone and
        /// then formatted with the round-trip "o" pattern, which keeps fractional seconds to seven
        /// digits. ReadOptionalDateTimeInElement reverses this by parsing with AdjustToUniversal
        /// and then calling UtcToLocal.
        /// </summary>
        public static void WriteMandatoryDateTimeInElement(DateTime d, SerializationContext context, String tagname)
        {
            context.XmlTextWriter.WriteStartElement(tagname);
            DateTime dt = d.LocalToUtc(TimeZoneInfo.Local);
            context.XmlTextWriter.WriteString(dt.ToString("o"));
            context.XmlTextWriter.WriteEndElement();
        }

        public static void WriteOptionalDateTimeInElement(DateTime? d, SerializationContext context, String tagname)
        {
            if (d is DateTime)
            {
                WriteMandatoryDateTimeInElement((DateTime) d, context, tagname);
            }
        }
        /// <summary>
        /// Only the date part is written. Unlike WriteMandatoryDateTimeInElement, no time-zone
        /// conversion is applied, so the stored day is the day of the value as passed in.
        /// </summary>
        public static void WriteMandatoryDateInElement(DateTime d, SerializationContext context, String tagname)
        {
            context.XmlTextWriter.WriteStartElement(tagname);
            context.XmlTextWriter.WriteString(d.ToString("yyyy-MM-dd"));
            context.XmlTextWriter.WriteEndElement();
        }

        public static void WriteOptionalDateInElement(DateTime? d, SerializationContext context, String tagname)
        {
            if (d is DateTime)
            {
                // This writes the date-only form.
                WriteMandatoryDateInElement((DateTime) d, context, tagname);
            }
        }

        public static void WriteOptionalStringInElement(String s, SerializationContext context, String tagname)
        {
            if (s != null)
            {
                context.XmlTextWriter.WriteStartElement(tagname);
                context.XmlTextWriter.WriteString(s);
                context.XmlTextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// A null string writes no element, the same as WriteOptionalStringInElement.
        /// </summary>
        public static void WriteMandatoryStringInElement(String s, SerializationContext context, String tagname)
        {
            if (s != null)
            {
                context.XmlTextWriter.WriteStartElement(tagname);
                context.XmlTextWriter.WriteString(s);
                context.XmlTextWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes an empty element that carries only an id and a size attribute. The data itself
        /// goes to the context through AddAttachment, and the id it returns is what
        /// ReadBinaryDataInElement reads back. Null or empty data writes nothing.
        /// </summary>
        public static void WriteBinaryDataInElement(BinaryData data, SerializationContext context, string tagname)
        {
            if (data != null && ! data.IsEmpty())
            {
                context.XmlTextWriter.WriteStartElement(tagname);
                context.XmlTextWriter.WriteAttributeString("id", context.AddAttachment(data).ToString());
                context.XmlTextWriter.WriteAttributeString("size", data.GetSize().ToString());
                context.XmlTextWriter.WriteEndElement();
            }
        }


        private static System.Type[] NO_ARGS_TYPES = new System.Type[0];
        private static object[] NO_ARGS = new object[0];

        /// <summary>
        /// ReadString joins the current element's text and stops at the next markup, normally the
        /// end tag. The list readers continue from that point with their next Read.
        /// </summary>
        public static String ReadMandatoryStringInElement(  DeserializationContext context)
        {
            return context.XmlTextReader.ReadString();
        }



        public static String ReadOptionalStringInElement( DeserializationContext context)
        {

            return context.XmlTextReader.ReadString();
        }

        /// <summary>
        /// A null from the optional reader becomes false.
        /// </summary>
        public static bool ReadMandatoryBoolInElement(DeserializationContext context)
        {
            bool? b = ReadOptionalBoolInElement(context);
            return b == null ? false : (bool) b;
        }



        /// <summary>
        /// Matching is done on the lower-cased text. "true", "y" and "1" give true, so "Y" and
        /// "TRUE" do as well. Any other text, including "n", "no" or an empty string, gives false.
        /// </summary>
        public static bool? ReadOptionalBoolInElement(DeserializationContext context)
        {
            String b = context.XmlTextReader.ReadString();
            if (b != null){
                b = b.ToLower();
                if (b.Equals("true") || b.Equals("y") || b.Equals("1"))
                {
                    return true;
                }
                return false;
            }
            return null;
        }

        public static int ReadMandatoryIntInElement(DeserializationContext context)
        {
            int? i = ReadOptionalIntInElement(context);
            return i == null ? 0 : (int) i;
        }

        public static int? ReadOptionalIntInElement(DeserializationContext context)
        {
            String i = context.XmlTextReader.ReadString();
            // Convert.ToInt32 throws FormatException for text that is not an integer, an empty
            // element included, and OverflowException for values beyond the int range.
            if (i != null)
                return Convert.ToInt32( i);

            return null;
        }

        public static long ReadMandatoryLongInElement(DeserializationContext context)
        {
            long? l = ReadOptionalLongInElement(context);
            return l == null ? 0 : (long) l;
        }



        public static long? ReadOptionalLongInElement(DeserializationContext context)
        {
            String i = context.XmlTextReader.ReadString();
            // Parses the same way as the int reader, but over the long range.
            if (i != null)
                return Convert.ToInt64(i);
            return null;
        }


        public static decimal ReadMandatoryDecimalInElement(DeserializationContext context)
        {
            decimal? d = ReadOptionalDecimalInElement(context);
            return d == null ? 0.0m : (decimal) d;
        }

        public static decimal? ReadOptionalDecimalInElement(DeserializationContext context)
        {
            String d1 = context.XmlTextReader.ReadString();
      
            // The text is parsed as a double with the invariant culture and then converted to
            // decimal, so "12.5" reads as 12.5 whatever the machine's locale.
            if (d1 != null)
                return Convert.ToDecimal(Double.Parse(d1, CultureInfo.InvariantCulture));
            return null;
        }

        
        /// <summary>
        /// A null result becomes new DateTime(), which is DateTime.MinValue. The Mandatory date and
        /// date-time readers below do the same.
        /// </summary>
        public static DateTime ReadMandatoryTimeInElement(DeserializationContext context)
        {
            DateTime? d = ReadOptionalTimeInElement(context);
            return d == null ? new DateTime() : (DateTime) d;
        }

        public static DateTime? ReadOptionalTimeInElement(DeserializationContext context)
        {
            String d = context.XmlTextReader.ReadString();
            // Only the sortable "s" layout, yyyy-MM-ddTHH:mm:ss, is accepted, and text in any
            // other layout throws FormatException.
            return d != null ? DateTime.ParseExact(d, "s", CultureInfo.InvariantCulture) : null;
        }

        public static DateTime ReadMandatoryDateInElement(DeserializationContext context)
        {
            DateTime? d = ReadOptionalDateInElement(context);
            return d == null ? new DateTime() : (DateTime) d;
        }

        public static DateTime? ReadOptionalDateInElement(DeserializationContext context)
        {
            String d = context.XmlTextReader.ReadString();
            // This parses the date-only form like "2020-03-07", and also the "s" pattern.
            return d != null ? DateTime.ParseExact(d, new[] { "yyyy-MM-dd", "s" }, CultureInfo.InvariantCulture, DateTimeStyles.None) : null;
        }

        public static DateTime ReadMandatoryDateTimeInElement(DeserializationContext context)
        {
            DateTime? d = ReadOptionalDateTimeInElement(context);
            return d == null ? new DateTime() : (DateTime) d;
        }

        public static DateTime? ReadOptionalDateTimeInElement(DeserializationContext context)
        {
            String d = context.XmlTextReader.ReadString();
            // The null provider means the current culture is used. With AdjustToUniversal, text
            // carrying an offset, such as 10:00 at +02:00, becomes 08:00 UTC, and UtcToLocal then
            // moves it to the local zone.
            return d != null
                ? DateTime.Parse(d, null, DateTimeStyles.AdjustToUniversal).UtcToLocal(TimeZoneInfo.Local)
                : null;
        }

        /// <summary>
        /// The reader must sit on the parent's start tag. For
        /// &lt;list&gt;&lt;item&gt;a&lt;/item&gt;&lt;item&gt;b&lt;/item&gt;&lt;/list&gt; read from
        /// depth 0, startdepth is 1, so "a" and "b" are added under error contexts "item[0]" and
        /// "item[1]". Reading stops at &lt;/list&gt;, whose depth of 0 is below startdepth.
        /// </summary>
        public static void ReadStringListInElement( IList<string> list, DeserializationContext context, String elementName){
            int startdepth = context.XmlTextReader.Depth + 1;
            int i = 0;
            while (true)
            {
                context.XmlTextReader.Read();
                // Only direct children named elementName are read. Deeper nodes and differently
                // named siblings are passed over until a node shallower than the children appears.
                if (context.XmlTextReader.Depth == startdepth && context.XmlTextReader.NodeType == XmlNodeType.Element && context.XmlTextReader.Name == elementName)
                {
                    // Errors raised while reading this item are tagged with its name and position,
                    // for example "item[2]".
                    context.ErrorBag.PushContext(context.XmlTextReader.Name + "[" + i.ToString() + "]");
                    list.Add(ReadMandatoryStringInElement(context));
                    context.ErrorBag.PopContext();
                    ++i;
                }
                else if (context.XmlTextReader.Depth < startdepth)
                    break;
            }
        }

        /// <summary>
        /// Walks the children the same way as ReadStringListInElement, but reads each matching
        /// element with ReadMandatoryIntInElement.
        /// </summary>
        public static void ReadIntListInElement(IList<int> list, DeserializationContext context, String elementName)
        {
            int startdepth = context.XmlTextReader.Depth + 1;
            int i = 0;
            while (true)
            {
                context.XmlTextReader.Read();
                if (context.XmlTextReader.Depth == startdepth && context.XmlTextReader.NodeType == XmlNodeType.Element && context.XmlTextReader.Name == elementName)
                {
                    context.ErrorBag.PushContext(context.XmlTextReader.Name + "[" + i.ToString() + "]");
                    list.Add(ReadMandatoryIntInElement(context));
                    context.ErrorBag.PopContext();
                    ++i;
                }
                else if (context.XmlTextReader.Depth < startdepth)
                    break;
            }
        }



        /// <summary>
        /// Clears data, then registers it with the context under the id attribute written by
        /// WriteBinaryDataInElement. Int32.Parse throws if that attribute is missing or not a
        /// number.
        /// </summary>
        public static void ReadBinaryDataInElement(BinaryData data, DeserializationContext context)
        {
            data.Clear();
            int attachmentID = Int32.Parse(context.XmlTextReader.GetAttribute("id"));
            context.AddAttachment(attachmentID, data);
        }
    }
}
