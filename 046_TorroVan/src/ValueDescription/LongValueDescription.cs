using TorroVan.LowLevel;

namespace TorroVan.ValueDescription
{
    /// <summary>
    /// Description of a long value.
    /// </summary>
    public class LongValueDescription : ValueDescription<long>
    {
        #region Private Members

        /// <summary>
        /// When null, no set check is made; when empty, every value is rejected.
        /// </summary>
        private long[] AllowedValues;

        private long? minAllowedValue;

        private long? maxAllowedValue;


        public long[] AllowedValuesList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        public long? MinAllowedValue
        {
            get { return minAllowedValue; }
            set { minAllowedValue = value; }
        }

        public long? MaxAllowedValue
        {
            get { return maxAllowedValue; }
            set { maxAllowedValue = value; }
        }

        #endregion

        #region Public Constructors

        public LongValueDescription() : base()
        {
            AllowedValues = null;
            minAllowedValue = null;
            maxAllowedValue = null;
        }


        public void SetMaxValue(string max)
        {
            // Parsed with the current culture; throws FormatException or OverflowException on bad
            // text, and empty or null text clears the limit.
            this.MaxAllowedValue = (string.IsNullOrEmpty(max)) ? null : long.Parse(max);
        }

        public void SetMinValue(string min)
        {
            this.MinAllowedValue = (string.IsNullOrEmpty(min)) ? null : long.Parse(min);
        }

        /// <summary>
        /// A deep copy of the allowed set, so the copy and the source can change independently.
        /// </summary>
        public LongValueDescription(LongValueDescription toCopy) : base()
        {
            AllowedValues = toCopy.AllowedValues == null ? null : (long[])toCopy.AllowedValues.Clone();
            minAllowedValue = toCopy.minAllowedValue;
            maxAllowedValue = toCopy.maxAllowedValue;
        }

        /// <summary>
        /// Create a new Long description
        /// </summary>
        /// <param name="allowedValues">Null if no fixed values are allowed</param>
        /// <param name="minAllowedValue">Null of there is no minimum allowed value</param>
        /// <param name="maxAllowedValue">Null of there is no maximum allowed value</param>
        public LongValueDescription(long[] allowedValues, long? minAllowedValue, long? maxAllowedValue)
        {
            // The caller's array is kept by reference, so later edits to it change what passes
            // validation.
            this.AllowedValues = allowedValues;
            this.minAllowedValue = minAllowedValue;
            this.maxAllowedValue = maxAllowedValue;
        }

        #endregion

        #region ValueDescription<long> Interface

        public long CreateValue()
        {
            return 0;
        }


        public long DuplicateValue(long toDuplicate)
        {
            return toDuplicate;
        }


        public System.Type GetValueType()
        {
            return typeof(long);
        }

        /// <summary>
        /// Validate that the value of the ValueDescription is correct
        /// </summary>
        /// <param name="value">The value to validate</param>
        /// <param name="errorBag">The ErrorBag to fill</param>
        public void ValidateValue(long value, ErrorBag errorBag)
        {
            //Check if the value is in the AllowedValues set
            if (AllowedValues != null)
            {
                // A linear scan, so the cost grows with the size of the allowed set.
                bool inSet = false;
                foreach (var x in AllowedValues)
                {
                    if (value == x)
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
            if (minAllowedValue != null)
            {
                // The bounds are inclusive: a value equal to the minimum is accepted.
                if (value < minAllowedValue)
                {
                    errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toosmall", value, minAllowedValue);
                }
            }
            //Check that the value is not bigger than the maximum allowed value
            if (maxAllowedValue != null)
            {
                // A set error and a range error can both be reported for the same value.
                if (value > maxAllowedValue)
                {
                    errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toobig", value, maxAllowedValue);
                }
            }
        }

        #endregion
    }
}
