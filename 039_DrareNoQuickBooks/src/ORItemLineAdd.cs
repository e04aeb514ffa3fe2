/*
 * Holds one item entry that may be a single item line or an item group line. Both objects exist
 * from construction, and ortype is a plain settable enum that nothing here reads, so callers
 * choose which part to fill.
 */
namespace DrareNo.QuickBooks
{
    class ORItemLineAdd : QBFC16Lib.IORItemLineAdd
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        public QBFC16Lib.IItemLineAdd ItemLineAdd { get; } = new ItemLineAdd();
        public QBFC16Lib.IItemGroupLineAdd ItemGroupLineAdd { get; } = new ItemGroupLineAdd();

        public QBFC16Lib.ENORItemLineAdd ortype { get; set; }

        QBFC16Lib.IObjectType QBFC16Lib.IORItemLineAdd.Type => _type1;
        private QBFC16Lib.IObjectType _type1;
    }
}
