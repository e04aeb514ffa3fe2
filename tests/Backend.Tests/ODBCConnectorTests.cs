using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DrareNo;
using Xunit;

/// <summary>
/// The ODBC connector (038) against PostgreSQL through unixODBC: the system DSN "DrareNoODBC"
/// that tests/Backend.Tests/odbc/start-postgres.sh registers. Each test makes its own tables.
/// </summary>
[Collection("WinForms dialogs")]
public class ODBCConnectorTests : IDisposable
{
    const string Dsn = "Dsn=DrareNoODBC";
    const string User = "drareno";
    const string Password = "drareno";
    const string Bob50 = @"C:\b50adsdemo\data\IF\";

    readonly string _dir = Path.Combine(Path.GetTempPath(), "drareno-odbc-" + Guid.NewGuid());

    public ODBCConnectorTests()
    {
        Directory.CreateDirectory(_dir);
        File.WriteAllBytes(Path.Combine(_dir, "a.tif"), new byte[] {0x49, 0x49, 0x2a, 0x00, 0x01, 0xff});
        File.WriteAllBytes(Path.Combine(_dir, "b.pdf"), new byte[] {0x25, 0x50, 0x44, 0x46, 0x00});
    }

    public void Dispose() => Directory.Delete(_dir, true);

    /// <summary>The test database, or a failure that says how to start it.</summary>
    static OdbcConnection Db()
    {
        var connection = new OdbcConnection(Dsn + ";Uid=" + User + ";Pwd=" + Password);
        try
        {
            connection.Open();
        }
        catch (Exception e)
        {
            throw new InvalidOperationException("PostgreSQL is not reachable through the system DSN DrareNoODBC; run tests/Backend.Tests/odbc/start-postgres.sh as root first (" + e.Message + ")", e);
        }
        return connection;
    }

    static void Sql(params string[] statements)
    {
        using (var db = Db())
            foreach (var sql in statements)
                new OdbcCommand(sql, db).ExecuteNonQuery();
    }

    static List<object[]> Rows(string sql)
    {
        var rows = new List<object[]>();
        using (var db = Db())
        using (var reader = new OdbcCommand(sql, db).ExecuteReader())
            while (reader.Read())
            {
                var row = new object[reader.FieldCount];
                reader.GetValues(row);
                rows.Add(row);
            }
        return rows;
    }

    string Connection(string ruleSets, string folder = "") =>
        "<config target=\"DrareNo.ODBC.dll\"><type name=\"Invoice\"><field label=\"Number\"/></type>" +
        "<connection name=\"pg\" server=\"" + folder + "\" database=\"" + Dsn + "\" username=\"" + User + "\" password=\"" + DrareNo.Base.Crypto.Encrypt(Password) + "\">" +
        ruleSets + "</connection></config>";

    string Write(string name, string text)
    {
        var path = Path.Combine(_dir, name);
        File.WriteAllText(path, text);
        return path;
    }

    /// <summary>Runs 027's Main; the error file's text comes back when it fails.</summary>
    static int Console(out string error, params string[] args)
    {
        var errFile = Path.GetTempFileName();
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program")
            .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        try
        {
            var code = (int) main.Invoke(null, new object[] {args.Concat(new[] {"/error:" + errFile}).ToArray()});
            error = File.ReadAllText(errFile);
            return code;
        }
        finally
        {
            File.Delete(errFile);
        }
    }

