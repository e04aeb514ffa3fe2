using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using DrareNo;
using DrareNo.SAP;
using Xunit;

// 040_DrareNoSAP: a document's fields and files uploaded by RFC into IT_FIELDS/IT_FILES, against
// the sapnco stand-in (a folder per SAP system under SAPNCO_SYSTEMS, a folder per function module).
public class SAPConnectorTests : IDisposable
{
    const string Uri = "sap://CLIENT=100;LANG=EN@A/devhost/00?NAME=DEV&Logsys=IRISCLNT&OcrDocumentType=ZINV";
    readonly string _dir = Path.Combine(Path.GetTempPath(), "sap-" + Guid.NewGuid());
    readonly string _systems;

    public SAPConnectorTests()
    {
        _systems = Path.Combine(_dir, "systems");
        Directory.CreateDirectory(Path.Combine(_systems, "devhost", "PSIDDI", "CONNECT"));
        Environment.SetEnvironmentVariable("SAPNCO_SYSTEMS", _systems);
        File.WriteAllText(Path.Combine(_dir, "a.tif"), "first image");
        File.WriteAllText(Path.Combine(_dir, "b.pdf"), "second file");
        File.WriteAllText(Path.Combine(_dir, "doc.xml"), @"<execute>
  <field name=""Batch.Name"">B1</field>
  <field name=""Invoice.Number"">4711</field>
  <field name=""Invoice.Items#Amount[1]"">10</field>
  <field name=""Invoice.Items#Amount[2]"">20</field>
  <object type=""Document"" name=""D1""><file>a.tif</file><file>b.pdf</file></object>
</execute>");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("SAPNCO_SYSTEMS", null);
        Directory.Delete(_dir, true);
    }

    string Config(string emulation = null, params string[] servers)
    {
        var config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(config, "<config target=\"DrareNo.SAP.dll\"><type name=\"Invoice\"/>" + string.Concat((servers.Length == 0 ? new[] {Uri} : servers).Select(s =>
            "<connection name=\"SAP\" server=\"" + System.Security.SecurityElement.Escape(s) + "\" username=\"alice\" password=\"" + DrareNo.Base.Crypto.Encrypt("secret") + "\"" +
            (emulation == null ? "" : " emulation=\"" + emulation + "\"") + "><ruleset name=\"(Default)\"><rule type=\"Document\"/></ruleset></connection>")) + "</config>");
        return config;
    }

    static int Console(params string[] args) =>
        (int) Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] {args});

    XElement Call(string function, int n = 1) => XElement.Load(Path.Combine(_systems, "devhost", function, $"call{n:0000}.xml"));

    static List<string> Rows(XElement call, string table) =>
        call.Elements("table").Single(t => (string) t.Attribute("name") == table).Elements("row")
            .Select(r => string.Join("=", r.Elements("field").Select(f => (string) f.Attribute("encoding") == "base64"
                ? System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(f.Value)) : f.Value))).ToList();

    [Fact]
    public void ConsoleUploadsFieldsAndFiles()
    {
        Assert.Equal(0, Console(Config(), "/target:SAP", "/execute:" + Path.Combine(_dir, "doc.xml")));

        var call = Call(Path.Combine("PSIDDI", "CONNECT"));
        Assert.Equal(new[] {"/PSIDDI/CONNECT", "100", "alice", "EN"},
            new[] {"function", "client", "user", "lang"}.Select(a => (string) call.Attribute(a)));
        // Header fields of a configured type get index 0, table fields ("#") their line number;
        // fields of other prefixes are left out.
        Assert.Equal(new[]
        {
            "Invoice.Header.0.Number=4711", "Invoice.LineItem.1.Items#Amount=10", "Invoice.LineItem.2.Items#Amount=20",
            "EXTERNALDOCUMENTTYPE=ZINV", "EXTERNALSOURCE=IRISCLNT", "DUMMY=IRISCLNT"
        }, Rows(call, "IT_FIELDS"));
        Assert.Equal(new[] {"a.tif=first image", "b.pdf=second file"}, Rows(call, "IT_FILES"));
    }

    [Theory]
    [InlineData("true", true)]
    [InlineData("false", false)]
    public void EmulationWritesThePayloadAsXmlInstead(string emulation, bool emulated)
    {
        var log = Path.Combine(_dir, "sap.log");

        Assert.Equal(0, Console(Config(emulation), "/target:SAP", "/logfile:" + log, "/execute:" + Path.Combine(_dir, "doc.xml")));

        var sent = File.Exists(Path.Combine(_systems, "devhost", "PSIDDI", "CONNECT", "call0001.xml"));
        Assert.Equal(!emulated, sent);
        var text = File.ReadAllText(log);
        Assert.Equal(emulated, text.Contains("<output>"));
        if (emulated)
        {
            Assert.Contains("<file path=\"" + Path.Combine(_dir, "a.tif") + "\" name=\"a.tif\" />", text);
            Assert.Contains("<field name=\"Invoice.Header.0.Number\" value=\"4711\" />", text);
        }
    }

    [Fact]
    public void EachConnectionKeepsTheModeOfItsOwnUri()
    {
        Directory.CreateDirectory(Path.Combine(_systems, "devhost", "PSIDC", "IRIS_EXPORT_FINAL"));
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("SAP"));
        Assert.True(output.Initialize(Config(null, Uri + "&Mode=DC", Uri.Replace("IRISCLNT", "OTHER")), null, null));
        output.SetField("Invoice.Number", "1");

        // The second upload runs after both URIs were parsed: each connection still uses its own.
        Assert.True(output.AddObject("Document", "D1", new string[0]));
        Assert.True(output.AddObject("Document", "D2", new string[0]));

        var dc = Call(Path.Combine("PSIDC", "IRIS_EXPORT_FINAL"), 2);
        Assert.Equal("SAP_DocumentType=/PSIIC/IR", Rows(dc, "IT_FIELDS").Last());
        var ddi = Call(Path.Combine("PSIDDI", "CONNECT"), 2);
        Assert.Equal("DUMMY=OTHER", Rows(ddi, "IT_FIELDS").Last());
    }

    [Fact]
    public void MissingFunctionModuleIsReported()
    {
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("SAP"));
        Assert.True(output.Initialize(Config(null, Uri + "&Mode=DC"), null, null));

        Assert.False(output.AddObject("Document", "D1", new string[0]));

        Assert.Equal(ErrorCode.NotSupported, output.GetLastError().Code);
        Assert.Contains("/PSIDC/IRIS_EXPORT_FINAL", output.GetLastError().Text);
    }

    [Fact]
    public void DesignerConnectsWithAValidUriOnly()
    {
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("SAP"));
        Assert.True(config.SetParameter("server", Uri));
        Assert.True(config.Connect());
        Assert.Equal(new[] {"Document"}, config.GetObjectTypes(null).Select(t => t.Name));

        Assert.True(config.SetParameter("server", "sap://CLIENT=100@A/devhost/00"));
        Assert.False(config.Connect());
        Assert.Equal(ErrorCode.BadParams, config.GetLastError().Code);
    }

    [Fact]
    public void UrisOfTheThreeTypesGiveTheirParameters()
    {
        var a = PsiSap.SapConnectionConfig.ParseAndValidate("sap://CLIENT=100;LANG=DE;UseSnc=true@a/devhost/01?NAME=DEV&TRACE=true&Mode=DC&Logsys=L1&OcrDocumentType=T1");
        Assert.Equal(PsiSap.SapConnectionConfig.ConnectionType.TypeA, a.Type);
        Assert.Equal(new[] {"ASHOST=devhost", "ASSERV=3301", "CLIENT=100", "LANG=DE", "NAME=DEV", "SNC_MODE=1", "SYSNR=01", "TRACE=True"},
            a.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));
        Assert.Equal(new[] {"DC", "L1", "T1"}, new[] {a.Mode, a.LogsysFrom, a.DokarEx});
        // The port: a third path segment first, then the URI's port.
        Assert.Equal("3399", PsiSap.SapConnectionConfig.ParseAndValidate("sap://CLIENT=1@A/h/00/3399?NAME=N")["ASSERV"]);
        Assert.Equal("3311", PsiSap.SapConnectionConfig.ParseAndValidate("sap://CLIENT=1@A:3311/h/00?NAME=N")["ASSERV"]);

        var b = PsiSap.SapConnectionConfig.ParseAndValidate("sap://CLIENT=100@B/mshost/PRD?NAME=PRD&GROUP=SPACE");
        Assert.Equal(new[] {"CLIENT=100", "GROUP=SPACE", "MSHOST=mshost", "NAME=PRD", "SYSID=PRD"},
            b.OrderBy(p => p.Key, StringComparer.Ordinal).Select(p => p.Key + "=" + p.Value));

        var d = PsiSap.SapConnectionConfig.ParseAndValidate("sap://x=y@D/?NAME=DEV");
        Assert.Equal(new[] {"NAME"}, d.Keys);
    }

    [Theory]
    [InlineData("sap://A/devhost/00?NAME=DEV", "Missing user informations")]
    [InlineData("sap://CLIENT=100@X/devhost/00?NAME=DEV", "Unknown connection type")]
    [InlineData("sap://CLIENT=100@A/devhost/00", "Parameter \"Name\" has to be specified")]
    [InlineData("sap://CLIENT=100@A/devhost/00?NAME=DEV&COLOUR=red", "Invalid option \"COLOUR\"")]
    [InlineData("sap://CLIENT=100@A/devhost/00?NAME=DEV&GROUP=SPACE", "Option \"GROUP\" is not available")]
    [InlineData("sap://CLIENT=100@B/mshost?NAME=PRD", "\"SAP System ID\" or \"Message Server Service\"")]
    [InlineData("sap://CLIENT=100@D/?NAME=DEV", "Option \"CLIENT\" is not available")]
    public void BadUrisAreRefused(string uri, string reason)
    {
        var e = Assert.Throws<ICException>(() => PsiSap.SapConnectionConfig.ParseAndValidate(uri));

        Assert.Equal(ErrorCode.BadParams, e.Code);
        Assert.Contains(reason, ((ICException) e.InnerException).Detail);
    }

    [Fact]
    public void ADocumentWithoutFieldsStillSendsTheMandatoryRows()
    {
        File.WriteAllText(Path.Combine(_dir, "bare.xml"), "<execute><object type=\"Document\" name=\"D1\"><file>a.tif</file></object></execute>");

        Assert.Equal(0, Console(Config(), "/target:SAP", "/execute:" + Path.Combine(_dir, "bare.xml")));

        Assert.Equal(new[] {"EXTERNALDOCUMENTTYPE=ZINV", "EXTERNALSOURCE=IRISCLNT", "DUMMY=IRISCLNT"},
            Rows(Call(Path.Combine("PSIDDI", "CONNECT")), "IT_FIELDS"));
    }

    [Fact]
    public void TheAsservOptionGivesTheTypeAPort()
    {
        Assert.Equal("3377", PsiSap.SapConnectionConfig.ParseAndValidate("sap://CLIENT=1@A/h/00?NAME=N&ASSERV=3377")["ASSERV"]);
    }
}
