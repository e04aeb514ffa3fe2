/*
 * Holds a GUID as a plain string: SetValue keeps the string exactly as given, without parsing or
 * checking its format, and GetValue returns it, or null until it is first set.
 */
namespace DrareNo.QuickBooks
{
    class QBGUIDType : QBFC16Lib.IQBGUIDType
    {
        private string _value;

        /// <summary>
        /// Set and empty checks return false through both interfaces, and Unset and SetEmpty change
        /// nothing.
        /// </summary>
        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBGUIDType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBGUIDType.Unset()
        {

        }

        void QBFC16Lib.IQBGUIDType.SetEmpty()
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

        bool QBFC16Lib.IQBGUIDType.IsSet()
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
