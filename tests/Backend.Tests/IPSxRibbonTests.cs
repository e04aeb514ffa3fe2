using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CyvaTixApi;
using DraneTia;
using IPSxCore;
using RenvaVel;
using Xunit;

// 047 (IPSxRibbon.exe) is a WPF window and does not load under Mono; what it rests on does: the
// scanner input as the window registers it (008's InputScanFactory on the scanner bridge, its
// library's stand-in beside the tests) run through the scan flow the window runs, and the
// filters of its page list.
public class IPSxRibbonTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "ipsxribbon-" + Guid.NewGuid().ToString("N"));

    public IPSxRibbonTests() => Directory.CreateDirectory(_dir);

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void ScanningTakesTheFeedersSheetsAsPagesDuplexOnesAsRears()
    {
        var feeder = Directory.CreateDirectory(Path.Combine(_dir, "feeder")).FullName;
        foreach (var name in new[] { "b.png", "a.png", "c.png", "notes.txt" })
        {
            if (name.EndsWith(".txt")) { File.WriteAllText(Path.Combine(feeder, name), ""); continue; }
            using (var bitmap = new Bitmap(20, 30)) bitmap.Save(Path.Combine(feeder, name));
        }
        var library = typeof(DraneTia.Input.Scan.Scanner).Assembly.Location;
        var factory = new InputScanFactory(library);
        var settings = (InputScanSettings)factory.CreateSettings();
        settings.ScannerCode = feeder;
        settings.Duplex = true;
        var flow = new ScanFlow(settings);
        var batch = new Node(new Folder(ItemType.Batch, "B1"));

        Assert.True(flow.IsInputScan);
        Assert.Equal("InputScan", factory.Name);
        Assert.True(flow.Begin(batch));
        flow.Prepare(null, batch, null, false, false, ScanOperation.Scanning);
        while (flow.IsScanning)
            flow.RunOnce();
        flow.End();
        flow.Free(false);

        var pages = batch.EnumerateChildren.Where(n => n.Type == ItemType.Page).ToList();
        Assert.Equal(2, pages.Count);
        Assert.Equal(new[] { true, false }, pages[0].Children.Select(c => c.IsFront));
        Assert.Single(pages[1].Children);
        Assert.Equal(new[] { "notes.txt" }, Directory.GetFiles(feeder).Select(Path.GetFileName));
    }

    // The window's scan (MainWindow.Scanning.cs Scan; MainWindow.cs Scanning, PostScanning): the
    // scanning flow scans into a hidden batch on one thread, the post-scanning flow takes its
    // images in order on another into the user's batch and runs the project's operations on them.
    [Fact]
    public void TheWindowsTwoThreadScanPutsTheSheetsInOrderIntoTheUsersBatchWithTheOperationsRun()
    {
        var batch = new Node(new Folder(ItemType.Batch, "B1"));
        var postScanning = ScanTwoThreads(batch, batch, ScanMode.Append.Mode, 3);

        var images = batch.Children.Select(p => (IPSxCore.Image)Assert.Single(p.Children).Item).ToList();
        Assert.Equal(new[] { 10, 20, 30 }, images.Select(i => i.Width));
        Assert.All(images, i => Assert.Equal(90, i.Orientation));
        Assert.All(images, i => Assert.StartsWith(Path.Combine(_dir, "cache"), i.PathOnDisk));
        Assert.Equal((3, 3), (postScanning.Summary.ScannedPages, postScanning.Summary.PageCount));
    }

    // Scanning before a page (the window's insert point, its selected item): the pages go before it,
    // each is told as added when it is (the window shows it then), and the summary keeps them for the
    // auto-learning wizard (which reads their colour).
    [Fact]
    public void AScanBeforeAPagePutsItsPagesThereTellsEachAsAddedAndKeepsThemForLearning()
    {
        var batch = new Node(new Folder(ItemType.Batch, "B1"));
        var point = batch.Add(new Page("p1"), ItemType.Page, "p1");
        var added = new System.Collections.Generic.List<Node>();
        NodeEventHandler listener = (s, e) => { if (e.Event == NodeEvent.Added && e.Node.RealParent == batch) added.Add(e.Node); };
        Node.NodeEventHandler += listener;
        DataFlow postScanning;
        try { postScanning = ScanTwoThreads(batch, point, ScanOperation.InsertBefore, 2); }
        finally { Node.NodeEventHandler -= listener; }

        var scanned = batch.Children.Take(2).ToList();
        Assert.Equal(new[] { 10, 20, 0 }, batch.Children.Select(p => (p.Children.FirstOrDefault()?.Item as IPSxCore.Image)?.Width ?? 0));
        Assert.Equal(scanned, added);
        Assert.Equal(scanned, postScanning.Summary.Pages.Select(p => p.Node));
        Assert.All(postScanning.Summary.Pages, p => Assert.True(p.IsColor));
    }

    // The scan menu's Attach (MainWindow.Scanning.cs Scan(true, false)): the pages it adds to a stored
    // batch are attached (the list's Attached filter, Page.IsAttached); the pages already there are not.
    // A Bates step "except attached" (the wizard's !Page.IsAttached) stamps only those scanned before.
    [Fact]
    public void AnAttachScanMarksTheNewPagesAttached()
    {
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var (counter, stack) = DraneTiaBatesTests.Bates(0, 0);
        stack.EnabledSteps.Single().Condition.Expression = "!Page.IsAttached";
        var batch = new Node(new Folder(ItemType.Batch, "B1"));
        ScanTwoThreads(batch, batch, ScanMode.Append.Mode, 1, false, counter, stack);
        ScanTwoThreads(batch, batch, ScanMode.Append.Mode, 2, true, counter, stack);

        Assert.Equal(new[] { false, true, true }, batch.Children.Select(p => p.Item.IsAttached));
        // The sheets are blank (transparent): a stamp's pixels are not.
        Assert.Equal(new[] { true, false, false }, batch.Children.Select(p =>
        {
            using (var image = new Bitmap(((IPSxCore.Image)p.Children[0].Item).PathOnDisk))
                return Enumerable.Range(0, image.Width * image.Height).Any(i => image.GetPixel(i % image.Width, i / image.Width).A > 0);
        }));
    }

    // Sheets of 40 x 10, 20, ... pixels scanned on the window's two threads into output at the insert
    // point (attaching them when attaching), in a capture session of its own (ended after), with the
    // operations after the project's turn; the post-scanning flow is returned.
    private DataFlow ScanTwoThreads(Node output, Node insertPoint, ScanOperation mode, int sheets, bool attaching = false, params Settings[] operations)
    {
        var feeder = Directory.CreateDirectory(Path.Combine(_dir, "feeder")).FullName;
        for (var i = 1; i <= sheets; i++)
            using (var bitmap = new Bitmap(40, 10 * i)) bitmap.Save(Path.Combine(feeder, "sheet" + i + ".png"));
        var settings = (InputScanSettings)new InputScanFactory(typeof(DraneTia.Input.Scan.Scanner).Assembly.Location).CreateSettings();
        settings.ScannerCode = feeder;
        PluginManager.AddFactory(new IPSxRibbonOperationStackTests.TurnFactory(), null, true);
        var project = new Project { InputType = new InputType("InputScan", "Scanner", "Scanner") { Settings = settings } };
        project.Operations.AddPlugin("RibbonTurn", Guid.NewGuid());
        foreach (var operation in operations)
            project.Operations.Add(operation);
        SystemVariables.CacheDirectory = Path.Combine(_dir, "cache");
        SystemVariables.IsMultiThreadFlow = true;
        try
        {
            Assert.True(project.GenerateDataFlow());
            var postScanning = project.PostScanning.First();
            Node.NewScanningContext();
            GlobalContext.Instance.OrderedScanTasks = new OrderedTasks<IPSxCore.Image>(SystemVariables.Threads, CancellationToken.None);
            var stealth = new Batch("Stealth", true);
            stealth.Node.Add(new Document("Stealth", true), singleMode: false);

            var scan = Task.Run(() =>
            {
                try { Run(project.ScanningFlow, stealth.Node.Children[0], stealth.Node.Children[0]); }
                finally { GlobalContext.Instance.OrderedScanTasks.CompleteAdding(); }
            });
            Run(postScanning, output, insertPoint);
            scan.Wait();
            return postScanning;
        }
        finally
        {
            Node.StopScanningContext(Node.CurrentScanningContext);
            SystemVariables.IsMultiThreadFlow = false;
            SystemVariables.CacheDirectory = null;
        }

        void Run(DataFlow flow, Node into, Node at)
        {
            Assert.True(flow.Begin(into));
            flow.Prepare(null, into, at, false, attaching, mode);
            while (flow.IsScanning)
                flow.RunOnce();
            flow.End();
            flow.FreeContext(false);
        }
    }

    [Fact]
    public void TheScanFlowsEnabledSettingsAreWrittenEncryptedAndReadBack()
    {
        // Registered under the ISIS scanner's name, which no project's default inputs look for.
        var factory = new InputScanIsisFactory(typeof(DraneTia.Input.Scan.Scanner).Assembly.Location);
        PluginManager.AddFactory(factory, null, true);
        var chosen = (InputScanSettings)factory.CreateSettings();
        chosen.ScannerCode = "Front desk";
        var other = factory.CreateSettings();
        other.IsDisabled = true;
        var flow = new ScanFlow(chosen);
        flow.Steps.Add(other);
        var file = Path.Combine(_dir, "project.scan");

        flow.SaveSettings(file, encrypt: true, saveOnlyEnabled: true);
        Assert.DoesNotContain("Front desk", File.ReadAllText(file));
        Assert.True(flow.LoadSettings(file));

        var read = Assert.IsType<InputScanSettings>(Assert.Single(flow.Steps));
        Assert.Equal("Front desk", read.ScannerCode);
        Assert.Same(read, flow.Find(chosen.Guid));
    }

    [Fact]
    public void ANamedScannerIsAFolderUnderScannersAndAMissingOneIsRefused()
    {
        var library = typeof(DraneTia.Input.Scan.Scanner).Assembly.Location;
        var scanners = Path.Combine(Path.GetDirectoryName(library), "Scanners");
        Directory.CreateDirectory(Path.Combine(scanners, "Front desk"));
        try
        {
            var factory = new InputScanFactory(library);
            Assert.Contains("Front desk", factory.GetSources());
            var settings = (InputScanSettings)factory.CreateSettings();
            settings.ScannerCode = "Front desk";
            var flow = new ScanFlow(settings);
            var batch = new Node(new Folder(ItemType.Batch, "B1"));
            Assert.True(flow.Begin(batch));
            settings.ScannerCode = "Back office";
            Assert.Throws<IPSxCore.Exceptions.ScannerException>(() => new ScanFlow(settings).Begin(batch));
        }
        finally
        {
            Directory.Delete(scanners, true);
        }
    }

    [Fact]
    public void ThePageListShowsDeletedAttachedOrAllButDeletedPages()
    {
        var document = new Node(new Document("D1"));
        var kept = document.Add(new Page("p1"), ItemType.Page, "p1");
        var deleted = document.Add(new Page("p2"), ItemType.Page, "p2");
        var attached = document.Add(new Page("p3"), ItemType.Page, "p3");
        deleted.IsDeleted = true;
        attached.Item.IsAttached = true;

        Assert.Equal(new[] { "p2" }, Shown(PageFilter.DELETE));
        Assert.Equal(new[] { "p3" }, Shown(PageFilter.Added));
        Assert.Equal(new[] { "p1", "p3" }, Shown(PageFilter.HideDeleted));
        Assert.Equal(3, Shown(PageFilter.NONE).Length);

        string[] Shown(PageFilter filter) => document.Children.Where(p => Node.IsVisibleBasedFilter(p.Item, filter)).Select(p => p.Name).ToArray();
    }

    [Fact]
    public void SplitAndMergeAreUndoneAndRedone()
    {
        var batch = new Node(new Folder(ItemType.Batch, "B1"));
        var document = batch.Add(new Document("D1"), ItemType.Document, "D1");
        foreach (var name in new[] { "p1", "p2", "p3" })
            document.Add(new Page(name), ItemType.Page, name);

        var split = new SplitChange(document.Children[1]);
        Assert.Equal(new[] { "p2", "p3" }, split.Target.Children.Select(p => p.Name));
        Assert.Equal(2, batch.Children.Count);
        split.Undo();
        Assert.Equal(new[] { "p1", "p2", "p3" }, Assert.Single(batch.Children).Children.Select(p => p.Name));
        split.Redo();
        Assert.Equal(new[] { "p1" }, document.Children.Select(p => p.Name));

        var merge = new MergeChange(split.Target, MergeChangeType.Previous);
        Assert.Same(document, merge.Target);
        Assert.Equal(new[] { "p1", "p2", "p3" }, Assert.Single(batch.Children).Children.Select(p => p.Name));
        merge.Undo();
        Assert.Equal(2, batch.Children.Count);
    }

    [Fact]
    public void TheAutomaticOrdersInterleaveFrontsAndRears()
    {
        Assert.Equal(new[] { 0, 2, 1, 3 }, ReorderSettings.BuildAutoSequence(4, false, ReorderAutoModeEnum.Sequential));
        Assert.Equal(new[] { 0, 3, 1, 2 }, ReorderSettings.BuildAutoSequence(4, false, ReorderAutoModeEnum.Reversed));
        Assert.Equal(new[] { 2, 1, 0 }, ReorderSettings.BuildAutoSequence(3, false, ReorderAutoModeEnum.PickUp));
        Assert.False(ReorderSettings.IsAutoSequenceable(3, ReorderAutoModeEnum.Sequential));
    }
}

