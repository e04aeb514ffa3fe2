/*
 * Pairs a transaction ID with a transaction line ID, each held in its own QBIDType created with
 * the object.
 */
namespace DrareNo.QuickBooks
{
    class LinkToTxn : QBFC16Lib.ILinkToTxn
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.ILinkToTxn.Type => _type1;
        private QBFC16Lib.IObjectType _type1;

        public QBFC16Lib.IQBIDType TxnID { get; } = new QBIDType();
        public QBFC16Lib.IQBIDType TxnLineID { get; } = new QBIDType();
    }
}
