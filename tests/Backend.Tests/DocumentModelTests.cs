using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using IPSxCore;
using IPSxCore.Expression;
using Xunit;
using Image = IPSxCore.Image;

public class DocumentModelTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "DocumentModelTests-" + Guid.NewGuid().ToString("N"));

    public DocumentModelTests()
    {
        Directory.CreateDirectory(dir);
        var batchType = new IndexingType(ItemType.Batch, "Mail");
        batchType.Fields.Add(new FieldDescriptor("Received", Types.DateTime));
        var invoice = new IndexingType(ItemType.Document, "Invoice");
        invoice.Fields.Add(new FieldDescriptor("Number", Types.Text) { Mask = "9[3]\"-\"A[2]" });
        invoice.Fields.Add(new FieldDescriptor("Total", Types.Number) { Condition = new BooleanExpression("Total > 0") });
        TypesContext.SetIndexingTypes(new IndexingTypeCollection { batchType }, new IndexingTypeCollection { invoice });
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    private string MakeImage(string name, int width, int height)
    {
        var path = Path.Combine(dir, name);
        using (var bitmap = new Bitmap(width, height))
        {
            using (var g = Graphics.FromImage(bitmap)) g.FillRectangle(Brushes.Black, 0, 0, width / 2, height / 3);
            bitmap.Save(path, ImageFormat.Png);
        }
        return path;
    }

    private Node AddPage(Node document, string name, int width = 40, int height = 20)
    {
        var page = document.Add(new Node(new Page(name)));
        var image = new Image(MakeImage(Guid.NewGuid().ToString("N") + ".png", width, height));
        image.UpdateResolution(200);
        page.Add(new Node(image));
        return page;
    }

    private Node NewDocument(Node batch)
    {
        return batch.Add(Folder.Create(batch, ItemType.Document, true));
    }

    [Fact]
    public void BatchIsSavedAndLoadedBackWithDocumentsPagesAndFieldValues()
    {
        var root = new Node(ItemType.Root, "Root");
        var batch = root.Add(Folder.Create(root, ItemType.Batch, false));
        var received = new DateTime(2026, 3, 1, 9, 30, 0);
        ((Folder)batch.Item)["Received"].Value = received;
        var first = NewDocument(batch);
        var second = NewDocument(batch);
        ((Folder)first.Item)["Number"].Value = "123-AB";
        ((Folder)first.Item)["Total"].Value = 12.5;
        AddPage(first, "p1");
        AddPage(first, "p2", 30, 50).Delete(false);
        AddPage(second, "p3");
        var cache = Path.Combine(dir, "cache.xml");

        Storage.Save(root, cache);
        var loaded = new Node(ItemType.Root, "Loaded");
        Storage.Load(loaded, cache, false);

        var batch2 = loaded.Children.Single();
        Assert.Equal(ItemType.Batch, batch2.Type);
        Assert.Equal(batch.Id, batch2.Id);
        Assert.Equal(received, ((Folder)batch2.Item)["Received"].Value);
        Assert.Equal(new[] { "Document 1", "Document 2" }, batch2.Children.Select(d => d.Name));
        var document = (Folder)batch2.Children[0].Item;
        Assert.Equal("Invoice", document.Kind);
        Assert.Same(TypesContext.DocumentTypes[0], document.IndexingType);
        Assert.Equal("123-AB", document["Number"].Value);
        Assert.Equal(12.5, document["Total"].Value);
        Assert.Equal(new[] { "p1", "p2" }, batch2.Children[0].Children.Select(p => p.Name));
        Assert.True(batch2.Children[0].Children[1].IsDeleted);
        Assert.Equal(1, batch2.Children[0].GetPageCount());
        var image = batch2.Children[0].Children[1].GetBestImage();
        Assert.Equal(new Size(30, 50), image.PixelSize);
        Assert.Equal(200, image.Resolution, 0);

        // A cache file that is not there is reported, and the tree is left as it was.
        Assert.Throws<FileNotFoundException>(() => Storage.Load(loaded, Path.Combine(dir, "none.xml"), false));
        Assert.Single(loaded.Children);
    }

    [Fact]
    public void FieldIsValidByItsDescriptor()
    {
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
        try
        {
            var document = (Folder)Folder.Create(null, ItemType.Document, true).Item;
            Field number = document["Number"], total = document["Total"];
            Assert.True(number.IsValid);                    // empty and not required

            number.Value = "123-AB";
            Assert.True(number.IsValid);
            number.Value = "12-ABC";                        // the mask 9[3]"-"A[2]
            Assert.False(number.IsValid);
            Assert.Contains("mask", number.ErrorMessage);
            Assert.True(document.HasInvalidFields);
            number.OverruleValidation();                    // accepted as it is, until it changes
            Assert.True(number.IsValid);
            number.Value = "1-A";
            Assert.False(number.IsValid);

            total.Value = "12,5";                           // a number in the thread's culture
            Assert.True(total.IsValid);
            total.Value = "12.5.3";
            Assert.False(total.IsValid);
            total.Value = -4.0;                             // the condition Total > 0
            Assert.False(total.IsValid);
            Assert.Contains("condition", total.ErrorMessage);

            number.Descriptor.IsRequired = true;
            number.Value = null;
            Assert.False(number.IsValid);
        }
        finally
        {
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DocumentsAreMovedAndMerged()
    {
        var root = new Node(ItemType.Root, "Root");
        var batch = root.Add(Folder.Create(root, ItemType.Batch, false));
        var a = NewDocument(batch);
        var b = NewDocument(batch);
        var c = NewDocument(batch);
        AddPage(a, "a1");
        AddPage(a, "a2");
        AddPage(b, "b1");
        AddPage(c, "c1");

        c.Move(batch, 0);
        Assert.Equal(new[] { c, a, b }, batch.Children);
        a.Children[1].Move(b, 0);                           // a page into another document
        Assert.Equal(new[] { "a2", "b1" }, b.Children.Select(p => p.Name));
        Assert.Equal(0, b.Children[0].GetPageIndex());
        a.Move(batch, 3);                                   // to the end, past its own place
        Assert.Equal(new[] { c, b, a }, batch.Children);

        b.Merge(a);
        Assert.Equal(new[] { c, b }, batch.Children);
        Assert.Equal(new[] { "a2", "b1", "a1" }, b.Children.Select(p => p.Name));
        Assert.Null(a.RealParent);
        Assert.Same(b, b.Children[2].GetDocument());

        var split = b.Children[1].Split();                  // "b1" starts a new document after b
        Assert.Equal(new[] { c, b, split }, batch.Children);
        Assert.Equal(new[] { "b1", "a1" }, split.Children.Select(p => p.Name));
        Assert.Equal("Invoice", ((Folder)split.Item).Kind);

        Assert.Throws<InvalidOperationException>(() => b.Move(b.Children[0], 0));   // a document into a page
        Assert.Throws<InvalidOperationException>(() => batch.Move(batch.Children[0], 0)); // under itself
    }

    [Fact]
    public void RotatedPageImageHasItsNewSize()
    {
        var root = new Node(ItemType.Root, "Root");
        var document = NewDocument(root.Add(Folder.Create(root, ItemType.Batch, false)));
        var page = AddPage(document, "p1", 40, 20);
        var image = page.GetBestImage();

        ((Page)page.Item).Rotate(90);

        Assert.Equal(new Size(20, 40), image.PixelSize);
        Assert.Equal(new Size(20, 40), new Image(image.PathOnDisk).PixelSize);   // written to disk
        Assert.Equal(90, page.OrientationInDegrees);
        Assert.Equal(200, image.Resolution, 0);
        Assert.False(image.IsOriginal);

        // Loading a file turned by a quarter turn copies it turned, the original stays.
        var copy = Image.LoadTurned(image.PathOnDisk, Path.Combine(dir, "processed"), 3, 2);
        Assert.Equal(new Size(36, 16), new Image(copy).PixelSize);
        Assert.Equal(new Size(20, 40), new Image(image.PathOnDisk).PixelSize);
    }

    [Fact]
    public void ScriptFunctionsRunOnlyWhenTrusted()
    {
        var file = Path.Combine(dir, "Tools.cs");
        File.WriteAllText(file, "public static class Tools { public static int Twice(int x) { return 2 * x; } public static void Ignored() { } }");
        var scripts = new ScriptTypeCollection(null);
        var script = scripts.AddScript(file);

        Assert.Empty(script.Errors);
        Assert.Equal("Twice", script.Functions.Single().Name);
        Assert.False(scripts.Evaluate("Function.Twice", new System.Collections.Generic.List<object> { "21" }, out var value));
        script.IsUserValidated = true;
        Assert.True(scripts.Evaluate("Function.Twice", new System.Collections.Generic.List<object> { "21" }, out value));
        Assert.Equal(42, value);

        File.WriteAllText(file, "public static class Tools { public static int Twice(int x) { return x * ; } }");
        scripts.CompileScripts();
        Assert.NotEmpty(script.Errors);
        Assert.False(scripts.Evaluate("Function.Twice", new System.Collections.Generic.List<object> { 1 }, out value));
    }

    [Fact]
    public void ImageAndZoneChangesAreUndoneAndRedone()
    {
        var page = AddPage(NewDocument(new Node(ItemType.Root, "Root").Add(Folder.Create(null, ItemType.Batch, false))), "p1", 40, 20);
        var image = page.GetBestImage();
        UndoManager.Clear();
        UndoManager.Add(new ImageChange(image));            // recorded before the image is changed
        image.Rotate(90);
        UndoManager.Undo();
        Assert.Equal(new Size(40, 20), image.PixelSize);
        UndoManager.Redo();
        Assert.Equal(new Size(20, 40), image.PixelSize);

        var zones = new ZoneCollection();
        zones.Add(new Zone("Total", ZoneTypes.Normal, new IpsRect(10, 10, 50, 200)));
        var added = new Zone("Total", ZoneTypes.Barcode, new IpsRect(60, 10, 90, 200));
        zones.Add(added);                                   // a name in use gets the next free one
        Assert.Equal("Zone2", added.DisplayName);
        UndoManager.Add(new AddHierarchicalChange(added));
        UndoManager.Undo();
        Assert.Single(zones);
        UndoManager.Redo();
        Assert.Same(added, zones[1]);
        Assert.Same(added, ZoneCollection.GetAt(zones, 100, 70));
    }
}
