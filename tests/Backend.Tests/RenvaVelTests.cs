using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using IPSxCore;
using IPSxCore.Expression;
using RenvaVel;
using Xunit;

public class RenvaVelTests
{
    [Fact]
    public void LanguageListKeepsLicenceGatesAndOrder()
    {
        // Nothing is licensed here: Hebrew (105), the Asian and the Arabic languages stay out,
        // and banking only comes with hasBanking.
        var languages = ProjectLanguage.GetLanguages(false).ToList();
        var ids = languages.Select(l => l.Id).ToList();
        Assert.Contains(0, ids);
        Assert.DoesNotContain(105, ids);
        Assert.DoesNotContain(ids, id => IdrsLanguage.Language.IsAsian(id) || IdrsLanguage.Language.IsArabic(id));
        Assert.DoesNotContain(100, ids);
        Assert.Equal(languages.Select(l => l.Name).OrderBy(n => n, System.StringComparer.InvariantCultureIgnoreCase), languages.Select(l => l.Name));

        Assert.Contains(100, ProjectLanguage.GetLanguages(true).Select(l => l.Id));
    }

    [Fact]
    public void LanguageCompatibilitySkipsEmptySlots()
    {
        Assert.True(ProjectLanguage.IsCompatible(new[] { ProjectLanguage.IdNone, ProjectLanguage.IdNone }, 40));
        Assert.True(ProjectLanguage.IsCompatible(new[] { 0, ProjectLanguage.IdNone }, 1));
        Assert.False(ProjectLanguage.IsCompatible(new[] { 0, ProjectLanguage.IdNone }, 40));
        Assert.False(ProjectLanguage.IsCompatible(0, 0));
    }

    [Fact]
    public void EveryResourceKeyTheWpfPartsFindIsInTheirDictionaries()
    {
        // What the WPF parts look up by a literal key (FindResource throws when it is missing: every message box
        // asks for BasicBackground) is in the resource assembly, the window's theme or the part's own XAML.
        var root = Path.GetFullPath(Path.Combine(SourceDirectory(), "..", ".."));
        XNamespace x = "http://schemas.microsoft.com/winfx/2006/xaml";
        string[] Keys(string xaml) => XDocument.Load(xaml).Descendants().Select(e => (string)e.Attribute(x + "Key")).Where(k => k != null).ToArray();
        var dictionaries = new[] { "IPSxResources/Styles/Common/RibbonLightStyle.xaml", "IPSxResources/Icons/all.xaml", "047_IPSxRibbon/Themes/IPSxRibbon.xaml" }
            .SelectMany(f => Keys(Path.Combine(root, f))).ToList();
        foreach (var part in new[] { "005_PriroVex", "008_RenvaVel", "010_IPSxDesigner", "011_IPSxManager", "015_DraneTia", "016_DraneTia", "019_DraneTia", "023_CyvaTixApi", "047_IPSxRibbon" })
        {
            var src = Path.Combine(root, part, "src");
            var own = Directory.GetFiles(src, "*.xaml", SearchOption.AllDirectories).SelectMany(Keys);
            var found = Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories)
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), @"FindResource\s*\(\s*""([^""]+)""").Cast<Match>().Select(m => m.Groups[1].Value));
            Assert.Empty(found.Except(dictionaries).Except(own));
        }
    }

    [Fact]
    public void ExpressionTesterEvaluatesTheFormulaWithTheValuesEntered()
    {
        // The test button evaluates the formula with the value entered for each of its variables.
        Core.Context = new Context();
        try
        {
            var tester = new ExpressionTester(new StringExpression("Document.Name + \"!\""));
            tester.Variables.Single().Value = "Invoice";
            typeof(ExpressionTester).GetMethod("TestButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tester, new object[] { null, null });
            Assert.Equal("Invoice!", tester.Result);
        }
        finally
        {
            Core.Context = null;
        }
    }

    [Fact]
    public void TheZonePageWithoutAZoneOffersNoNext()
    {
        // The zone page without a zone (as the parameterless constructor leaves it; made here without its view) is valid,
        // as there is nothing to check, and has no Next, as only a FalseOcr zone has one.
        var page = (ZoneProperties)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ZoneProperties));
        Assert.True(page.IsValid());
        Assert.False(page.CanNext());
    }

    private static string SourceDirectory([CallerFilePath] string file = "") => Path.GetDirectoryName(file);
}
