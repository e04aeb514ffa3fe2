using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DrareNo;
using Xunit;

// 035_DrareNoIRISXtract: the extraction hot folder written from the batch, document and page signals.
public class IRISXtractConnectorTests : IDisposable
{
    readonly string _dir = Path.Combine(Path.GetTempPath(), "irisxtract-" + Guid.NewGuid());
    readonly string _server;
    readonly string _config;

    public IRISXtractConnectorTests()
    {
        _server = Path.Combine(_dir, "hot");
        Directory.CreateDirectory(_server);
        _config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(_config, "<config target=\"DrareNo.IRISXtract.dll\"><connection name=\"(Default)\" server=\"" + _server +
                                   "\"><ruleset name=\"(Default)\"><rule/></ruleset></connection></config>");
        File.WriteAllText(Path.Combine(_dir, "bw.tif"), "bitonal");
        File.WriteAllText(Path.Combine(_dir, "bw2.tif"), "bitonal again");
        File.WriteAllText(Path.Combine(_dir, "colour.jpg"), "colour");
    }

    public void Dispose() => Directory.Delete(_dir, true);

    DrareNo.Api.Output Load()
    {
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("IRISXtract"));
        Assert.True(output.Initialize(_config, null, null));
        return output;
    }

    string Data(params string[] parts) => Path.Combine(new[] {_server, "data", "B0001"}.Concat(parts).ToArray());

    [Fact]
    public void ConsoleWritesTheBatchTree()
    {
        File.WriteAllText(Path.Combine(_dir, "batch.xml"), @"<execute>
  <field name=""Batch.Type"">Invoices</field>
  <field name=""Invoices.Name"">B0001</field>
  <field name=""Invoices.Customer"">ACME</field>
  <signal type=""StartBatch"" name=""B0001""/>
  <field name=""Document.Type"">Invoice</field>
  <field name=""Invoice.Number"">4711</field>
  <signal type=""StartDocument"" name=""D1""/>
  <signal type=""StartPage"" name=""1""/>
  <object type=""Front Bitonal"" name=""Page""><file>bw.tif</file></object>
  <object type=""FC"" name=""Page""><file>colour.jpg</file></object>
  <signal type=""StartPage"" name=""2""/>
  <object type=""RX"" name=""AttachedImage""><file>bw.tif</file></object>
  <signal type=""EndDocument"" name=""D1""/>
  <field name=""Invoice.Number"">4712</field>
  <signal type=""StartDocument"" name=""D2""/>
  <signal type=""StartPage"" name=""1""/>
  <object type=""FX"" name=""Page""><file>bw.tif</file></object>
  <object type=""FX"" name=""Page""><file>bw2.tif</file></object>
  <signal type=""StartPage"" name=""2""/>
  <object type=""RearGrayScale"" name=""Page""><file>colour.jpg</file></object>
  <signal type=""EndDocument"" name=""D2""/>
  <signal type=""EndBatch"" name=""B0001""/>
</execute>");
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);

        var code = (int) main.Invoke(null, new object[] {new[] {_config, "/target:IRISXtract", "/execute:" + Path.Combine(_dir, "batch.xml")}});

        Assert.Equal(0, code);
        var files = Directory.GetFiles(Path.Combine(_server, "data"), "*", SearchOption.AllDirectories)
            .Select(f => f.Substring(_server.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal);
        Assert.Equal(new[]
        {
            "data/B0001/U00000001/D00000001/P00000001FC.jpg",
            "data/B0001/U00000001/D00000001/P00000001FX.tif",
            "data/B0001/U00000001/D00000001/P00000002.dat",
            "data/B0001/U00000001/D00000001/P00000002RX.tif",
            "data/B0001/U00000001/D00000001/para.dat",
            "data/B0001/U00000001/D00000002/P00000001FX.tif",
            "data/B0001/U00000001/D00000002/P00000002RC.jpg",
            "data/B0001/U00000001/D00000002/para.dat",
            "data/B0001/para.dat"
        }, files);
        Assert.Equal(new[] {"<Name>B0001</Name>", "<Customer>ACME</Customer>"}, File.ReadAllLines(Data("para.dat")));
        Assert.Equal(new[] {"<Number>4711</Number>"}, File.ReadAllLines(Data("U00000001", "D00000001", "para.dat")));
        Assert.Equal(new[] {"<Number>4712</Number>"}, File.ReadAllLines(Data("U00000001", "D00000002", "para.dat")));
        Assert.Equal(new[] {"<Attachment>true</Attachment>"}, File.ReadAllLines(Data("U00000001", "D00000001", "P00000002.dat")));
        // The second bitonal front image of a page replaces the first.
        Assert.Equal("bitonal again", File.ReadAllText(Data("U00000001", "D00000002", "P00000001FX.tif")));
        Assert.True(File.Exists(Path.Combine(_server, "signal", "B0001.scanned")));
    }

    [Fact]
    public void TheMarkerIsWrittenLast()
    {
        var output = Load();
        output.SetField("Batch.Type", "Invoices");
        output.SetField("Invoices.Name", "B0001");
        Assert.True(output.AddSignal("StartBatch", "B0001"));
        var marker = Path.Combine(_server, "signal", "B0001.scanned");
        Assert.False(File.Exists(marker));

        // The batch's para.dat cannot be written (a folder holds its name): no marker.
        Directory.CreateDirectory(Data("para.dat"));
        Assert.False(output.AddSignal("EndBatch", "B0001"));
        Assert.NotNull(output.GetLastError());
        Assert.False(File.Exists(marker));

        Directory.Delete(Data("para.dat"));
        Assert.True(output.AddSignal("EndBatch", "B0001"));
        Assert.True(File.Exists(Data("para.dat")));
        Assert.True(File.Exists(marker));
    }

    [Fact]
    public void BatchWithoutTypeIsRefused()
    {
        var output = Load();
        output.SetField("Invoices.Name", "B0001");
        Assert.False(output.AddSignal("StartBatch", "B0001"));
        Assert.Null(output.GetLastError()); // refused, not thrown on the missing field
        Assert.False(Directory.Exists(Path.Combine(_server, "data")));
    }

    [Fact]
    public void DesignerConnectsOnlyToAnExistingFolder()
    {
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("IRISXtract"));
        Assert.True(config.SetParameter("server", _server));
        Assert.True(config.Connect());
        Assert.Contains("server=\"" + _server + "\"", config.GetParameter("configuration"));

        Assert.True(config.SetParameter("server", Path.Combine(_dir, "missing")));
        Assert.False(config.Connect());
        Assert.Equal(ErrorCode.Unavailable, config.GetLastError().Code);
    }
}
