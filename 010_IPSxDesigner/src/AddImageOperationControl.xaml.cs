/*
 * Presents a wizard page where the user picks image operations from a fixed list, then turns those
 * picks into entries of an operation stack. The constructor fills Operations, which the list binds
 * to through DataContext. Load restores earlier picks from the wizard option "ImageOperations",
 * and Next and Validate write them back. Next records display names in the wizard summary and may
 * add an operation target. Validate finds or creates an OperationStackSettings, appends one stack
 * entry per selected operation and selects the last element. WizardControlImageOperation pairs
 * each operation code with a localized name and an icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.ComponentModel;
using System.Drawing;

using IPSxCore;
using RenvaVel;
using DraneTia;
using CyvaTixApi;

namespace IPSxDesigner
{
    public partial class AddImageOperationControl : WizardPageControl
    {
        /// <summary>
        /// Collection searched for an existing stack in Validate; when it is null, the project's
        /// Operations collection is searched instead.
        /// </summary>
        public SettingsCollection Settings { get; set; }
        /// <summary>
        /// Items shown in lstOperations; a selected item only reaches the stack when its Code
        /// matches one of the branches in Validate.
        /// </summary>
        public ObservableCollection<WizardControlImageOperation> Operations { get; set; }

        private readonly WizardControl _wizard;
        /// <summary>
        /// When true, IsValid accepts the page with no operation selected.
        /// </summary>
        private bool allowEmptySelection;

        public AddImageOperationControl(WizardControl wizard, bool allowEmptySelection)
        {
            Operations = new ObservableCollection<WizardControlImageOperation>();
            _wizard = wizard;
            // DataContext is set before InitializeComponent so XAML bindings resolve against this
            // control. The operations added afterwards still appear because ObservableCollection
            // raises change notifications.
            DataContext = this;
            InitializeComponent();


            // Code and localization key are the same string for every entry. A missing resource
            // leaves the icon null instead of throwing, because TryFindResource returns null when
            // no resource has the key.
            Operations.Add(new WizardControlImageOperation("ContrastBrightness", "ContrastBrightness", Application.Current.TryFindResource("ContrastBrightnessImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Crop", "Crop", Application.Current.TryFindResource("MetroCropLargeImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Negative", "Negative", Application.Current.TryFindResource("NegativeImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Binarize", "Binarize", Application.Current.TryFindResource("Binarize12Image") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Grayscale", "Grayscale", Application.Current.TryFindResource("Grayscale12Image") as ImageSource));
            Operations.Add(new WizardControlImageOperation("ColorDropout", "ColorDropout", Application.Current.TryFindResource("ColorPicker") as ImageSource));
            Operations.Add(new WizardControlImageOperation("AutoRotate", "AutoRotate", Application.Current.TryFindResource("MetroRotateAutoImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Rotate90", "Rotate90", Application.Current.TryFindResource("MetroRotateRightImage") as ImageSource));
            // Rotate180 reuses the right-rotation icon of Rotate90.
            Operations.Add(new WizardControlImageOperation("Rotate180", "Rotate180", Application.Current.TryFindResource("MetroRotateRightImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Rotate270", "Rotate270", Application.Current.TryFindResource("MetroRotateLeftImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Deskew", "Deskew", Application.Current.TryFindResource("DeskewImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Despeckle", "Despeckle", Application.Current.TryFindResource("DespeckleImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("LineRemoval", "LineRemoval", Application.Current.TryFindResource("LineRemovalImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("LineRemovalVertical", "LineRemovalVertical", Application.Current.TryFindResource("LineRemovalVerticalImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("LineRemovalHorizontal", "LineRemovalHorizontal", Application.Current.TryFindResource("LineRemovalHorizontalImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("BlackBorderRemoval", "BlackBorderRemoval", Application.Current.TryFindResource("BBRImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("PunchHoleRemoval", "PunchHoleRemoval", Application.Current.TryFindResource("RemoveHolesImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("DitherRemoval", "DitherRemoval", Application.Current.TryFindResource("RemoveDitherImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Stamp", "Stamp", Application.Current.TryFindResource("Stamp12Image") as ImageSource));
            Operations.Add(new WizardControlImageOperation("StampImage", "StampImage", Application.Current.TryFindResource("Stamp12ImageImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("StampBarcode", "StampBarcode", Application.Current.TryFindResource("Stamp12BarcodeImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Downscale", "Downscale", Application.Current.TryFindResource("DownscaleImage") as ImageSource));
            Operations.Add(new WizardControlImageOperation("Perspective", "Perspective", Application.Current.TryFindResource("PerspectiveImage") as ImageSource));


            this.allowEmptySelection = allowEmptySelection;
        }

        private void OnLoad()
        {
            LoadOptions();
        }


        /// <summary>
        /// Selects each operation whose Code appears in the stored option wrapped in angle
        /// brackets, the format SaveOptions writes. The brackets keep codes that share a prefix
        /// apart: in "&lt;LineRemovalVertical&gt;" the test for "&lt;LineRemoval&gt;" fails because
        /// the next character is not '&gt;'. Nothing is selected when there is no wizard or no
        /// stored option.
        /// </summary>
        private void LoadOptions()
        {
            if (_wizard == null)
            {
                return;
            }

            string option = _wizard.GetOption("ImageOperations");

            if (option == null)
            {
                return;
            }

            foreach (WizardControlImageOperation item in Operations)
            {
                if (option.Contains("<" + item.Code + ">"))
                {
                    lstOperations.SelectedItems.Add(item);
                }
            }
        }


        /// <summary>
        /// Concatenates the codes of the selected operations, each wrapped in angle brackets, into
        /// one string; selecting Crop and Deskew gives "&lt;Crop&gt;&lt;Deskew&gt;". When nothing
        /// is selected the option is not written, so the previous value stays in place.
        /// </summary>
        private void SaveOptions()
        {
            if (_wizard == null)
            {
                return;
            }

            string options = "";
            foreach (var item in lstOperations.SelectedItems)
            {
                WizardControlImageOperation operation = item as WizardControlImageOperation;
                if (operation != null)
                {
                    options += ("<" + operation.Code + ">");
                }
            }
            if (options.Length > 0)
            {
                _wizard.Options["ImageOperations"] = options;
            }
        }

        

        /// <summary>
        /// Double-clicking the list moves the wizard to its next page.
        /// </summary>
        private void OnMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            if (_wizard != null)
            {
                _wizard.OnNext();
            }
        }


        /// <summary>
        /// When called off the UI thread, Dispatcher.Invoke runs OnLoad synchronously on the
        /// control's own thread, because lstOperations may only be touched there. The result is
        /// true on both paths.
        /// </summary>
        public override bool Load()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.Invoke(new Action(OnLoad));
                return true;
            }

            OnLoad();
            return true;
        }

        /// <summary>
        /// The page can advance when the selection is valid and the wizard carries its own project.
        /// Without one, existing wizard settings block advancing; otherwise the current project
        /// needs more than one page, so a current project with one page returns false.
        /// </summary>
        public override bool CanNext()
        {
            if (!IsValid())
            {
                return false;
            }
            if (_wizard.Project != null)
            {
                return true;
            }
            if (_wizard.Settings != null)
            {
                return false;
            }
            return Project.Current != null && Project.Current.Pages.Count > 1;
        }

        public override bool Next()
        {
            if (_wizard == null)
            {
                return false;
            }

            // Options are stored before the summary is rebuilt, so the stored picks and the
            // summary come from the same selection.
            SaveOptions();

            // Clearing the old values keeps repeated Next calls from listing the same operation
            // twice.
            if (_wizard.FindSummaryItem("operations") != null)
            {
                _wizard.FindSummaryItem("operations").Values.Clear();
            }

            foreach (var item in lstOperations.SelectedItems)
            {
                WizardControlImageOperation operation = item as WizardControlImageOperation;
                if (operation != null)
                {
                    _wizard.AddSummaryItem("operations", operation.DisplayName);
                }
            }

            // An operation target is added when the wizard's project has pages. If there is no
            // wizard project, it is added only when there are also no wizard settings and the
            // current project has at least one page.
            if (_wizard.Project != null)
            {
                if (_wizard.Project.Pages.Count > 0)
                {
                    _wizard.AddOperationTarget();
                }
            }
            else if (_wizard.Settings == null && Project.Current != null && Project.Current.Pages.Count > 0)
            {
                _wizard.AddOperationTarget();
            }

            return true;
        }

        public override bool IsValid()
        {
            return allowEmptySelection || lstOperations.SelectedItem != null;
        }

        public override bool Validate()
        {
            // The wizard's own project takes precedence over the current one; without either,
            // validation fails before anything is saved.
            Project project = _wizard.Project ?? Project.Current;
            if (project == null)
            {
                return false;
            }
            // Options are saved before the empty-selection check. With nothing selected,
            // SaveOptions writes nothing, so returning false below leaves the stored option as it
            // was.
            SaveOptions();

            if (lstOperations.SelectedItem == null)
            {
                return false;
            }

            // Try find an existing stack...
            OperationStackSettings stack = _wizard.Settings as OperationStackSettings;
            // Search order: the wizard's settings first, then the first OperationStackSettings in
            // Settings or the project's Operations. Failing both, a new stack comes from the
            // "ImageProcessing" plugin factory, and its Parent is set to the collection that was
            // searched.
            if (stack == null)
            {
                SettingsCollection settingsCollection = Settings ?? project.Operations;
                foreach (Settings settings in settingsCollection)
                {
                    if (settings is OperationStackSettings)
                    {
                        stack = settings as OperationStackSettings;
                        break;
                    }
                }
                if (stack == null)
                {
                    stack = PluginManager.GetFactory("ImageProcessing").CreateSettings() as OperationStackSettings;

                    stack.Parent = settingsCollection;
                }
            }

            // Each selected code is compared case-insensitively with every known code. The
            // branches are independent ifs, but because the codes are distinct each item adds at
            // most one entry, in the order SelectedItems yields them. Some stack keys differ from
            // the codes: Grayscale adds "Greyscale" and ColorDropout adds "ColorDrop".
            foreach (var item in lstOperations.SelectedItems)
            {
                WizardControlImageOperation operation = item as WizardControlImageOperation;

                if (operation.Code.Equals("ContrastBrightness", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("ContrastBrightness", true);
                }

                if (operation.Code.Equals("Crop", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Crop", true);
                }

                if (operation.Code.Equals("Negative", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Negative", true);
                }

                if (operation.Code.Equals("Binarize", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Binarize", true);
                }

                if (operation.Code.Equals("Grayscale", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Greyscale", true);
                }
                
                // The case-insensitive comparison lets "ColorDropOut" match the code
                // "ColorDropout".
                if (operation.Code.Equals("ColorDropOut", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("ColorDrop", true);
                }
                if (operation.Code.Equals("AutoRotate", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("AutoRotate", true);
                }
                // Rotations go through AddRotation with the angle in degrees rather than through a
                // named stack entry.
                if (operation.Code.Equals("Rotate90", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.AddRotation(90);
                }
                if (operation.Code.Equals("Rotate180", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.AddRotation(180);
                }
                if (operation.Code.Equals("Rotate270", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.AddRotation(270);
                }
                if (operation.Code.Equals("Deskew", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Deskew", true);
                }
                if (operation.Code.Equals("Despeckle", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Despeckle", true);
                }
                // The three line removal codes call AddLineRemoval with the flag pairs (true,
                // true), (true, false) and (false, true), for LineRemoval, LineRemovalVertical and
                // LineRemovalHorizontal respectively.
                if (operation.Code.Equals("LineRemoval", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.AddLineRemoval(true, true);
                }
                if (operation.Code.Equals("LineRemovalVertical", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.AddLineRemoval(true, false);
                }
                if (operation.Code.Equals("LineRemovalHorizontal", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.AddLineRemoval(false, true);
                }
                if (operation.Code.Equals("BlackBorderRemoval", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("BlackBorderRemoval", true);
                }
                if (operation.Code.Equals("PunchHoleRemoval", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("PunchHoleRemoval", true);
                }
                if (operation.Code.Equals("DitherRemoval", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("DitherRemoval", true);
                }
                if (operation.Code.Equals("Stamp", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Stamp", true);
                }
                if (operation.Code.Equals("StampImage", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("StampImage", true);
                }
                if (operation.Code.Equals("StampBarcode", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("StampBarcode", true);
                }
                if (operation.Code.Equals("Downscale", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Downscale", true);
                }
                if (operation.Code.Equals("Perspective", StringComparison.InvariantCultureIgnoreCase))
                {
                    stack.Stack.Add("Perspective", true);
                }
            }

            // The stack becomes the wizard's settings only when the wizard had none. For a project
            // with fewer than two pages, the stack is also attached to the project's Operations.
            // When the wizard was opened from the designer, the project tree then expands
            // Operations and selects the stack.
            if (_wizard.Settings == null)
            {
                _wizard.Settings = stack;
                if (project.Pages.Count < 2)
                {
                    if (_wizard.Settings.Parent != project.Operations)
                    {
                        _wizard.Settings.Parent = project.Operations;

                    }
                    if (_wizard.FromDesigner)
                    {
                        DesignerHelper.ProjectTree.Tree.ExpandItem(Project.Current.Operations);
                        DesignerHelper.ProjectTree.Tree.SelectItem(_wizard.Settings);
                    }
                }
            }

            // Collapses and deselects every stack element, then expands and selects the last
            // element, so exactly one element is open afterwards.
            if (stack.Stack.Elements.LastOrDefault() != null)
            {
                foreach (StackElement element in stack.Stack.Elements)
                {
                    element.IsSelected = false;
                    element.IsExpanded = false;
                }
                StackElement lastElement = stack.Stack.Elements.LastOrDefault();
                if (lastElement != null)
                {
                    lastElement.IsExpanded = true;
                    lastElement.IsSelected = true;
                }
            }


            return true;
        }
    }

    /// <summary>
    /// Binds one selectable operation: Code drives saving and stack building, babl is the key for
    /// the localized display name, and Icon is shown in the list.
    /// </summary>
    public class WizardControlImageOperation
    {
        public string Code
        {
            get; private set;
        }

        string babl;

        /// <summary>
        /// Looked up through the localization engine on every read, with babl as the key; the
        /// result is not cached.
        /// </summary>
        public string DisplayName
        {
            get 
            {
                string res = babl;
                WPFLocalizeExtension.Engine.Babl.TryGetString(babl, out res);
                return res;
            }
        }

        private ImageSource _icon;
        public ImageSource Icon
        {
            get { return _icon; }
            set { _icon = value; }
        }


        public WizardControlImageOperation(string code, string babl, ImageSource icon)
        {
            Code = code;
            this.babl = babl;
            _icon = icon;
        }
    }
}
