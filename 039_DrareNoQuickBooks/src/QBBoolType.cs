/*
 * Holds a bool that SetValue stores and GetValue returns; it reads false until it is first set.
 */
namespace DrareNo.QuickBooks
{
    class QBBoolType : QBFC16Lib.IQBBoolType
    {
        private bool _value;

        /// <summary>
        /// IsSet and IsEmpty return false through both interfaces, and Unset and SetEmpty do
        /// nothing, so the last SetValue stays in force.
        /// </summary>
        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBBoolType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBBoolType.Unset()
        {

        }

        void QBFC16Lib.IQBBoolType.SetEmpty()
        {

        }

        public void SetValue(bool val)
        {
            _value = val;
        }

        public bool GetValue()
        {
            return _value;
        }

        bool QBFC16Lib.IQBBoolType.IsSet()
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
