using System;
using System.Text.RegularExpressions;
using TorroVan.LowLevel;
using TorroVan.Messages;
using TorroVan.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using static TorroVan.LowLevel.ErrorBag;

namespace TorroVan.ValueDescription
{
    /// <summary>
    ///   <para>Provide possible validation on a String field.</para>
    ///   <para>Instances of this class are created from the descriptions in XML schemas.</para>
    /// </summary>
    public class StringValueDescription : ValueDescription<string>
    {
        /// <summary>
        /// Null means any value is accepted; otherwise the value must equal one entry exactly, with
        /// case counting.
        /// </summary>
        private string[] AllowedValues;
        private long? minAllowedLength;
        private long? maxAllowedLength;
        private string minAllowedValue;
        private string maxAllowedValue;
        /// <summary>
        /// Checked against the value's character count, like the max length, so it acts as a second
        /// upper bound on length.
        /// </summary>
        private int? maxSizeInDatabase;

        /// <summary>
        ///   <para>Set the regular expression in a String and save it as parsed Regex.</para>
        ///   <para>This property has no Get method. If the input string is null or empty, the parsed Regex stays at null.</para>
        /// </summary>
        /// <value>
        ///   <para>A regular expression.</para>
        ///   <para>This value should conform to <a href="https://docs.mono-project.com/archive/2.10/#Regular-Expressions/">Mono regular expressions</a> syntax.</para>
        /// </value>
        public string Regex
        {
            set
            {
                // If the given Regex is null or empty, the Regex object stays at null.
                if (!string.IsNullOrEmpty(value))
                {
                    // Parsed once here so each validation reuses the Regex. An invalid pattern
                    // throws ArgumentException at assignment time. A null or empty value leaves
                    // the previous Regex in place instead of clearing it.
                    AllowedRegularExpression = new Regex(value);
                }
            }
        }
        /// <summary>
        ///   <para>Provide a list of authorized values for this field.</para>
        /// </summary>
        /// <value>An array of possible values as String.</value>
        public string[] AllowedValuesList
        {
            set
            {
                AllowedValues = value;
            }
            get
            {
                return AllowedValues;
            }
        }

        /// <summary>
        ///   <para>Get the regular expression currently in use to control the content of the field.</para>
        /// </summary>
        /// <value>A <see cref="string"/> representation of the current regular expression.</value>
        /// <exception cref="NullReferenceException"><c>AllowedRegularExpression</c> is null.</exception>
        public string RegularExpression
        {
            // Throws when no pattern was ever set, so callers should only read this once a regex
            // is known to exist.
            get { return AllowedRegularExpression.ToString(); }
        }
        public long? MaxAllowedLength
        {
            get => maxAllowedLength;
            set => maxAllowedLength = value;
        }

        public long? MinAllowedLength
        {
            get => minAllowedLength;
            set => minAllowedLength = value;
        }

        public string MaxAllowedValue
        {
            get => maxAllowedValue;
            set => maxAllowedValue = value;
        }

        public string MinAllowedValue
        {
            get => minAllowedValue;
            set => minAllowedValue = value;
        }

        public int? MaxSizeInDatabase
        {
            get => maxSizeInDatabase;
        }

        /// <summary>
        ///   Regular expression attached to the property once parsed.
        /// </summary>
        private Regex AllowedRegularExpression;
        
        public StringValueDescription()
        {
            AllowedValues = null;
            minAllowedLength = null;
            maxAllowedLength = null;
            AllowedRegularExpression = null;
            maxSizeInDatabase = null;
        }

        public StringValueDescription(StringValueDescription toCopy)
        {
            // The array is cloned so later edits to one description's list do not change the copy.
            AllowedValues = toCopy.AllowedValues == null ? null : toCopy.AllowedValues.Clone() as string[];
            minAllowedLength = toCopy.minAllowedLength;
            maxAllowedLength = toCopy.maxAllowedLength;
            minAllowedValue = toCopy.minAllowedValue;
            maxAllowedValue = toCopy.maxAllowedValue;
            // The Regex instance is shared rather than re-parsed; this is fine because a Regex is
            // immutable once built.
            AllowedRegularExpression = toCopy.AllowedRegularExpression;
            maxSizeInDatabase = toCopy.maxSizeInDatabase;
        }

        /// <summary>
        ///   <para>Describes a String based on an array of possible values and a regular expression.</para>
        /// </summary>
        /// <param name="options">Array of possible values.</param>
        /// <param name="regexp">The regular expression to use to control the field content.</param>
        public StringValueDescription(string[] options, long? minLength, long? maxLength, string minValue, string maxValue, int? maxSize, string regexp)
        {
            AllowedValues = options;
            minAllowedLength = minLength;
            maxAllowedLength = maxLength;
            minAllowedValue = minValue;
            maxAllowedValue = maxValue;
            maxSizeInDatabase = maxSize;
            AllowedRegularExpression = null;

            // Only null skips parsing here, so an empty string becomes a regex that matches
            // everything. This differs from the Regex setter, which ignores empty input.
            if (regexp != null)
            {
                AllowedRegularExpression = new Regex(regexp);
            }
        }

