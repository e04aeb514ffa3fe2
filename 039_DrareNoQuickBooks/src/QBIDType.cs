/*
 * Holds an identifier string that SetValue stores and GetValue reads back; QBBaseRef and LinkToTxn
 * use it for their ID parts. GetValue returns null until the first SetValue.
 */
namespace DrareNo.QuickBooks
{
    class QBIDType : QBFC16Lib.IQBIDType
    {
        private string _value;

        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBIDType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBIDType.Unset()
        {

        }

        void QBFC16Lib.IQBIDType.SetEmpty()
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
        /// The macro variants keep no state: SetValueUseMacro discards its input, GetValueUseMacro
        /// returns null and IsSetUseMacro returns false. None of them reads or writes _value, so a
        /// macro string never reaches GetValue.
        /// </summary>
        public void SetValueUseMacro(string val)
        {

        }

        public string GetValueUseMacro()
        {
            return null;
        }

        public bool IsSetUseMacro()
        {
            return false;

        }

        bool QBFC16Lib.IQBIDType.IsSet()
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
