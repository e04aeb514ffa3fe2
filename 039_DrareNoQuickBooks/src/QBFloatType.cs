/*
 * Holds a single-precision value that SetValue sets and GetValue returns; the text access and
 * status checks never touch it.
 */
namespace DrareNo.QuickBooks
{
    class QBFloatType : QBFC16Lib.IQBFloatType
    {
        /// <summary>
        /// Stored as float, so values keep only float precision of about seven significant digits,
        /// and a double argument needs an explicit cast.
        /// </summary>
        private float _value;

        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBFloatType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBFloatType.Unset()
        {

        }

        void QBFC16Lib.IQBFloatType.SetEmpty()
        {

        }

        public void SetValue(float val)
        {
            _value = val;
        }

        public float GetValue()
        {
            return _value;
        }

        /// <summary>
        /// SetAsString discards its text and GetAsString returns null, so values go in and out only
        /// as floats.
        /// </summary>
        public void SetAsString(string val)
        {

        }

        public string GetAsString()
        {
            return null;
        }

        bool QBFC16Lib.IQBFloatType.IsSet()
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
