/*
 * Holds a quantity as a double behind the IQBQuanType interface; SetValue and GetValue are the
 * only members that touch the stored number.
 */
namespace DrareNo.QuickBooks
{
    class QBQuantType : QBFC16Lib.IQBQuanType
    {
        /// <summary>
        /// As a double it keeps fractional quantities such as 2.5 as given; before any SetValue,
        /// GetValue returns 0.
        /// </summary>
        private double _value;

        bool QBFC16Lib.IBasicPropertyType.IsSet()
        {
            return false;
        }

        bool QBFC16Lib.IQBQuanType.IsEmpty()
        {
            return false;
        }

        void QBFC16Lib.IQBQuanType.Unset()
        {

        }

        void QBFC16Lib.IQBQuanType.SetEmpty()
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
        /// Text passed to SetAsString is dropped and GetAsString returns null, so quantities move
        /// only as doubles.
        /// </summary>
        public void SetAsString(string val)
        {

        }

        public string GetAsString()
        {
            return null;
        }

        /// <summary>
        /// No range is enforced: both bound getters return null, and SetValue stores whatever it
        /// receives.
        /// </summary>
        public string GetMinValue()
        {

            return null;
        }

        public string GetMaxValue()
        {

            return null;
        }

        bool QBFC16Lib.IQBQuanType.IsSet()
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
