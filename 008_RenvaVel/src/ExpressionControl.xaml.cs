/*
 * A WPF control for editing an ExpressionBase. It edits through a plain text box, or through an
 * editable combo box once Samples holds items. Each text edit goes through updateExpression, which
 * writes the text into Expression, re-runs validation in UpdateControl and raises
 * ExpressionChanged. UpdateControl colours both inputs and sets their tooltips from the parser
 * error, the AllowsEmpty rule and a trial evaluation against Core.Context. Results from the
 * wizard, the expression editor and the folder browser come back through the same path. The text
 * captured on focus is what Escape restores through Reset.
 */
using IPSxCore;
using IPSxCore.Expression;

using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace RenvaVel
{
    public partial class ExpressionControl : EditableControl
    {
        /// <summary>
        /// Only the CLR wrapper below subscribes to the expression's PropertyChanged, so a value
        /// set straight through SetValue (as XAML bindings do) gets no HasError tracking.
        /// </summary>
        public static readonly DependencyProperty ExpressionProperty =
            DependencyProperty.Register("Expression", typeof(ExpressionBase), typeof(ExpressionControl));

        /// <summary>
        /// Shows btnBrowse; the wrapper setter also refreshes the buttons at once.
        /// </summary>
        public static readonly DependencyProperty BrowseProperty =
            DependencyProperty.Register("Browse", typeof(bool), typeof(ExpressionControl));

        public static readonly DependencyProperty NewFolderProperty = DependencyProperty.Register("NewFolder", typeof(bool), typeof(ExpressionControl));

        /// <summary>
        /// Defaults to true; when false, an empty expression text is marked invalid in
        /// UpdateControl.
        /// </summary>
        public static readonly DependencyProperty AllowsEmptyProperty =
            DependencyProperty.Register("AllowsEmpty", typeof(bool), typeof(ExpressionControl), new PropertyMetadata(true));

        /// <summary>
        /// Used by the clear command as the replacement text instead of an empty string.
        /// </summary>
        public static readonly DependencyProperty DefaultValueProperty =
            DependencyProperty.Register("DefaultValue", typeof(string), typeof(ExpressionControl));

        /// <summary>
        /// Passed negated to ExpressionWizard when adding an expression.
        /// </summary>
        public static readonly DependencyProperty IsBooleanProperty =
            DependencyProperty.Register("IsBoolean", typeof(bool), typeof(ExpressionControl));

        /// <summary>
        /// Passed as the wizard name to Core.Wizard.Show; a non-empty value makes btnWizard
        /// visible.
        /// </summary>
        public static readonly DependencyProperty WizardProperty =
            DependencyProperty.Register("Wizard", typeof(string), typeof(ExpressionControl));

        /// <summary>
        /// Copied onto the ExpressionWizard and the ExpressionEditor opened from this control.
        /// </summary>
        public bool Blob;

        /// <summary>
        /// Handed to Core.Wizard.Show together with Expression and Wizard.
        /// </summary>
        public object WizardObject { get; set; }

        public FieldDescriptor FieldDescriptor { get; set; }

        public ExpressionBase Expression
        {
            get
            {
                return (ExpressionBase)GetValue(ExpressionProperty);
            }
            set
            {
                if (value != null)
                {
                    // Removing before adding keeps the handler from being attached twice when the
                    // same instance is assigned again.
                    value.PropertyChanged -= Expression_PropertyChanged;
                    value.PropertyChanged += Expression_PropertyChanged;
                }

                SetValue(ExpressionProperty, value);
            }
        }

        public bool Browse
        {
            get
            {
                return (bool)GetValue(BrowseProperty);
            }
            set
            {
                SetValue(BrowseProperty, value);

                UpdateControl();
            }
        }

        public bool NewFolder
        {
            get
            {
                return (bool)GetValue(NewFolderProperty);
            }
            set
            {
                SetValue(NewFolderProperty, value);
            }
        }

        public bool AllowsEmpty
        {
            get
            {
                return (bool)GetValue(AllowsEmptyProperty);
            }
            set
            {
                SetValue(AllowsEmptyProperty, value);
            }
        }
        public string DefaultValue
        {
            get
            {
                return (string)GetValue(DefaultValueProperty);
            }
            set
            {
                SetValue(DefaultValueProperty, value);
            }
        }

        public bool IsBoolean
        {
            get
            {
                return (bool)GetValue(IsBooleanProperty);
            }
            set
            {
                SetValue(IsBooleanProperty, value);
            }
        }

        public string Wizard
        {
            get
            {
                return (string)GetValue(WizardProperty);
            }
            set
            {
                SetValue(WizardProperty, value);

                UpdateControl();
            }
        }

        private ObservableCollection<ExpressionSample> samples = new ObservableCollection<ExpressionSample>();
        public ObservableCollection<ExpressionSample> Samples
        {
            get { return samples; }
            // Swapping the collection changes visibility and ItemsSource, which may fire the
            // combo's TextChanged and overwrite Expression through updateExpression. The text is
            // saved first and written back afterwards for that reason. A null value becomes an
            // empty collection. With zero samples the text box shows; with one or more the combo
            // box shows.
            set
            {
                string expression = null;
                if (Expression != null)
                {
                    expression = Expression.Expression;
                }
                samples = value ?? new ObservableCollection<ExpressionSample>();
                txtExpression.Visibility = samples.Count < 1 ? Visibility.Visible : Visibility.Collapsed;
                cbxExpression.Visibility = samples.Count > 0 ? Visibility.Visible : Visibility.Collapsed;
                cbxExpression.ItemsSource = samples;
                OnPropertyChanged("Samples");
                if (Expression != null)
                {
                    Expression.Expression = expression;
                }
            }
        }
        /// <summary>
        /// Runs UpdateControl only after InitializeComponent, since it touches the named XAML
        /// elements. DataContext is set to this so the XAML bindings resolve against the control's
        /// own properties.
        /// </summary>
        public ExpressionControl()
        {
            FieldDescriptor = null;
            WizardObject = null;

            InitializeComponent();

            DataContext = this;

            SetCommandBindings();

            IsVisibleChanged += OnVisibilityChanged;

            CollapseSecondaryButtons();
            UpdateControl();

            DataObject.AddPastingHandler(cbxExpression, OnPaste);
            DataObject.AddPastingHandler(txtExpression, OnPaste);
        }

        /// <summary>
        /// Only a change of HasError triggers revalidation; other expression property changes are
        /// ignored here.
        /// </summary>
        private void Expression_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "HasError")
            {
                UpdateControl();
            }
        }

        /// <summary>
        /// Set by OnPaste and consumed by the next txtExpression_TextChanged, which then quotes the
        /// whole text.
        /// </summary>
        private bool _onPaste = false;
        /// <summary>
        /// Only text that names an existing directory is flagged. For example, pasting an existing
        /// folder path makes the following text change wrap the box's entire contents in double
        /// quotes. Any other paste is left alone.
        /// </summary>
        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (!e.SourceDataObject.GetDataPresent(DataFormats.Text, true))
            {
                return;
            }

            if (!Directory.Exists(e.SourceDataObject.GetData(DataFormats.Text) as string))
            {
                return;
            }

            e.Handled = _onPaste = true;
        }

        private void OnVisibilityChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            UpdateControl();
        }

        /// <summary>
        /// The checks run in order. A parser error sets the invalid flag and the tooltip. An empty
        /// text is invalid when AllowsEmpty is false. With no error message yet, Evaluate's result
        /// becomes the tooltip text, so a valid expression shows its evaluated value. The message
        /// comes from the shared ExpressionParser instance, not from the Expression itself.
        /// </summary>
        private void UpdateControl()
        {
            btnBrowse.Visibility = Browse ? Visibility.Visible : Visibility.Collapsed;
            btnWizard.Visibility = string.IsNullOrEmpty(Wizard) ? Visibility.Collapsed : Visibility.Visible;

            // Clear first so a fixed expression does not keep an old error tooltip.
            imgExpressionInvalid.ToolTip = null;
            var invalid = false;
            string errorMessage = null;
            if (Expression != null)
            {
                invalid = Expression.HasError;
                if (invalid)
                {
                    errorMessage = ExpressionParser.Instance().ErrorMessage;
                    imgExpressionInvalid.ToolTip = errorMessage;
                }

                if (!AllowsEmpty && string.IsNullOrEmpty(Expression.Expression))
                {
                    invalid = true;
                }

                try
                {
                    if (errorMessage == null)
                    {
                        errorMessage = Evaluate();
                    }
                }
                catch (Exception x)
                {
                    invalid = true;
                    errorMessage = x.Message;
                }
            }

            this.cbxExpression.Background = invalid ? InvalidBrush : null;
            this.txtExpression.Background = invalid ? InvalidBrush : null;
            // Tooltips are removed rather than set to an empty string when there is nothing to
            // show.
            this.cbxExpression.ToolTip = !string.IsNullOrEmpty(errorMessage) ? errorMessage : null;
            this.txtExpression.ToolTip = !string.IsNullOrEmpty(errorMessage) ? errorMessage : null;
        }

        /// <summary>
        /// Created lazily on first use and shared by all instances of the control.
        /// </summary>
        private static SolidColorBrush invalidBrush;
        private static SolidColorBrush InvalidBrush
        {
            get
            {
                if (invalidBrush == null)
                {
                    invalidBrush = new SolidColorBrush(Color.FromRgb(255, 147, 147));
                }

                return invalidBrush;
            }
        }

        /// <summary>
        /// Raised with null event arguments after every updateExpression call, even when the text
        /// was null and Expression was left unchanged.
        /// </summary>
        public event EventHandler ExpressionChanged;

        /// <summary>
        /// Snapshot taken when the text box gains focus, cleared when focus leaves the control, and
        /// restored by Reset.
        /// </summary>
        private string oldExpression = null;
        /// <summary>
        /// A null text leaves Expression untouched but still refreshes validation and raises
        /// ExpressionChanged. Reset relies on this when no snapshot exists.
        /// </summary>
        private void updateExpression(string text)
        {
            if (Expression != null && text != null)
            {
                Expression.Expression = text;
            }

            UpdateControl();

            if (ExpressionChanged != null)
            {
                ExpressionChanged(this, null);
            }
        }

        private void txtExpression_TextChanged(object sender, TextChangedEventArgs e)
        {
            var txt = (sender as TextBox).Text;
            // _onPaste is cleared before the assignments below. Setting txtExpression.Text
            // re-enters this handler, and that nested call passes the quoted text to
            // updateExpression. The combo's inner PART_EditableTextBox can be missing when its
            // template is not applied, so it is checked for null.
            if (_onPaste)
            {
                txt = "\"" + txt + "\"";
                _onPaste = false;
                var textBox = cbxExpression.Template.FindName("PART_EditableTextBox", cbxExpression) as TextBox;
                if (textBox != null)
                {
                    textBox.Text = txt;
                }

                cbxExpression.Text = txt;
                txtExpression.Text = txt;
                e.Handled = true;
                return;
            }

            updateExpression(txt);
        }

        /// <summary>
        /// A null result, an empty result or a non-string result from the wizard leaves the
        /// expression as it is.
        /// </summary>
        private void btnExpressionWizard_Click(object sender, RoutedEventArgs e)
        {
            var expressionWizard = Core.Wizard.Show(Expression, Wizard, WizardObject) as string;
            if (string.IsNullOrEmpty(expressionWizard))
            {
                return;
            }

            updateExpression(expressionWizard);
        }

        /// <summary>
        /// Opens the expression wizard in a 600 by 400 dialog and applies the result only when the
        /// dialog returns true. Setting txtExpression.Text afterwards fires TextChanged, which
        /// passes the same text through updateExpression a second time.
        /// </summary>
        private void btnAddExpression_Click(object sender, RoutedEventArgs e)
        {
            var expressionWizard = new ExpressionWizard(!IsBoolean)
                                   {
                                       Blob = Blob
                                   };

            var title = WPFLocalizeExtension.Engine.Babl.GetString("ExpressionEditor");
            var wizardDialog = new WizardDialog(expressionWizard, expressionWizard, title, ScrollBarVisibility.Auto, ScrollBarVisibility.Auto);
            expressionWizard.WizardDialog = wizardDialog;

            wizardDialog.Height = 400;
            wizardDialog.Width = 600;
            var result = wizardDialog.ShowDialog();
            if (result.Value)
            {
                updateExpression(expressionWizard.Expression.Expression);
                txtExpression.Text = Expression.Expression;
                UserSettings.Current.Achieve("AchievementFirstExpression");
            }
        }

        /// <summary>
        /// The editor works on a clone, with its text copied over explicitly after Clone, so
        /// cancelling leaves the bound Expression unchanged. On OK the clone's text is written back
        /// and the editor's string goes through updateExpression.
        /// </summary>
        private void btnEditExpression_Click(object sender, RoutedEventArgs e)
        {
            var expressionEditor = new ExpressionEditor();
            expressionEditor.Blob = Blob;
            var expression = Expression.Clone() as ExpressionBase;
            expression.Expression = Expression.Expression;
            expressionEditor.Initialize(expression);
            var resizableDialog = new ContentDialog(expressionEditor, WPFLocalizeExtension.Engine.Babl.GetString("ExpressionEditor"), ScrollBarVisibility.Disabled, ScrollBarVisibility.Disabled, false, true, true, false, null, true)
                                  {
                                      Owner = Application.Current.MainWindow,
                                      Width = 800,
                                      Height = 600,
                                      ResizeMode = ResizeMode.CanResizeWithGrip
                                  };

            bool? result = resizableDialog.ShowDialog();
            if (result.Value == true)
            {
                Expression.Expression = expression.Expression;
                updateExpression(expressionEditor.Expression);
                txtExpression.Text = expressionEditor.Expression;
                UserSettings.Current.Achieve("AchievementFirstExpression");
            }
        }

        private void btnResetExpression_Click(object sender, RoutedEventArgs e)
        {
            Reset();
        }

        /// <summary>
        /// Writes the expression directly rather than through updateExpression, so
        /// ExpressionChanged is not raised from here.
        /// </summary>
        private void btnClearExpression_Click(object sender, RoutedEventArgs e)
        {
            Expression.Expression = !string.IsNullOrEmpty(DefaultValue) ? DefaultValue : "";
        }

        /// <summary>
        /// The handlers take RoutedEventArgs, which the executed-handler delegate accepts because
        /// ExecutedRoutedEventArgs derives from it. This lets the XAML buttons invoke them as
        /// commands.
        /// </summary>
        private void SetCommandBindings()
        {
            CommandBindings.Add(new CommandBinding(ExpressionCommands.Browse.Command, Browse_Click));
            CommandBindings.Add(new CommandBinding(ExpressionCommands.ExpressionWizard.Command, btnExpressionWizard_Click));
            CommandBindings.Add(new CommandBinding(ExpressionCommands.AddExpression.Command, btnAddExpression_Click));
            CommandBindings.Add(new CommandBinding(ExpressionCommands.EditExpression.Command, btnEditExpression_Click));
            CommandBindings.Add(new CommandBinding(ExpressionCommands.ClearExpression.Command, btnClearExpression_Click));
            CommandBindings.Add(new CommandBinding(ExpressionCommands.ResetExpression.Command, btnResetExpression_Click));
        }

        private void cbxExpression_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Same path as the text box, but without the paste quoting.
        /// </summary>
        private void cbxExpression_TextChanged(object sender, TextChangedEventArgs e)
        {
            updateExpression((sender as ComboBox).Text);
        }

        /// <summary>
        /// Returns an empty string when there is no Expression. It returns null when there is no
        /// Core.Context, when evaluation throws, or when the result is not a string. Otherwise it
        /// returns the trimmed string. The System.* variables map to folder paths of the current
        /// user and of all users; OutputDirectory and MyDocuments both resolve to the Personal
        /// folder.
        /// </summary>
        private string Evaluate()
        {
            if (Expression == null)
            {
                return "";
            }

            try
            {
                var context = Core.Context;
                if (context != null)
                {
                    VariableCollection variables = new VariableCollection();
                    variables["System.OutputDirectory"] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    variables["System.MyDesktop"] = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                    variables["System.MyPictures"] = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
                    variables["System.MyDocuments"] = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                    variables["System.Desktop"] = Environment.GetFolderPath(Environment.SpecialFolder.CommonDesktopDirectory);
                    variables["System.Pictures"] = Environment.GetFolderPath(Environment.SpecialFolder.CommonPictures);
                    variables["System.Documents"] = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                    var evaluation = Expression.Evaluate(context, variables, false) as string;
                    return evaluation != null ? evaluation.Trim() : null;
                }
            }
            catch (Exception)
            {
                // Unable to evaluate.
            }

            return null;
        }
        /// <summary>
        /// Starts from the raw expression text, then prefers the evaluated value when there is one,
        /// since the raw text may be quoted or contain variables. The chosen folder is stored
        /// wrapped in double quotes, so picking C:\Data yields "C:\Data".
        /// </summary>
        private void Browse_Click(object sender, RoutedEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.Description = WPFLocalizeExtension.Engine.Babl.GetString("SelectFolder");
                dialog.ShowNewFolderButton = NewFolder;
                dialog.RootFolder = Environment.SpecialFolder.Desktop;
                dialog.SelectedPath = Expression.Expression;
                var evaluation = Evaluate();
                if (!string.IsNullOrEmpty(evaluation))
                {
                    dialog.SelectedPath = evaluation;
                }

                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                updateExpression("\"" + dialog.SelectedPath + "\"");
            }
        }

        /// <summary>
        /// Captures the text that Escape will restore and reveals btnEdit.
        /// </summary>
        private void txtExpression_GotFocus(object sender, RoutedEventArgs e)
        {
            if (Expression != null)
            {
                oldExpression = Expression.Expression;
            }
            btnEdit.Visibility = Visibility.Visible;
        }

        private void txtExpression_LostFocus(object sender, RoutedEventArgs e)
        {
            // Focus moving to another element inside this control, such as one of its buttons,
            // does not count as leaving.
            if (IsFocused || IsKeyboardFocusWithin) { return; }

            CollapseSecondaryButtons();
            oldExpression = null;
            // Refactor runs only when focus truly leaves the control and a context exists.
            if (Core.Context != null)
            {
                Core.Context.Refactor();
            }
        }

        /// <summary>
        /// Escape undoes the edits made since the text box gained focus.
        /// </summary>
        private void txtExpression_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Reset();
            }
        }

        private void cbxExpression_PreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                Reset();
            }
        }

        /// <summary>
        /// Uses the visible text box, or else the combo's inner editable text box. A caret at the
        /// end is remembered as int.MaxValue so it lands at the end of the restored text. For
        /// example, a caret at 3 in "abc" becomes 6 after restoring "abcdef", while a caret at 1
        /// stays at 1. A selection resets the caret to 0.
        /// </summary>
        private void Reset()
        {
            var textBox = txtExpression.Visibility == Visibility.Visible ? txtExpression : null;
            if (textBox == null)
            {
                textBox = cbxExpression.Template.FindName("PART_EditableTextBox", cbxExpression) as TextBox;
            }

            var cursorAt = textBox != null && textBox.SelectionLength < 1 ? textBox.SelectionStart : 0;
            var text = textBox.Text;
            if (text != null && cursorAt > 0 && cursorAt == text.Length)
            {
                cursorAt = int.MaxValue;
            }

            updateExpression(oldExpression);

            textBox.SelectionStart = cursorAt == int.MaxValue ? textBox.Text.Length : cursorAt;
        }

        /// <summary>
        /// Hides btnAdd, btnReset and btnClear; the constructor and losing focus both call this.
        /// </summary>
        private void CollapseSecondaryButtons()
        {
            btnAdd.Visibility = Visibility.Collapsed;
            btnReset.Visibility = Visibility.Collapsed;
            btnClear.Visibility = Visibility.Collapsed;
        }
    }
}
