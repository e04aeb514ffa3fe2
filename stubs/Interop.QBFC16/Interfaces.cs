// Stand-in for the QBFC16 COM SDK interop (QBFC16Lib): the interfaces connector 039 calls, with the
// members it calls. Each interface the connector's own in-memory request classes implement also
// declares the members those classes implement explicitly (Type, IsSet, IsEmpty, Unset, SetEmpty).
using System;

namespace QBFC16Lib
{
    public enum ENOpenMode { omSingleUser, omMultiUser, omDontCare }
    public enum ENRqOnError { roeStop, roeContinue, roeRollback }

    public interface IObjectType { }
    public interface IQBBase { IObjectType Type { get; } }

    #region Values

    public interface IBasicPropertyType { bool IsSet(); bool IsEmpty(); void Unset(); void SetEmpty(); }

    public interface IQBStringType : IBasicPropertyType
    {
        new bool IsSet(); new bool IsEmpty(); new void Unset(); new void SetEmpty();
        void SetValue(string val); string GetValue();
    }

    public interface IQBIDType : IBasicPropertyType
    {
        new bool IsSet(); new bool IsEmpty(); new void Unset(); new void SetEmpty();
        void SetValue(string val); string GetValue();
    }

    public interface IQBDateType : IBasicPropertyType
    {
        new bool IsSet(); new bool IsEmpty(); new void Unset(); new void SetEmpty();
        void SetValue(DateTime val); DateTime GetValue();
    }

    public interface IQBAmountType : IBasicPropertyType
    {
        new bool IsSet(); new bool IsEmpty(); new void Unset(); new void SetEmpty();
        void SetValue(double val); double GetValue();
    }

    public interface IQBPriceType : IBasicPropertyType
    {
        new bool IsSet(); new bool IsEmpty(); new void Unset(); new void SetEmpty();
        void SetValue(double val); double GetValue();
    }

    public interface IQBQuanType : IBasicPropertyType
    {
        new bool IsSet(); new bool IsEmpty(); new void Unset(); new void SetEmpty();
        void SetValue(double val); double GetValue();
    }

    public interface IBSTRList : IQBBase { new IObjectType Type { get; } void Add(string addValue); }

    public interface IQBBaseRef : IQBBase { new IObjectType Type { get; } IQBIDType ListID { get; } IQBStringType FullName { get; } }

    #endregion

    #region Requests

    public interface IAttributesRqSet { ENRqOnError OnError { get; set; } }

    public interface IMsgSetRequest
    {
        IAttributesRqSet Attributes { get; }
        IBillAdd AppendBillAddRq();
        IVendorCreditAdd AppendVendorCreditAddRq();
        ICreditCardChargeAdd AppendCreditCardChargeAddRq();
        ICreditCardCreditAdd AppendCreditCardCreditAddRq();
        ICheckAdd AppendCheckAddRq();
        ISalesReceiptAdd AppendSalesReceiptAddRq();
        IBillQuery AppendBillQueryRq();
        IVendorCreditQuery AppendVendorCreditQueryRq();
        ICreditCardChargeQuery AppendCreditCardChargeQueryRq();
        ICreditCardCreditQuery AppendCreditCardCreditQueryRq();
        ICheckQuery AppendCheckQueryRq();
        ITermsQuery AppendTermsQueryRq();
    }

    public interface IBillAdd : IQBBase
    {
        new IObjectType Type { get; }
        IQBBaseRef VendorRef { get; }
        IQBDateType TxnDate { get; }
        IQBDateType DueDate { get; }
        IQBStringType RefNumber { get; }
        IQBBaseRef TermsRef { get; }
        IQBStringType Memo { get; }
        IExpenseLineAddList ExpenseLineAddList { get; }
        IORItemLineAddList ORItemLineAddList { get; }
    }

    public interface IVendorCreditAdd
    {
        IQBBaseRef VendorRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IQBStringType Memo { get; }
        IExpenseLineAddList ExpenseLineAddList { get; }
        IORItemLineAddList ORItemLineAddList { get; }
    }

    public interface ICreditCardChargeAdd
    {
        IQBBaseRef AccountRef { get; }
        IQBBaseRef PayeeEntityRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IQBStringType Memo { get; }
        IExpenseLineAddList ExpenseLineAddList { get; }
        IORItemLineAddList ORItemLineAddList { get; }
    }

    public interface ICreditCardCreditAdd
    {
        IQBBaseRef AccountRef { get; }
        IQBBaseRef PayeeEntityRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType RefNumber { get; }
        IQBStringType Memo { get; }
        IExpenseLineAddList ExpenseLineAddList { get; }
        IORItemLineAddList ORItemLineAddList { get; }
    }

    public interface ICheckAdd
    {
        IQBBaseRef AccountRef { get; }
        IQBBaseRef PayeeEntityRef { get; }
        IQBDateType TxnDate { get; }
        IQBStringType Memo { get; }
        IExpenseLineAddList ExpenseLineAddList { get; }
        IORItemLineAddList ORItemLineAddList { get; }
    }

