/*
 * This wizard page builds a Bates number term from its controls and, when validated with the Bates
 * box checked, appends that term to the wizard's expression. If the current project has no Bates
 * counter settings yet, it also creates counter settings named BatesCounter from the start value
 * and reset choice. Validate reads the page, edits the project's operations, then writes the
 * expression back. The event handlers keep the start-at text numeric and padded, and enable the
 * options panel only while the box is checked.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using RenvaVel;
using IPSxCore;
using IPSxCore.Expression;
using DraneTia;
using CyvaTixApi;
using WPFLocalizeExtension.Engine;

namespace IPSxDesigner.GenericWizard;

public partial class AddBatesStampingOptionsControl : WizardPageControl
{
    public ObservableCollection<string> DateTimePatterns { get; } = new ObservableCollection<string>();

    private const string _startAtDefault = "1";
    private WizardControl _wizardControl;

    public AddBatesStampingOptionsControl(WizardControl wizard)
    {
        _wizardControl = wizard;
        DataContext = this;
        // UpdateControls must follow InitializeComponent because it reads the named controls.
        InitializeComponent();
        UpdateControls();
        ctlPadding.Value = 1;
        txtStartAt.Text = _startAtDefault;
        ctlResetExpression.Expression = new BooleanExpression();
    }

    public override bool Validate()
    {
        // With no project or no expression target, nothing is changed and the page still passes.
        if (Project.Current == null || _wizardControl.ExpressionBase == null)
        {
            return true;
        }
        string expression = _wizardControl.ExpressionBase.Expression;
        if (cbxBates.IsChecked.GetValueOrDefault())
        {
            if (!String.IsNullOrEmpty(expression))
            {
                // Joins the new term to an existing expression with a literal space, so an
                // existing X becomes X +" "+ followed by the Bates term.
                expression += " +\" \"+ ";
            }
            if (!String.IsNullOrEmpty(txtPrefix.Text))
            {
                expression += "\"" + txtPrefix.Text + "\" + ";
            }
            // Padding above 1 wraps the counter in leading zeros up to that width; e.g. padding 4
            // gives AddLeadingChar(BatesCounter,"0",4).
            if (ctlPadding.Value > 1)
            {
                expression += string.Format("AddLeadingChar(BatesCounter,\"0\",{0})", ctlPadding.Value);
            }
            else
            {
                expression += "BatesCounter";
            }

            // Bates
            SetCounterSettings counterSettings = Project.Current.BatesCounterSettings;
            Settings op = Project.Current.Operations.FirstOrDefault(op => op is BatesStampingStackSettings);
            // Counter settings are created only when none exist, so the start value and reset
            // options below apply only the first time; later runs just extend the expression.
            if (counterSettings == null)
            {
                counterSettings = PluginManager.CreateSettings("SetCounter") as SetCounterSettings;
                counterSettings.Condition.Expression = "Image.IsFirstStream";
                counterSettings.VariableName = "BatesCounter";
                counterSettings.Parent = Project.Current.Operations;

                if (op != null)
                {
                    // Moves the new counter to the stamping operation's index, which puts it ahead
                    // of that operation when it came after it.
                    int stampingIndex = Project.Current.Operations.IndexOf(op);
                    int counterIndex = Project.Current.Operations.IndexOf(counterSettings);
                    if (stampingIndex >= 0)
                    {
                        Project.Current.Operations.Move(counterIndex, stampingIndex);
                    }
                }

                // Stores the start value minus one, falling back to 1 when the text isn't an
                // integer; e.g. start at 100 stores 99 as both value and reset value.
                counterSettings.Value = (Int32.TryParse(txtStartAt.Text, out int startAt) ? startAt : Int32.Parse(_startAtDefault)) - 1;
                counterSettings.ResetValue = counterSettings.Value;
                // Each reset option maps to a numeric Reset code (never 0, day 1, batch 2, year 3,
                // expression 4, document 5). The day and year options also record an invariant
                // MM/dd/yyyy stamp, but the year stamp is set only when a date is chosen.
                if (ctlNever.IsChecked.GetValueOrDefault())
                {
                    counterSettings.Reset = 0;
                }
                else if (ctlEveryDay.IsChecked.GetValueOrDefault())
                {
                    counterSettings.Reset = 1;
                    counterSettings.Stamp = DateTime.Now.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                }
                else if (ctlEveryYear.IsChecked.GetValueOrDefault())
                {
                    counterSettings.Reset = 3;
                    if (dateYearReset.SelectedDate.HasValue)
                    {
                        counterSettings.Stamp = dateYearReset.SelectedDate.Value.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
                    }
                }
                else if (ctlEveryBatch.IsChecked.GetValueOrDefault())
                {
                    counterSettings.Reset = 2;
                }
                else if (ctlEveryDocument.IsChecked.GetValueOrDefault())
                {
                    counterSettings.Reset = 5;
                }
                else if (ctlExpression.IsChecked.GetValueOrDefault())
                {
                    counterSettings.Reset = 4;
                    counterSettings.Expression.Expression = ctlResetExpression.Expression.Expression;
                }
            }
        }

        // A blank result leaves the wizard's expression unchanged, and the page always reports
        // itself valid.
        if (!String.IsNullOrWhiteSpace(expression))
        {
            _wizardControl.ExpressionBase.Expression = expression;
        }

        return true;
    }

    private void SelectionChanged(object sender, RoutedEventArgs e)
    {
        // The null checks cover calls made before both named controls are assigned; a chosen date
        // is never overwritten.
        if (ctlEveryYear == null || dateYearReset == null)
        {
            return;
        }
        if (ctlEveryYear.IsChecked != true)
        {
            return;
        }
        if (dateYearReset.SelectedDate.HasValue)
        {
            return;
        }

        dateYearReset.SelectedDate = DateTime.Now;
    }

    private void CbxBates_OnChecked(object sender, RoutedEventArgs e)
    {
        UpdateControls();
    }

    private void UpdateControls()
    {
        ctlBatesOptions.IsEnabled = cbxBates.IsChecked.GetValueOrDefault();
    }

    private void CtlPadding_OnValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
    {
        // Re-pads the start value to the padding width after stripping its zeros; e.g. padding 3
        // turns 7 or 0007 into 007. Longer values are not truncated.
        string value = txtStartAt.Text.TrimStart('0');
        txtStartAt.Text = value.PadLeft((int)ctlPadding.Value, '0');
    }

    private void TxtStratAt_OnPreviewTextInput(object sender, TextCompositionEventArgs e)
    {
        e.Handled = !int.TryParse(e.Text, out _);
    }

    private void TxtStartAt_OnTextChanged(object sender, TextChangedEventArgs e)
    {
        // An empty or all-zero value is replaced by 1, e.g. 000 becomes 1. That assignment raises
        // this handler again, but 1 is not empty, so it stops there.
        e.Handled = string.IsNullOrEmpty(txtStartAt.Text.TrimStart('0'));

        if (e.Handled)
        {
            txtStartAt.Text = _startAtDefault;
        }
    }
}
