using System;
using System.Collections.Generic;
using IPSxCore;
using IPSxCore.Expression;
using CyvaTixApi;
using DraneTia;
using RenvaVel;

namespace IPSxDesigner
{
    /// <summary>
    /// What the designer's wizard pages (010_IPSxDesigner) work on and hand to each other, and
    /// the wizards opened on an item; the designer gives their pages (CreatePages).
    /// </summary>
    public partial class WizardControl
    {
        /// <summary>Adds the pages of the wizard's flow when it is shown without any (set by the designer).</summary>
        public static Action<WizardControl> CreatePages { get; set; }

        /// <summary>Called when the wizard is finished (true) or cancelled (false): the designer keeps or drops what its flow made.</summary>
        public static Action<WizardControl, bool> Closing { get; set; }

        /// <summary>The wizard of an image-processing stack's steps.</summary>
        public WizardControl(Settings settings) : this()
        {
            Flow = WizardFlow.addImageOperation;
            Settings = settings;
        }

        /// <summary>The wizard of a new operation of the collection.</summary>
        public WizardControl(SettingsCollection operations) : this()
        {
            Flow = WizardFlow.addOperation;
            Operations = operations;
        }

        /// <summary>The wizard of a new destination of the output type.</summary>
        public WizardControl(OutputType outputType) : this()
        {
            Flow = WizardFlow.addOutputTypeDestination;
            OutputType = outputType;
        }

        /// <summary>The wizard of a new zone of the extraction.</summary>
        public WizardControl(Zone zone, ExtractSettings extractSettings) : this()
        {
            Flow = WizardFlow.zoneOperation;
            Zone = zone;
            ExtractSettings = extractSettings;
        }

        /// <summary>The auto-learning wizard after a learning scan (context: the designer's AutoLearningContext); its pages are made at once.</summary>
        public WizardControl(object autoLearningContext) : this()
        {
            Flow = WizardFlow.autoLearning;
            AutoLearningContext = autoLearningContext;
            CreatePages?.Invoke(this);
        }

        /// <summary>What the learning scan found (the designer's AutoLearningContext).</summary>
        public object AutoLearningContext { get; }

        /// <summary>Makes the wizard the one the core opens (Core.Wizard): a zone's settings, its text finder, an expression.</summary>
        public static void Register() => Core.Wizard = new CoreWizard();

        /// <summary>
        /// The core's wizards: "Zone" (the zone's settings; parameter: whether it is new),
        /// "TextFinder" and "Format" (a field's) give whether they were finished; on an expression, the expression built
        /// (null when cancelled): by the flow its name gives (e.g. addBatesStampingCondition), a
        /// condition by the page of the item it is the condition of (parameter: a page, document
        /// or batch type, an operation), else by the expression's pages.
        /// </summary>
        class CoreWizard : IWizard
        {
            public object Show(object target, string name, object parameter)
            {
                var wizard = new WizardControl();
                if (target is Zone zone)
                {
                    wizard.Zone = zone;
                    RenvaVel.WizardPageControl page = name == "TextFinder" ? new TextFinderProperties(zone) : new ZoneProperties(zone, parameter as bool? == true);
                    wizard.Pages.Add(new WizardPage(page, "Wizard" + name));
                    return wizard.ShowDialog(800, 660) == true;
                }
                if (target is FieldDescriptor descriptor)
                {
                    // "Format": the format page of the field's type (the designer's CreatePages).
                    wizard.FieldDescriptor = descriptor;
                    return wizard.ShowDialog(800, 660) == true;
                }
                wizard.ExpressionBase = target as ExpressionBase;
                wizard.Flow = Enum.TryParse(name, out WizardFlow flow) ? flow : target is BooleanExpression ? ConditionFlow(wizard, parameter) : WizardFlow.addCondition;
                return wizard.ShowDialog(800, 660) == true ? wizard.ExpressionBase?.Expression : null;
            }

            static WizardFlow ConditionFlow(WizardControl wizard, object item)
            {
                switch (item)
                {
                    case PageDefinition page: wizard.PageDefinition = page; return WizardFlow.addPageTypeCondition;
                    case DocumentDefinition document: wizard.DocumentDefinition = document; return WizardFlow.addDocumentTypeCondition;
                    case BatchDefinition batch: wizard.BatchDefinition = batch; return WizardFlow.addBatchTypeCondition;
                    case Settings settings: wizard.Settings = settings; return WizardFlow.addSettingsCondition;
                    default: return WizardFlow.addCondition;
                }
            }
        }

        /// <summary>The collection a new operation goes into.</summary>
        public SettingsCollection Operations { get; set; }

        public ExpressionBase ExpressionBase { get; set; }

        public BooleanExpression Condition { get; set; }

        public Zone Zone { get; set; }

        public OutputType OutputType { get; set; }

        public FieldDescriptor FieldDescriptor { get; set; }

        public BatchDefinition BatchDefinition { get; set; }

        public DocumentDefinition DocumentDefinition { get; set; }

        public PageDefinition PageDefinition { get; set; }

        public ExtractSettings ExtractSettings { get; set; }

        public Culture Culture { get; set; }

        /// <summary>The sample image the wizard works on, its name and the page it is of.</summary>
        public string PathOnDisk { get; set; }

        public string ImageName { get; set; }

        public Node Node { get; set; }

        /// <summary>Opened from the designer's tree (not from the create-project wizard).</summary>
        public bool FromDesigner { get; set; }

        /// <summary>Choices the pages keep for each other by key (the image operations chosen...).</summary>
        public Dictionary<string, string> Options { get; } = new Dictionary<string, string>();

        /// <summary>The option of that key, null when none is kept.</summary>
        public string GetOption(string key) => Options.TryGetValue(key, out var value) ? value : null;
    }
}