// The window's "applyOperationStack": each page's image goes through the stack's
// enabled steps in turn, each step's plug-in run on it as a flow runs its steps.
public class IPSxRibbonOperationStackTests : IDisposable
{
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "ipsxribbon-" + Guid.NewGuid().ToString("N"));

    public IPSxRibbonOperationStackTests() => Directory.CreateDirectory(_dir);

    public void Dispose() => Directory.Delete(_dir, true);

    [Fact]
    public void TheOperationStackRunsItsEnabledStepsOnTheImageInTurn()
    {
        PluginManager.AddFactory(new TurnFactory(), null, true);
        Settings stack = new DraneTia.ImageProcessingFactory().CreateSettings();
        var steps = ((DraneTia.OperationStackSettings)stack).Stack;
        steps.Add("RibbonTurn");
        steps.Add("RibbonTurn").Settings.IsDisabled = true;
        steps.Add("RibbonTurn");
        var file = Path.Combine(_dir, "page.png");
        using (var bitmap = new Bitmap(20, 30)) bitmap.Save(file);
        var image = new IPSxCore.Image(file);
        var dest = file;

        stack.Apply(image, ref dest);

        Assert.Equal(180, image.Orientation);
        Assert.Equal(image.PathOnDisk, dest);
    }

    internal class TurnFactory : PluginFactory
    {
        public TurnFactory() => Description = new PluginDescription("Operation", "RibbonTurn", "", 1);
        public override Plugin CreateInstance(IService service) => new Turn(this);
        public override Settings CreateSettings() => new Settings(this);
        public override System.Windows.Controls.Control CreateUserInterface(Settings settings, object parameter = null) => null;
    }

    private class Turn : Plugin
    {
        private readonly PluginFactory factory;
        public Turn(PluginFactory factory) => this.factory = factory;
        public override PluginFactory Factory => factory;
        public override IPluginContext Begin(Settings settings) => new Context(settings);
        public override void Run(IPluginContext context) => context.Stream.Global.Image.Rotate(90);
        private class Context : IPluginContext { public Context(Settings settings) : base(settings) { } }
    }
}

