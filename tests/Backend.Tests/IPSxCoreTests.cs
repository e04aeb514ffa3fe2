using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using DraneTia;
using IPSxCore;
using IPSxCore.Extensions;
using Xunit;

public class IPSxCoreTests
{
    private static string WriteSettings(params Settings[] all)
    {
        var text = new StringBuilder();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
        {
            xml.WriteStartElement("Operations");
            foreach (var settings in all)
                settings.WriteSettings(xml);
            xml.WriteEndElement();
        }
        return text.ToString();
    }

    [Fact]
    public void SettingsXmlIsWrittenAndReadBack()
    {
        var first = new StampSettings { X = 42, Expression = new IPSxCore.Expression.StringExpression("Document.Name"), DisplayName = "Logo", IsDisabled = true };
        var second = new StampSettings { X = 7 };
        var text = WriteSettings(first, second);

        var read = new List<StampSettings>();
        using (var xml = XmlReader.Create(new StringReader(text)))
        {
            xml.MoveToContent();
            xml.Read();
            while (xml.NodeType == XmlNodeType.Element)
            {
                var settings = new StampSettings();
                settings.Read(xml);
                read.Add(settings);
                // As the callers do (InputType.Read): the next node after the element.
                xml.Read();
            }
        }

        Assert.Equal(2, read.Count);
        Assert.Equal(first.Guid, read[0].Guid);
        Assert.Equal(42, read[0].X);
        Assert.Equal("Document.Name", read[0].Expression.Expression);
        Assert.Equal("Logo", read[0].DisplayName);
        Assert.True(read[0].IsDisabled);
        Assert.False(read[0].IsModified);
        Assert.Equal(second.Guid, read[1].Guid);
        Assert.Equal(7, read[1].X);
        Assert.Empty(read[1].Expression.Expression);
        Assert.Null(read[1].DisplayName);
        Assert.False(read[1].IsDisabled);
        // A wrong value is refused and leaves the option as it was.
        Assert.False(read[1].SetOption("x", "seven"));
        Assert.Equal(7, read[1].X);
    }

    [Fact]
    public void SettingsCloneAndValidity()
    {
        var collection = new SettingsCollection("Operations", null);
        var original = new StampSettings { X = 3, DisplayName = "Stamp" };
        original.Parent = collection;
        var changes = new List<string>();
        original.PropertyChanged += (s, e) => changes.Add(e.PropertyName);

        var copy = (StampSettings)original.Clone();
        Assert.NotEqual(original.Guid, copy.Guid);
        Assert.Equal(3, copy.X);
        Assert.Equal("Stamp", copy.DisplayName);
        Assert.Null(copy.Parent);
        copy.X = 4;
        Assert.Equal(3, original.X);

        original.IsModified = false;
        original.SetInvalid("no image");
        Assert.True(original.HasError);
        Assert.False(original.Validate(false, out var message));
        Assert.Equal("no image", message);
        Assert.Contains("HasError", changes);
        Assert.False(original.IsModified);
        original.SetValid();
        Assert.True(original.Validate(false, out message));
        Assert.Null(message);
        original.X = 5;
        Assert.True(original.IsModified);
    }

    [Fact]
    public void PluginManagerFindsFactoryByNameAndReadsCollections()
    {
        Assert.True(PluginManager.Load(typeof(StampFactory).Assembly.Location));
        var factory = PluginManager.GetFactory("stamp");
        Assert.IsType<StampFactory>(factory);
        Assert.Equal("ImageProcessing", factory.Category);
        Assert.Null(PluginManager.GetFactory("NoSuchPlugin"));
        Assert.IsType<StampSettings>(PluginManager.CreateSettings("Stamp"));

        var operations = new SettingsCollection("Operations", null);
        var added = (StampSettings)operations.AddPlugin("Stamp", Guid.NewGuid());
        added.X = 12;
        var text = new StringBuilder();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
            operations.Write(xml);
        // A plug-in that is not loaded is skipped; the others are read.
        var withUnknown = text.ToString().Replace("<Operations>", "<Operations><Plugin factory=\"Gone\" x=\"1\"><Child /></Plugin>");

        var read = new SettingsCollection("Operations", null);
        using (var xml = XmlReader.Create(new StringReader(withUnknown)))
        {
            xml.MoveToContent();
            read.Read(xml);
        }
        var settings = Assert.IsType<StampSettings>(Assert.Single(read));
        Assert.Equal(added.Guid, settings.Guid);
        Assert.Equal(12, settings.X);
        Assert.Same(read, settings.Parent);
    }

