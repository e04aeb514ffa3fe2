/*
 * Models the fields of a bill being added: vendor, account and terms references, dates, reference
 * number, memo, tax flag, exchange rate, external GUID, and lists of linked transaction IDs,
 * expense lines, item lines and requested return elements. Every member is a getter-only object
 * created with the bill. A caller builds a bill by setting values on these parts and appending
 * lines to ExpenseLineAddList and ORItemLineAddList.
 */
namespace DrareNo.QuickBooks
{
    class BillAdd : QBFC16Lib.IBillAdd
    {
        QBFC16Lib.IObjectType QBFC16Lib.IQBBase.Type => _type;
        private QBFC16Lib.IObjectType _type;

        QBFC16Lib.IObjectType QBFC16Lib.IBillAdd.Type => _type1;
        private QBFC16Lib.IObjectType _type1;

        public QBFC16Lib.IQBBaseRef VendorRef { get; } = new QBBaseRef();
        public QBFC16Lib.IAddress VendorAddress { get; } = new Address();
        public QBFC16Lib.IQBBaseRef APAccountRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBDateType TxnDate { get; } = new QBDateType();
        public QBFC16Lib.IQBDateType DueDate { get; } = new QBDateType();
        public QBFC16Lib.IQBStringType RefNumber { get; } = new QBStringType();
        public QBFC16Lib.IQBBaseRef TermsRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBStringType Memo { get; } = new QBStringType();
        public QBFC16Lib.IQBBoolType IsTaxIncluded { get; } = new QBBoolType();
        public QBFC16Lib.IQBBaseRef SalesTaxCodeRef { get; } = new QBBaseRef();
        public QBFC16Lib.IQBFloatType ExchangeRate { get; } = new QBFloatType();
        public QBFC16Lib.IQBGUIDType ExternalGUID { get; } = new QBGUIDType();
        /// <summary>
        /// Linked transaction IDs and returned element names live in two separate BSTRList
        /// instances, so strings added to one never appear in the other.
        /// </summary>
        public QBFC16Lib.IBSTRList LinkToTxnIDList { get; } = new BSTRList();
        public QBFC16Lib.IExpenseLineAddList ExpenseLineAddList { get; } = new ExpenseLineAddList();
        public QBFC16Lib.IORItemLineAddList ORItemLineAddList { get; } = new ORItemLineAddList();
        public QBFC16Lib.IBSTRList IncludeRetElementList { get; } = new BSTRList();
        public QBFC16Lib.IQBStringType defMacro { get; } = new QBStringType();
    }
}
