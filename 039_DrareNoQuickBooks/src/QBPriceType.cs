/*
 * Holds a price as a double that SetValue stores and GetValue returns, with fixed-result text,
 * range and status members like those of QBAmountType.
 */
namespace DrareNo.QuickBooks
{
    class QBPriceType : QBFC16Lib.IQBPriceType
    {
        private double _value;

        /// <summary>
        /// Each status member is implemented once per interface, and every IsSet and IsEmpty
        /// version returns false regardless of the stored price.
        /// </summary>
        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBPriceType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBPriceType.Unset()
        {

        }

        void QBFC16Lib.IQBPriceType.SetEmpty()
        {

        }

        public void SetValue(double val)
        {
            _value = val;
        }

        public double GetValue()
        {
            return _value;
        }

        /// <summary>
        /// Text given to SetAsString is dropped, and GetAsString returns null.
        /// </summary>
        public void SetAsString(string val)
        {

        }

        public string GetAsString()
        {
            return null;
        }

        /// <summary>
        /// GetMinValue and GetMaxValue return null, so no bounds are reported, and SetValue accepts
        /// any double, negatives included.
        /// </summary>
        public string GetMinValue()
        {

            return null;
        }

        public string GetMaxValue()
        {

            return null;
        }

        bool QBFC16Lib.IQBPriceType.IsSet()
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
