/*
 * References a list entry through two parts, a ListID in a QBIDType and a FullName in a
 * QBStringType. Both are created with the reference, so a caller may set either or both.
 */
namespace DrareNo.QuickBooks
{
    class QBBaseRef : QBFC16Lib.IQBBaseRef
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.IQBBaseRef.Type => _type1;
        private QBFC16Lib.IObjectType _type1;


        public QBFC16Lib.IQBIDType ListID { get; } = new QBIDType();
        public QBFC16Lib.IQBStringType FullName { get; } = new QBStringType();
    }
}
