/*
 * When the user accepts auto-rotation and the summary shows pages at differing rotation angles,
 * Validate adds an Analyze step to the current project's operations. It also adds an ApplyRotation
 * step that reads Image.Ocr.Angle, then moves the pair in front of the first extract step.
 * Validate returns true in every branch, so this page never blocks the wizard.
 */
using IPSxCore;
using DraneTia;
using CyvaTixApi;
using System.Windows;
using System.Windows.Controls;

namespace IPSxDesigner
{
    /// <summary>
    /// Logica di interazione per AutoLearningAutoRotateControl.xaml
    /// </summary>
    public partial class AutoLearningAutoRotateControl : RenvaVel.WizardPageControl
    {
        private AutoLearningContext context;

        public AutoLearningAutoRotateControl(AutoLearningContext context)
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
                // angle keeps the last positive page angle, and zero angles are skipped, so paging
                // is set only when two positive angles differ. Example: angles 90, 0, 90 leave
                // paging false, while 90, 180 set it true.
                int angle = 0;
                bool paging = false;

                var sum = this.context.Summary;
                for (var i = 0; i<sum.Pages.Count; i++)
                {
                    Summary.PageSummary page = sum.Pages[i];
                    if (page.Angle > 0)
                    {
                        if (angle> 0 && angle != page.Angle)
                        {
                            paging = true;
                        }
                        angle = page.Angle;
                    }
                }

                if (paging)
                {
                    // This stays 0 when the Analyze factory is missing, so the i < startIndex test
                    // below never holds and nothing is moved.
                    int startIndex = 0;
                    var factory = PluginManager.GetFactory("Analyze");
                    if (factory!= null)
                    {
                        var analyzeSettings = factory.CreateSettings();
                        analyzeSettings.Parent = Project.Current.Operations;
                        // This is read right after Analyze is parented, and it is the index where
                        // the reordering loop expects Analyze, with ApplyRotation one place after
                        // it.
                        startIndex = Project.Current.Operations.Count - 1;
                    }

                    factory = PluginManager.GetFactory("ApplyRotation");
                    if (factory!= null)
                    {
                        var applyRotationSettings = factory.CreateSettings();
                        applyRotationSettings.SetOption("Variable", "Image.Ocr.Angle");
                        applyRotationSettings.Parent = Project.Current.Operations;
                    }

                    // The first extract step found before the new pair pushes Analyze and then
                    // ApplyRotation ahead of it, so the rotation happens before data is extracted.
                    for (var i=0; i<Project.Current.Operations.Count; i++)
                    {
                        if (i<startIndex && Project.Current.Operations[i]is ExtractSettings)
                        {
                            // Example, reading Move as (from, to): with [Stack, Extract], Analyze
                            // lands at 2 and ApplyRotation at 3. At i = 1 the first move gives
                            // [Stack, Analyze, Extract, ApplyRotation], startIndex becomes 3, and
                            // the second move gives [Stack, Analyze, ApplyRotation, Extract].
                            Project.Current.Operations.Move(startIndex, i);
                            startIndex++;
                            Project.Current.Operations.Move(startIndex, i + 1);
                            break;
                        }
                    }
                }
            }

            return true;
        }

        #endregion
    }
}
