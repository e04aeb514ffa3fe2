using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using CyvaTixApi;
using IPSxCore;
using IPSxCore.Expression;
using IPSxDesigner;
using Xunit;
using Image = IPSxCore.Image;

/// <summary>
/// The rules the designer's views (010) and its zone editor (008) rest on, through the classes
/// that hold them: the formats a field's culture gives, the conditions and names the wizards
/// write, the zone model and the page reader. The views themselves need WPF.
/// </summary>
public class IPSxDesignerTests : IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), "IPSxDesignerTests-" + Guid.NewGuid().ToString("N"));

    public IPSxDesignerTests() => Directory.CreateDirectory(dir);

    public void Dispose()
    {
        Selection.Instance.CurrentImage = null;
        Directory.Delete(dir, true);
    }

    [Fact]
    public void TheFormatPagesSettingsFormatTheFieldsValues()
    {
        // What the number, currency, percent and date pages store in the field's culture.
        var culture = new Culture("en-US") { DecimalDigits = 1, NumberNegativePattern = 0, CurrencySymbol = "CHF", CurrencyNegativePattern = 1, DateTimePattern = "dd.MM.yyyy" };
        var total = new FieldDescriptor("Total", Types.Number) { Culture = culture };
        var date = new FieldDescriptor("Date", Types.DateTime) { Culture = culture };

        Assert.Equal("(1,234.5)", string.Format(culture.Info, "{0:N}", -1234.5));
        Assert.Equal("-CHF1,234.5", string.Format(culture.Info, "{0:C}", -1234.5));
        Assert.Equal("12.5 %", string.Format(culture.Info, "{0:P}", 0.125));
        Assert.Equal("31.12.2024", string.Format(culture.Info, "{0:d}", new DateTime(2024, 12, 31)));
        Assert.Null(total.Check("1,234.5", null));
        Assert.Null(date.Check("31.12.2024", null));
        Assert.NotNull(date.Check("12/31/2024", null));
    }

    [Fact]
    public void TheSeparationConditionsAndNamingTheWizardsWriteEvaluate()
    {
        var variables = new VariableCollection
        {
            ["Page.Count"] = 4, ["Page.Index"] = 0, ["Page.IsBlank"] = true, ["Input.PageIndex"] = 1,
            ["Batch.Type"] = "Mail", ["Batch.Counter"] = 7, ["Batch.Counters[Mail]"] = 3,
        };
        Assert.Equal(true, new BooleanExpression("Page.Count > 3").Evaluate(variables));
        Assert.Equal(false, new BooleanExpression("Page.Index > 0").Evaluate(variables));
        Assert.Equal(true, new BooleanExpression("Input.PageIndex == 1").Evaluate(variables));
        Assert.Equal(true, new BooleanExpression("Page.IsBlank").Evaluate(variables));

        // The batch type's naming, as the project names a new batch of the type.
        var project = new Project();
        var batch = new BatchDefinition(null, project.Batches) { DisplayName = "Mail", IsDefault = true };
        batch.Naming = new StringExpression("Batch.Type + \" \" + Batch.Counters[Mail]");
        Assert.Same(batch, Assert.Single(project.Batches));
        Assert.Equal("Mail 3", project.GetName(ItemType.Batch, variables, null));
    }

    [Fact]
    public void SettingAParentAttachesAndDetachesOnce()
    {
        var zones = new ZoneCollection();
        var other = new ZoneCollection();
        var zone = new Zone("Total", ZoneType.Text, new IpsRect(0, 0, 10, 10)) { Parent = zones };
        Assert.Same(zone, Assert.Single(zones));
        zones.Add(new Zone("Date", ZoneType.Text, null));  // the collection sets its parent: added once
        Assert.Equal(2, zones.Count);
        other.Add(zone);                                   // moved
        Assert.Single(zones);
        Assert.Same(other, zone.Parent);
        zone.Parent = null;
        Assert.Empty(other);

        var fields = new FieldDescriptorCollection(null);
        var descriptor = new FieldDescriptor("Number") { Parent = fields };
        Assert.Same(descriptor, Assert.Single(fields));
        Assert.Null(((Zone)zone.Clone()).Parent);           // a copy is outside the tree
    }

    [Fact]
    public void TheDesignersWizardKeepsItsTypeOutsideTheProjectUntilFinished()
    {
        // What the choice wizard makes waits outside the project, named apart from the project's
        // types, and joins them once when its flow is finished: the closing work the designer gives
        // the wizard when it loads, run on the wizard without its view (WPF does not run here).
        var project = Project.Current = new Project();
        try
        {
            var existing = new BatchDefinition(null, project.Batches);
            var made = new BatchDefinition(null, null);
            var wizard = (WizardControl)FormatterServices.GetUninitializedObject(typeof(WizardControl));
            wizard.Project = project;
            wizard.Flow = WizardFlow.addBatchType;
            wizard.BatchDefinition = made;
            Assert.Same(existing, Assert.Single(project.Batches));
            Assert.NotEqual(existing.DisplayName, made.DisplayName);
            RuntimeHelpers.RunModuleConstructor(typeof(WizardFlows).Module.ModuleHandle);
            WizardControl.Closing(wizard, true);
            Assert.Equal(new[] { existing, made }, project.Batches);
        }
        finally
        {
            Project.Current = null;
        }
    }

    [Fact]
    public void TheSeparationPagesBarcodeChoiceAddsItsDisabledBinarizeStepItsZoneAndExtractData()
    {
        // The new-project wizard's document separation on a barcode, the page's work run without its view: the
        // project's image-processing stack gets its Binarize step, disabled, and ExtractData its barcode zone.
        Assert.True(PluginManager.Load("DraneTia.Operation.dll"));
        var project = Project.Current = new Project();
        try
        {
            new DocumentDefinition { IsDefault = true }.Parent = project.Documents;
            var wizard = (WizardControl)FormatterServices.GetUninitializedObject(typeof(WizardControl));
            wizard.Project = project;
            var page = FormatterServices.GetUninitializedObject(typeof(CreateProjectSeparationControl));
            typeof(CreateProjectSeparationControl).GetField("_wizard", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, wizard);
            typeof(CreateProjectSeparationControl).GetMethod("AddSeparationBasedOnZone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { "Barcode", null, true });

            var binarize = Assert.Single(Assert.Single(project.Operations.OfType<DraneTia.OperationStackSettings>()).Stack.Elements).Settings;
            Assert.Equal(("Binarize", true), (binarize.Name, binarize.IsDisabled));
            Assert.True(Assert.Single(Assert.Single(project.Operations.OfType<DraneTia.ExtractSettings>()).Zones).IsAnywhere);
        }
        finally
        {
            Project.Current = null;
        }
    }

    [Fact]
    public void ABarcodeZonesPrimaryTypeLeadsItsTypesOnce()
    {
        // The zone's barcode types control sets the primary type; the others checked follow it.
        var settings = new BcrSettings();
        var changed = new System.Collections.Generic.List<string>();
        settings.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
        var first = AdvancedBarcodeTypes.Types[0];
        var second = AdvancedBarcodeTypes.Types[1];
        settings.Primary = first;
        settings.Types.Add(second);
        settings.Primary = second;
        Assert.Equal(new[] { second, first }, settings.Types);
        Assert.Equal(new[] { "Primary", "Primary" }, changed);
    }

    [Fact]
    public void ThePageReaderReadsAZoneAndKeepsACheckMarkSample()
    {
        var path = Path.Combine(dir, "page.png");
        using (var bitmap = new Bitmap(200, 100))
            bitmap.Save(path, ImageFormat.Png);
        Selection.Instance.CurrentImage = new Image(path);
        Selection.Instance.CurrentImage.UpdateResolution(200);
        var zone = new Zone("Box", ZoneType.Checkmark, new IpsRect(10, 20, 30, 60));   // 40 x 20 centi-inches

        PageReader.Instance.Read(new[] { zone });
        Assert.True(zone.IsRead());
        Assert.Equal(string.Empty, zone.Value);            // the OCR stand-in finds no text
        Assert.Equal(200, PageReader.Instance.Resolution);

        PageReader.Instance.CreateCheckMarkSample(zone);
        using (var sample = new Bitmap(zone.CheckMarkSample))
            Assert.Equal(new Size(80, 40), sample.Size);   // the zone's area at 200 dpi
        PageReader.Instance.DeleteCheckMarkSample(zone);
        Assert.Null(zone.CheckMarkSample);
    }

    [Fact]
    public void AnOutputTypeAddedInThePaneShowsAFormatAndKeepsWhatItsListsAndNamingTake()
    {
        // The output types pane's Add and the type's pane, run without their view (WPF does not run here): the new type
        // has the first of the formats (the pane's handlers read it); its lists' choices (as their bindings set them) and
        // the naming typed into its box are saved and come back, the checksum and archive as items of their lists; the
        // condition box of a type read back without a condition writes into it.
        Assert.True(PluginManager.Load("DraneTia.Output.dll") && PluginManager.Load("DraneTia.Operation.dll"));
        ProjectManager.CurrentUser = User.AutomaticUser;
        string file = Path.Combine(dir, "project.ipsx");
        File.WriteAllText(file, "<Project version=\"8\" input=\"Folders\"><Name>Outputs</Name><InputType name=\"Folders\" plugin=\"InputFile\" /><BatchDefinitions><BatchDefinition name=\"Batch\" /></BatchDefinitions></Project>");
        var project = Project.Current = new Project(null, true) { FilePath = file };
        try
        {
            project.Load(true);
            DesignerHelper.ProjectTree = (TreeDocumentViewControl)FormatterServices.GetUninitializedObject(typeof(TreeDocumentViewControl));
            DesignerHelper.ProjectTree.Tree = (RenvaVel.MultipleSelectionTreeView)FormatterServices.GetUninitializedObject(typeof(RenvaVel.MultipleSelectionTreeView));
            Run(FormatterServices.GetUninitializedObject(typeof(OutputTypesControl)), "Add_Click", null, null);
            var type = project.OutputTypes.Single();
            Assert.Same(type.Formats.First(), type.Format);
            var pane = Pane(type);
            type.Format = type.Formats.Single(f => f.Id == "jpg");
            Run(pane, "ListOutputs_SelectionChanged", null, null);
            type.Checksum.HashAlgorithm = OutputHashAlgorithm.All[1];
            Run(pane, "ListChecksum_SelectionChanged", null, null);
            type.Archive.ArchiveFormat = OutputArchiveFormat.All[1];
            Run(pane, "ListArchiveFormats_SelectionChanged", null, null);
            Run(Box(type.Filename), "updateExpression", "Document.Name");
            project.Save(null, null, true);

            var loaded = new Project(null, true) { FilePath = file };
            loaded.Load(true);
            var back = loaded.OutputTypes.Single();
            Assert.Equal(("jpg", 1, 1, "Document.Name"), (back.Format.Id, Array.IndexOf(OutputHashAlgorithm.All, back.Checksum.HashAlgorithm),
                Array.IndexOf(OutputArchiveFormat.All, back.Archive.ArchiveFormat), back.Filename?.Expression));
            Run(Box(back.Condition), "updateExpression", "Image.IsColor");
            Assert.Equal("Image.IsColor", back.Condition?.Expression);
        }
        finally
        {
            Project.Current = null;
            DesignerHelper.ProjectTree = null;
        }
    }

    [Fact]
    public void TheOutputTypesColourModesStayOpenAndAutomaticAloneIsAChoice()
    {
        // The output type's condition page without its view: Automatic alone lets the wizard go on; a colour mode ticked
        // clears Automatic and leaves the colour modes open.
        var page = FormatterServices.GetUninitializedObject(typeof(AddOutputTypeConditionControl));
        var boxes = new[] { "Color", "Grayscale", "BlackAndWhite", "Automatic" }.ToDictionary(name => name, name => new System.Windows.Controls.CheckBox());
        foreach (var box in boxes)
            Set(page, box.Key, box.Value);
        boxes["Automatic"].IsChecked = true;
        Assert.True(((AddOutputTypeConditionControl)page).IsValid());
        boxes["Color"].IsChecked = true;
        Run(page, "UpdateBpp", boxes["Color"], null);
        Assert.Equal((false, true), (boxes["Automatic"].IsChecked == true, boxes["Color"].IsEnabled));
    }

    [Fact]
    public void TheSeparationPagesNotEqualsWithMatchCaseHoldsForAnotherValue()
    {
        // The separation page on a zone's value, "!=" with match case, its work run without its view: the condition it
        // writes holds for a page whose value differs and not for one of that value.
        Project.Current = new Project();
        try
        {
            var wizard = (WizardControl)FormatterServices.GetUninitializedObject(typeof(WizardControl));
            wizard.ExpressionBase = new BooleanExpression();
            var page = (AddSeparationBasedOnExtractDataControl)FormatterServices.GetUninitializedObject(typeof(AddSeparationBasedOnExtractDataControl));
            Set(page, "wizard", wizard);
            Set(page, "lstZones", new System.Windows.Controls.ListView { SelectedItem = new RenvaVel.ExpressionItem(new Variable("Image.Total")) });
            Set(page, "cbxStringOperator", new System.Windows.Controls.ComboBox { SelectedItem = new RenvaVel.ExpressionItem("!=", "") });
            Set(page, "cbxMatchCase", new System.Windows.Controls.CheckBox { IsChecked = true });
            page.StringValue = "abc";
            page.Validate();
            Assert.Equal(new object[] { true, false }, new[] { "xyz", "abc" }.Select(value => wizard.Condition.Evaluate(new VariableCollection { ["Image.Total"] = value })));
        }
        finally
        {
            Project.Current = null;
        }
    }

    [Fact]
    public void TheExtractedDataPagesLessThanWithoutMatchCaseOrdersTheValues()
    {
        // The identification and separation pages on a zone's value, "<" without match case, their work run without
        // their views: the condition holds for a value before "abc" in any case, not for "abc" nor one after it.
        Project.Current = new Project();
        try
        {
            foreach (var (type, field) in new[] { (typeof(AddIdentificationBasedOnExtractDataControl), "_wizard"), (typeof(AddSeparationBasedOnExtractDataControl), "wizard") })
            {
                var wizard = (WizardControl)FormatterServices.GetUninitializedObject(typeof(WizardControl));
                wizard.ExpressionBase = new BooleanExpression();
                var page = (RenvaVel.WizardPageControl)FormatterServices.GetUninitializedObject(type);
                Set(page, field, wizard);
                Set(page, "lstZones", new System.Windows.Controls.ListView { SelectedItem = new RenvaVel.ExpressionItem(new Variable("Image.Total")) });
                Set(page, "cbxStringOperator", new System.Windows.Controls.ComboBox { SelectedItem = new RenvaVel.ExpressionItem("<", "") });
                Set(page, "cbxMatchCase", new System.Windows.Controls.CheckBox { IsChecked = false });
                type.GetProperty("StringValue").SetValue(page, "abc");
                page.Validate();
                Assert.Equal(new object[] { true, false, false }, new[] { "ABA", "abc", "ABD" }.Select(value => wizard.Condition.Evaluate(new VariableCollection { ["Image.Total"] = value })));
            }
        }
        finally
        {
            Project.Current = null;
        }
    }

    [Fact]
    public void ThePageTypeChosenAgainReplacesTheOneChosenBefore()
    {
        // Back on the page-type page of an output type's condition and Next again with another type: the condition tests
        // that type only (the page's work run without its view).
        Project.Current = new Project();
        try
        {
            var wizard = (WizardControl)FormatterServices.GetUninitializedObject(typeof(WizardControl));
            wizard.ExpressionBase = new BooleanExpression("Image.Front");
            var page = (SelectPageControl)FormatterServices.GetUninitializedObject(typeof(SelectPageControl));
            var list = new System.Windows.Controls.ListView();
            Set(page, "wizard", wizard);
            Set(page, "lstPages", list);
            foreach (string type in new[] { "Invoice", "Letter" })
            {
                list.SelectedItem = new PageDefinition { DisplayName = type };
                page.Validate();
            }
            Assert.Equal("Image.Front && Page.Type == \"Letter\"", wizard.ExpressionBase.Expression);
        }
        finally
        {
            Project.Current = null;
        }
    }

    internal static void Set(object target, string name, object value) =>
        target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

    internal static object Run(object target, string name, params object[] args) =>
        target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);

    /// <summary>The output type's pane showing the type, without its view: what showing it runs (its format command's CanExecute, its lists' SelectionChanged).</summary>
    internal static object Pane(OutputType type)
    {
        var pane = FormatterServices.GetUninitializedObject(typeof(OutputTypeProperties));
        typeof(OutputTypeProperties).GetField("_outputType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pane, type);
        typeof(OutputTypeProperties).GetField("ListDestinations", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pane, new System.Windows.Controls.ListView { ItemsSource = type.Destinations });
        var canEdit = FormatterServices.GetUninitializedObject(typeof(OutputTypeProperties).GetMethod("CanEditFormat", BindingFlags.NonPublic | BindingFlags.Instance).GetParameters()[1].ParameterType);
        Run(pane, "CanEditFormat", null, canEdit);
        foreach (string handler in new[] { "ListOutputs_SelectionChanged", "ListChecksum_SelectionChanged", "ListArchiveFormats_SelectionChanged" })
            Run(pane, handler, null, null);
        return pane;
    }

    /// <summary>An expression box holding the expression, without its view: its property store and stand-in controls in its fields.</summary>
    internal static RenvaVel.ExpressionControl Box(ExpressionBase expression)
    {
        var box = (RenvaVel.ExpressionControl)FormatterServices.GetUninitializedObject(typeof(RenvaVel.ExpressionControl));
        typeof(System.Windows.DependencyObject).GetConstructor(Type.EmptyTypes).Invoke(box, null);
        box.SetValue(RenvaVel.ExpressionControl.BrowseProperty, false);   // Mono's store has no default for it
        foreach (var field in new[] { "btnBrowse", "btnWizard", "imgExpressionInvalid", "cbxExpression", "txtExpression" }.Select(f => typeof(RenvaVel.ExpressionControl).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance)))
            field.SetValue(box, Activator.CreateInstance(field.FieldType));
        if (expression != null)   // Mono's property store refuses null; unset, the box holds none
            box.Expression = expression;
        return box;
    }
}
