/*
 * Holds a date as a DateTime that SetValue stores and GetValue returns.
 */
namespace DrareNo.QuickBooks
{
    class QBDateType : QBFC16Lib.IQBDateType
    {
        /// <summary>
        /// Before any SetValue, GetValue returns default(DateTime), which is DateTime.MinValue.
        /// </summary>
        private System.DateTime _value;

        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBDateType.IsEmpty()
        {
            return false;
        }

        /// <summary>
        /// Unset and SetEmpty do nothing on both interfaces, and IsSet and IsEmpty always return
        /// false, so none of them resets or reports the stored date.
        /// </summary>
        void QBFC16Lib.IQBDateType.Unset()
        {

        }

        void QBFC16Lib.IQBDateType.SetEmpty()
        {

        }

        public void SetValue(System.DateTime val)
        {
            _value = val;
        }

        public System.DateTime GetValue()
        {
            return _value;
        }

        bool QBFC16Lib.IQBDateType.IsSet()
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