    [Fact]
    public void ExtensionMethodRules()
    {
        Assert.Equal("abc", "abcdef".Left(3));
        Assert.Equal("ab", "ab".Left(5));
        Assert.Equal("", "ab".Left(-1));
        Assert.Equal(1, 0.Clamp(1, 99));
        Assert.Equal(99, 150.Clamp(1, 99));
        Assert.Equal(50, 50.Clamp(1, 99));
        Assert.Equal("first", "first\r\nsecond".FirstLine());
        Assert.Equal("one two...", "one two three".Truncate(12, TruncateOptions.FinishWord | TruncateOptions.IncludeEllipsis | TruncateOptions.TrimWhitespace));
        Assert.Equal("short", "  short  ".Truncate(12, TruncateOptions.TrimWhitespace));

        var regex = "*.tif;scan?.pdf".WildcardToRegex(RegexOptions.IgnoreCase);
        Assert.Matches(regex, "PAGE.TIF");
        Assert.Matches(regex, "scan1.pdf");
        Assert.DoesNotMatch(regex, "scan12.pdf");
        Assert.DoesNotMatch(regex, "page.tiff");

        using (var xml = XmlReader.Create(new StringReader("<Mail To=\"a@b\" cc=\"c@d\"/>")))
        {
            xml.MoveToContent();
            Assert.Equal("a@b", xml.GetAttribute("to", StringComparison.InvariantCultureIgnoreCase));
            Assert.Null(xml.GetAttribute("to", StringComparison.InvariantCulture));
            Assert.Equal(XmlNodeType.Element, xml.NodeType);
        }

        var text = new StringBuilder();
        using (var xml = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
        {
            xml.WriteStartElement("Project");
            xml.WriteAttribute("key", null);
            xml.WriteElement("Name", "P1");
            xml.WriteElement("Description", null);
            xml.WriteEndElement();
        }
        Assert.Equal("<Project><Name>P1</Name></Project>", text.ToString());
    }

    [Fact]
    public void CountersIniFileIsWrittenAndRead()
    {
        var file = Path.Combine(Path.GetTempPath(), "ipsxcore-" + Guid.NewGuid(), "counters");
        FileIO.WritePrivateProfileString("batch.counter", "counter", "5", file);
        FileIO.WritePrivateProfileString("SetCounter1.counter", "date", "03/15/2024", file);
        FileIO.WritePrivateProfileString("batch.counter", "counter", "6", file);

        var buffer = new char[32];
        int count = FileIO.GetPrivateProfileCharBuffer("BATCH.counter", "counter", "", buffer, 32, file);
        Assert.Equal("6", new string(buffer, 0, count));
        count = FileIO.GetPrivateProfileCharBuffer("SetCounter1.counter", "date", "", buffer, 32, file);
        Assert.Equal("03/15/2024", new string(buffer, 0, count));
        count = FileIO.GetPrivateProfileCharBuffer("batch.counter", "date", "none", buffer, 32, file);
        Assert.Equal("none", new string(buffer, 0, count));
        // As the Windows call: at most size - 1 characters come back.
        count = FileIO.GetPrivateProfileCharBuffer("SetCounter1.counter", "date", "", buffer, 4, file);
        Assert.Equal("03/", new string(buffer, 0, count));
        Assert.Single(File.ReadAllLines(file), l => l.StartsWith("counter="));
        Directory.Delete(Path.GetDirectoryName(file), true);
    }

    private class Step : Change
    {
        private readonly List<string> log;
        private readonly string name;

        public Step(List<string> log, string name) { this.log = log; this.name = name; }

        public override void Undo() => log.Add("undo " + name);

        public override void Redo() => log.Add("redo " + name);
    }

    [Fact]
    public void UndoManagerUndoesRedoesAndForgets()
    {
        var log = new List<string>();
        UndoManager.Clear();
        var both = new ChangeCollection(ChangePriority.Normal) { new Step(log, "a"), new Step(log, "b") };
        UndoManager.Add(both);
        UndoManager.Add(new Step(log, "c"));
        UndoManager.CancelLast();
        Assert.Same(both, UndoManager.CurrentChange);

        UndoManager.Undo();
        UndoManager.Redo();
        UndoManager.Undo();
        UndoManager.Add(new Step(log, "d"));
        UndoManager.Redo();
        Assert.Equal(new[] { "undo b", "undo a", "redo a", "redo b", "undo b", "undo a" }, log);
        Assert.False(UndoManager.HasRedo);
        UndoManager.Clear();
    }
}
