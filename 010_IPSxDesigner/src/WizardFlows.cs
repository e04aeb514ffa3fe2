using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using IPSxCore;
using IPSxCore.Expression;
using RenvaVel;
using CyvaTixApi;
using DraneTia;
using InputType = CyvaTixApi.InputType;

namespace IPSxDesigner
{
    /// <summary>
    /// The designer's wizard flows on the wizard host (IPSxDesigner.Wizard): the pages a flow
    /// starts with, the pages each step adds after the one shown, and what a finished flow
    /// leaves in the project (a cancelled one takes out what it made).
    /// </summary>
    public static class WizardFlows
    {
        /// <summary>Gives the host the designer's pages and its closing work when the designer is loaded.</summary>
        [ModuleInitializer]
        internal static void Register()
        {
            WizardControl.CreatePages = CreatePages;
            WizardControl.Closing = OnClosing;
        }

        /// <summary>Puts the pages after the one shown (those there are dropped; the output type's destination page follows them).</summary>
        static void AddNext(WizardControl wizard, params WizardPage[] pages)
        {
            var destination = wizard.Pages.Skip(wizard.Step + 1).Where(page => page.Control is AddOutputTypeDestinationControl).ToList();
            while (wizard.Pages.Count > wizard.Step + 1)
                wizard.Pages.RemoveAt(wizard.Pages.Count - 1);
            foreach (var page in pages.Concat(destination))
                wizard.Pages.Add(page);
        }

        /// <summary>Starts the flow on parent (the collection the new item goes into).</summary>
        public static void Initialize(this WizardControl wizard, WizardFlow flow, object parent)
        {
            wizard.Flow = flow;
            wizard.FromDesigner = true;
            switch (flow)
            {
                case WizardFlow.addPageType:
                    wizard.PageDefinition = new PageDefinition(parent as PageDefinitionCollection ?? wizard.Project.Pages);
                    wizard.ExpressionBase = wizard.PageDefinition.Condition ??= new BooleanExpression();
                    AddNext(wizard, new WizardPage(new AddPageTypeControl(wizard), "WizardAddPageType"));
                    break;
                case WizardFlow.addDataSourceType:
                    wizard.DataSourceType = new DataSourceType(null);
                    AddNext(wizard, new WizardPage(new AddDataSourceTypeControl(wizard), "WizardAddDataSourceType"));
                    break;
                case WizardFlow.choice:
                    // What to add (ChoiceControl), then its pages; the items the choices make wait
                    // outside the project until their flow is finished (OnClosing).
                    wizard.PageDefinition = new PageDefinition();
                    wizard.ExpressionBase = wizard.PageDefinition.Condition ??= new BooleanExpression();
                    wizard.DocumentDefinition = new DocumentDefinition(null, null);
                    wizard.BatchDefinition = new BatchDefinition(null, null);
                    wizard.OutputType = new OutputType((OutputTypeCollection)null);
                    wizard.DataSourceType = new DataSourceType(null);
                    var choice = new ChoiceControl(wizard);
                    foreach (var name in File.Exists(wizard.PathOnDisk) ? Choices.Append("addImage") : Choices)
                        choice.Choices.Add(new WizardChoice(name, WPFLocalizeExtension.Engine.Babl.GetString("Wizard" + char.ToUpper(name[0]) + name.Substring(1))));
                    AddNext(wizard, new WizardPage(choice, "WizardChoice"));
                    break;
            }
        }

        /// <summary>The designer wizard's choices (ChoiceControl's names); an image to add to a type when one is given.</summary>
        static readonly string[] Choices = { "addPageType", "addDocumentType", "addBatchType", "addOutputType", "addOperation", "addDataSource" };

        /// <summary>The item the flow made (for the image flows: the type the image was added to).</summary>
        public static IHierarchicalData Made(this WizardControl wizard)
        {
            switch (wizard.Flow)
            {
                case WizardFlow.addPageType: case WizardFlow.addImageToPage: return wizard.PageDefinition;
                case WizardFlow.addDocumentType: case WizardFlow.addImageToDocument: return wizard.DocumentDefinition;
                case WizardFlow.addBatchType: case WizardFlow.addImageToBatch: return wizard.BatchDefinition;
                case WizardFlow.addOutputType: return wizard.OutputType;
                case WizardFlow.addOperation: return wizard.Settings;
                case >= WizardFlow.addDataSourceType and <= WizardFlow.addDataSourceDrareNo: return wizard.DataSourceType;
                default: return null;
            }
        }

