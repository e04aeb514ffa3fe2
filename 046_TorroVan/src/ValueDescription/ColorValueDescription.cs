/*
 * Describes a string color value that can optionally be restricted to a fixed set of allowed
 * strings. ValidateValue adds one "spectools.valuenotinset" error when a set exists and the value
 * matches no entry exactly. The copy constructor clones that set, while the other constructor and
 * the property share the caller's array.
 */
using TorroVan.LowLevel;
using System;
using System.Diagnostics.CodeAnalysis;


namespace TorroVan.ValueDescription
{
    /// <summary>
    /// Description of a color value.
    /// </summary>
    public class ColorValueDescription : ValueDescription<string>
    {
        #region Private Members

        /// <summary>
        /// Null means any string is accepted. An empty array rejects every value, because no entry
        /// can match.
        /// </summary>
        private string[] AllowedValues;

        public string[] AllowedValuesList
        {
            get { return AllowedValues; }
            set { AllowedValues = value; }
        }
        
        
        #endregion

        #region Public Constructors

        public ColorValueDescription() : base()
        {
            AllowedValues = null;
        }
        public ColorValueDescription(ColorValueDescription toCopy) : base()
        {
            // The array is cloned, so later edits to the source's array do not reach this copy.
            AllowedValues = toCopy.AllowedValues == null ? null : (string[])toCopy.AllowedValues.Clone();
        }

        public ColorValueDescription(String[] allowedValue)
        {
            // The array is stored as passed, not cloned.
            this.AllowedValues = allowedValue;
        }

        #endregion

        #region ValueDescription<string> Interface

        public string CreateValue()
        {
            // The default empty string passes validation only when AllowedValues is null or
            // contains "".
            return String.Empty;
        }

        public string DuplicateValue(string toDuplicate)
        {
            return toDuplicate;
        }

        public System.Type GetValueType()
        {
            return typeof(String);
        }

        /// <summary>
        /// Validate that the value of the ValueDescription is correct
        /// </summary>
        /// <param name="value">The value to validate</param>
        /// <param name="errorBag">The ErrorBag to fill</param>
        public void ValidateValue(string value, ErrorBag errorBag)
        {
            //Check if the value is in the AllowedValues set
            if (AllowedValues != null)
            {
                bool inSet = false;
                foreach (var allowedValue in AllowedValues)
                {
                    // The comparison is ordinal and case-sensitive, so "Red" does not match "red".
                    // A null value matches only a null entry.
                    if (String.CompareOrdinal(value, allowedValue) == 0)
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
            
        }

        #endregion
    }
}
