using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Xml;
using BitMiracle.LibTiff.Classic;
using DraneTia;
using IdrsImage;
using IPSxCore;
using IPSxCore.Exceptions;
using IPSxCore.Expression;
using Xunit;

// 018 (DraneTia.Output) as PluginManager loads it, run as an export runs its steps: for each page Run of every
// step in turn (outputs, then connectors), then End and Free; a batch of two documents of two 1-bit pages each.
public class DraneTiaOutputTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "dranetia-output-" + Guid.NewGuid().ToString("N"));
    private readonly string _out;

    public DraneTiaOutputTests()
    {
        _out = Directory.CreateDirectory(Path.Combine(_dir, "out")).FullName;
        Assert.True(PluginManager.Load("DraneTia.Output.dll"));
    }

    public void Dispose()
    {
        Directory.Delete(_dir, true);
    }

    // A 1-bit page image of 80 x 60 pixels at 200 dpi.
    private string Picture(string name)
    {
        string path = Path.Combine(_dir, name + ".png");
        using (var bitmap = new Bitmap(80, 60, PixelFormat.Format1bppIndexed))
        {
            bitmap.SetResolution(200, 200);
            bitmap.Save(path, ImageFormat.Png);
        }
        return path;
    }

    // A page image of 80 x 60 pixels at 200 dpi as a TIFF of the depth given (1, 8: grey, 24: colour), with a gradient.
    private string Scan(string name, int depth)
    {
        string path = Path.Combine(_dir, name + ".tif");
        using (var tiff = Tiff.Open(path, "w"))
        {
            tiff.SetField(TiffTag.IMAGEWIDTH, 80);
            tiff.SetField(TiffTag.IMAGELENGTH, 60);
            tiff.SetField(TiffTag.BITSPERSAMPLE, depth == 1 ? 1 : 8);
            tiff.SetField(TiffTag.SAMPLESPERPIXEL, depth == 24 ? 3 : 1);
            tiff.SetField(TiffTag.PHOTOMETRIC, depth == 24 ? Photometric.RGB : Photometric.MINISBLACK);
            tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
            tiff.SetField(TiffTag.XRESOLUTION, 200.0);
            tiff.SetField(TiffTag.YRESOLUTION, 200.0);
            tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
            for (int row = 0; row < 60; row++)
                tiff.WriteScanline(Enumerable.Range(0, (80 * depth + 7) / 8).Select(i => (byte)(i * 3 + row)).ToArray(), row);
        }
        return path;
    }

    private static Settings New(string name, params string[] options)
    {
        var settings = PluginManager.CreateSettings(name);
        for (int i = 0; i < options.Length; i += 2)
            settings.SetOption(options[i], options[i + 1]);
        return settings;
    }

    private GlobalContext Export(params Settings[] steps)
    {
        // As the flow sets them: the images of the export, and (below) each document's last image.
        var global = new GlobalContext { ImageTotalCount = 4 };
        var stream = new StreamContext(global);
        var runs = steps.Select(s => PluginManager.GetPlugin(PluginManager.GetFactory(s.Name))).Zip(steps, (plugin, s) => (plugin, context: plugin.Begin(s))).ToList();
        runs.ForEach(r => r.context.Stream = stream);
        var batch = new Node(new Folder(ItemType.Batch, "B1"));
        foreach (var name in new[] { "D1", "D2" })
        {
            var document = new Document(name);
            var documentNode = batch.Add(new Node(document));
            global.Document = document;
            global.Variables["Document.Name"] = name;
            for (int p = 1; p <= 2; p++)
            {
                var page = new Page(name + "p" + p);
                var pageNode = documentNode.Add(new Node(page));
                pageNode.Add(new Node(new IPSxCore.Image(Picture(page.Name))));
                stream.Node = pageNode;
                stream.ImageIndex = global.ImageIndex = p;
                stream.LastImage = p == 2;
                global.Page = page;
                runs.ForEach(r => r.plugin.Run(r.context));
            }
        }
        runs.ForEach(r => r.plugin.End(r.context));
        runs.ForEach(r => r.plugin.Free(r.context));
        return global;
    }

    private static T Field<T>(string file, TiffTag tag, int directory = 0)
    {
        using (var tiff = Tiff.Open(file, "r"))
        {
            tiff.SetDirectory((short)directory);
            return (T)Convert.ChangeType(tiff.GetField(tag)[0].Value, typeof(T));
        }
    }

    // Compression and resolution are handed to System.Drawing, whose TIFF writer under Mono keeps neither.
    [Fact]
    public void EachPageGoesIntoAnImageFileWithItsChecksum()
    {
        var settings = (OutputImageFileSettings)New("OutputImageFile", "output", _out, "format", "tif");
        settings.HashAlgorithm = (int)HashAlgorithmType.Sha256;

        var global = Export(settings);
        var images = global.OutputImages;
        Assert.Equal(new[] { "_1.tif", "_2.tif", "_1.tif", "_2.tif" }, images.Select(i => Path.GetFileName(i).Substring(36)));
        Assert.Equal(global.Document.Guid + "_2.tif", Path.GetFileName(images[3]));
        Assert.All(images, image =>
        {
            string sum = File.ReadAllText(image + ".sha256");
            using (var sha = System.Security.Cryptography.SHA256.Create())
                Assert.Equal(BitConverter.ToString(sha.ComputeHash(File.ReadAllBytes(image))).Replace("-", "") + " *" + Path.GetFileName(image) + "\n", sum, ignoreCase: true);
        });
    }

    [Fact]
    public void EachDocumentGoesIntoOneMultipageFile()
    {
        var documents = Export(New("AdvancedOutputImageFile", "output", _out, "format", "tif", "tiffBlackAndWhiteCompression", "G4")).OutputDocuments;
        Assert.Equal(2, documents.Count);
        Assert.All(documents, document =>
        {
            using (var tiff = Tiff.Open(document, "r"))
                Assert.Equal(2, tiff.NumberOfDirectories());
            Assert.Equal(Compression.CCITTFAX4, Field<Compression>(document, TiffTag.COMPRESSION, 1));
        });
    }

    // A run aborted after a document was finished (its file written and recorded) keeps that file.
    [Fact]
    public void AbortAfterAFinishedDocumentKeepsItsFile()
    {
        var settings = New("AdvancedOutputImageFile", "output", _out, "format", "tif");
        var plugin = PluginManager.GetPlugin(PluginManager.GetFactory(settings.Name));
        var context = plugin.Begin(settings);
        var global = new GlobalContext { ImageTotalCount = 2 };
        var stream = context.Stream = new StreamContext(global);
        var document = new Document("D1");
        var documentNode = new Node(new Folder(ItemType.Batch, "B1")).Add(new Node(document));
        global.Document = document;
        for (int p = 1; p <= 2; p++)
        {
            var page = new Page("D1p" + p);
            var pageNode = documentNode.Add(new Node(page));
            pageNode.Add(new Node(new IPSxCore.Image(Picture(page.Name))));
            stream.Node = pageNode;
            stream.ImageIndex = global.ImageIndex = p;
            stream.LastImage = p == 2;
            global.Page = page;
            plugin.Run(context);
        }
        plugin.Abort(context);
        Assert.True(File.Exists(Assert.Single(global.OutputDocuments)));
    }

    // A copy of PDF settings protects its output as the original does.
    [Fact]
    public void PdfSettingsCloneKeepsPasswordsAndPermissions()
    {
        var settings = (OutputPdfSettings)New("OutputPdf");
        settings.OpenPassword = "open";
        settings.OpenPasswordEnabled = true;
        settings.PrintingAllowed = 2;
        var clone = (OutputPdfSettings)settings.Clone();
        Assert.Equal(("open", true, 2), (clone.OpenPassword, clone.OpenPasswordEnabled, clone.PrintingAllowed));
    }

    // The copy connector copies the documents the output wrote into its folder at the end, then writes the signal;
    // a name already there is renamed, overwritten or stops the copy, as the settings say.
    [Fact]
    public void CopyConnectorCopiesTheDocumentsByItsCollisionRules()
    {
        string target = Path.Combine(_dir, "copies"), signal = Path.Combine(_dir, "signal", "done.txt");
        var copy = (ConnectorCopyFileSettings)New("ConnectorCopyFile", "automaticFileRename", "True");
        copy.Filepath = new StringExpression("\"" + target + "\"");
        copy.Signal = new StringExpression("\"" + signal + "\"");
        var output = New("AdvancedOutputImageFile", "output", _out, "format", "tif");

        var names = Export(output, copy).OutputDocuments.Select(Path.GetFileName).ToArray();
        Assert.Equal(names.OrderBy(n => n), Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
        Assert.True(File.Exists(signal));

        var plugin = PluginManager.GetPlugin(PluginManager.GetFactory("ConnectorCopyFile"));
        var context = plugin.Begin(copy);
        context.Stream = new StreamContext(new GlobalContext());
        context.Stream.Global.AddOutputDocument(Path.Combine(_out, names[0]));
        plugin.End(context);
        Assert.True(File.Exists(Path.Combine(target, Path.GetFileNameWithoutExtension(names[0]) + "_1.tif")));

        copy.AutomaticFileRename = false;
        Assert.Throws<UserException>(() => plugin.End(context));
        copy.OverwriteExistingFiles = true;
        plugin.End(context);
        Assert.Equal(3, Directory.GetFiles(target).Length);
    }

    // An export flow (023's DataFlow) reads the stored batch again through 014's InputStorage, which hands on one page
    // image per step: in image mode the copy connector copies every page of every document.
    [Fact]
    public void CopyConnectorInImageModeCopiesEveryPageOfTheExport()
    {
        string target = Path.Combine(_dir, "copies");
        var copy = (ConnectorCopyFileSettings)New("ConnectorCopyFile", "imageMode", "True");
        copy.Filepath = new StringExpression("\"" + target + "\"");
        ExportStored(copy);
        Assert.Equal(new[] { "D1p1.tif", "D1p2.tif", "D2p1.tif", "D2p2.tif" }, Directory.GetFiles(target).Select(Path.GetFileName).OrderBy(n => n));
    }

    /// <summary>
    /// The steps run by an export flow (023's DataFlow) on a stored batch of two documents of two pages (D1 a grey and a
    /// colour page, D2 two bitonal pages), read again through 014's InputStorage.
    /// </summary>
    private void ExportStored(params Settings[] steps)
    {
        Assert.True(PluginManager.Load("DraneTia.Input.dll"));
        var batch = Folder.Create(null, ItemType.Batch, false);
        foreach (var name in new[] { "D1", "D2" })
        {
            var document = batch.Add(Folder.Create(batch, ItemType.Document, true));
            foreach (var (page, depth) in name == "D1" ? new[] { ("D1p1", 8), ("D1p2", 24) } : new[] { ("D2p1", 1), ("D2p2", 1) })
                document.Add(new Page(page), ItemType.Page, page).Add(new Node(new IPSxCore.Image(Scan(page, depth))));
        }
        var flow = new CyvaTixApi.DataFlow(PluginManager.CreateSettings("InputStorage")) { IsExportation = true };
        foreach (var step in steps)
            flow.Steps.Add(step);

        Assert.True(flow.Begin(null) && flow.Prepare(batch, null, null, false, false, CyvaTixApi.ScanOperation.Normal));
        while (flow.IsScanning)
            flow.RunOnce();
        flow.End();
        flow.Free();
    }

    // A copy-files destination written without whitespace between its elements reads its signal back, and its archive
    // split size, archive-images choice and checksum (per batch, its algorithm).
    [Fact]
    public void CopyConnectorSettingsReadTheirSignalBack()
    {
        var copy = (ConnectorCopyFileSettings)New("ConnectorCopyFile", "archiveSplitSize", "100", "archiveImages", "True", "checksumPerBatch", "True", "hashAlgorithm", "Sha256");
        copy.Filepath = new StringExpression("\"copies\"");
        copy.Signal = new StringExpression("\"done.sig\"");
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text))
        {
            xml.WriteStartElement("Plugin");
            copy.Write(xml);
        }
        var read = (ConnectorCopyFileSettings)New("ConnectorCopyFile");
        using (var xml = XmlReader.Create(new StringReader(text.ToString())))
        {
            xml.MoveToContent();
            read.Read(xml);
        }
        Assert.Equal("\"done.sig\"", read.Signal.Expression);
        Assert.Equal((100, true, true, HashAlgorithmType.Sha256), (read.ArchiveSplitSize, read.ArchiveImages, read.ChecksumPerBatch, read.HashAlgorithm));
    }

    // An output type whose destinations, a BOF export then a copy-files, are written back to back (no whitespace
    // between the elements) reads each of them again.
    [Fact]
    public void OutputTypeReadsEveryDestinationBack()
    {
        var text = new StringWriter();
        using (var xml = XmlWriter.Create(text))
        {
            xml.WriteStartElement("OutputType");
            foreach (var name in new[] { "ConnectorBOF", "ConnectorCopyFile" })
            {
                var destination = new CyvaTixApi.OutputDestination(name, name);
                _ = destination.Settings;
                destination.Write(xml);
            }
        }
        using (var xml = XmlReader.Create(new StringReader(text.ToString())))
        {
            xml.MoveToContent();
            Assert.Equal(new[] { "ConnectorBOF", "ConnectorCopyFile" }, new CyvaTixApi.OutputType(xml).Destinations.Select(d => d.Name));
        }
    }

    // In an export flow the PDF output writes one PDF per document: at the document's last image its pages go with
    // config.xml to IPSxConsole.exe -exec, which writes it, each page of its image's size (80 x 60 pixels at 200 dpi). That console starts behind the OCR licence gate: the export
    // runs from a folder of links to the program's files whose IPSxConsole.exe is the gates host.
    [Fact]
    public void PdfOutputWritesOnePdfPerDocument()
    {
        string bin = IPSxConsoleTests.LinksBehindTheGates(Path.Combine(_dir, "bin"));
        Environment.SetEnvironmentVariable("IPSXCONSOLE", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "IPSxConsole.exe"));
        var domain = AppDomain.CreateDomain("export", null, new AppDomainSetup { ApplicationBase = bin });
        try
        {
            domain.SetData("output", _out);
            domain.DoCallBack(ExportPdf);
        }
        finally
        {
            AppDomain.Unload(domain);
            Environment.SetEnvironmentVariable("IPSXCONSOLE", null);
        }

        var pdfs = Directory.GetFiles(_out, "*.pdf");
        Assert.Equal(2, pdfs.Length);
        Assert.All(pdfs, pdf =>
        {
            using (var document = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            {
                Assert.Equal(2, document.PageCount);
                Assert.All(document.Pages.Cast<PdfSharp.Pdf.PdfPage>(), page => Assert.Equal((28.8, 21.6), (Math.Round(page.MediaBox.Width, 2), Math.Round(page.MediaBox.Height, 2))));
            }
        });
    }

    private static void ExportPdf()
    {
        using (var test = new DraneTiaOutputTests())
            test.ExportStored(New("OutputPdf", "output", (string)AppDomain.CurrentDomain.GetData("output")));
    }

    // The PDF of a document is written by the console (IPSxConsole -exec): it takes the configuration the output
    // writes (its settings, the page files, the output path) and builds the PDF through the OCR engine's document
    // writer (the SDK stand-in's image-only writer).
    [Fact]
    public void ConsoleWritesTheDocumentPdfFromTheOutputsConfiguration()
    {
        var settings = (OutputSettings)New("OutputPdf");
        settings.HashAlgorithm = (int)HashAlgorithmType.Md5;
        string config = Path.Combine(_dir, "config.xml"), pdf = Path.Combine(_out, "D1.pdf");
        using (var writer = XmlWriter.Create(config, IPSxCore.Extensions.Xml.Settings))
        {
            writer.WriteStartElement("Config");
            writer.WriteAttributeString("threads", "2");
            writer.WriteStartElement("Settings");
            settings.Write(writer);
            writer.WriteEndElement();
            writer.WriteElementString("Output", pdf);
            // Each 1-bit page with its bitonal copy beside it, as the output leaves them.
            foreach (var page in new[] { Picture("p1"), Picture("p2") })
            {
                File.Copy(page, page + ".bw");
                writer.WriteElementString("File", page);
            }
            writer.WriteEndElement();
        }

        var factory = PluginManager.GetFactory("OutputPdf");
        Assert.True(factory.GetInstance(null).Execute(config));
        using (var document = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import))
            Assert.Equal(2, document.PageCount);
        Assert.True(File.Exists(pdf + ".md5"));
    }
}