        /// <summary>The pages of a wizard opened on an item (an operation's stack, the operations, an output type).</summary>
        static void CreatePages(WizardControl wizard)
        {
            switch (wizard.Flow)
            {
                case WizardFlow.addImageOperation:
                    AddNext(wizard, new WizardPage(new AddImageOperationControl(wizard, false), "WizardAddImageOperation"));
                    break;
                case WizardFlow.addOperation:
                    AddNext(wizard, new WizardPage(new AddOperationPageControl(wizard, wizard.Operations), "WizardAddOperation"));
                    break;
                case WizardFlow.addOutputTypeDestination when wizard.OutputDestination == null:
                    AddNext(wizard, new WizardPage(new AddOutputTypeDestinationControl(wizard), "WizardAddOutputTypeDestination"));
                    break;
                case WizardFlow.zoneOperation:
                    AddNext(wizard, new WizardPage(new AddZoneControl(wizard, true), "WizardAddZone"));
                    break;
                case WizardFlow.autoLearning when wizard.AutoLearningContext is AutoLearningContext context:
                    AddNext(wizard, AutoLearningPages(context).ToArray());
                    break;
                case WizardFlow.addCondition when wizard.ExpressionBase != null:
                    AddNext(wizard, new WizardPage(new AddExpressionControl(wizard, wizard.ExpressionBase, "Boolean"), "WizardAddExpression"));
                    break;
                case WizardFlow.choice when wizard.FieldDescriptor is FieldDescriptor descriptor:
                    // A field's format (Core.Wizard "Format"): the page of its type.
                    if (descriptor.Type.IsDate)
                        AddNext(wizard, new WizardPage(new FormatDateTimeControl(wizard), "WizardFormatDateTime"));
                    else if (descriptor.Type == Types.Currency)
                        AddNext(wizard, new WizardPage(new FormatCurrencyControl(wizard), "WizardFormatCurrency"));
                    else if (descriptor.Type.IsNumber)
                        AddNext(wizard, new WizardPage(new FormatNumberControl(wizard), "WizardFormatNumber"));
                    break;
                case WizardFlow.addPageTypeCondition:
                    AddNext(wizard, new WizardPage(new AddPageTypeConditionControl(wizard), "WizardAddPageTypeCondition"));
                    break;
                case WizardFlow.addDocumentTypeCondition:
                    AddNext(wizard, new WizardPage(new AddDocumentTypeConditionControl(wizard), "WizardAddDocumentTypeCondition"));
                    break;
                case WizardFlow.addBatchTypeCondition:
                    AddNext(wizard, new WizardPage(new AddBatchTypeConditionControl(wizard), "WizardAddBatchTypeCondition"));
                    break;
                case WizardFlow.addSettingsCondition:
                    AddNext(wizard, new WizardPage(new AddSettingsConditionControl(wizard), "WizardAddSettingsCondition"));
                    break;
                case WizardFlow.addBatesStampingCondition:
                    AddNext(wizard, new WizardPage(new GenericWizard.AddBatesStampingConditionControl(wizard), "WizardAddBatesStampingCondition"));
                    break;
                case WizardFlow.addBatesStampingExpression:
                    AddNext(wizard, new WizardPage(new GenericWizard.AddBatesStampingExpressionControl(wizard), "WizardAddBatesStampingExpression"),
                        new WizardPage(new GenericWizard.AddBatesStampingOptionsControl(wizard), "WizardAddBatesStampingOptions"));
                    break;
            }
        }

        /// <summary>
        /// What the learning scan's pages ask for: a rotation (one turn for all, else automatic)
        /// when pages were turned, binarization when some are in colour, the blank page's
        /// separation for the first blank page.
        /// </summary>
        static System.Collections.Generic.IEnumerable<WizardPage> AutoLearningPages(AutoLearningContext context)
        {
            var pages = context.Summary?.Pages ?? new System.Collections.Generic.List<Summary.PageSummary>();
            var angles = pages.Where(p => p.Angle > 0).Select(p => p.Angle).Distinct().ToList();
            if (angles.Count == 1)
                yield return new WizardPage(new AutoLearningRotationControl(context), "WizardAutoLearningRotation");
            else if (angles.Count > 1)
                yield return new WizardPage(new AutoLearningAutoRotateControl(context), "WizardAutoLearningAutoRotate");
            if (pages.Any(p => p.IsColor))
                yield return new WizardPage(new AutoLearningBinarizeControl(context), "WizardAutoLearningBinarize");
            var blank = pages.FindIndex(p => p.IsBlank);
            if (blank >= 0)
                yield return new WizardPage(new AutoLearningBlankPageControl(context, blank + 1), "WizardAutoLearningBlankPage");
        }

