/*
 * Describes a plain bool value that has no constraints. New values start as true, a duplicate is
 * the value itself, and ValidateValue never adds an entry to the ErrorBag.
 */
using TorroVan.LowLevel;
using System;


namespace TorroVan.ValueDescription
{

    public class BooleanValueDescription : ValueDescription<bool>
    {
        #region Public Constructors

        public BooleanValueDescription()
        {
        }
        public BooleanValueDescription(BooleanValueDescription toCopy)
        {
        }
        #endregion

        #region ValueDescription<bool> Interface

        public bool CreateValue()
        {
            return true;
        }

        public bool DuplicateValue(bool toDuplicate)
        {
            return toDuplicate;
        }

        public System.Type GetValueType()
        {
            return typeof(bool);
        }

        public void ValidateValue(bool value, ErrorBag errorBag)
        {
        }
        #endregion
    }
}
