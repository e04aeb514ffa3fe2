/*
 * When the user accepts binarization and the auto-learning summary reports at least one color
 * page, Validate makes sure the first image-processing stack in the current project's operations
 * holds a Binarize element. If there is no stack, it creates one through the ImageProcessing
 * factory. Validate returns true in every branch, so this page never blocks the wizard.
 */
using IPSxCore;
using DraneTia;
using CyvaTixApi;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    /// <summary>
    /// Logica di interazione per AutoLearningBinarizeControl.xaml
    /// </summary>
    public partial class AutoLearningBinarizeControl : RenvaVel.WizardPageControl
    {
        private AutoLearningContext context;

        public AutoLearningBinarizeControl(AutoLearningContext context)
        {
            this.context = context;
            this.DataContext = this;

            this.InitializeComponent();
        }

        #region IWizardPageControl Members

        public override bool Validate()
        {
            if (this.btnYes.IsChecked.Value && CyvaTixApi.Project.Current != null && CyvaTixApi.Project.Current.AutoLearning)
            {
                // A single color page is enough: the loop does not stop early, but it only ever
                // sets the flag to true.
                bool color = false;

                var sum = this.context.Summary;
                for (var i = 0; i<sum.Pages.Count; i++)
                {
                    if (sum.Pages[i].IsColor)
                    {
                        color = true;
                    }
                }

                if (color)
                {
                    OperationStackSettings stack = null;
                    foreach (Settings setting in CyvaTixApi.Project.Current.Operations)
                    {
                        if (setting is OperationStackSettings)
                        {
                            stack = setting as OperationStackSettings;
                            break;
                        }
                    }

                    // A newly created stack is parented to the operations and then gets Binarize
                    // below, just like an existing stack.
                    if (stack == null)
                    {
                        var factory = PluginManager.GetFactory("ImageProcessing");
                        if (factory != null)
                        {
                            stack = factory.CreateSettings() as OperationStackSettings;
                            stack.Parent = CyvaTixApi.Project.Current.Operations;
                        }
                    }

                    // Without an ImageProcessing factory there is no stack to add to, and the page
                    // still passes.
                    if (stack == null)
                    {
                        return true;
                    }

                    // Binarize is matched by its settings name and added only when absent, so
                    // validating again does not add a second one.
                    StackElement binarizeElement = null;
                    foreach (var el in stack.Stack.Elements)
                    {
                        if (el.Settings.Name == "Binarize")
                        {
                            binarizeElement = el;
                            break;
                        }
                    }

                    if (binarizeElement == null)
                    {
                        stack.Stack.Add("Binarize", true);
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
