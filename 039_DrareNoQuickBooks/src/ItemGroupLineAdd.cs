/*
 * Describes one item-group line: the group reference, description, quantity, unit of measure, and
 * inventory site and location references, all created with the line.
 */
namespace DrareNo.QuickBooks
{
    class ItemGroupLineAdd : QBFC16Lib.IItemGroupLineAdd
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.IItemGroupLineAdd.Type => _type1;
        private QBFC16Lib.IObjectType _type1;

        public QBFC16Lib.IQBBaseRef ItemGroupRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBStringType Desc { get; } = new QBStringType();
        /// <summary>
        /// Quantity is backed by QBQuantType, which stores a double.
        /// </summary>
        public QBFC16Lib.IQBQuanType Quantity { get; } = new QBQuantType();
        public QBFC16Lib.IQBStringType UnitOfMeasure { get; } = new QBStringType();
        public QBFC16Lib.IQBBaseRef InventorySiteRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef InventorySiteLocationRef { get; } = new QBBaseRef();
        /// <summary>
        /// DataExtList has a setter and no initializer, so it stays null until assigned.
        /// </summary>
        public QBFC16Lib.IDataExtList DataExtList { get; set; }
    }
}
