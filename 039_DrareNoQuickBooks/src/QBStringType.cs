/*
 * Holds a string value and backs every IQBStringType part in these classes, from address lines to
 * memos. SetValue stores the string and GetValue returns it, or null until it is first set.
 */
namespace DrareNo.QuickBooks
{
    class QBStringType : QBFC16Lib.IQBStringType
    {
        private string _value;

        /// <summary>
        /// As in the other value types, IsSet and IsEmpty return false on both interfaces, and
        /// Unset and SetEmpty leave _value as it is.
        /// </summary>
        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBStringType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBStringType.Unset()
        {

        }

        void QBFC16Lib.IQBStringType.SetEmpty()
        {

        }

        public void SetValue(string val)
        {
            _value = val;
        }

        public string GetValue()
        {

            return _value;
        }


        /// <summary>
        /// GetMaxLength and GetMaxLengthByEdition return null for every edition, and SetValue does
        /// no length check, so a string of any length is kept whole.
        /// </summary>
        public string GetMaxLength()
        {

            return null;
        }

        public string GetMaxLengthByEdition(QBFC16Lib.ENQuickBooksEdition qbEdition)
        {
            return null;
        }

        bool QBFC16Lib.IQBStringType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IBasicPropertyType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IBasicPropertyType.Unset()
        {

        }

        void QBFC16Lib.IBasicPropertyType.SetEmpty()
        {

        }
    }
}