    [Fact]
    public void ConsoleRunsSelectScriptInsertAndFolderRules()
    {
        Sql("DROP TABLE IF EXISTS odbc_doc", "DROP TABLE IF EXISTS odbc_log",
            "CREATE TABLE odbc_doc (number varchar(20), name varchar(40), \"total amount\" varchar(20), content bytea, status varchar(20))",
            "CREATE TABLE odbc_log (number varchar(20), found varchar(10))");
        var output = Path.Combine(_dir, "out");
        Directory.CreateDirectory(output);
        var config = Write("config.xml", Connection(
            "<ruleset name=\"r\" type=\"Invoice\">" +
            "<rule class=\"odbc:select\" type=\"odbc_doc\" variable=\"Known\"><field label=\"number\">fields[\"Invoice.Number\"]</field></rule>" +
            "<rule class=\"odbc:script\" type=\"odbc_log\" command=\"INSERT INTO odbc_log (number, found) VALUES (?, ?)\"><field label=\"n\">fields[\"Invoice.Number\"]</field><field label=\"f\">fields[\"Known\"]</field></rule>" +
            "<rule class=\"odbc:insert\" type=\"odbc_doc\"><field label=\"number\">fields[\"Invoice.Number\"]</field><field label=\"name\">name</field>" +
            "<field label=\"total amount\">fields[\"Invoice.Total\"]</field><field label=\"content\">file</field><field label=\"nocolumn\">name</field></rule>" +
            "<rule class=\"odbc:script\" type=\"odbc_doc\" command=\"UPDATE odbc_doc SET status = ? WHERE name = ?\"><field label=\"s\">\"booked \" + extension</field><field label=\"n\">name</field></rule>" +
            "<rule type=\"fs:folder\" name=\"fields[&quot;Invoice.Number&quot;]\"/>" +
            "<rule type=\"fs:file\" name=\"name + &quot;.&quot; + extension\"/>" +
            "</ruleset>", output));
        var execute = Write("execute.xml",
            "<execute><field name=\"Invoice.Number\">4711</field><field name=\"Invoice.Total\">120.50</field>" +
            "<object type=\"Invoice\" name=\"D1\"><file>a.tif</file></object>" +
            "<object type=\"Invoice\" name=\"D2\"><file>b.pdf</file></object></execute>");

        Assert.Equal(0, Console(out var error, config, "/target:ODBC", "/execute:" + execute));

        var docs = Rows("SELECT number, name, \"total amount\", content, status FROM odbc_doc ORDER BY name");
        Assert.Equal(2, docs.Count);
        Assert.Equal(new object[] {"4711", "D1", "120.50", File.ReadAllBytes(Path.Combine(_dir, "a.tif")), "booked tif"}, docs[0]);
        Assert.Equal(new object[] {"4711", "D2", "120.50", File.ReadAllBytes(Path.Combine(_dir, "b.pdf")), "booked pdf"}, docs[1]);
        // The select ran before the insert: no row for the first document, one for the second.
        Assert.Equal(new[] {"false", "true"}, Rows("SELECT found FROM odbc_log").Select(r => (string) r[0]).ToArray());
        // Each document's folder rule starts again from the connection's folder.
        Assert.Equal(new[] {"D1.tif", "D2.pdf"}, Directory.GetFiles(Path.Combine(output, "4711")).Select(Path.GetFileName).OrderBy(f => f).ToArray());
    }

    [Fact]
    public void InsertTakesOwnSqlOrRawLabels()
    {
        Sql("DROP TABLE IF EXISTS odbc_raw", "CREATE TABLE odbc_raw (number varchar(20), name varchar(40), content bytea)");
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("ODBC"));
        Assert.True(output.Initialize(Write("config.xml", Connection(
            "<ruleset name=\"r\">" +
            "<rule class=\"odbc:insert:sql\" type=\"odbc_raw\" command=\"INSERT INTO odbc_raw (content, number) VALUES (?, ?)\"><field label=\"c\">file</field><field label=\"n\">\"sql-\" + name</field></rule>" +
            "<rule class=\"raw\" type=\"odbc_raw\"><field label=\"name\">name</field><field label=\"number\">\"raw-\" + counter</field></rule>" +
            "</ruleset>")), "", ""));

        Assert.True(output.AddObject("Invoice", "D1", new[] {Path.Combine(_dir, "a.tif")}), output.GetLastError()?.ToString());

