/*
 * Holds a serial number and a lot number side by side, each a QBStringType, with ortype alongside
 * them. Both strings always exist, and the code does not tie ortype to either one.
 */
namespace DrareNo.QuickBooks
{
    class ORSerialLotNumber : QBFC16Lib.IORSerialLotNumber
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.IORSerialLotNumber.Type => _type1;
        private QBFC16Lib.IObjectType _type1;

        

        public QBFC16Lib.IQBStringType SerialNumber { get; } = new QBStringType();
        public QBFC16Lib.IQBStringType LotNumber { get; } = new QBStringType();
        public QBFC16Lib.ENORSerialLotNumber ortype { get; set; }
    }
}
