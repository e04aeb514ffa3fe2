/*
 * Describes an int value through an optional set of allowed ints plus optional minimum and maximum
 * bounds held as long. Bounds come from the constructor, the properties, or SetMinValue and
 * SetMaxValue, which parse text. ValidateValue checks the set and each bound independently, adding
 * one ErrorBag entry per failed check, so one value can collect up to two errors.
 */
using TorroVan.LowLevel;


namespace TorroVan.ValueDescription
{
    public class IntegerValueDescription : ValueDescription<int>
    {
        #region Private Members

        /// <summary>
        /// Null means any int is accepted. An empty array rejects every value.
        /// </summary>
        private int[] AllowedValues;

        /// <summary>
        /// The bounds are long even though the values are int, so a bound outside the int range
        /// still compares correctly.
        /// </summary>
        private long? minAllowedValue;

        private long? maxAllowedValue;

        public int[] AllowedValuesList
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

        public IntegerValueDescription() : base()
        {
            AllowedValues = null;
            minAllowedValue = null;
            maxAllowedValue = null;
        }

        public void SetMaxValue(string max)
        {
            // long.Parse uses the current culture. Null or empty text clears the bound, and
            // non-numeric or out-of-range text throws.
            this.MaxAllowedValue = (string.IsNullOrEmpty(max)) ? null : long.Parse(max);
        }

        public void SetMinValue(string min)
        {
            this.MinAllowedValue = (string.IsNullOrEmpty(min)) ? null : long.Parse(min);
        }

        public IntegerValueDescription(IntegerValueDescription toCopy) : base()
        {
            // The allowed array is cloned, so later edits to the source's array do not affect this
            // copy.
            AllowedValues = toCopy.AllowedValues == null ? null : (int[])toCopy.AllowedValues.Clone();
            minAllowedValue = toCopy.minAllowedValue;
            maxAllowedValue = toCopy.maxAllowedValue;
        }

        /// <summary>
        /// Create a new Integer description
        /// </summary>
        /// <param name="allowedValues">Null if no fixed values are allowed</param>
        /// <param name="minAllowedValue">Null of there is no minimum allowed value</param>
        /// <param name="maxAllowedValue">Null of there is no maximum allowed value</param>
        public IntegerValueDescription(int[] allowedValues, long? minAllowedValue, long? maxAllowedValue)
        {
            // The array is stored as passed, not cloned.
            this.AllowedValues = allowedValues;
            this.minAllowedValue = minAllowedValue;
            this.maxAllowedValue = maxAllowedValue;
        }

        #endregion

        #region ValueDescription<int> Interface

        public int CreateValue()
        {
            // The default value of 0 fails validation when the minimum is above 0 or when an
            // allowed set lacks 0.
            return 0;
        }


        public int DuplicateValue(int toDuplicate)
        {
            return toDuplicate;
        }


        public System.Type GetValueType()
        {
            return typeof(int);
        }


        /// <summary>
        /// With allowed {2, 4}, a minimum of 1 and a maximum of 10, a value of 3 gets only
        /// "spectools.valuenotinset". A value of 12 gets that error and "spectools.toobig" as well.
        /// </summary>
        public void ValidateValue(int value, ErrorBag errorBag)
        {
            //Check if the value is in the AllowedValues set
            if (AllowedValues != null)
            {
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
                // The int value is widened to long for the comparison. The surrounding null check
                // means a missing bound never takes part.
                if (value < minAllowedValue)
                {
                    errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toosmall", value, minAllowedValue);
                }
            }
            //Check that the value is not bigger than the maximum allowed value
            if (maxAllowedValue != null)
            {
                if (value > maxAllowedValue)
                {
                    errorBag.AddEntry(ErrorBag.EntryType.Error, "spectools.toobig", value, maxAllowedValue);
                }
            }
        }
        #endregion
    }
}
