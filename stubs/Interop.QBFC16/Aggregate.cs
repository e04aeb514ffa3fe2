// Stand-in for the QBFC16 COM SDK interop (QBFC16Lib): the objects of requests and answers. Each
// is an XML element whose fields are child elements named as the SDK's properties (VendorRef,
// TxnDate, ExpenseLine...), made when first set; an answer reads a copy of the stored transaction.
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Xml.Linq;

namespace QBFC16Lib
{
    /// <summary>A transaction, a line, a reference, a query or a term: the members read and write its element's children.</summary>
    internal sealed class Aggregate : IQBBaseRef, IBillAdd, IVendorCreditAdd, ICreditCardChargeAdd, ICreditCardCreditAdd, ICheckAdd,
        ISalesReceiptAdd, IExpenseLineAdd, IORItemLineAdd, IItemLineAdd, IORSalesReceiptLineAdd, ISalesReceiptLineAdd,
        IBillQuery, IORBillQuery, IVendorCreditQuery, ICreditCardChargeQuery, ICreditCardCreditQuery, ICheckQuery, IORTxnQuery, ITermsQuery,
        IBillRet, IVendorCreditRet, ICreditCardChargeRet, ICreditCardCreditRet, ICheckRet, ISalesReceiptRet, IORTermsRet, IStandardTermsRet
    {
        readonly XElement _element;

        public Aggregate(XElement element)
        {
            _element = element;
        }

        /// <summary>The SDK's type tag; nothing here reads it.</summary>
        public IObjectType Type => null;

        internal TextValue Text([CallerMemberName] string name = null) => new TextValue(_element, name);
        internal NumberValue Number([CallerMemberName] string name = null) => new NumberValue(_element, name);
        DateValue Date([CallerMemberName] string name = null) => new DateValue(_element, name);
        Lines Lines(string name) => new Lines(_element, name);

        Aggregate Ref([CallerMemberName] string name = null)
        {
            var child = _element.Element(name);
            if (child == null)
                _element.Add(child = new XElement(name));
            return new Aggregate(child);
        }

        public IQBIDType ListID => Text();
        public IQBStringType FullName => Text();
        public IQBIDType TxnID => Text();

        public IQBBaseRef VendorRef => Ref();
        public IQBBaseRef AccountRef => Ref();
        public IQBBaseRef PayeeEntityRef => Ref();
        public IQBBaseRef CustomerRef => Ref();
        public IQBBaseRef ClassRef => Ref();
        public IQBBaseRef TermsRef => Ref();
        public IQBBaseRef PaymentMethodRef => Ref();
        public IQBBaseRef ItemRef => Ref();

        public IQBDateType TxnDate => Date();
        public IQBDateType DueDate => Date();
        public IQBStringType RefNumber => Text();
        public IQBStringType Memo => Text();
        public IQBStringType CheckNumber => Text();
        public IQBStringType Desc => Text();
        public IQBStringType UnitOfMeasure => Text();
        public IQBStringType Name => Text();
        public IQBQuanType Quantity => Number();
        public IQBPriceType Cost => Number();
        public IQBAmountType Amount => Number();
        public IQBAmountType AmountDue => Number();
        public IQBAmountType CreditAmount => Number();
        public IQBAmountType TotalAmount => Number();

        public IExpenseLineAddList ExpenseLineAddList => Lines("ExpenseLine");
        public IORItemLineAddList ORItemLineAddList => Lines("ItemLine");
        public IORSalesReceiptLineAddList ORSalesReceiptLineAddList => Lines("SalesReceiptLine");
        public IItemLineAdd ItemLineAdd => this;
        public ISalesReceiptLineAdd SalesReceiptLineAdd => this;

        public IORBillQuery ORBillQuery => this;
        public IORTxnQuery ORTxnQuery => this;
        public IBSTRList RefNumberList => Lines("RefNumber");
        public IBSTRList IncludeRetElementList => Lines("IncludeRetElement");

        public IStandardTermsRet StandardTermsRet => this;
    }

    /// <summary>The repeated children of one name: lines appended as aggregates, or plain strings added.</summary>
    internal sealed class Lines : IExpenseLineAddList, IORItemLineAddList, IORSalesReceiptLineAddList, IBSTRList
    {
        readonly XElement _parent;
        readonly string _name;

        public Lines(XElement parent, string name)
        {
            _parent = parent;
            _name = name;
        }

        public IObjectType Type => null;

        Aggregate Append()
        {
            var line = new XElement(_name);
            _parent.Add(line);
            return new Aggregate(line);
        }

        IExpenseLineAdd IExpenseLineAddList.Append() => Append();
        IORItemLineAdd IORItemLineAddList.Append() => Append();
        IORSalesReceiptLineAdd IORSalesReceiptLineAddList.Append() => Append();

        public void Add(string addValue) => _parent.Add(new XElement(_name, addValue));
    }

    /// <summary>A field: the child element of its name, absent until set.</summary>
    internal abstract class Value<T>
    {
        readonly XElement _parent;
        readonly string _name;

        protected Value(XElement parent, string name)
        {
            _parent = parent;
            _name = name;
        }

        XElement Element => _parent.Element(_name);

        public bool IsSet() => Element != null;
        public bool IsEmpty() => Element != null && Element.Value.Length == 0;
        public void Unset() => Element?.Remove();
        public void SetEmpty() => _parent.SetElementValue(_name, "");
        public void SetValue(T val) => _parent.SetElementValue(_name, Format(val));
        public T GetValue() => Element == null ? default(T) : Parse(Element.Value);

        protected abstract string Format(T value);
        protected abstract T Parse(string text);
    }

    internal sealed class TextValue : Value<string>, IQBStringType, IQBIDType
    {
        public TextValue(XElement parent, string name) : base(parent, name) { }
        protected override string Format(string value) => value ?? "";
        protected override string Parse(string text) => text;
    }

    internal sealed class NumberValue : Value<double>, IQBAmountType, IQBPriceType, IQBQuanType
    {
        public NumberValue(XElement parent, string name) : base(parent, name) { }
        protected override string Format(double value) => value.ToString("R", CultureInfo.InvariantCulture);
        protected override double Parse(string text) => Double.Parse(text, CultureInfo.InvariantCulture);
    }

    internal sealed class DateValue : Value<DateTime>, IQBDateType
    {
        public DateValue(XElement parent, string name) : base(parent, name) { }
        protected override string Format(DateTime value) => value.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
        protected override DateTime Parse(string text) => DateTime.ParseExact(text, "yyyy-MM-dd", CultureInfo.InvariantCulture);
    }
}
