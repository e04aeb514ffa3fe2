using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml;
using DraneTia;
using IDRSNET;
using IPSxCore;
using Xunit;

// 017 (built into DraneTia.Operation): the page titles of a scan sequence (texts not in the sources answer their keys);
// the Bates stack ("HeaderAndFooters", its "HeaderOrFooter" steps) and 013's counter ("SetCounter") as PluginManager
// loads them, run on each page as a flow runs its steps.
public class DraneTiaBatesTests : IDisposable
{
    private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dranetia-bates-" + Guid.NewGuid().ToString("N"))).FullName;

    public DraneTiaBatesTests()
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
    }

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void SequenceItemTitlesCountSheetsWhenDuplex()
    {
        var rear = new SequenceItem(true, 3);
        Assert.Equal("Page 2 - Rear", rear.Title);
        Assert.False(rear.IsFront);
        Assert.Equal("Page 3 - Front", new SequenceItem(true, 4).Title);

        string changed = null;
        rear.PropertyChanged += (sender, e) => changed = e.PropertyName;
        rear.Update(false);
        Assert.Equal("Page 4", rear.Title);
        Assert.Equal("Title", changed);
    }

    /// <summary>
    /// The counter as the Bates wizard adds it (AddBatesStampingOptionsControl), starting at value + 1, and the
    /// stack as the designer adds it (AddOperationPageControl: one "HeaderOrFooter" step) stamping the wizard's
    /// text, a prefix and the counter padded to 5, in the footer.
    /// </summary>
    internal static (SetCounterSettings counter, BatesStampingStackSettings stack) Bates(int value, int reset)
    {
        var counter = (SetCounterSettings)PluginManager.CreateSettings("SetCounter");
        counter.Condition.Expression = "Image.IsFirstStream";
        counter.VariableName = "BatesCounter";
        counter.Value = value;
        counter.Reset = reset;
        var stack = (BatesStampingStackSettings)PluginManager.GetFactory("HeaderAndFooters").CreateSettings();
        var step = (HeaderOrFooterSettings)stack.Stack.Add("HeaderOrFooter", true).Settings;
        step.Expression.Expression = "\"BN\" + AddLeadingChar(BatesCounter,\"0\",5)";
        step.IsFooter = true;
        return (counter, stack);
    }

    /// <summary>Two batches: B1 holds one document of two pages, B2 two documents of one page; each page a copy of one image.</summary>
    private Node[] Pages()
    {
        string picture = IPSxConsoleTests.Picture(Path.Combine(_dir, "page.tif"));
        var pages = new[] { ("B1", "D1"), ("B1", "D1"), ("B2", "D2"), ("B2", "D3") }.Select((p, i) => (batch: p.Item1, document: p.Item2, page: "P" + (i + 1))).ToArray();
        return pages.GroupBy(p => p.batch).SelectMany(b =>
        {
            var batch = new Node(new Batch(b.Key));
            return b.GroupBy(p => p.document).SelectMany(d =>
            {
                var document = batch.Add(new Node(new Document(d.Key)));
                return d.Select(p =>
                {
                    var page = document.Add(new Node(new Page(p.page)));
                    string file = Path.Combine(_dir, p.page + ".tif");
                    File.Copy(picture, file);
                    page.Add(new Node(new IPSxCore.Image(file)));
                    return page;
                }).ToList();
            });
        }).ToArray();
    }

    /// <summary>Runs the steps' plug-ins on each page in turn (its first image), on one stream; the counter's value after each page.</summary>
    private static int[] Run(Node[] pages, params Settings[] steps)
    {
        var stream = new StreamContext(new GlobalContext());
        var runs = steps.Select(s => PluginManager.GetPlugin(s.Factory)).Zip(steps, (plugin, s) => (plugin, context: plugin.Begin(s))).ToList();
        runs.ForEach(r => r.context.Stream = stream);
        var values = pages.Select(page =>
        {
            stream.Node = page;
            stream.Global.Image = (IPSxCore.Image)page.Children[0].Item;
            stream.Global.Variables["Image.IsFirstStream"] = true;
            runs.ForEach(r => r.plugin.Run(r.context));
            return (int)stream.Global.Variables["BatesCounter"];
        }).ToArray();
        runs.ForEach(r => r.plugin.End(r.context));
        runs.ForEach(r => r.plugin.Free(r.context));
        return values;
    }

    /// <summary>How many pixels differ (in brightness, by more than the tolerance) between the two images, in their top and bottom halves.</summary>
    internal static (int top, int bottom) Changes(string before, string after, float tolerance = 0)
    {
        using (var a = new Bitmap(before))
        using (var b = new Bitmap(after))
        {
            var changed = Enumerable.Range(0, a.Height).SelectMany(y => Enumerable.Range(0, a.Width).Where(x => Math.Abs(a.GetPixel(x, y).GetBrightness() - b.GetPixel(x, y).GetBrightness()) > tolerance).Select(x => y)).ToList();
            return (changed.Count(y => y < a.Height / 2), changed.Count(y => y >= a.Height / 2));
        }
    }

    // The footer holds each page's own number; a header step whose condition fails on the first page leaves its top as it was.
    [Fact]
    public void StackStampsEachPageWithTheCountersNextNumberWhereItsStepsConditionsHold()
    {
        var (counter, stack) = Bates(0, 0);
        var header = (HeaderOrFooterSettings)stack.Stack.Add("HeaderOrFooter").Settings;
        header.Expression.Expression = "\"Copy\"";
        header.Condition.Expression = "BatesCounter > 1";
        var pages = Pages().Take(2).ToArray();

        Assert.Equal(new[] { 1, 2 }, Run(pages, counter, stack));

        string[] files = pages.Select(p => ((IPSxCore.Image)p.Children[0].Item).PathOnDisk).ToArray();
        string original = Path.Combine(_dir, "page.tif");
        var (top1, bottom1) = Changes(original, files[0]);
        var (top2, bottom2) = Changes(original, files[1]);
        Assert.Equal(0, top1);
        Assert.True(top2 > 0 && bottom1 > 0 && bottom2 > 0);
        Assert.NotEqual((0, 0), Changes(files[0], files[1]));
    }

    // The designer's preview hands the engine's image on the stream: that image is stamped, the page's file is not.
    [Fact]
    public void PreviewStampsTheStreamsEngineImage()
    {
        var (counter, stack) = Bates(0, 0);
        var page = Pages()[0];
        var image = (IPSxCore.Image)page.Children[0].Item;
        var stream = new StreamContext(new GlobalContext()) { Node = page, IdrsImage = image.IdrsImage };
        stream.Global.Image = image;
        stream.Global.Variables["BatesCounter"] = 7;
        var plugin = PluginManager.GetPlugin(stack.Factory);
        var context = plugin.Begin(stack);
        context.Stream = stream;
        plugin.Run(context);

        string preview = Path.Combine(_dir, "preview.tif");
        stream.IdrsImage.SaveExternal(preview);
        Assert.Equal((0, 0), Changes(Path.Combine(_dir, "page.tif"), image.PathOnDisk));
        Assert.True(Changes(image.PathOnDisk, preview).bottom > 0);
    }

    // Value 10 counts on from 11 unless a reset sets it back to 0 first: per batch, per document, by expression, on a new day or year.
    [Theory]
    [InlineData(0, null, null, new[] { 11, 12, 13, 14 })]
    [InlineData(2, null, null, new[] { 1, 2, 1, 2 })]
    [InlineData(5, null, null, new[] { 1, 2, 1, 1 })]
    [InlineData(4, null, "BatesCounter >= 12", new[] { 11, 12, 1, 2 })]
    [InlineData(1, -1, null, new[] { 1, 2, 3, 4 })]
    [InlineData(1, 0, null, new[] { 11, 12, 13, 14 })]
    [InlineData(3, -366, null, new[] { 1, 2, 3, 4 })]
    public void CounterStartsAgainAsItsResetSays(int reset, int? stampDays, string expression, int[] values)
    {
        var (counter, _) = Bates(10, reset);
        if (stampDays != null)
            counter.Stamp = DateTime.Today.AddDays(stampDays.Value).ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture);
        counter.Expression.Expression = expression;

        Assert.Equal(values, Run(Pages(), counter));
        if (stampDays != null)
            Assert.Equal(DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture), counter.Stamp);
    }

    // The viewer's overlay: each enabled step's text with the counter's value plus the pages before the page in its batch.
    [Fact]
    public void ViewerStampsTheStepsTextWithThePagesNumber()
    {
        var (counter, stack) = Bates(7, 0);
        stack.Stack.Add("HeaderOrFooter").Settings.IsDisabled = true;
        var page = Pages()[1];

        Assert.Equal(new[] { "BN00008" }, BatesStackStamping.Bates(page, stack, counter).Select(b => b.Text));
    }

    // The project's operations keep the stack with its steps and the counter with its start, condition and reset expression.
    [Fact]
    public void StackAndCounterAreWrittenAndReadBackWithTheOperations()
    {
        var (counter, stack) = Bates(41, 4);
        counter.ResetValue = 41;
        counter.Expression.Expression = "Batch.Name == \"New\"";
        var operations = new SettingsCollection("Operations", null) { counter, stack };
        ((HeaderOrFooterSettings)stack.Stack.Elements[0].Settings).Condition.Expression = "!Page.IsAttached";
        stack.Stack.Elements[0].Settings.IsDisabled = true;

        var read = DraneTiaOperationTests.WrittenAndReadBack(operations);

        var readCounter = Assert.IsType<SetCounterSettings>(read[0]);
        Assert.Equal((41, 41, 4, "BatesCounter", "Image.IsFirstStream", "Batch.Name == \"New\""),
            (readCounter.Value, readCounter.ResetValue, readCounter.Reset, readCounter.VariableName, readCounter.Condition.Expression, readCounter.Expression.Expression));
        var readStack = Assert.IsType<BatesStampingStackSettings>(read[1]);
        Assert.Equal(stack.Guid, readStack.Guid);
        var step = Assert.IsType<HeaderOrFooterSettings>(Assert.Single(readStack.Stack.Elements).Settings);
        Assert.Equal(("\"BN\" + AddLeadingChar(BatesCounter,\"0\",5)", "!Page.IsAttached", true, true),
            (step.Expression.Expression, step.Condition.Expression, step.IsFooter, step.IsDisabled));
    }
}