        var rows = Rows("SELECT number, name, content FROM odbc_raw ORDER BY number");
        Assert.Equal(new object[] {"raw-1", "D1", DBNull.Value}, rows[0]);
        Assert.Equal(new object[] {"sql-D1", DBNull.Value, File.ReadAllBytes(Path.Combine(_dir, "a.tif"))}, rows[1]);
    }

    [Fact]
    public void ListsDataSourcesTablesAndColumnsAndRefusesAnUnknownDsn()
    {
        Sql("DROP TABLE IF EXISTS odbc_cols", "CREATE TABLE odbc_cols (number varchar(20), \"total amount\" numeric(10,2), content bytea)");
        var config = new DrareNo.Api.Config();
        Assert.True(config.Load("ODBC"));

        // No data source chosen: the DSNs are listed, the connection is refused.
        Assert.False(config.Connect());
        Assert.Equal("Invalid database", config.GetLastError().GetMessage());
        Assert.Contains(Dsn, config.GetDatabases().Select(d => d.Id));

        Assert.True(config.SetParameter("username", User));
        Assert.True(config.SetParameter("password", Password));
        Assert.True(config.SetParameter("database", "Dsn=NoSuchDsn"));
        Assert.False(config.Connect());
        Assert.Equal("Invalid database Dsn=NoSuchDsn", config.GetLastError().Text);

        Assert.True(config.SetParameter("database", Dsn));
        Assert.True(config.Connect(), config.GetLastError()?.ToString());
        var types = config.GetObjectTypes(null).Select(t => t.Id).ToList();
        Assert.Equal(new[] {"fs:folder", "fs:file"}, types.Take(2));
        Assert.Contains("odbc_cols", types);
        var columns = config.GetIndexFields("odbc_cols").Select(f => f.Id + ":" + f.Type).ToArray();
        Assert.Equal(new[] {"number:varchar", "total amount:numeric", "content:bytea"}, columns);
    }

    static void Bob50Tables(string chistoAmount)
    {
        Sql("DROP TABLE IF EXISTS \"" + Bob50 + "AC_DBK.ADT\"", "DROP TABLE IF EXISTS \"" + Bob50 + "AC_DBKHIS.ADT\"",
            "DROP TABLE IF EXISTS \"" + Bob50 + "AC_KHA01.ADT\"", "DROP TABLE IF EXISTS \"" + Bob50 + "AC_CHISTO.ADT\"",
            "CREATE TABLE \"" + Bob50 + "AC_DBK.ADT\" (dbid varchar(10), dbnodocn_1 integer, dbdoccount integer)",
            "CREATE TABLE \"" + Bob50 + "AC_DBKHIS.ADT\" (dhid varchar(10), dhfyear varchar(4), dhyear varchar(4), dhmonth varchar(2), dhtype varchar(10), dhnbrdoc integer, dhisunpost integer)",
            "CREATE TABLE \"" + Bob50 + "AC_KHA01.ADT\" (tdbk varchar(10), tfyear varchar(4), tyear varchar(4), tmonth varchar(2), tdocno varchar(10), tdocdate varchar(10), " +
            "ttypcie varchar(2), tcompan varchar(20), tamount varchar(20), tremint varchar(40), tremext varchar(40), tintmode varchar(2), tisblocked varchar(2), tnamedoc varchar(40))",
            "CREATE TABLE \"" + Bob50 + "AC_CHISTO.ADT\" (htype varchar(2), hid varchar(20), hfyear varchar(4), hdbk varchar(10), hdocno varchar(10), horderno varchar(10), hdbtype varchar(10), " +
            "hyear varchar(4), hmonth varchar(2), hdocdate varchar(10), hduedate varchar(10), hdisdate varchar(10), hdisrate varchar(10), hdisamount varchar(10), " +
            "hremint varchar(40), hremext varchar(40), hamount " + chistoAmount + ", hbase varchar(20), htax varchar(20), createdby varchar(20))",
            "INSERT INTO \"" + Bob50 + "AC_DBK.ADT\" VALUES ('A01', 41, 7)");
    }

    string Bob50Config(string type, string fields) => Write(type + ".xml", Connection(
        "<ruleset name=\"bob\"><rule class=\"sage:bob50\" type=\"" + type + "\">" + fields + "</rule></ruleset>"));

    const string Booking =
        "<field label=\"DBK\">\"A01\"</field><field label=\"FYEAR\">\"2024\"</field><field label=\"YEAR\">\"2024\"</field><field label=\"MONTH\">\"03\"</field>" +
        "<field label=\"TYPE\">\"F\"</field><field label=\"COMPANY\">fields[\"Invoice.Supplier\"]</field><field label=\"AMOUNT\">fields[\"Invoice.Total\"]</field>" +
        "<field label=\"DBTYPE\">\"PUR\"</field><field label=\"DOCDATE\">\"2024-03-15\"</field><field label=\"NAMEDOC\">name</field><field label=\"REMINT\">\"scanned\"</field>";

    string Execute(string total, params string[] names) => Write("bob-" + Guid.NewGuid() + ".xml",
        "<execute><field name=\"Invoice.Supplier\">ACME</field><field name=\"Invoice.Total\">" + total + "</field>" +
        String.Concat(names.Select(n => "<object type=\"Invoice\" name=\"" + n + "\"><file>a.tif</file></object>")) + "</execute>");

    [Fact]
    public void Bob50BooksPurchasesAndUpdatesTheDocument()
    {
        Bob50Tables("varchar(20)");
        var booking = Bob50Config("bob50", Booking);

        Assert.True(0 == Console(out var error, booking, "/target:ODBC", "/execute:" + Execute("120.50", "D1", "D2")), error);

        Assert.Equal(new object[] {"A01", 43, 9}, Rows("SELECT * FROM \"" + Bob50 + "AC_DBK.ADT\"").Single());
        // The first booking of the period adds its history row, the second counts on it.
        Assert.Equal(new object[] {"A01", "2024", "2024", "03", "PUR", 2, 0}, Rows("SELECT * FROM \"" + Bob50 + "AC_DBKHIS.ADT\"").Single());
        Assert.Equal(new[] {"41 D1 ACME 120.50 scanned", "42 D2 ACME 120.50 scanned"},
            Rows("SELECT tdocno, tnamedoc, tcompan, tamount, tremint FROM \"" + Bob50 + "AC_KHA01.ADT\" ORDER BY tdocno").Select(r => String.Join(" ", r)));
        Assert.Equal(new[] {"41 F ACME PUR -120.50", "42 F ACME PUR -120.50"},
            Rows("SELECT hdocno, htype, hid, hdbtype, hamount FROM \"" + Bob50 + "AC_CHISTO.ADT\" ORDER BY hdocno").Select(r => String.Join(" ", r)));
        Assert.False(File.Exists(@"c:\bob50.lck"));

        var update = Bob50Config("bob50:update", "<field label=\"NAMEDOC\">name</field><field label=\"REMEXT\">\"paid \" + fields[\"Invoice.Total\"]</field><field label=\"ISBLOCKED\">\"1\"</field>");
        Assert.Equal(0, Console(out error, update, "/target:ODBC", "/execute:" + Execute("99", "D2")));

        Assert.Equal(new[] {"D1  ", "D2 paid 99 1"},
            Rows("SELECT tnamedoc, tremext, tisblocked FROM \"" + Bob50 + "AC_KHA01.ADT\" ORDER BY tdocno").Select(r => String.Join(" ", r)));
    }

    [Fact]
    public void Bob50UndoesTheBookingWhenAStepFails()
    {
        // The history table takes the amount as a number: "-abc" is refused after the journal row is in.
        Bob50Tables("numeric(10,2)");
        var booking = Bob50Config("bob50", Booking);

        Assert.Equal(-7, Console(out var error, booking, "/target:ODBC", "/execute:" + Execute("abc", "D1")));

        Assert.Contains("AC_CHISTO: INSERT FAILED", error);
        Assert.Empty(Rows("SELECT * FROM \"" + Bob50 + "AC_KHA01.ADT\""));
        Assert.Empty(Rows("SELECT * FROM \"" + Bob50 + "AC_DBKHIS.ADT\""));
        Assert.Equal(new object[] {"A01", 41, 7}, Rows("SELECT * FROM \"" + Bob50 + "AC_DBK.ADT\"").Single());
        Assert.False(File.Exists(@"c:\bob50.lck"));
    }

    [Fact]
    public void OverwriteCodesAreReadBack()
    {
        var file = Write("overwrite.xml", Connection(
            "<ruleset name=\"r\"><rule type=\"fs:file\" overwrite=\"6\"/><rule type=\"fs:folder\" overwrite=\"2\"/><rule type=\"fs:folder\"/></ruleset>"));
        var output = (DrareNo.Base.OutputBaseApi) Activator.CreateInstance(Assembly.Load("DrareNo.ODBC").GetType("DrareNo.ODBC.OutputApi"));
        Assert.True(output.Initialize(file, "", ""));

        Assert.Equal("0;1;2;6", output.GetParameter("overwrite.fs:file"));
        var rules = System.Xml.Linq.XElement.Parse(output.Config.GetConfiguration()).Descendants("rule").Select(r => (string) r.Attribute("overwrite"));
        Assert.Equal(new[] {"6", "2", "1"}, rules);
    }
    [Fact]
    public void SetupShowsTheConfigurationAndWritesItOnOk()
    {
        var file = Write("setup.xml", Connection(
            "<ruleset name=\"r\"><rule class=\"odbc:select\" type=\"odbc_doc\" variable=\"Known\"><field label=\"number\">name</field></rule><rule type=\"fs:folder\" name=\"name\"/></ruleset>"));
        var output = new DrareNo.Api.Output();
        Assert.True(output.Load("ODBC"));
        Assert.True(output.Initialize(file, "", ""));
        File.WriteAllText(file, "");
        var tree = new List<string>();
        EventHandler idle = null;
        idle = (s, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "DlgSetup");
            if (dialog == null) return;
            Application.Idle -= idle;
            var ctlTree = (TreeView) dialog.GetType().GetField("ctlTree", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
            // The rule sets show once the connection is refreshed (connected).
            ctlTree.SelectedNode = ctlTree.Nodes[0];
            ((ToolStripButton) dialog.GetType().GetField("btnRefresh", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            ctlTree.ExpandAll();
            for (var node = ctlTree.Nodes[0]; node != null; node = node.NextVisibleNode)
                tree.Add(node.Text);
            ((Button) dialog.GetType().GetField("btnOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
        };
        Application.Idle += idle;

        Assert.True(output.Setup(), output.GetLastError()?.ToString());

        Assert.Equal(4, tree.Count);
        Assert.Equal("pg", tree[0]);
        Assert.Contains("variable=\"Known\"", File.ReadAllText(file));
    }
}
