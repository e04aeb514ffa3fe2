using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using Aspose.Cells;
using DraneTia;
using IPSxCore;
using IPSxCore.Expression;
using Xunit;

// 012 (DraneTia.DataSource) as PluginManager loads it. The spreadsheet data source's settings register the
// spreadsheet library's licence in their constructor, which no licence file passes: its tests start just behind
// that check. The ODBC data source runs against the PostgreSQL DSN the tests start (odbc/start-postgres.sh).
public class DraneTiaDataSourceTests : IDisposable
{
    private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-datasource-" + Guid.NewGuid().ToString("N"))).FullName;

    public DraneTiaDataSourceTests()
    {
        SystemVariables.ProjectDirectory = _dir;
        Assert.True(PluginManager.Load("DraneTia.DataSource.dll"));
        File.WriteAllLines(Path.Combine(_dir, "countries.csv"), new[] { "Code;Name;Region;Id", "FR;France;EU;1", "DE; Germany ;EU;2", "US;United States;NA;3" });
        new Workbook(Path.Combine(_dir, "countries.csv"), new TxtLoadOptions { SeparatorString = ";" }).Save(Path.Combine(_dir, "countries.xlsx"));
    }

    public void Dispose()
    {
        SystemVariables.ProjectDirectory = null;
        SystemVariables.CacheDataSource = false;
        GlobalContext.Instance.Variables.Clear();
        Directory.Delete(_dir, true);
    }

    // The settings as the constructor makes them, without its licence call.
    private static DataSourceExcelSettings Excel(string file)
    {
        Assert.Throws<FileNotFoundException>(() => PluginManager.CreateSettings("DataSourceExcel"));
        var settings = (DataSourceExcelSettings)FormatterServices.GetUninitializedObject(typeof(DataSourceExcelSettings));
        typeof(Settings).GetConstructor(new[] { typeof(PluginFactory), typeof(IHierarchicalData) }).Invoke(settings, new object[] { PluginManager.GetFactory("DataSourceExcel"), null });
        settings.ColumnToHeader = new ObservableCollectionEx<KeyValuePair<string, string>>();
        typeof(DataSourceExcelSettings).GetField("_cache", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(settings, new Dictionary<string, object>());
        var options = new[] { "file", file, "sheet", "countries", "column1", "A", "column2", "B", "delimiter", ";", "firstLineIsHeader", "true" };
        for (int i = 0; i < options.Length; i += 2)
            settings.SetOption(options[i], options[i + 1]);
        return settings;
    }

    [Fact]
    public void ExcelListsComeFromASheetOrACsvColumnFilteredByTheCriteria()
    {
        SystemVariables.CacheDataSource = true;
        var sheet = Excel("countries.xlsx");
        sheet.ColumnSelection = new KeyValuePair<string, string>("C", "C");
        sheet.Criteria = new StringExpression("Region");
        GlobalContext.Instance.Variables["Region"] = "EU";
        Assert.Equal(new[] { new KeyValuePair<string, string>("FR", "France"), new KeyValuePair<string, string>("DE", "Germany") }, (List<KeyValuePair<string, string>>)sheet.GetValues("countries:0:1"));

        Assert.Equal(new[] { "FR", "DE" }, (List<string>)sheet.GetValues(""));

        // The lists are kept for the criteria they were read with.
        File.Delete(Path.Combine(_dir, "countries.xlsx"));
        Assert.Equal(new[] { "FR", "DE" }, (List<string>)sheet.GetValues(""));
        GlobalContext.Instance.Variables["Region"] = "NA";
        Assert.Null(sheet.GetValues(""));

        var csv = Excel("countries.csv");
        csv.TextFile = true;
        Assert.Equal(new[] { "France", " Germany ", "United States" }, (List<string>)csv.GetValues("countries:1"));
    }

    // Rows written back into the spreadsheet: inserted after a key, edited, deleted, and appended with the next id.
    [Fact]
    public void ExcelRowsAreWrittenBack()
    {
        var sheet = Excel("countries.xlsx");
        Assert.True(sheet.InsertItem("countries:0:1", "FR", "IT", "Italy"));
        Assert.True(sheet.EditItem("countries:0:1", "IT", "IT", "Italia"));
        Assert.True(sheet.RemoveItem("countries:0", "DE"));
        var row = new[] { "ES", "Spain", "EU", "" };
        Assert.Equal(4, sheet.SetRow("countries", null, row, 3));

        Assert.Equal(new[] { "FR", "IT", "US", "ES" }, (List<string>)sheet.GetValues(""));
        Assert.Equal(new[] { "Code;Name;Region;Id", "IT;Italia;;" }, sheet.GetRow("countries", "IT"));
        Assert.Equal(new[] { "Code;Name;Region;Id", "ES;Spain;EU;4" }, sheet.GetRow("countries", "ES"));

        // A write with an empty parameter drops the list cached for it.
        SystemVariables.CacheDataSource = true;
        Assert.Equal(new[] { "FR", "IT", "US", "ES" }, (List<string>)sheet.GetValues(""));
        Assert.True(sheet.RemoveItem("", "US"));
        Assert.Equal(new[] { "FR", "IT", "ES" }, (List<string>)sheet.GetValues(""));
    }

    [Fact]
    public void OdbcListsComeFromItsSqlExpression()
    {
        const string dsn = "Dsn=DrareNoODBC;Uid=drareno;Pwd=drareno";
        using (var db = new OdbcConnection(dsn))
        {
            db.Open();
            foreach (var sql in new[] { "DROP TABLE IF EXISTS ds_country", "CREATE TABLE ds_country (code varchar(2), name varchar(40))",
                "INSERT INTO ds_country VALUES ('FR', 'France'), ('DE', 'Germany'), ('US', 'United States')" })
                new OdbcCommand(sql, db).ExecuteNonQuery();
        }
        var settings = (DataSourceOdbcSettings)PluginManager.CreateSettings("DataSourceOdbc");
        using (var xml = XmlReader.Create(new StringReader("<Plugin name='countries' connectionString='" + dsn + "' maxSize='2'>\n" +
            " <Sql>\"SELECT code, name FROM ds_country ORDER BY \" + Order</Sql>\n</Plugin>")))
        {
            xml.MoveToContent();
            settings.Read(xml);
        }
        GlobalContext.Instance.Variables["Order"] = "name";

        Assert.True(settings.RegisterDataSources());
        Assert.True(settings.IsValid);
        Assert.Equal(new[] { "FR", "DE" }, settings.GetValuesProvider("").Values);
        Assert.Equal(new[] { new KeyValuePair<string, string>("FR", "France"), new KeyValuePair<string, string>("DE", "Germany") }, (List<KeyValuePair<string, string>>)settings.GetValues("countries:0:1"));
        Assert.Equal("Germany", settings.GetDependencies("countries:0", "", "DE")["1"]);
    }
}
