using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BitMiracle.LibTiff.Classic;
using CyvaTixApi;
using DraneTia;
using IPSxCore;
using IPSxCore.Exceptions;
using Xunit;

// 014 (DraneTia.Input) as PluginManager loads it, run as a flow runs an input: Begin, Run until the stream stops,
// End; the documents and pages land in a batch of the core's document model.
public class DraneTiaInputTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "dranetia-input-" + Guid.NewGuid().ToString("N"));
    private readonly string _in;
    private readonly List<string> _handed = new List<string>();

    public DraneTiaInputTests()
    {
        _in = Directory.CreateDirectory(Path.Combine(_dir, "in")).FullName;
        SystemVariables.SetDataDir(Path.Combine(_dir, "data"));
        SystemVariables.ProjectName = "Project";
        Core.Context = new Context();
        Reporting.Muted = true;
        Assert.True(PluginManager.Load("DraneTia.Input.dll"));
    }

    public void Dispose()
    {
        SystemVariables.SetDataDir(null);
        SystemVariables.ProjectName = null;
        SystemVariables.Reset();
        SystemVariables.ImportOffice = false;
        Core.Context = null;
        Reporting.Muted = false;
        GlobalContext.IsWatchedFolder = false;
        Directory.Delete(_dir, true);
    }

    // A page image (a TIFF of that many pages, else a PNG), written an hour ago unless fresh.
    private static string Picture(string path, int pages = 1, bool fresh = false)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        if (pages == 1)
            using (var page = new Bitmap(40, 30))
                page.Save(path, path.EndsWith(".tif") ? ImageFormat.Tiff : ImageFormat.Png);
        else
            using (var tiff = Tiff.Open(path, "w"))
                for (int i = 0; i < pages; i++)
                {
                    tiff.SetField(TiffTag.IMAGEWIDTH, 40);
                    tiff.SetField(TiffTag.IMAGELENGTH, 30);
                    tiff.SetField(TiffTag.BITSPERSAMPLE, 1);
                    tiff.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                    tiff.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISWHITE);
                    tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
                    for (int row = 0; row < 30; row++)
                        tiff.WriteScanline(new byte[5], row);
                    tiff.WriteDirectory();
                }
        if (!fresh)
            File.SetLastWriteTime(path, DateTime.Now.AddHours(-1));
        return path;
    }

    private InputFileSettings Settings(string wildcard = "*.tif")
    {
        var settings = (InputFileSettings)PluginManager.CreateSettings("InputFile");
        settings.IsInteractive = false;
        settings.Filepath.Expression = "\"" + _in + "\"";
        settings.Wildcard = wildcard;
        settings.IsHierarchical = true;
        return settings;
    }

    // The documents of the batch the run filled, "name: page page..." (a page loose in the batch as "-: page");
    // _handed gets the image the stream carries after each step.
    private string[] Run(Settings settings, GlobalContext global = null)
    {
        var (plugin, context) = Begin(settings, global);
        var batch = context.Stream.Output;
        for (int i = 0; context.Stream.Status != StreamContext.StatusStop && i < 50; i++)
        {
            plugin.Run(context);
            if (context.Stream.Global.Image != null && context.Stream.Global.Image.Name != _handed.LastOrDefault())
                _handed.Add(context.Stream.Global.Image.Name);
        }
        plugin.End(context);
        plugin.Free(context);
        return batch.Children.Select(n => n.Type == ItemType.Page ? "-: " + n.Name : n.Name + ": " + string.Join(" ", n.Children.Select(p => p.Name))).ToArray();
    }

    private static (Plugin, IPluginContext) Begin(Settings settings, GlobalContext global = null)
    {
        var plugin = PluginManager.GetPlugin(PluginManager.GetFactory(settings.Name));
        var context = plugin.Begin(settings);
        context.Stream = new StreamContext(global ?? new GlobalContext()) { Output = new Node(new Folder(ItemType.Batch, "Batch")) };
        return (plugin, context);
    }

    [Fact]
    public void FoldersAreImportedOneDocumentPerFolder()
    {
        foreach (var name in new[] { "a/a10.tif", "a/a2.tif", "a/a1.tif", "a/b/b1.tif", "c1.tif", "skip1.tif", "x/x1.tif" })
            Picture(Path.Combine(_in, name));
        var settings = Settings();
        settings.IsRecursing = true;
        settings.Sorting = SortMode.SortedByName;
        settings.ExcludeFileList = "skip*.tif";
        settings.ExcludeFolderList = Path.Combine(_in, "x");
        // Subfolders come before their parent; a document is named after its last folder (flat tree).
        Assert.Equal(new[] { "b: b1", "a: a1 a2 a10", "in: c1" }, Run(settings));

        settings.IsFlatTree = false;
        Assert.Equal(new[] { "a_b: b1", "a: a1 a2 a10", "in: c1" }, Run(settings));
    }

    [Fact]
    public void WildcardsAndChosenFilesAreImported()
    {
        Picture(Path.Combine(_in, "p.png"));
        Picture(Path.Combine(_in, "t.tif"));
        Picture(Path.Combine(_in, "n.jpg"));
        var settings = Settings("*.png;*.tif");
        settings.IsHierarchical = false;
        Assert.Equal(new[] { "-: p", "-: t" }, Run(settings));

        settings.IncludeFiles = Path.Combine(_in, "t.tif") + ";" + Path.Combine(_in, "n.jpg");
        Assert.Equal(new[] { "-: t", "-: n" }, Run(settings));
    }

    // In sorted mode a file named by its full path is taken once, not once per folder.
    [Fact]
    public void ARootedFileIsTakenOnceInSortedFolders()
    {
        Picture(Path.Combine(_in, "a", "a1.tif"));
        Picture(Path.Combine(_in, "c1.tif"));
        var settings = Settings("*.tif;" + Picture(Path.Combine(_dir, "other", "x.tif")));
        settings.IsRecursing = true;
        settings.IsHierarchical = false;
        settings.Sorting = SortMode.SortedByName;
        Assert.Equal(new[] { "-: a1", "-: x", "-: c1" }, Run(settings));
    }

    [Fact]
    public void TimeLockStopsAtAFileStillInUse()
    {
        Picture(Path.Combine(_in, "a1.tif"));
        Picture(Path.Combine(_in, "a2.tif"));
        var settings = Settings();
        settings.Sorting = SortMode.SortedByName;
        settings.TimeLock = 600000;
        Assert.Equal(new[] { "in: a1" }, Run(settings));
    }

    [Fact]
    public void MultipageTiffIsSplitIntoPagesOfOneDocument()
    {
        Picture(Path.Combine(_in, "scan.tif"), 4);
        Picture(Path.Combine(_in, "single.tif"));
        var settings = Settings();
        settings.Sorting = SortMode.SortedByName;
        Assert.Equal(new[] { "scan: scan_tiff_page1 scan_tiff_page2 scan_tiff_page3 scan_tiff_page4", "in: single" }, Run(settings));

        settings.SetOption("TIFFSkipLast", "1");
        settings.SetOption("TIFFPages", "Odd");
        Assert.Equal(new[] { "scan: scan_tiff_page1 scan_tiff_page3", "in: single" }, Run(settings));
    }

    // A bitonal TIFF is split into bitonal pages, which read as bitonal: InputStorage takes them by image type.
    [Fact]
    public void TiffPagesKeepTheirDepth()
    {
        var converter = new TIFFConverter { Filename = Picture(Path.Combine(_in, "scan.tif"), 2) };
        converter.ConvertTIFF(2, Path.Combine(_dir, "page"));
        Assert.Equal(ImageType.Bitonal, new IPSxCore.Image(Path.Combine(_dir, "page2.tif")).ImageType);
    }

    // Folders are taken by name, as Windows lists them, whatever order the file system keeps.
    [Fact]
    public void FoldersAreTakenByName()
    {
        Picture(Path.Combine(_in, "d2", "q.tif"));
        Picture(Path.Combine(_in, "d1", "p.tif"));
        var settings = Settings();
        settings.IsRecursing = true;
        Assert.Equal(new[] { "d1: p", "d2: q" }, Run(settings).Take(2));
    }

    // The PDF tool (Pdf.exe) and the office libraries stop at their licence checks; the input reports the file it
    // could not read, or with SkipInvalidImages goes on without it.
    [Fact]
    public void PdfAndOfficeFilesStopAtTheLicenceChecks()
    {
        File.WriteAllText(Path.Combine(_in, "form.pdf"), "%PDF-1.4");
        var error = Assert.Throws<UserException>(() => Run(Settings("*.pdf")));
        Assert.Contains("ErrExtractPDF", error.Message);

        SystemVariables.SkipInvalidImages = true;
        Picture(Path.Combine(_in, "z.png"));
        Assert.Equal(new[] { "-: z" }, Run(Settings("*.pdf;*.png")).Where(d => d != "in: ").ToArray());

        SystemVariables.SkipInvalidImages = false;
        SystemVariables.ImportOffice = true;
        File.WriteAllText(Path.Combine(_in, "letter.docx"), "");
        error = Assert.Throws<UserException>(() => Run(Settings("*.docx")));
        Assert.Contains("Cannot find license", error.Message);
    }

    [Fact]
    public void HotFolderTakesIdleFilesAndWaitsForTheSignal()
    {
        var signal = Directory.CreateDirectory(Path.Combine(_dir, "signal")).FullName;
        Picture(Path.Combine(_in, "job1", "a.tif"));
        Picture(Path.Combine(_in, "job2", "b.tif"), fresh: true);
        var settings = Settings();
        settings.Signal.Expression = "\"" + signal + "\"";
        Assert.False(settings.HasFilesReady());

        File.WriteAllText(Path.Combine(signal, "job2"), "");
        Assert.False(settings.HasFilesReady());
        File.SetLastWriteTime(Path.Combine(_in, "job2", "b.tif"), DateTime.Now.AddMinutes(-1));
        Assert.True(settings.HasFilesReady());
        Assert.Equal(new[] { "job2: b" }, Run(settings));
        Assert.False(File.Exists(Path.Combine(signal, "job2")));
    }

    // A copy of the settings keeps the signal folder and the bitonal flag.
    [Fact]
    public void ACopyOfTheSettingsKeepsTheSignalFolder()
    {
        var signal = Directory.CreateDirectory(Path.Combine(_dir, "signal")).FullName;
        Picture(Path.Combine(_in, "job1", "a.tif"));
        Picture(Path.Combine(_in, "job2", "b.tif"));
        File.WriteAllText(Path.Combine(signal, "job2"), "");
        var settings = Settings();
        settings.Signal.Expression = "\"" + signal + "\"";
        settings.Bitonal = true;
        var copy = (InputFileSettings)settings.Clone();
        Assert.True(copy.Bitonal);
        Assert.Equal(new[] { "job2: b" }, Run(copy));
    }

    // The project keeps the PDF password encrypted, as it keeps the login password, and reads it back as it was set.
    [Fact]
    public void ThePdfPasswordIsSavedEncryptedAndReadBack()
    {
        var inputs = new SettingsCollection("Inputs", null);
        var settings = (InputFileSettings)inputs.AddPlugin("InputFile", Guid.NewGuid());
        settings.PDFConverter.Password = "pdf-secret";
        var text = new StringWriter();
        using (var xml = System.Xml.XmlWriter.Create(text))
            inputs.Write(xml);
        Assert.DoesNotContain("pdf-secret", text.ToString());
        var read = new SettingsCollection("Inputs", null);
        using (var xml = System.Xml.XmlReader.Create(new StringReader(text.ToString())))
        {
            xml.MoveToContent();
            read.Read(xml);
        }
        Assert.Equal("pdf-secret", ((InputFileSettings)Assert.Single(read)).PDFConverter.Password);
    }

    // A bare star in a hot folder finds files of any extension ready.
    [Fact]
    public void ABareStarFindsFilesReady()
    {
        Picture(Path.Combine(_in, "a.tif"));
        Assert.True(Settings("*").HasFilesReady());
    }

    // In a watched folder each file is taken once it is idle; the next runs take only what arrived since.
    [Fact]
    public void WatchedFolderTakesEachFileOnce()
    {
        GlobalContext.IsWatchedFolder = true;
        Picture(Path.Combine(_in, "old.tif"));
        var fresh = Picture(Path.Combine(_in, "fresh.tif"), fresh: true);
        var settings = Settings();
        settings.Sorting = SortMode.SortedByName;
        Assert.Equal(new[] { "in: old" }, Run(settings));

        File.SetLastWriteTime(fresh, DateTime.Now.AddHours(-1));
        Picture(Path.Combine(_in, "late.tif"));
        Assert.Equal(new[] { "in: fresh late" }, Run(settings));
        Assert.Empty(Run(settings));

        // A file a run took is not taken by another, until the service clears the markers of runs that died.
        Picture(Path.Combine(_in, "crash.tif"));
        var (plugin, context) = Begin(settings);
        plugin.Run(context);
        Assert.Empty(Run(settings));
        WatchedFileUtils.CheckIndexFile();
        Assert.Equal(new[] { "in: crash" }, Run(settings));
    }

    [Fact]
    public void MailFoldersAreReadWithTheirVariables()
    {
        Directory.CreateDirectory(Path.Combine(_in, "signal"));
        File.WriteAllText(Path.Combine(_in, "signal", "M1.converted"), "");
        File.WriteAllText(Path.Combine(_in, "signal", "M2.converted"), "");
        File.WriteAllText(Path.Combine(_in, "signal", "M2.scanned"), "");
        var data = Path.Combine(_in, "data", "M1");
        Picture(Path.Combine(data, "MailBody.tif"));
        Picture(Path.Combine(data, "invoice.png"));
        Picture(Path.Combine(_in, "data", "M2", "MailBody.tif"));
        File.WriteAllLines(Path.Combine(data, "Mail.ind.xml"), new[] { "<Mail>", " <Subject>Invoice 7</Subject>",
            " <From>", "  <MailAddress>a@example.com</MailAddress>", "  <DisplayName>Ann</DisplayName>", " </From>",
            " <To>", "  <MailAddress>b@example.com</MailAddress>", "  <MailAddress>c@example.com</MailAddress>", " </To>", "</Mail>" });
        var settings = Settings();
        settings.Mail = true;
        settings.MailBody = true;
        var global = new GlobalContext();
        Assert.Equal(new[] { "-: MailBody", "-: invoice" }, Run(settings, global));
        Assert.Equal("Invoice 7", global.Variables["Mail.Subject"]);
        Assert.Equal("Ann", global.Variables["Mail.From.DisplayNames"]);
        Assert.Equal("b@example.com;c@example.com", global.Variables["Mail.To"]);
        Assert.Equal(data, global.Variables["Mail.Path"]);
        Assert.True(File.Exists(Path.Combine(_in, "signal", "M1.scanned")));
        Assert.Empty(Run(settings));
    }

    // A mail index written without whitespace between its elements is read whole; Mail.Name is the mail folder's name.
    [Fact]
    public void MailIndexWithoutWhitespaceIsReadWhole()
    {
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(_in, "signal")).FullName, "M1.converted"), "");
        var data = Path.Combine(_in, "data", "M1");
        Picture(Path.Combine(data, "MailBody.tif"));
        File.WriteAllText(Path.Combine(data, "Mail.ind.xml"), "<Mail><Subject>Invoice 7</Subject><Date>2024-05-02</Date>" +
            "<To><MailAddress>b@example.com</MailAddress><MailAddress>c@example.com</MailAddress></To></Mail>");
        var settings = Settings();
        settings.Mail = true;
        settings.MailBody = true;
        var global = new GlobalContext();
        Run(settings, global);
        Assert.Equal("2024-05-02", global.Variables["Mail.Date"]);
        Assert.Equal("b@example.com;c@example.com", global.Variables["Mail.To"]);
        Assert.Equal("M1", global.Variables["Mail.Name"]);
    }

    [Fact]
    public void ImportedFilesAreBackedUpOrDeletedAfterTheRun()
    {
        var backup = Path.Combine(_dir, "backup");
        Picture(Path.Combine(_in, "a.tif"));
        Picture(Path.Combine(_in, "sub", "b.tif"));
        Picture(Path.Combine(backup, "a.tif"));
        var settings = Settings();
        settings.IsRecursing = true;
        settings.Backup.Expression = "\"" + backup + "\"";
        Run(settings);
        Assert.True(File.Exists(Path.Combine(backup, "a_1.tif")));
        Assert.True(File.Exists(Path.Combine(backup, "sub", "b.tif")));
        Assert.True(File.Exists(Path.Combine(_in, "a.tif")));

        settings.Backup.Expression = "";
        settings.DeleteAfter = true;
        Run(settings);
        Assert.Empty(Directory.GetFiles(_in, "*", SearchOption.AllDirectories));
    }

    // A backup folder that can't be made stops the deletion: the files stay where they were.
    [Fact]
    public void FilesAreNotDeletedWhenTheBackupFolderCannotBeMade()
    {
        Picture(Path.Combine(_in, "a.tif"));
        File.WriteAllText(Path.Combine(_dir, "file"), "");
        var settings = Settings();
        settings.Backup.Expression = "\"" + Path.Combine(_dir, "file", "backup") + "\"";
        settings.DeleteAfter = true;
        Assert.ThrowsAny<IOException>(() => Run(settings));
        Assert.True(File.Exists(Path.Combine(_in, "a.tif")));
    }

    // An unreadable file of a mail folder is reported by the service's error mail (023's EmailService, to the SMTP
    // stand-in on 127.0.0.1), then the run stops on it.
    [Fact]
    public void UnreadableMailFileIsReportedByMail()
    {
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(_in, "signal")).FullName, "M1.converted"), "");
        File.WriteAllText(Path.Combine(Directory.CreateDirectory(Path.Combine(_in, "data", "M1")).FullName, "MailBody.tif"), "no image");
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SmtpServer.exe"), mails = Path.Combine(_dir, "mails");
        var server = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {port} \"{mails}\" --user alerts@example.com:secret") { UseShellExecute = false, RedirectStandardOutput = true });
        string settingsFolder = Path.GetDirectoryName(ManagedProjectServiceSettings.ServiceSettingsPath);
        bool madeFolder = !Directory.Exists(settingsFolder);
        try
        {
            Assert.Contains("listening", server.StandardOutput.ReadLine());
            Directory.CreateDirectory(settingsFolder);
            // As the service starts: the licence (none granted) goes into the mail's system information.
            Safenet2.Create(null);
            var service = ManagedProjectServiceSettings.Settings;
            service.EmailService.To = "admin@example.com";
            service.EmailService.SmtpClient.Host = "127.0.0.1";
            service.EmailService.SmtpClient.Port = port;
            service.EmailService.SmtpClient.Username = "alerts@example.com";
            service.EmailService.SmtpClient.Password = "secret";
            service.EmailOnError = true;
            var settings = Settings();
            settings.Mail = true;
            settings.MailBody = true;

            var error = Assert.Throws<UserException>(() => Run(settings));
            var mail = File.ReadAllText(Assert.Single(Directory.GetFiles(mails, "*.eml")));
            Assert.Contains("Subject: Input file Warning", mail);
            Assert.Contains("To: admin@example.com", mail);
            Assert.Contains("ErrExtractTiff", error.Message);
        }
        finally
        {
            server.Kill();
            ManagedProjectServiceSettings.Settings.EmailOnError = false;
            if (madeFolder)
                Directory.Delete(settingsFolder, true);
        }
    }

    // InputStorage reads a stored batch again: per page the images of the type asked, deleted pages left out.
    [Fact]
    public void StoredBatchIsReplayedByImageType()
    {
        var batch = new Node(ItemType.Root, "Root").Add(Folder.Create(null, ItemType.Batch, false));
        foreach (var name in new[] { "D1", "D2" })
        {
            var document = batch.Add(Folder.Create(batch, ItemType.Document, true));
            document.Name = name;
            foreach (var page in new[] { "1", "2" })
            {
                var node = document.Add(new Page(name + page), ItemType.Page, name + page);
                node.Add(new Node(new IPSxCore.Image { Name = name + page + "c" }) { ImageType = ImageType.Color });
                node.Add(new Node(new IPSxCore.Image { Name = name + page + "b" }) { ImageType = ImageType.Bitonal });
            }
        }
        batch.Children[1].Children[0].IsDeleted = true;
        var global = new GlobalContext { Folder = (Folder)batch.Item, IsReadingStorage = true };
        global.Variables["Page.DCount"] = 3;
        global.Variables["Page.DIndex"] = 2;
        var settings = PluginManager.CreateSettings("InputStorage");
        Assert.True(settings.SetOption("imageType", "Color"));

        Run(settings, global);
        Assert.Equal(new[] { "D11c", "D12c", "D22c" }, _handed);
        Assert.Equal(Path.Combine(batch.Name, "D2"), global.Variables["Document.Path"]);
        Assert.Equal(1, global.Summary.ManuallyDeletedPages);
        Assert.Equal(3, global.Variables["Page.DCount"]);
        Assert.Equal(2, global.Variables["Page.DIndex"]);
        Assert.False(global.IsReadingStorage);

        _handed.Clear();
        global.IsReadingStorage = true;
        settings.SetOption("imageType", "All");
        Run(settings, global);
        Assert.Equal(new[] { "D11c", "D11b", "D12c", "D12b", "D22c", "D22b" }, _handed);
    }

    // Each stored document and separator read publishes its one-based place in the batch as Document.Index.
    [Fact]
    public void EachStoredDocumentPublishesItsIndex()
    {
        var batch = new Node(ItemType.Root, "Root").Add(Folder.Create(null, ItemType.Batch, false));
        foreach (var name in new[] { "D1", "D2" })
            batch.Add(Folder.Create(batch, ItemType.Document, true)).Add(new Page(name), ItemType.Page, name)
                .Add(new Node(new IPSxCore.Image { Name = name + "c" }) { ImageType = ImageType.Color });
        batch.Add(Folder.Create(batch, ItemType.Separator, false));
        batch.Add(new Page("S"), ItemType.Page, "S").Add(new Node(new IPSxCore.Image { Name = "Sc" }) { ImageType = ImageType.Color });
        var global = new GlobalContext { Folder = (Folder)batch.Item, IsReadingStorage = true };
        var (plugin, context) = Begin(PluginManager.CreateSettings("InputStorage"), global);
        var indexes = new List<string>();
        for (int i = 0; context.Stream.Status != StreamContext.StatusStop && i < 10; i++)
        {
            plugin.Run(context);
            if (context.Stream.Status != StreamContext.StatusStop)
                indexes.Add(global.Image.Name + " " + (global.Variables.TryGetValue("Document.Index", out var index) ? index : null));
        }
        plugin.Free(context);
        Assert.Equal(new[] { "D1c 1", "D2c 2", "Sc 3" }, indexes);
    }

    // With all image types, a normal pass leaves a deleted image out.
    [Fact]
    public void ADeletedImageIsNotReplayed()
    {
        var batch = new Node(ItemType.Root, "Root").Add(Folder.Create(null, ItemType.Batch, false));
        var page = batch.Add(Folder.Create(batch, ItemType.Document, true)).Add(new Page("P1"), ItemType.Page, "P1");
        page.Add(new Node(new IPSxCore.Image { Name = "P1c" }) { ImageType = ImageType.Color });
        page.Add(new Node(new IPSxCore.Image { Name = "P1b" }) { ImageType = ImageType.Bitonal }).IsDeleted = true;
        var settings = PluginManager.CreateSettings("InputStorage");
        Assert.True(settings.SetOption("imageType", "All"));
        Run(settings, new GlobalContext { Folder = (Folder)batch.Item, IsReadingStorage = true });
        Assert.Equal(new[] { "P1c" }, _handed);
    }
}