        /// <summary>
        /// A finished flow gives its item the condition chosen (a new data source or output type
        /// and a type made outside the project join the project's; an image joins its type's
        /// samples); a cancelled one takes out the item it made (a destination: out of its output type).
        /// </summary>
        static void OnClosing(WizardControl wizard, bool finished)
        {
            if (finished && wizard.Flow >= WizardFlow.addDataSourceType && wizard.Flow <= WizardFlow.addDataSourceDrareNo && wizard.DataSourceType != null)
                wizard.DataSourceType.Parent = wizard.Project.DataSourceTypes;
            if (finished && wizard.Flow == WizardFlow.addOutputType)
                wizard.OutputType.Parent ??= wizard.Project.OutputTypes;
            if (!finished && wizard.Flow == WizardFlow.addOutputTypeDestination)
                wizard.OutputType?.Destinations.Remove(wizard.OutputDestination);
            if (finished && wizard.Flow is WizardFlow.addImageToPage or WizardFlow.addImageToDocument or WizardFlow.addImageToBatch && wizard.Made() is IndexingDefinition owner)
                owner.CurrentImages.AddImage(wizard.AddSampleImage(wizard.ImageName ?? Path.GetFileNameWithoutExtension(wizard.PathOnDisk), wizard.PathOnDisk));
            IndexingDefinition definition = wizard.Flow switch
            {
                WizardFlow.addPageType => wizard.PageDefinition,
                WizardFlow.addDocumentType => wizard.DocumentDefinition,
                WizardFlow.addBatchType => wizard.BatchDefinition,
                _ => null,
            };
            if (definition == null)
                return;
            if (!finished)
            {
                definition.Parent = null;
                return;
            }
            definition.Parent ??= wizard.Flow == WizardFlow.addPageType ? wizard.Project.Pages
                : wizard.Flow == WizardFlow.addDocumentType ? wizard.Project.Documents : wizard.Project.Batches;
            if (wizard.Condition != null)
                definition.Condition = wizard.Condition;
        }

        /// <summary>Makes text the condition of the flow's item.</summary>
        public static void SetCondition(this WizardControl wizard, string text)
        {
            wizard.Condition = new BooleanExpression(text);
            if (wizard.ExpressionBase != null)
                wizard.ExpressionBase.Expression = text;
        }

        public static void AddSeparationBasedOnPageType(this WizardControl wizard, bool deleteSeparator) =>
            AddNext(wizard, new WizardPage(new AddSeparationBasedOnPageTypeControl(wizard, deleteSeparator), "WizardSeparationBasedOnPageType"));

        public static void AddSeparationBasedOnExtractData(this WizardControl wizard, bool deleteSeparator) =>
            AddNext(wizard, new WizardPage(new AddSeparationBasedOnExtractDataControl(wizard, deleteSeparator), "WizardSeparationBasedOnExtractData"));

        public static void AddIdentificationBasedOnExtractData(this WizardControl wizard) =>
            AddNext(wizard, new WizardPage(new AddIdentificationBasedOnExtractDataControl(wizard), "WizardIdentificationBasedOnExtractData"));

        public static void SelectPageType(this WizardControl wizard) =>
            AddNext(wizard, new WizardPage(new SelectPageControl(wizard), "WizardSelectPageType"));

        public static void SelectBatchType(this WizardControl wizard) =>
            AddNext(wizard, new WizardPage(new SelectBatchControl(wizard), "WizardSelectBatchType"));

        public static void SelectDocumentType(this WizardControl wizard) =>
            AddNext(wizard, new WizardPage(new SelectDocumentControl(wizard), "WizardSelectDocumentType"));

        /// <summary>The output type's condition page: what it and its scope pages write is the output type's condition.</summary>
        public static void AddOutputTypeCondition(this WizardControl wizard)
        {
            wizard.ExpressionBase = wizard.OutputType.Condition ??= new BooleanExpression();
            AddNext(wizard, new WizardPage(new AddOutputTypeConditionControl(wizard), "WizardAddOutputTypeCondition"));
        }

        public static void AddOperationTarget(this WizardControl wizard) =>
            AddNext(wizard, new WizardPage(new AddOperationTargetPageControl(wizard), "WizardAddOperationTarget"));

        /// <summary>The zone's settings page (and, in the zone operation, the page that adds it to its extraction).</summary>
        public static void AddZoneProperties(this WizardControl wizard, bool create)
        {
            var properties = new WizardPage(new ZoneProperties(wizard.Zone, create), "WizardZoneProperties");
            if (wizard.Flow == WizardFlow.zoneOperation)
                AddNext(wizard, properties, new WizardPage(new ZoneOperationControl(wizard), "WizardZoneOperation"));
            else
                AddNext(wizard, properties);
        }

