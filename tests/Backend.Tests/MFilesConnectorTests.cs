using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Xunit;

// Connector 037 (target MFiles) run from the connector console 027 against the vault stand-in
// (stubs/Interop.MFilesAPI), whose vaults are folders under MFILES_VAULTS.
public class MFilesConnectorTests : IDisposable
{
    const string VaultGuid = "{6A1D2C3E-0F00-4B7A-9C11-000000000037}";
    readonly string _dir = Path.Combine(Path.GetTempPath(), "mfiles-" + Guid.NewGuid());
    readonly string _vault;

    public MFilesConnectorTests()
    {
        _vault = Path.Combine(_dir, "vaults", "Sales");
        Directory.CreateDirectory(_vault);
        Environment.SetEnvironmentVariable("MFILES_VAULTS", Path.Combine(_dir, "vaults"));
        File.WriteAllText(Path.Combine(_vault, "vault.xml"), $@"<vault guid=""{VaultGuid}"" name=""Sales"">
  <user name=""capture"" password=""secret""/>
  <objtype id=""0"" singular=""Document"" plural=""Documents"" real=""true"" files=""true"" adding=""true""/>
  <objtype id=""100"" singular=""Customer"" plural=""Customers""/>
  <propertydef id=""0"" name=""Name or title"" type=""Text""/>
  <propertydef id=""1020"" name=""Customer"" type=""Lookup"" list=""100""/>
  <class id=""1"" name=""Invoice"" type=""0"" nameprop=""0"" workflow=""5""><property id=""0"" required=""true""/><property id=""1020""/></class>
  <workflow id=""5"" name=""Approval""><state id=""51"" name=""Received""/><state id=""52"" name=""Approved""/></workflow>
  <item list=""100"" id=""1"" name=""ACME""/>
  <objtype id=""102"" singular=""Project"" real=""true"" adding=""true"" ownerdef=""1030""/>
  <objtype id=""103"" singular=""Task"" real=""true"" adding=""true"" owner=""102""/>
  <propertydef id=""1030"" name=""Project"" type=""Lookup"" list=""102""/>
  <class id=""3"" name=""Task"" type=""103"" nameprop=""0""><property id=""0"" required=""true""/></class>
  <object type=""102"" id=""7"" version=""1""><property id=""0"" type=""Text"">Apollo</property></object>
</vault>");
    }

    public void Dispose()
    {
        Environment.SetEnvironmentVariable("MFILES_VAULTS", null);
        Directory.Delete(_dir, true);
    }

    /// <summary>Writes the configuration and an execution file with the objects (name, customer, file content) and runs 027 /execute.</summary>
    int Run(string overwrite, string database, params string[] objects) =>
        RunRule(database, $@"<rule type=""0"" class=""1"" overwrite=""{overwrite}"">
        <field label=""0"">name</field>
        <field label=""1020"">fields[""Invoice.Customer""]</field>
      </rule>", objects);

    int RunRule(string database, string rule, params string[] objects)
    {
        var config = Path.Combine(_dir, "config.xml");
        File.WriteAllText(config, $@"<config target=""DrareNo.MFiles.dll"">
  <connection name=""Vault"" server=""127.0.0.1"" protocol=""ncacn_ip_tcp"" port=""2266"" authmode=""2"" username=""capture""
              password=""{DrareNo.Base.Crypto.Encrypt("secret")}"" database=""{database}"">
    <ruleset name=""Invoices"" type=""Invoice"">
      {rule}
    </ruleset>
  </connection>
</config>");
        var execute = new XElement("execute");
        foreach (var o in objects.Select(o => o.Split('|')))
        {
            File.WriteAllText(Path.Combine(_dir, o[0] + ".tif"), o[2]);
            execute.Add(new XElement("field", new XAttribute("name", "Invoice.Customer"), o[1]),
                new XElement("object", new XAttribute("type", "Invoice"), new XAttribute("name", o[0]), new XElement("file", o[0] + ".tif")));
        }
        var input = Path.Combine(_dir, "execute.xml");
        execute.Save(input);
        var main = Assembly.Load("DrareNo.Console").GetType("DrareNo.Console.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
        return (int) main.Invoke(null, new object[] { new[] { config, "/target:MFiles", "/execute:" + input, "/error:" + Path.Combine(_dir, "error.txt") } });
    }

    XElement Vault => XDocument.Load(Path.Combine(_vault, "vault.xml")).Root;

    static string Property(XElement obj, int id) => (string) obj.Elements("property").FirstOrDefault(p => (int) p.Attribute("id") == id);

    XElement[] Objects(string name) => Vault.Elements("object").Where(o => Property(o, 0) == name).ToArray();

    string FileContent(XElement obj)
    {
        var file = obj.Element("file");
        return File.ReadAllText(Path.Combine(_vault, "files", $"{file.Attribute("id").Value}-{file.Attribute("version").Value}.{file.Attribute("ext").Value}"));
    }

    [Fact]
    public void ExportCreatesObjectsWithFilesTheFirstStateAndNewListValues()
    {
        Assert.Equal(0, Run("0", VaultGuid, "D1|ACME|first", "D2|Globex|second"));

        var globex = Vault.Elements("item").Single(i => (string) i.Attribute("name") == "Globex");
        var d1 = Objects("D1").Single();
        var d2 = Objects("D2").Single();
        Assert.Equal("1", Property(d1, 1020));
        Assert.Equal((string) globex.Attribute("id"), Property(d2, 1020));
        Assert.Equal("first", FileContent(d1));
        Assert.Equal("second", FileContent(d2));
        Assert.Equal("51", Property(d2, -3));
        Assert.Equal("5", Property(d2, -2));
        Assert.Equal("1", Property(d2, -1));
    }

    [Theory]
    [InlineData("0", new[] { "D1", "D1" })]
    [InlineData("1", new[] { "D1" })]
    [InlineData("2", new[] { "D1", "D1 (1)" })]
    [InlineData("4", new[] { "D1" })]
    public void AnExistingNameIsDuplicatedIgnoredRenamedOrVersioned(string overwrite, string[] names)
    {
        Assert.Equal(0, Run(overwrite, VaultGuid, "D1|ACME|first"));
        Assert.Equal(0, Run(overwrite, VaultGuid, "D1|Globex|second"));

        var objects = Vault.Elements("object").Where(o => (int) o.Attribute("type") == 0).ToArray();
        Assert.Equal(names, objects.Select(o => Property(o, 0)).ToArray());
        Assert.Equal(overwrite == "1" ? "first" : "second", FileContent(objects.Last()));
        if (overwrite == "4")
        {
            Assert.True((int) objects[0].Attribute("version") > 2);
            Assert.Equal("false", (string) objects[0].Attribute("checkedout"));
            Assert.NotEqual("1", Property(objects[0], 1020));
        }
    }

    [Fact]
    public void TheOverwriteCodeSurvivesAConfigurationWrite()
    {
        foreach (var code in new[] { "0", "1", "2", "4" })
        {
            var config = (DrareNo.Base.ConfigBase) Activator.CreateInstance(Assembly.Load("DrareNo.MFiles").GetType("DrareNo.MFiles.Config"), true);
            var file = Path.Combine(_dir, "written.xml");
            File.WriteAllText(file, $@"<config><connection name=""Vault""><ruleset name=""R""><rule type=""0"" class=""1"" overwrite=""{code}""/></ruleset></connection></config>");
            config.Load(file);
            Assert.True(config.WriteConfig());
            Assert.Contains($"overwrite=\"{code}\"", File.ReadAllText(file));
        }
    }

    [Fact]
    public void AnOwnedObjectGetsTheOwnerItsFieldEvaluatesTo()
    {
        Assert.Equal(0, RunRule(VaultGuid, @"<rule type=""103"" class=""3"" overwrite=""0""><field label=""0"">name</field><field label=""1030"">fields[""Invoice.Customer""]</field></rule>",
            "T1|Apollo:7|task"));

        Assert.Equal("7", Property(Objects("T1").Single(), 1030));
    }

    [Fact]
    public void AVaultThatDoesNotExistFailsTheExecution()
    {
        Assert.Equal(-7, Run("0", "{00000000-0000-0000-0000-000000000000}", "D1|ACME|first"));
        Assert.Contains("Login to vault", File.ReadAllText(Path.Combine(_dir, "error.txt")));
        Assert.Empty(Objects("D1"));
    }
}