// The window's batch model (Batch, RootFolder) on the core's nodes.
public class IPSxRibbonBatchTests
{
    [Fact]
    public void ASortingRescanMovesTheBatchsPagesIntoANewBatchUnderANewRoot()
    {
        var batch = (Batch)Folder.Create(null, ItemType.Batch, false).Item;
        var page = batch.Node.Add(new Page("p1"), ItemType.Page, "p1");
        Assert.Same(batch, page.GetBatch());

        var root = new RootFolder(".", false).Node;
        root.Add(new Batch(batch.Name, false)).AdoptChildren(batch.Node);

        Assert.Empty(batch.Node.Children);
        Assert.NotSame(batch, page.GetBatch());
        Assert.Equal(batch.Name, page.GetBatch().Name);
        Assert.Same(root, page.GetBatch().Node.Parent);
    }
}

// 047's background refresh: StopDataUpdate cancels the repository read in progress,
// StartDataUpdate lets the next one run.
public class IPSxRibbonRefreshTests
{
    [Fact]
    public void TheRefreshsBatchReadEndsOnCancelAndRunsAgainAfterInitCancel()
    {
        var dir = Path.Combine(Path.GetTempPath(), "ipsxribbon-" + Guid.NewGuid().ToString("N"));
        try
        {
            var manager = ProjectManager.Load(dir, null, false);
            manager.Cancel();
            Assert.Throws<OperationCanceledException>(() => manager.LoadBatch(Guid.NewGuid(), Guid.NewGuid()));
            manager.InitCancel();
            Assert.Null(manager.LoadBatch(Guid.NewGuid(), Guid.NewGuid()));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}

// 047's start (App.Login, before the window is made): on a fresh data folder, in a domain of its own where the local
// service opens the repository anew, the files the install ships and the user settings' automatic logon, as App.Main
// logs in; the project the window creates and opens.
public class IPSxRibbonStartTests : IClassFixture<CyvaTixApiFixture>
{
    readonly CyvaTixApiFixture fixture;

    public IPSxRibbonStartTests(CyvaTixApiFixture fixture) => this.fixture = fixture;

    /// <summary>Logs in as App.Main does on a fresh data folder, in a new domain, then runs the check there.</summary>
    AppDomain Start(CrossAppDomainDelegate check)
    {
        var domain = AppDomain.CreateDomain("start", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
        domain.SetData("data", Path.Combine(fixture.Dir, Guid.NewGuid().ToString("N")));
        domain.DoCallBack(() =>
        {
            SystemVariables.SetDataDir((string)AppDomain.CurrentDomain.GetData("data"));
            // The program's folder in the machine-wide data folder is one of the test's (an absolute root names it).
            SystemVariables.AppRootDir = AppDomain.CurrentDomain.GetData("data") + "-shared";
            Assert.True(IPSxRibbon.App.Login());
        });
        domain.DoCallBack(check);
        return domain;
    }

    [Fact]
    public void CreateStartsFromTheDefaultTemplateTheInstallShips()
    {
        // Create (no templates list) makes the project from <data>/Templates/Default as OnCreateProjectFrom does, the window's
        // plug-ins loaded (and the scanner on the bridge library beside it, as the window adds it). The create wizard's first
        // page offers the inputs of the sources file the start put into the machine-wide data folder; named, Folders chosen
        // and left forward, the folder input's page follows it once, then the separation pages, the output page and the
        // summary. Left forward with a format and the folder, the output page goes on to the summary, which holds them;
        // finished, the project is saved with them and the folder input at System.InputDirectory, and handed to the repository
        // as the window saves it; 007 captures the files put in its Input folder. The add-input page offers the same inputs,
        // Next off until one is chosen; Folders chosen, its Next (again after Back) puts the folder input's page after it once,
        // and Finish there returns the input with what that page set.
        var domain = Start(() =>
        {
            PluginManager.LoadAll();
            string scanner = Path.Combine(SystemVariables.GetApplicationDir(), "DraneTia.Input.Scan.dll");
            PluginManager.AddFactory(new InputScanFactory(scanner), scanner, true);
            PluginManager.AddFactory(new FolderPageFactory(), null, true);
            var template = new Project(null, true) { FilePath = Path.Combine(SystemVariables.UserDataDir, "Templates", "Default", "project.ipsx") };
            template.Load(true);
            var project = new Project(null, true);
            project.LoadFrom(template.FilePath);
            // Its flow sets the wizard up and makes its first page (which adds the summary's items), then stops at its separation
            // pages, whose boxes need WPF: its pages are laid as it lays them (the first made again: the one it made is in no
            // list), pages without control standing in for those it can't make here.
            var wizard = IPSxConsoleTests.ViewlessWizard();
            Record.Exception(() => IPSxDesigner.WizardFlows.CreateProject(wizard, project, 640, 480, null));
            var first = new IPSxDesigner.CreateProjectControl(wizard);
            var output = new IPSxDesigner.CreateProjectOutputControl(wizard);
            foreach (var control in new WizardPageControl[] { first, null, null, output, null })
                wizard.Pages.Add(new IPSxDesigner.WizardPage(control, ""));
            var summary = wizard.Pages.Last();
            void Show(WizardPageControl page) => typeof(IPSxDesigner.WizardControl).GetField("_step", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(wizard, wizard.Pages.IndexOf(wizard.Pages.Single(p => p.Control == page)));
            System.Windows.Controls.Primitives.Selector List(object page, string name) =>
                (System.Windows.Controls.Primitives.Selector)page.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(page);
            // The name typed; the input list filled by its binding, Folders chosen, which its binding makes the project's input.
            Show(first);
            first.DisplayName = "Created";
            List(first, "cbxInputs").ItemsSource = first.InputTypes;
            project.InputType = first.InputTypes.Single(i => i.Name == "Folders");
            List(first, "cbxInputs").SelectedItem = project.InputType;
            bool left = first.Validate() && first.Next() && first.Save(null, out _);
            // The folder page's Folders box unticked: the input reads its folder.
            ((InputFileSettings)wizard.Settings).IsInteractive = false;
            string pages = string.Join(",", wizard.Pages.Select(p => p.Name ?? (p.Control == output ? "output" : "")));
            Show(output);
            List(output, "cbxFormats").SelectedItem = output.Formats.Single(f => f.Id == "pdf");
            List(output, "lstDestinations").SelectedItem = output.Destinations.Single(d => d.Id == "folder");
            left &= output.Validate() && output.Next() && output.Save(null, out _);
            project.FilePath = Path.Combine(SystemVariables.GetProjectDir(), project.DisplayName, "project.ipsx");
            project.Save(null, null, false, false);
            AppDomain.CurrentDomain.SetData("project", ManagedProjectServiceFacade.ExportToService(project, null).Id.ToString());
            var saved = new Project(null, true) { FilePath = project.FilePath };
            saved.Load(true);
            var type = saved.OutputTypes.Single();
            // The designer's add-input wizard, as its flow makes it: Next asked before and after Folders is chosen, then left
            // forward twice (Back between). On the folder page its Files box unticked, Finish leaves it and closes.
            var adding = IPSxConsoleTests.ViewlessWizard();
            Record.Exception(() => IPSxDesigner.WizardFlows.AddInputType(adding, 640, 480));
            var add = (IPSxDesigner.AddInputTypeControl)adding.Pages.Single().Control;
            bool CanNext() => (bool)typeof(IPSxDesigner.WizardControl).GetMethod("CanNext", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(adding, null);
            string next = CanNext() + "/";
            List(add, "lstInputTypes").SelectedItem = add.InputTypes.Single(i => i.Name == "Folders");
            next += CanNext();
            left &= add.Validate() && add.Next() && add.Validate() && add.Next();
            typeof(IPSxDesigner.WizardControl).GetField("_step", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(adding, 1);
            ((InputFileSettings)adding.Settings).IsInteractive = false;
            adding.Pages[1].Validate();
            left &= adding.Pages[1].Next() && adding.Pages[1].Save(null, out _);
            // Its flows' closing handler, which Mono does not always set before the flows are first used (a module initializer).
            System.Runtime.CompilerServices.RuntimeHelpers.RunModuleConstructor(typeof(IPSxDesigner.WizardFlows).Module.ModuleHandle);
            IPSxDesigner.WizardControl.Closing(adding, true);
            AppDomain.CurrentDomain.SetData("types", string.Join(",", project.Batches.Single(b => b.IsDefault).DisplayName, project.Documents.Single(d => d.IsDefault).DisplayName, left,
                string.Join("/", first.InputTypes.Select(i => i.Name)), pages, wizard.Pages.IndexOf(summary) - wizard.Step,
                string.Join("/", wizard.FindSummaryItem("outputFormat").Values), string.Join("/", wizard.FindSummaryItem("outputDestination").Values), type.Format.Id, type.Destinations.Single().Id,
                saved.InputTypes.Single().Plugin, ((InputFileSettings)saved.InputType.Settings).Filepath.Expression,
                string.Join("/", add.InputTypes.Select(i => i.Name)), next, adding.Pages.Count(p => p.Name != null), ((InputFileSettings)adding.InputType.Settings).IsInteractive));
        });
        Assert.Equal("Batch,Document,True,Folders/Scanner,,ConnectToFolders,,,output,,1,PDF,Copy file,pdf,folder,InputFile,System.InputDirectory,Folders/Scanner,False/True,1,False", domain.GetData("types"));
        using (var console = new IPSxConsoleTests(new IPSxConsoleRepository((string)domain.GetData("data"))))
        {
            console.RunFromTheProgramsFolder();
            console.CapturesTheFilesOfItsInputFolder("Created", (string)domain.GetData("project"));
        }
    }

    /// <summary>The folder input's factory as the wizard asks it: its page, made without its view (which needs WPF), for every name.</summary>
    class FolderPageFactory : InputFileFactory
    {
        public override System.Windows.Controls.Control CreateUserInterface(Settings settings, object parameter) =>
            (System.Windows.Controls.Control)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(InputFileControl));
    }

    [Fact]
    public void APageTypeOfTheDesignerIsReadBackWithTheProject()
    {
        // The parts the window shows start shown (SystemVariables.Show*): the project's page types
        // are read with it.
        var project = fixture.NewProject("PageTypes");
        new PageDefinition(project.Pages) { DisplayName = "Invoice" };
        project.Save(null, null, true);
        var loaded = new Project(null, true) { FilePath = project.FilePath };
        loaded.Load(true);
        Assert.Equal("Invoice", Assert.Single(loaded.Pages).DisplayName);
    }

    [Fact]
    public void TheStartLogsInAutomaticallyAsTheRepositorysGuest()
    {
        var domain = Start(() => AppDomain.CurrentDomain.SetData("user", ProjectManager.CurrentUser.Name + "," + SecurityManager.HasPermissions("Design", "Administrate")));
        Assert.Equal("guest,True", domain.GetData("user"));
    }
}