        /// <summary>A page for each operand of the expression being built (a unary operator has no second one).</summary>
        public static void AddExpression(this WizardControl wizard, ExpressionBase left, ExpressionBase right, string type)
        {
            var pages = new[] { left, right }.Where(term => term != null)
                .Select(term => new WizardPage(new AddExpressionControl(wizard, term, type), "WizardAddExpression")).ToArray();
            AddNext(wizard, pages);
        }

        /// <summary>A page for each parameter of the function, of the parameter's type.</summary>
        public static void AddExpression(this WizardControl wizard, Variable function)
        {
            var pages = function.Function.Parameters
                .Select(type => new WizardPage(new AddExpressionControl(wizard, NewExpression(type), type), "WizardAddExpression")).ToArray();
            AddNext(wizard, pages);
        }

        static ExpressionBase NewExpression(string type)
        {
            switch (type)
            {
                case "Boolean": return new BooleanExpression();
                case "Integer": return new IntegerExpression();
                default: return new StringExpression();
            }
        }

        /// <summary>Whether the operations tell blank pages already (an ExtractBlank operation).</summary>
        public static bool CheckExtractBlank(this WizardControl wizard, SettingsCollection operations) =>
            operations != null && operations.OfType<ExtractBlankSettings>().Any();

        /// <summary>Adds the blank-page operation to the project's operations.</summary>
        public static void AddExtractBlank(this WizardControl wizard)
        {
            if (!wizard.CheckExtractBlank(wizard.Project.Operations))
                wizard.Project.AddOperation("ExtractBlank");
        }

        /// <summary>Adds the fingerprint operation (Image.Fingerprint) to the project's operations.</summary>
        public static void AddExtractFingerPrint(this WizardControl wizard) => wizard.Project.AddOperation("ExtractFingerPrint");

        /// <summary>Copies the sample image into the project's samples as name; the path of the copy, null without an image.</summary>
        public static string AddSampleImage(this WizardControl wizard, string name, string imagePath)
        {
            if (string.IsNullOrEmpty(imagePath) || !File.Exists(imagePath))
                return null;
            var folder = Path.Combine(wizard.Project.Path, "samples");
            Directory.CreateDirectory(folder);
            var target = Path.Combine(folder, name + Path.GetExtension(imagePath));
            if (!string.Equals(Path.GetFullPath(target), Path.GetFullPath(imagePath), StringComparison.OrdinalIgnoreCase))
                File.Copy(imagePath, target, true);
            return target;
        }

        /// <summary>The batch type the flow works on: the wizard's, else the project's default one.</summary>
        public static BatchDefinition GetBatchDefinition(this WizardControl wizard) =>
            wizard.BatchDefinition ??= wizard.Project.Batches.FirstOrDefault(b => b.IsDefault) ?? wizard.Project.Batches.First();

        public static DocumentDefinition GetDocumentDefinition(this WizardControl wizard) =>
            wizard.DocumentDefinition ??= wizard.Project.Documents.FirstOrDefault(d => d.IsDefault) ?? wizard.Project.Documents.First();

        /// <summary>
        /// Shows the wizard creating project (width by height, over owner): its name, input and
        /// operations, the batch then the document separation, the output, the summary.
        /// </summary>
        public static bool? CreateProject(this WizardControl wizard, Project project, int width, int height, System.Windows.Window owner)
        {
            wizard.Flow = WizardFlow.createProject;
            wizard.Project = project;
            wizard.OutputType = new OutputType();
            foreach (var format in project.OutputFormats)
                wizard.OutputType.Formats.Add(format);
            AddNext(wizard,
                new WizardPage(new CreateProjectControl(wizard), "WizardCreateProject"),
                new WizardPage(new CreateProjectSeparationControl(wizard, true), "WizardBatchSeparation"),
                new WizardPage(new CreateProjectSeparationControl(wizard, false), "WizardDocumentSeparation"),
                new WizardPage(new CreateProjectOutputControl(wizard), "WizardCreateProjectOutput"),
                new WizardPage(new CreateProjectSummaryControl(wizard), "WizardCreateProjectSummary"));
            return wizard.ShowDialog(width, height, owner);
        }

        /// <summary>Shows the wizard of a new input (width by height); the input made, null when cancelled.</summary>
        public static InputType AddInputType(this WizardControl wizard, int width, int height)
        {
            wizard.Flow = WizardFlow.addInputType;
            AddNext(wizard, new WizardPage(new AddInputTypeControl(wizard), "WizardAddInputType"));
            return wizard.ShowDialog(width, height) == true ? wizard.InputType : null;
        }
    }
}

namespace System.Runtime.CompilerServices
{
    /// <summary>The compiler's module-initializer marker (not in .NET Framework 4.8).</summary>
    [AttributeUsage(AttributeTargets.Method, Inherited = false)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
