/*
 * Holds a piece of recognised text together with its bounding rectangle, and builds that pair from
 * a FuzzyString by concatenating the values of its elements. TransformFuzzyString is an instance
 * method that ignores the instance it is called on and always returns a new object. Copy
 * duplicates both fields. ReadValues and WriteValues store the fields under the keys "BoundingBox"
 * (as four integers) and "Text", and fall back to a zero rectangle and an empty string when an
 * entry is missing.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Drawing;

using BRAROZO.ALRITO.Serializer;
using BRAROZO.ALRITO.CAT.FreeTextBuilder;


namespace BRAROZO.ALRITO.Design2
{
    /// <summary>
    /// always use TransformFuzzyString for creating an object of this type !!!
    /// </summary>
    public class xFuzzyString : ISerialisable
    {
        /// <summary>
        /// This field is public, static and not readonly, so a single value is shared by every
        /// instance and any code can reassign it.
        /// </summary>
        public static char RejectSymbol = (char)(0xE000);


        #region Member


        private Rectangle _BoundingBox;
        private String _Text;


        #endregion Member





        #region Constructor


        /// <summary>
        /// Initializes a new instance of the <see cref="xFuzzyString"/> class.
        /// </summary>
        public xFuzzyString()
            : base()
        {
            // A new instance starts with an all-zero rectangle and an empty string rather than
            // null, so it can be written out without null checks.
            BoundingBox = new Rectangle();
            Text = String.Empty;
        }


        #endregion Constructor





        #region Properties


        /// <summary>
        /// Gets the bounding box.
        /// </summary>
        /// <value>
        /// The bounding box.
        /// </value>
        public Rectangle BoundingBox { get { return _BoundingBox; } set { _BoundingBox = value; } }



        /// <summary>
        /// Gets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        public String Text { get { return _Text; } set { _Text = value; } }


        #endregion Properties





        #region "safeTrace(String, String)"


        /// <summary>
        /// Safes the trace.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="message">The message.</param>
        private void safeTrace(String source, String message)
        {
            Trace.WriteLine("----- BRAROZO.ALRITO.Design2::xFuzzyString: " + source + ": " + message + Environment.NewLine);
        }


        #endregion "safeTrace(String, String)"





        #region Methods


        #region Copy


        /// <summary>
        /// Copies this instance.
        /// </summary>
        /// <returns></returns>
        public xFuzzyString Copy()
        {
            xFuzzyString xFuzzyString;
            xFuzzyString = new xFuzzyString();


            try
            {
                if (this == null)
                {
                    return null;
                }


                // Rectangle is a struct, so the box is copied by value. The string reference is
                // shared, but strings are immutable, so the two objects stay independent.
                xFuzzyString.BoundingBox = this.BoundingBox;
                xFuzzyString.Text = this.Text;


                return xFuzzyString;
            }
            catch (Exception e)
            {
                safeTrace("Copy()", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion Copy





        #region TransformFuzzyString


        /// <summary>
        /// Transforms the fuzzy string.
        /// </summary>
        /// <param name="fuzzyString">The fuzzy string.</param>
        /// <returns></returns>
        public xFuzzyString TransformFuzzyString(FuzzyString fuzzyString)
        {
            String text;
            xFuzzyString xFuzzyS;


            text = String.Empty;
            xFuzzyS = new xFuzzyString();


            try
            {
                if (fuzzyString == null)
                {
                    throw new Exception("FuzzyString is null");
                }


                // The box comes from the FuzzyString as a whole, not from its individual elements.
                // A null fuzzyString has already thrown above, and that exception is traced and
                // rethrown.
                xFuzzyS.BoundingBox = fuzzyString.BoundingBox;


                #region Create Text from Characters

                int numberOfFuzzyCharacters;

                numberOfFuzzyCharacters = fuzzyString.Count;

                // Each element's Value is appended in index order. For example, three elements
                // with Values 'A', 'B' and 'C' produce "ABC", and zero elements leave Text empty.
                for (int i = 0; i < numberOfFuzzyCharacters; i++)
                {
                    text += fuzzyString[i].Value;
                }

                xFuzzyS.Text = text;

                #endregion Create Text from Characters


                return xFuzzyS;
            }
            catch (Exception e)
            {
                safeTrace("TransformFuzzyString(FuzzyString)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion TransformFuzzyString





        #region ISerialisable Members


        public void ReadValues(Node node)
        {
            try
            {
                Int32 x;
                Int32 y;
                Int32 width;
                Int32 height;


                // All four integers come from the single "BoundingBox" entry. If it cannot be
                // read, the box falls back to (0, 0, 0, 0).
                if (!node.TryGetValue("BoundingBox", out x, out y, out width, out height))
                {
                    _BoundingBox = new Rectangle(0, 0, 0, 0);
                }
                else
                {
                    _BoundingBox = new Rectangle(x, y, width, height);
                }


                // A missing "Text" entry becomes an empty string.
                if (!node.TryGetValue("Text", out _Text))
                {
                    _Text = "";
                }
            }
            catch (Exception e)
            {
                safeTrace("ReadValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }

        public void WriteValues(Node node)
        {
            try
            {
                // The key names and the x, y, width, height order must match ReadValues for a
                // write followed by a read to restore the same values.
                node.AddValue("BoundingBox", _BoundingBox.X, _BoundingBox.Y, _BoundingBox.Width, _BoundingBox.Height);
                node.AddValue("Text", _Text);
            }
            catch (Exception e)
            {
                safeTrace("WriteValues(Node)", "exception occurs\r\n" + e.ToString());
                throw;
            }
        }


        #endregion ISerialisable Members


        #endregion Methods
    }
}