    public interface ISalesReceiptAdd
    {
        IQBBaseRef CustomerRef { get; }
        IQBBaseRef ClassRef { get; }
        IQBStringType CheckNumber { get; }
        IQBDateType TxnDate { get; }
        IQBBaseRef PaymentMethodRef { get; }
        IORSalesReceiptLineAddList ORSalesReceiptLineAddList { get; }
    }

    public interface IExpenseLineAddList : IQBBase { new IObjectType Type { get; } IExpenseLineAdd Append(); }

    public interface IExpenseLineAdd : IQBBase
    {
        new IObjectType Type { get; }
        IQBBaseRef AccountRef { get; }
        IQBAmountType Amount { get; }
        IQBStringType Memo { get; }
        IQBBaseRef CustomerRef { get; }
        IQBBaseRef ClassRef { get; }
    }

    public interface IORItemLineAddList : IQBBase { new IObjectType Type { get; } IORItemLineAdd Append(); }

    public interface IORItemLineAdd : IQBBase { new IObjectType Type { get; } IItemLineAdd ItemLineAdd { get; } }

    public interface IItemLineAdd : IQBBase
    {
        new IObjectType Type { get; }
        IQBBaseRef ItemRef { get; }
        IQBStringType Desc { get; }
        IQBQuanType Quantity { get; }
        IQBStringType UnitOfMeasure { get; }
        IQBPriceType Cost { get; }
        IQBBaseRef CustomerRef { get; }
        IQBBaseRef ClassRef { get; }
    }

    public interface IORSalesReceiptLineAddList { IORSalesReceiptLineAdd Append(); }

    public interface IORSalesReceiptLineAdd { ISalesReceiptLineAdd SalesReceiptLineAdd { get; } }

    public interface ISalesReceiptLineAdd
    {
        IQBBaseRef ItemRef { get; }
        IQBStringType Desc { get; }
        IQBAmountType Amount { get; }
    }

    public interface IBillQuery { IORBillQuery ORBillQuery { get; } }
    public interface IORBillQuery { IBSTRList RefNumberList { get; } }
    public interface IORTxnQuery { IBSTRList RefNumberList { get; } }
    public interface IVendorCreditQuery { IORTxnQuery ORTxnQuery { get; } }
    public interface ICreditCardChargeQuery { IORTxnQuery ORTxnQuery { get; } }
    public interface ICreditCardCreditQuery { IORTxnQuery ORTxnQuery { get; } }
    public interface ICheckQuery { IORTxnQuery ORTxnQuery { get; } }
    public interface ITermsQuery { IBSTRList IncludeRetElementList { get; } }

    #endregion

    #region Responses

    public interface IMsgSetResponse { IResponseList ResponseList { get; } }
    public interface IResponseList { int Count { get; } IResponse GetAt(int index); }

    public interface IResponse
    {
        int StatusCode { get; }
        string StatusMessage { get; }
        IQBBase Detail { get; }
    }

    public interface IBillRet
    {
        IQBIDType TxnID { get; }
        IQBBaseRef VendorRef { get; }
        IQBStringType RefNumber { get; }
        IQBAmountType AmountDue { get; }
    }

    public interface IVendorCreditRet
    {
        IQBIDType TxnID { get; }
        IQBBaseRef VendorRef { get; }
        IQBStringType RefNumber { get; }
        IQBAmountType CreditAmount { get; }
    }

    public interface ICreditCardChargeRet
    {
        IQBIDType TxnID { get; }
        IQBBaseRef AccountRef { get; }
        IQBBaseRef PayeeEntityRef { get; }
        IQBStringType RefNumber { get; }
        IQBAmountType Amount { get; }
    }

    public interface ICreditCardCreditRet
    {
        IQBIDType TxnID { get; }
        IQBBaseRef AccountRef { get; }
        IQBBaseRef PayeeEntityRef { get; }
        IQBStringType RefNumber { get; }
        IQBAmountType Amount { get; }
    }

    public interface ICheckRet
    {
        IQBIDType TxnID { get; }
        IQBBaseRef AccountRef { get; }
        IQBBaseRef PayeeEntityRef { get; }
        IQBStringType RefNumber { get; }
        IQBAmountType Amount { get; }
    }

    public interface ISalesReceiptRet
    {
        IQBIDType TxnID { get; }
        IQBBaseRef CustomerRef { get; }
        IQBAmountType TotalAmount { get; }
    }

    public interface IBillRetList { int Count { get; } IBillRet GetAt(int index); }
    public interface IVendorCreditRetList { int Count { get; } IVendorCreditRet GetAt(int index); }
    public interface ICreditCardChargeRetList { int Count { get; } ICreditCardChargeRet GetAt(int index); }
    public interface ICreditCardCreditRetList { int Count { get; } ICreditCardCreditRet GetAt(int index); }
    public interface ICheckRetList { int Count { get; } ICheckRet GetAt(int index); }

    public interface IORTermsRetList { int Count { get; } IORTermsRet GetAt(int index); }
    public interface IORTermsRet { IStandardTermsRet StandardTermsRet { get; } }
    public interface IStandardTermsRet { IQBStringType Name { get; } }

    #endregion
}
