/*
 * Represents one expense line: account, customer, class, sales tax code and sales rep references,
 * amount, tax amount, memo and a macro string, each created with the line.
 * ExpenseLineAddList.Append creates instances of this class.
 */
namespace DrareNo.QuickBooks
{
    class ExpendLineAdd : QBFC16Lib.IExpenseLineAdd
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        public QBFC16Lib.IQBBaseRef AccountRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBAmountType Amount { get; } = new QBAmountType();
        public QBFC16Lib.IQBAmountType TaxAmount { get; } = new QBAmountType();
        public QBFC16Lib.IQBStringType Memo { get; } = new QBStringType();
        public QBFC16Lib.IQBBaseRef CustomerRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef ClassRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef SalesTaxCodeRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBBaseRef SalesRepRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBStringType defMacro { get; } = new QBStringType();
        /// <summary>
        /// Unlike the parts above, BillableStatus and DataExtList have setters and no initial
        /// value, so they stay null until a caller assigns them.
        /// </summary>
        public QBFC16Lib.IQBENBillableStatusType BillableStatus { get; set; }
        public QBFC16Lib.IDataExtList DataExtList { get; set; }

        QBFC16Lib.IObjectType QBFC16Lib.IExpenseLineAdd.Type => _type1;
        private QBFC16Lib.IObjectType _type1;
    }
}
