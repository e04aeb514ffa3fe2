using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

// Connector 039 (target QuickBooks) run from the connector console 027 against the QBFC16 stand-in
// (stubs/Interop.QBFC16), whose company file is an XML file listed by name in the "server" file.
public class QuickBooksConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "quickbooks-" + Guid.NewGuid());

    string Companies => Path.Combine(_dir, "companies.xml");
    string Company => Path.Combine(_dir, "rockcastle.xml");

    public QuickBooksConnectorTests()
    {
        Directory.CreateDirectory(_dir);
        File.WriteAllText(Companies, $@"<Companies>
  <Company><CompanyName>Rock Castle</CompanyName><FilePath>{Company}</FilePath></Company>
  <Company><CompanyName>Other</CompanyName><FilePath>{Path.Combine(_dir, "other.xml")}</FilePath></Company>
</Companies>");
        File.WriteAllText(Company, "<Company><StandardTerms><Name>Net 30</Name></StandardTerms><StandardTerms><Name>Due on receipt</Name></StandardTerms></Company>");
    }

    public void Dispose() => Directory.Delete(_dir, true);

    string Config(string company, string type, string fields) => $@"<config target=""DrareNo.QuickBooks.dll"">
  <type name=""Invoice""><field label=""Vendor""/><field label=""Number""/><field label=""Account""/><field label=""Amount""/></type>
  <connection name=""Books"" server=""{Companies}"" companyname=""{company}"">
    <ruleset name=""Invoices"" type=""Invoice""><rule name=""post""{(type == null ? "" : $@" type=""{type}""")}>{fields}</rule></ruleset>
  </connection>
</config>";

    /// <summary>Posts one invoice (vendor, number, two lines of account and amount) with the rule through 027 /execute.</summary>
    int Run(string type, string fields, string vendor = "ACME", string number = "INV-1", string company = "Rock Castle")
    {
        var config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(config, Config(company, type, fields));
        var input = Path.Combine(_dir, "execute.xml");
        new XElement("execute",
            new XElement("field", new XAttribute("name", "Invoice.Vendor"), vendor),
            new XElement("field", new XAttribute("name", "Invoice.Number"), number),
            new XElement("field", new XAttribute("name", "Invoice.Account[1]"), "Office Supplies"),
            new XElement("field", new XAttribute("name", "Invoice.Amount[1]"), "120.50"),
            new XElement("field", new XAttribute("name", "Invoice.Account[2]"), "Postage"),
            new XElement("field", new XAttribute("name", "Invoice.Amount[2]"), "9.50"),
            new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", "D1"))).Save(input);
        File.Delete(Error);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] { new[] { config, "/target:QuickBooks", "/execute:" + input, "/error:" + Error } });
    }

    string Error => Path.Combine(_dir, "error.txt");

    XElement[] Transactions(string kind) => XDocument.Load(Company).Root.Elements(kind).ToArray();

    const string BillExpenses = @"<field label=""VendorRef.FullName"">fields[""Invoice.Vendor""]</field>
        <field label=""RefNumber"">fields[""Invoice.Number""]</field>
        <field label=""TxnDate"">""2026-12-01""</field>
        <field label=""TermsRef.FullName"">""Net 30""</field>
        <field label=""ExpenseLine.AccountRef.FullName"">fields[""Invoice.Account""]</field>
        <field label=""ExpenseLine.AccountRef.ListID"">""80000001-1""</field>
        <field label=""ExpenseLine.Amount"">fields[""Invoice.Amount""]</field>";

    [Fact]
    public void ABillWithTwoExpenseLinesIsPostedOnceAndItsRepeatIsRefused()
    {
        Assert.Equal(0, Run("Expenses", BillExpenses));
        Assert.Equal(-7, Run("Expenses", BillExpenses));

        Assert.Contains("ObjectExists", File.ReadAllText(Error));
        var bill = Transactions("Bill").Single();
        Assert.Equal("ACME", (string) bill.Element("VendorRef").Element("FullName"));
        Assert.Equal("INV-1", (string) bill.Element("RefNumber"));
        Assert.Equal("2026-12-01", (string) bill.Element("TxnDate"));
        Assert.Equal("Net 30", (string) bill.Element("TermsRef").Element("FullName"));
        Assert.Equal(new[] { "Office Supplies", "Postage" }, bill.Elements("ExpenseLine").Select(l => (string) l.Element("AccountRef").Element("FullName")));
        Assert.Equal(130.0, (double) bill.Element("AmountDue"));
        Assert.False(string.IsNullOrEmpty((string) bill.Element("TxnID")));
    }

    /// <summary>Each kind of transaction with its own field list; a rule without a type posts a bill with item lines.</summary>
    [Theory]
    [InlineData(null, "Bill", "AmountDue", 260.0, @"<field label=""VendorRef.FullName"">fields[""Invoice.Vendor""]</field>
        <field label=""ItemLine.ItemRef.FullName"">fields[""Invoice.Account""]</field><field label=""ItemLine.Quantity"">""2""</field>
        <field label=""ItemLine.Cost"">fields[""Invoice.Amount""]</field>")]
    [InlineData("Credit Expenses", "VendorCredit", "CreditAmount", 130.0, @"<field label=""CreditVendorRef.FullName"">fields[""Invoice.Vendor""]</field>
        <field label=""CreditRefNumber"">fields[""Invoice.Number""]</field><field label=""CreditExpenseLine.AccountRef.FullName"">fields[""Invoice.Account""]</field>
        <field label=""CreditExpenseLine.AccountRef.ListID"">""80000001-1""</field><field label=""CreditExpenseLine.Amount"">fields[""Invoice.Amount""]</field>")]
    [InlineData("CC Items", "CreditCardCharge", "Amount", 260.0, @"<field label=""CCAccountRef.FullName"">""Visa""</field>
        <field label=""CCPayeeEntityRef.FullName"">fields[""Invoice.Vendor""]</field><field label=""CCItemLine.ItemRef.FullName"">fields[""Invoice.Account""]</field>
        <field label=""CCItemLine.Quantity"">""2""</field><field label=""CCItemLine.Cost"">fields[""Invoice.Amount""]</field>")]
    [InlineData("CCC Expenses", "CreditCardCredit", "Amount", 130.0, @"<field label=""CCCAccountRef.FullName"">""Visa""</field>
        <field label=""CCCPayeeEntityRef.FullName"">fields[""Invoice.Vendor""]</field><field label=""CCCExpenseLine.AccountRef.FullName"">fields[""Invoice.Account""]</field>
        <field label=""CCCExpenseLine.AccountRef.ListID"">""80000001-1""</field><field label=""CCCExpenseLine.Amount"">fields[""Invoice.Amount""]</field>")]
    [InlineData("Checks Expenses", "Check", "Amount", 130.0, @"<field label=""ChecksAccountRef.FullName"">""Checking""</field>
        <field label=""ChecksPayeeEntityRef.FullName"">fields[""Invoice.Vendor""]</field><field label=""ChecksExpenseLine.AccountRef.FullName"">fields[""Invoice.Account""]</field>
        <field label=""ChecksExpenseLine.AccountRef.ListID"">""80000001-1""</field><field label=""ChecksExpenseLine.Amount"">fields[""Invoice.Amount""]</field>")]
    [InlineData("Donations", "SalesReceipt", "TotalAmount", 130.0, @"<field label=""D.CustomerRef.FullName"">fields[""Invoice.Vendor""]</field>
        <field label=""D.CheckNumber"">fields[""Invoice.Number""]</field><field label=""iLine.ItemRef.FullName"">fields[""Invoice.Account""]</field>
        <field label=""iLine.Amount"">fields[""Invoice.Amount""]</field>")]
    public void EachTransactionKindIsPostedWithItsLines(string type, string kind, string total, double amount, string fields)
    {
        Assert.Equal(0, Run(type, fields));

        var txn = Transactions(kind).Single();
        Assert.Equal(amount, (double) txn.Element(total));
        Assert.Equal(2, txn.Elements().Count(e => e.Name.LocalName.EndsWith("Line")));
        Assert.Contains("ACME", txn.Elements().Select(e => (string) e.Element("FullName") ?? (string) e));
        if (fields.Contains("ListID"))
            Assert.All(txn.Elements("ExpenseLine"), line => Assert.Equal("80000001-1", (string) line.Element("AccountRef").Element("ListID")));
    }

    /// <summary>The same reference number is a duplicate for the same vendor or payee only.</summary>
    [Theory]
    [InlineData("Expenses", "Bill", BillExpenses)]
    [InlineData("Credit Items", "VendorCredit", @"<field label=""CreditVendorRef.FullName"">fields[""Invoice.Vendor""]</field>
        <field label=""CreditRefNumber"">fields[""Invoice.Number""]</field><field label=""CreditItemLine.ItemRef.FullName"">fields[""Invoice.Account""]</field>")]
    [InlineData("CC Expenses", "CreditCardCharge", @"<field label=""CCAccountRef.FullName"">""Visa""</field>
        <field label=""CCPayeeEntityRef.FullName"">fields[""Invoice.Vendor""]</field><field label=""CCRefNumber"">fields[""Invoice.Number""]</field>
        <field label=""CCExpenseLine.AccountRef.FullName"">fields[""Invoice.Account""]</field><field label=""CCExpenseLine.AccountRef.ListID"">""1""</field>")]
    [InlineData("CCC Items", "CreditCardCredit", @"<field label=""CCCAccountRef.FullName"">""Visa""</field>
        <field label=""CCCPayeeEntityRef.FullName"">fields[""Invoice.Vendor""]</field><field label=""CCCRefNumber"">fields[""Invoice.Number""]</field>
        <field label=""CCCItemLine.ItemRef.FullName"">fields[""Invoice.Account""]</field>")]
    public void ARepeatedReferenceFromTheSameVendorIsRefused(string type, string kind, string fields)
    {
        Assert.Equal(0, Run(type, fields));
        Assert.Equal(-7, Run(type, fields));
        Assert.Contains("ObjectExists", File.ReadAllText(Error));
        Assert.Equal(0, Run(type, fields, vendor: "Globex"));
        Assert.Equal(0, Run(type, fields, number: "INV-2"));

        Assert.Equal(3, Transactions(kind).Length);
    }

    DrareNo.Base.ConnectionBase Connection(string company)
    {
        var file = Path.Combine(_dir, "setup.xml");
        File.WriteAllText(file, Config(company, "Expenses", BillExpenses));
        var config = (DrareNo.Base.ConfigBase) Activator.CreateInstance(Assembly.Load("DrareNo.QuickBooks").GetType("DrareNo.QuickBooks.Config"), true);
        config.Load(file);
        return config.Connections.Single();
    }

    [Fact]
    public void TheTermsListIsTheCompanys()
    {
        Assert.Equal(new[] { "Net 30", "Due on receipt" }, Connection("Rock Castle").GetList("Terms"));
    }

    [Fact]
    public void AnUnknownCompanyIsRefusedAndNothingIsPosted()
    {
        Assert.Equal(-7, Run("Expenses", BillExpenses, company: "Nobody"));

        Assert.Contains("Unknown company", File.ReadAllText(Error));
        Assert.Empty(Transactions("Bill"));
        var error = Assert.Throws<DrareNo.ICException>(() => Connection("Nobody").GetList("Terms"));
        Assert.Equal(DrareNo.ErrorCode.ConnectionInvalidDatabase, error.Code);
    }
}
