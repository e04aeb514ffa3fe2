/*
 * Describes a DateTime field through an optional allowed-value set, optional minimum and maximum
 * bounds, and a FieldType. The FieldType decides whether the bounds compare the full value, only
 * the date or only the time of day. ValidateValue runs the set check and then each bound check
 * independently, adding one ErrorBag entry per failed check, so a single value can collect several
 * errors. Bounds can be assigned directly, or from text through SetMinValue and SetMaxValue, which
 * parse the same way as XMLTools.ReadOptionalDateTimeInElement.
 */
using TorroVan.Extensions;
using TorroVan.LowLevel;
using SpecTools.Tools;
using System;


namespace TorroVan.ValueDescription
{
    /// <summary>
    /// Description of an DateTime value.
    /// </summary>
    public class DateTimeValueDescription : ValueDescription<DateTime>
    {
        #region Public Enums

        /// <summary>
        /// Selects which part of the value and of the bounds the min and max checks compare. It has
        /// no effect on the allowed-set check.
        /// </summary>
        public enum FieldType
        {
            DateTime,
            Date,
            Time
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Null means no fixed set. An empty array rejects every value, because no entry can match.
        /// </summary>
        private DateTime[] AllowedValues;

        /// <summary>
        /// The getter and setter hand the same array reference to and from the caller.
        /// </summary>
        public DateTime[] AllowedValuesList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        #endregion

        #region Public Constructors

        /// <summary>
        /// Type keeps its default of FieldType.DateTime, and both bounds stay null.
        /// </summary>
        public DateTimeValueDescription() : base()
        {
            AllowedValues = null;
        }

        public DateTimeValueDescription(DateTimeValueDescription toCopy) : base()
        {
            // The allowed set is cloned. Type and the min and max limits are copied as well.
            AllowedValues = toCopy.AllowedValues == null ? null : (DateTime[])toCopy.AllowedValues.Clone();
            MinAllowedValue = toCopy.MinAllowedValue;
            MaxAllowedValue = toCopy.MaxAllowedValue;
            Type = toCopy.Type;
        }

        /// <summary>
        /// Create a new Date and Time description
        /// </summary>
        /// <param name="allowedValues">Null if no fixed values are allowed</param>
        /// <param name="minAllowedValue">Null of there is no minimum allowed value</param>
        /// <param name="maxAllowedValue">Null of there is no maximum allowed value</param>
        public DateTimeValueDescription(DateTime[] allowedValue, DateTime? minValue, DateTime? maxValue, FieldType type)
        {
            // The array is stored as passed, not cloned, unlike in the copy constructor.
            this.AllowedValues = allowedValue;
            this.MinAllowedValue = minValue;
            this.MaxAllowedValue = maxValue;
            this.Type = type;
        }

        #endregion

        #region Public Methods and Properties

        public FieldType Type
        {
            get;
            set;
        }

        public DateTime? MinAllowedValue
        {
            get;
            set;
        }

        public DateTime? MaxAllowedValue
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the current local time, so two calls give different values.
        /// </summary>
        public DateTime CreateValue()
        {
            return DateTime.Now;
        }


        public DateTime DuplicateValue(DateTime toDuplicate)
        {
            // Only the ticks are copied, so the copy's Kind is Unspecified whatever the source's
            // Kind was.
            return new DateTime(toDuplicate.Ticks);
        }


        public System.Type GetValueType()
        {
            return typeof(DateTime);
        }

        public void ValidateValue(DateTime value, ErrorBag errorBag)
        {
            //Check if the value is in the AllowedValues set
            if (AllowedValues != null)
            {
                bool inSet = false;
                foreach (var x in AllowedValues)
                {
                    // DateTime.Compare looks only at ticks. An entry therefore matches regardless
                    // of Kind, but only when the two values are equal down to the tick.
                    if (DateTime.Compare(value,x) == 0)
                    {
                        inSet = true;
                        break;
                    }
                }
                if (!inSet)
                {
                    errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.valuenotinset", value);
                }
            }

            //Check that the value is not smaller than the minimum allowed value
            if (MinAllowedValue != null)
            {
                if (this.Type == FieldType.DateTime)
                {
                    if (DateTime.Compare(value, (DateTime)MinAllowedValue) < 0)
                    {
                        errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toosmall", value, MinAllowedValue);
                    }
                }
                else if (this.Type == FieldType.Date)
                {
                    // Only the calendar days are compared. With a minimum of 18:00 on some day, a
                    // value of 06:00 on that same day still passes.
                    if (DateTime.Compare(value.Date, ((DateTime)MinAllowedValue).Date) < 0)
                    {
                        errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toosmall", value.Date, ((DateTime)MinAllowedValue).Date);
                    }
                }
                else if (this.Type == FieldType.Time)
                {
                    // Only the time of day is compared. With a minimum of 08:00, a value of 07:30
                    // on any day, even a later one, is reported as too small with the TimeSpans
                    // 07:30 and 08:00.
                    if (TimeSpan.Compare(value.TimeOfDay, ((DateTime)MinAllowedValue).TimeOfDay) < 0)
                    {
                        errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toosmall", value.TimeOfDay, ((DateTime)MinAllowedValue).TimeOfDay);
                    }
                }
            }
            //Check that the value is not bigger than the maximum allowed value
            if (MaxAllowedValue != null)
            {
                // The maximum check mirrors the minimum check. Its error arguments are full
                // values, dates or TimeSpans, matching the Type.
                if (this.Type == FieldType.DateTime)
                {
                    if (DateTime.Compare(value, ((DateTime)MaxAllowedValue)) > 0)
                    {
                        errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toobig", value, MaxAllowedValue);
                    }
                }
                else if (this.Type == FieldType.Date)
                {
                    if (DateTime.Compare(value.Date, ((DateTime)MaxAllowedValue).Date) > 0)
                    {
                        errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toobig", value.Date , ((DateTime)MaxAllowedValue).Date );
                    }
                }
                else if (this.Type == FieldType.Time)
                {
                    if (TimeSpan.Compare(value.TimeOfDay, ((DateTime)MaxAllowedValue).TimeOfDay) > 0)
                    {
                        errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toobig", value.TimeOfDay, ((DateTime)MaxAllowedValue).TimeOfDay);
                    }
                }
            }
        }


        public void SetMaxValue(string max)
        {
            // Null or empty text clears the bound. Any other text is parsed in the current
            // culture, moved to UTC if it carries an offset and then converted to local time, and
            // unparsable text throws FormatException.
            MaxAllowedValue = string.IsNullOrEmpty(max) ? null : DateTime.Parse(max, null, System.Globalization.DateTimeStyles.AdjustToUniversal).UtcToLocal(TimeZoneInfo.Local);
        }

        public void SetMinValue(string min)
        {
            // Uses the same parsing and clearing rules as SetMaxValue.
            MinAllowedValue = string.IsNullOrEmpty(min) ? null : DateTime.Parse(min, null, System.Globalization.DateTimeStyles.AdjustToUniversal).UtcToLocal(TimeZoneInfo.Local);
        }


        #endregion
    }
}
