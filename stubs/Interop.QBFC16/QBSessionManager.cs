// Stand-in for the QBFC16 COM SDK interop (QBFC16Lib): the session manager and the request sets it
// runs. There is no accounting program here: the company file a session opens is an XML file whose
// root holds the company's standard terms (<StandardTerms><Name>Net 30</Name></StandardTerms>) and
// the transactions added to it (<Bill>, <VendorCredit>, <CreditCardCharge>, <CreditCardCredit>,
// <Check>, <SalesReceipt>, each with its TxnID, its fields as child elements, its lines and its
// total). Adds are written to the file at once; queries are answered from it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace QBFC16Lib
{
    public class QBSessionManager
    {
        string _appName;
        string _companyFile;

        public void OpenConnection(string appID, string appName)
        {
            _appName = appName ?? "";
        }

        public void CloseConnection()
        {
            EndSession();
            _appName = null;
        }

        /// <summary>Opens the company file; there is no company already open to fall back on when none is named.</summary>
        public void BeginSession(string qbFile, ENOpenMode openMode)
        {
            if (_appName == null)
                throw new COMException("BeginSession: no connection is open");
            if (String.IsNullOrEmpty(qbFile))
                throw new COMException("BeginSession: no company file is open");
            if (!File.Exists(qbFile))
                throw new COMException("BeginSession: could not find the company file " + qbFile);
            _companyFile = qbFile;
        }

        public void EndSession()
        {
            _companyFile = null;
        }

        public IMsgSetRequest CreateMsgSetRequest(string country, short qbXMLMajorVersion, short qbXMLMinorVersion) => new MsgSet();

        /// <summary>Runs the set's requests in order against the company file and saves what they added.</summary>
        public IMsgSetResponse DoRequests(IMsgSetRequest request)
        {
            if (_companyFile == null)
                throw new COMException("DoRequests: no session has begun");
            var company = XDocument.Load(_companyFile);
            var responses = new ResponseSet();
            foreach (var rq in ((MsgSet) request).Requests)
                responses.Add(rq.Name.LocalName.EndsWith("Add") ? AddTransaction(company.Root, rq) : Query(company.Root, rq));
            company.Save(_companyFile);
            return responses;
        }

        /// <summary>Stores the transaction of an add request ("BillAdd" gives a Bill) with a new TxnID and its total.</summary>
        static Response AddTransaction(XElement company, XElement rq)
        {
            var kind = rq.Name.LocalName.Substring(0, rq.Name.LocalName.Length - "Add".Length);
            var number = company.Elements().Count(e => e.Element("TxnID") != null) + 1;
            var txn = new XElement(kind, new XElement("TxnID", number.ToString("X") + "-" + DateTimeOffset.UtcNow.ToUnixTimeSeconds()), rq.Elements());
            var total = kind == "Bill" ? "AmountDue" : kind == "VendorCredit" ? "CreditAmount" : kind == "SalesReceipt" ? "TotalAmount" : "Amount";
            new Aggregate(txn).Number(total).SetValue(Total(txn));
            company.Add(txn);
            return new Response(0, "Status OK", new Aggregate(new XElement(txn)));
        }

        /// <summary>The sum of the lines: their amount, or quantity times cost for an item line without one.</summary>
        static double Total(XElement txn) =>
            txn.Elements().Where(e => e.Name.LocalName.EndsWith("Line")).Select(line => new Aggregate(line))
                .Sum(line => line.Amount.IsSet() ? line.Amount.GetValue() : line.Quantity.GetValue() * line.Cost.GetValue());

        /// <summary>
        /// Terms: the standard terms. Transactions ("BillQuery" reads the Bills): those whose RefNumber
        /// is one of the request's, or all when it names none. Nothing found gives status 1 and no detail.
        /// </summary>
        static Response Query(XElement company, XElement rq)
        {
            var kind = rq.Name.LocalName.Substring(0, rq.Name.LocalName.Length - "Query".Length);
            var refNumbers = rq.Elements("RefNumber").Select(e => e.Value).ToList();
            var found = kind == "Terms"
                ? company.Elements("StandardTerms").ToList()
                : company.Elements(kind).Where(t => refNumbers.Count == 0 || refNumbers.Contains((string) t.Element("RefNumber"))).ToList();
            if (found.Count == 0)
                return new Response(1, "A query request did not find a matching object in the company file", null);
            return new Response(0, "Status OK", RetList.Of(kind, found.Select(e => new Aggregate(new XElement(e))).ToList()));
        }
    }

    /// <summary>A request set: the requests appended, each an XML element named after it ("BillAdd", "TermsQuery").</summary>
    internal sealed class MsgSet : IMsgSetRequest, IAttributesRqSet
    {
        internal readonly List<XElement> Requests = new List<XElement>();

        public IAttributesRqSet Attributes => this;
        public ENRqOnError OnError { get; set; }

        Aggregate Append(string name)
        {
            var rq = new XElement(name);
            Requests.Add(rq);
            return new Aggregate(rq);
        }

        public IBillAdd AppendBillAddRq() => Append("BillAdd");
        public IVendorCreditAdd AppendVendorCreditAddRq() => Append("VendorCreditAdd");
        public ICreditCardChargeAdd AppendCreditCardChargeAddRq() => Append("CreditCardChargeAdd");
        public ICreditCardCreditAdd AppendCreditCardCreditAddRq() => Append("CreditCardCreditAdd");
        public ICheckAdd AppendCheckAddRq() => Append("CheckAdd");
        public ISalesReceiptAdd AppendSalesReceiptAddRq() => Append("SalesReceiptAdd");
        public IBillQuery AppendBillQueryRq() => Append("BillQuery");
        public IVendorCreditQuery AppendVendorCreditQueryRq() => Append("VendorCreditQuery");
        public ICreditCardChargeQuery AppendCreditCardChargeQueryRq() => Append("CreditCardChargeQuery");
        public ICreditCardCreditQuery AppendCreditCardCreditQueryRq() => Append("CreditCardCreditQuery");
        public ICheckQuery AppendCheckQueryRq() => Append("CheckQuery");
        public ITermsQuery AppendTermsQueryRq() => Append("TermsQuery");
    }

    internal sealed class Response : IResponse
    {
        public Response(int statusCode, string statusMessage, IQBBase detail)
        {
            StatusCode = statusCode;
            StatusMessage = statusMessage;
            Detail = detail;
        }

        public int StatusCode { get; }
        public string StatusMessage { get; }
        public IQBBase Detail { get; }
    }

    internal sealed class ResponseSet : List<IResponse>, IMsgSetResponse, IResponseList
    {
        public IResponseList ResponseList => this;
        public IResponse GetAt(int index) => this[index];
    }

    /// <summary>The transactions or terms a query found, as the list type of their kind.</summary>
    internal abstract class RetList : IQBBase
    {
        protected List<Aggregate> Items;

        public static RetList Of(string kind, List<Aggregate> items)
        {
            var list = kind == "Bill" ? new BillRetList() : kind == "VendorCredit" ? new VendorCreditRetList()
                : kind == "CreditCardCharge" ? new CreditCardChargeRetList() : kind == "CreditCardCredit" ? new CreditCardCreditRetList()
                : kind == "Check" ? new CheckRetList() : (RetList) new TermsRetList();
            list.Items = items;
            return list;
        }

        public IObjectType Type => null;
        public int Count => Items.Count;
    }

    internal sealed class BillRetList : RetList, IBillRetList { public IBillRet GetAt(int index) => Items[index]; }
    internal sealed class VendorCreditRetList : RetList, IVendorCreditRetList { public IVendorCreditRet GetAt(int index) => Items[index]; }
    internal sealed class CreditCardChargeRetList : RetList, ICreditCardChargeRetList { public ICreditCardChargeRet GetAt(int index) => Items[index]; }
    internal sealed class CreditCardCreditRetList : RetList, ICreditCardCreditRetList { public ICreditCardCreditRet GetAt(int index) => Items[index]; }
    internal sealed class CheckRetList : RetList, ICheckRetList { public ICheckRet GetAt(int index) => Items[index]; }
    internal sealed class TermsRetList : RetList, IORTermsRetList { public IORTermsRet GetAt(int index) => Items[index]; }
}
