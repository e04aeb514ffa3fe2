using TorroVan.LowLevel;
using System;
using System.Globalization;



namespace TorroVan.ValueDescription
{
    /// <summary>
    /// A ValueDescription for storing decimal numbers.
    /// </summary>
    public class DecimalValueDescription : ValueDescription<decimal>
    {
        #region Private Members

        /// <summary>
        /// When null, no set check is made; when empty, every value fails.
        /// </summary>
        private decimal[] AllowedValues;

        private decimal? minAllowedValue;

        private decimal? maxAllowedValue;

        public decimal[] AllowedValuesList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }

        public decimal? MinAllowedValue
        {
            get { return minAllowedValue; }
            set { minAllowedValue = value; }
        }

        public decimal? MaxAllowedValue
        {
            get { return maxAllowedValue; }
            set { maxAllowedValue = value; }
        }

        #endregion

        #region Public Constructors

        public DecimalValueDescription()
            : base()
        {
            AllowedValues = null;
            minAllowedValue = null;
            maxAllowedValue = null;
        }
        public DecimalValueDescription(DecimalValueDescription toCopy)
            : base()
        {
            // The bounds are nullable value types, so plain assignment is enough; only the array
            // needs a clone.
            AllowedValues = toCopy.AllowedValues == null ? null : (decimal[])toCopy.AllowedValues.Clone();
            minAllowedValue = toCopy.minAllowedValue;
            maxAllowedValue = toCopy.maxAllowedValue;
        }

        /// <summary>
        /// Create a new decimal description
        /// </summary>
        /// <param name="allowedValues">Null if no fixed values are allowed</param>
        /// <param name="minAllowedValue">Null of there is no minimum allowed value</param>
        /// <param name="maxAllowedValue">Null of there is no maximum allowed value</param>
        public DecimalValueDescription(decimal[] allowedValues, decimal? minAllowedValue, decimal? maxAllowedValue)
        {
            // The array is kept by reference, so later changes by the caller alter validation.
            this.AllowedValues = allowedValues;
            this.minAllowedValue = minAllowedValue;
            this.maxAllowedValue = maxAllowedValue;
        }

        public void SetMaxValue(string max)
        {
            // Parsed with the invariant culture, so '.' is the separator; an empty or null string
            // means no limit.
            this.MaxAllowedValue = (string.IsNullOrEmpty(max)) ? null : decimal.Parse(max, NumberFormatInfo.InvariantInfo);
        }

        public void SetMinValue(string min)
        {
            this.MinAllowedValue = (string.IsNullOrEmpty(min)) ? null : decimal.Parse(min, NumberFormatInfo.InvariantInfo);
        }

        #endregion

        #region ValueDescription<decimal> Interface

        public decimal CreateValue()
        {
            return decimal.Zero;
        }

        public decimal DuplicateValue(decimal toDuplicate)
        {
            return toDuplicate;
        }

        public System.Type GetValueType()
        {
            return typeof(decimal);
        }

        /// <summary>
        /// Validate that the value of the ValueDescription is correct
        /// </summary>
        /// <param name="value">The value to validate</param>
        /// <param name="errorBag">The ErrorBag to fill</param>
        public void ValidateValue(decimal value, ErrorBag errorBag)
        {
            //Check if the value is in the AllowedValues set
            if (AllowedValues != null)
            {
                bool inSet = false;
                foreach (var x in AllowedValues)
                {
                    // Decimal equality ignores scale, so 1.0 matches 1.00.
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
                // Comparing against a null nullable is false, but the null guard above already
                // rules that out. The bound itself is allowed.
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