        public string CreateValue()
        {
            return "";
        }

        public void SetMaxValue(string max)
        {
            this.MaxAllowedValue = max;
        }

        public void SetMinValue(string min)
        {
            this.MinAllowedValue = min;
        }

        public void SetMaxLength(long? max)
        {
            this.MaxAllowedLength = max;
        }

        public void SetMinLength(long? min)
        {
            this.MinAllowedLength = min;
        }

        public string DuplicateValue(string toDuplicate)
        {
            return toDuplicate;
        }

        /// <summary>
        ///   <para>Describes the C# type of the managed fields  managed by this instance.</para>
        /// </summary>
        /// <returns>The C# type of the managed field.</returns>
        public Type GetValueType()
        {
            return typeof(string);
        }

        /// <summary>
        /// Every check runs and adds its own entry, so one value can report several errors. A null
        /// value passes the set and ordinal checks and counts as zero characters in the length checks.
        /// </summary>
        public void ValidateValue(string value, ErrorBag errorBag)
        {
            if (AllowedValues != null)
            {
                bool found = false;

                foreach (string v in AllowedValues)
                {
                    // Ordinal, case-sensitive equality. A null value matches only a null entry in
                    // the list.
                    if (value == v)
                    {
                        found = true;
                        break;
                    }
                }
                if (! found)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.valuenotinset", value);
                }
            }

            if (minAllowedLength != null)
            {
                // A null bound was ruled out above, so this is a plain long comparison of the
                // character count, not the byte size.
                if ((value?.Length ?? 0) < minAllowedLength)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.tooshort", value, minAllowedLength);
                }
            }

            if (maxAllowedLength != null)
            {
                if ((value?.Length ?? 0) > maxAllowedLength)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.toolong", value, maxAllowedLength);
                }
            }

            // An empty bound is treated as no bound. Ordinal comparison is by UTF-16 code unit, so
            // "B" < "a" and "10" < "9".
            if (!string.IsNullOrEmpty(minAllowedValue))
            {
                if (string.CompareOrdinal(value, minAllowedValue) < 0)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.toosmall", value, minAllowedValue);
                }
            }

            if (!string.IsNullOrEmpty(maxAllowedValue))
            {
                if (string.CompareOrdinal(value, maxAllowedValue) > 0)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.toobig", value, maxAllowedValue );
                }
            }

            // Empty values skip the pattern, so an optional field may stay blank even when the
            // pattern would reject "".
            if ((AllowedRegularExpression != null) && (!string.IsNullOrEmpty(value)))
            {
                if (!AllowedRegularExpression.IsMatch(value))
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.notmatchregexp", value, AllowedRegularExpression.ToString());
                }
            }

            if (maxSizeInDatabase != null)
            {
                if ((value?.Length ?? 0) > maxSizeInDatabase)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.databasetoolong", value, maxSizeInDatabase);
                }
            }
        }

        /// <summary>
        ///   <para>Validate a value that contains a JSON expression.</para>
        ///   <para>Basic validation, like min and max length is done on the supplied value, and the JSON is parsed
        ///   to make sure it is not malformed. The parsed and compacted JSON string is returned.</para>
        /// </summary>
        /// <param name="value">A JSON expression as a <see cref="string"/>.</param>
        /// <param name="errorBag">A suitable <see cref="ErrorBag"/> in which to push errors encountered during
        /// the validation process.</param>
        /// <returns>If successful, the input parsed and rewritten JSON expression in a <see cref="string"/>.</returns>
        public string ValidateJsonValue(string value, ErrorBag errorBag)
        {
            // Length and range checks apply to the raw text as supplied, before compaction. Their
            // errors do not stop the JSON parse below.
            ValidateValue(value, errorBag);

            if (!string.IsNullOrEmpty(value))
            {
                try
                {
                    var parsed = JToken.Parse(value);
                    // The result is compacted with no whitespace, so "{ \"a\" : 1 }" becomes
                    // "{\"a\":1}" and can be shorter than the checked input.
                    return parsed.ToString(Formatting.None);
                }
                catch (JsonReaderException)
                {
                    errorBag.AddEntry(EntryType.Error, "spectools.invalidjson");
                    // Malformed JSON is returned unchanged, so the caller must inspect errorBag to
                    // know whether the result is usable.
                    return value;
                }
            }
            // Null or empty input is returned as is without a JSON error, so an empty field counts
            // as valid JSON here.
            return value;
        }
    }
}
