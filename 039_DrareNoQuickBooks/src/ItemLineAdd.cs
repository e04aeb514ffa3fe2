/*
 * Describes one item line on a bill: item, site, customer, class, tax code, account and sales rep
 * references, serial or lot number, description, quantity, unit of measure, cost, amounts, and a
 * link to another transaction line. Each part is created with the line and can only be written
 * through, while BillableStatus and DataExtList start null and are assigned whole. ORItemLineAdd
 * creates one instance of this class for each item entry.
 */
namespace DrareNo.QuickBooks
{
    class ItemLineAdd : QBFC16Lib.IItemLineAdd
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.IItemLineAdd.Type => _type1;
        private QBFC16Lib.IObjectType _type1;

        public QBFC16Lib.IQBBaseRef ItemRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef InventorySiteRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef InventorySiteLocationRef { get; } = new QBBaseRef();
        /// <summary>
        /// ORSerialLotNumber holds both a serial and a lot number plus its own ortype, and nothing
        /// in this class sets that ortype.
        /// </summary>
        public QBFC16Lib.IORSerialLotNumber ORSerialLotNumber { get; } = new ORSerialLotNumber();
        public QBFC16Lib.IQBStringType Desc { get; } = new QBStringType();
        public QBFC16Lib.IQBQuanType Quantity { get; } = new QBQuantType();
        public QBFC16Lib.IQBStringType UnitOfMeasure { get; } = new QBStringType();
        /// <summary>
        /// Cost is a QBPriceType and Amount a QBAmountType, each storing its own double with no
        /// link between them. Setting Cost and Quantity therefore does not fill in Amount.
        /// </summary>
        public QBFC16Lib.IQBPriceType Cost { get; } = new QBPriceType();
        public QBFC16Lib.IQBAmountType Amount { get; } = new QBAmountType();
        public QBFC16Lib.IQBAmountType TaxAmount { get; } = new QBAmountType();
        public QBFC16Lib.IQBBaseRef CustomerRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef ClassRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef SalesTaxCodeRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef OverrideItemAccountRef { get; } = new QBBaseRef();
        /// <summary>
        /// Holds a transaction ID and a transaction line ID as two QBIDType parts.
        /// </summary>
        public QBFC16Lib.ILinkToTxn LinkToTxn { get; } = new LinkToTxn();
        /// <summary>
        /// Created with the line, like the other getter-only parts here.
        /// </summary>
        public QBFC16Lib.IQBStringType ExpirationDateForSerialLotNumber { get; } = new QBStringType();
        public QBFC16Lib.IQBBaseRef SalesRepRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBENBillableStatusType BillableStatus { get; set; }
        public QBFC16Lib.IDataExtList DataExtList { get; set; }
    }
}
