/*
 * Shows a modal message dialog and reports which choice closed it. Each static Show method builds
 * a CMessageBox, blocks on ShowDialog, then reads the stored result. The constructor maps the icon
 * to a picture and a text block, and maps the button layout to three fixed buttons. Button1 acts
 * as the cancel slot, Button2 as the details slot and Button3 as the accept slot. Command handlers
 * and the letter shortcuts in OnKeyPressed all write the shared _result field before closing the
 * window. Because _result starts as defaultResult, a window closed any other way returns that
 * default.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace RenvaVel
{
	/// <summary>
	/// Interaction logic for CMessageBox.xaml.
	/// </summary>
	public partial class CMessageBox
	{
	
		#region UserContent DependencyProperty

		/// <summary>
		/// Holds optional caller content shown inside the dialog; GetEditable and
		/// GetEditableControl look through it to find validation objects for Accept and Cancel.
		/// </summary>
		public static readonly DependencyProperty UserContentProperty =
			DependencyProperty.Register("UserContent", typeof(object), typeof(CMessageBox));

		public object UserContent
		{
			get => GetValue(UserContentProperty);
			set => SetValue(UserContentProperty, value);
		}

		#endregion

		/// <summary>
		/// Stays null unless a callback was passed; OnExportDiagData then does nothing.
		/// </summary>
		private readonly ExportDiagData _exportDiagData;
		/// <summary>
		/// Starts as the caller's default result and is overwritten only by OnAccept, OnDetails or
		/// OnCancel just before they close the window.
		/// </summary>
		private eMessageBoxResult _result;
		/// <summary>
		/// Kept after construction so the command handlers know which result each button means in
		/// this layout.
		/// </summary>
		private readonly eMessageBoxButton _button;

        #region Public Static Functions

        /// <summary>
        /// Show a message centered on screen.
        /// </summary>
        /// <param name="messageBoxText"></param>
        /// <param name="caption"></param>
        /// <param name="button"></param>
        /// <param name="icon"></param>
        /// <param name="defaultResult"></param>
        /// <returns></returns>
        public static eMessageBoxResult Show(string messageBoxText, string caption = "", eMessageBoxButton button = eMessageBoxButton.OK, eMessageBoxImage icon = eMessageBoxImage.Error, eMessageBoxResult defaultResult = eMessageBoxResult.None)
		{
			// No owner is passed, so the constructor chooses CenterScreen.
			var messageBox = new CMessageBox(button, icon, messageBoxText, caption, defaultResult, null);
			messageBox.ShowDialog();
			
			// Read after ShowDialog returns, so the value is whatever the last handler stored, or
			// defaultResult if none ran.
			return messageBox.GetResult();
		}

		/// <summary>
		/// Show a message centered on screen.
		/// </summary>
		/// <param name="messageBoxText"></param>
		/// <param name="extra1"></param>
		/// <param name="extra2"></param>
		/// <param name="caption"></param>
		/// <param name="button"></param>
		/// <param name="icon"></param>
		/// <param name="defaultResult"></param>
		/// <returns></returns>
		public static eMessageBoxResult ShowWithExtra(string messageBoxText, string extra1, string extra2, string caption = "", eMessageBoxButton button = eMessageBoxButton.OK, eMessageBoxImage icon = eMessageBoxImage.Error, eMessageBoxResult defaultResult = eMessageBoxResult.None)
		{
			// extra1 and extra2 fill two extra text lines, and each is shown only when it is
			// non-empty.
			var messageBox = new CMessageBox(button, icon, messageBoxText, caption, defaultResult, null, extra1, extra2);
			messageBox.ShowDialog();

			return messageBox.GetResult();
		}

		
		/// <summary>
		/// Show a message with owner-centered.
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="messageBoxText"></param>
		/// <param name="caption"></param>
		/// <param name="button"></param>
		/// <param name="icon"></param>
		/// <param name="defaultResult"></param>
		/// <returns></returns>
		public static eMessageBoxResult Show(Window owner, string messageBoxText, string caption = null, eMessageBoxButton button = eMessageBoxButton.OK, eMessageBoxImage icon = eMessageBoxImage.Error, eMessageBoxResult defaultResult = eMessageBoxResult.None)
		{
			var messageBox = new CMessageBox(button, icon, messageBoxText, caption, defaultResult, owner);
			messageBox.ShowDialog();
            // Gives keyboard focus back to the owner once the modal dialog has closed.
            owner?.Focus();

            return messageBox.GetResult();
		}

		/// <summary>
		/// Show a message with owner-centered.
		/// </summary>
		/// <param name="content"></param>
		/// <param name="exportDiagData"></param>
		/// <param name="owner"></param>
		/// <param name="messageBoxText"></param>
		/// <param name="showCopyButton"></param>
		/// <param name="caption"></param>
		/// <param name="button"></param>
		/// <param name="icon"></param>
		/// <param name="defaultResult"></param>
		/// <returns></returns>
		public static eMessageBoxResult Show(object content, ExportDiagData exportDiagData, Window owner, string messageBoxText, bool showCopyButton, string caption = null, eMessageBoxButton button = eMessageBoxButton.OK, eMessageBoxImage icon = eMessageBoxImage.Error, eMessageBoxResult defaultResult = eMessageBoxResult.None)
		{
			// Passing content makes the dialog bind to itself, and passing exportDiagData shows
			// the export button that invokes it.
			var messageBox = new CMessageBox(button, icon, messageBoxText, caption, defaultResult, owner, null, null, content, exportDiagData, showCopyButton);
			messageBox.ShowDialog();
            owner?.Focus();

            return messageBox.GetResult();
		}

        /// <summary>
        /// Shows a modal layer on the parent window. Has no effect if the owner is not a CMessageBox.
        /// </summary>
        /// <param name="owner"></param>
        public static void ShowModal(Window owner)
        {
            (owner as CMessageBox)?.ShowModal();
        }

        /// <summary>
        /// Hides the modal layer. Has no effect if the owner is not a CMessageBox.
        /// </summary>
        /// <param name="owner"></param>
        public static void HideModal(Window owner)
        {
            (owner as CMessageBox)?.HideModal();
        }

        #endregion

        #region Constructor

		/// <summary>
		/// Creates a <see cref="CMessageBox"/>.
		/// </summary>
		/// <param name="button"></param>
		/// <param name="icon"></param>
		/// <param name="messageBoxText"></param>
		/// <param name="caption"></param>
		/// <param name="defaultResult"></param>
		/// <param name="owner"></param>
		/// <param name="extra1"></param>
		/// <param name="extra2"></param>
		/// <param name="content"></param>
		/// <param name="exportDiagData"></param>
		/// <param name="showCopyButton"></param>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		/// <exception cref="ArgumentOutOfRangeException"></exception>
		public CMessageBox(eMessageBoxButton button, eMessageBoxImage icon, string messageBoxText, string caption, eMessageBoxResult defaultResult, Window owner, string extra1 = null, string extra2 = null, object content = null, ExportDiagData exportDiagData = null, bool showCopyButton = false)
		{
			// Setting DataContext to the window itself lets the XAML bindings reach the
			// UserContent property.
			if (content != null)
			{
				UserContent = content;
				DataContext = this;
			}

			if (exportDiagData != null)
			{
				_exportDiagData = exportDiagData;
			}

			_button = button;
			_result = defaultResult;

            // An owner is attached only while it is visible. The owner argument still decides the
            // startup location below.
            if (owner is { IsVisible: true })
            {
                Owner = owner;
            }

            // Owner and UserContent are set before the XAML loads, so its bindings see them on
            // first load.
            InitializeComponent();

			// handledEventsToo is true, so OnKeyPressed also runs for key-up events that controls
			// have already marked as handled.
			AddHandler(PreviewKeyUpEvent, new KeyEventHandler(OnKeyPressed), true);

			WindowStartupLocation = owner == null ? WindowStartupLocation.CenterScreen : WindowStartupLocation.CenterOwner;

			Helper.SetVisibility(icon != eMessageBoxImage.None, brdIcon);
			
			Title = caption;
			TitleText.Text = caption;

			// Both text blocks get the message, but only one is shown: ErrorMessage for the Error
			// icon and ContentText for all other icons. ErrorMessage is the source for clipboard
			// copies.
			ContentText.Text = messageBoxText;
			Helper.SetVisibility(icon != eMessageBoxImage.Error, ContentText);

			ErrorMessage.Text = messageBoxText;
			Helper.SetVisibility(icon == eMessageBoxImage.Error, ErrorMessage);
			
			// The copy button needs both the flag and non-empty text; with an empty message it
			// stays hidden and disabled.
			CopyToClipboardBtn.Visibility = (showCopyButton && !string.IsNullOrEmpty(messageBoxText)) ? Visibility.Visible : Visibility.Collapsed;
			CopyToClipboardBtn.IsEnabled = (showCopyButton && !string.IsNullOrEmpty(messageBoxText));

			ExportDiagDataBtn.Visibility = exportDiagData != null ? Visibility.Visible : Visibility.Collapsed;
			ExportDiagDataBtn.IsEnabled = exportDiagData != null;

			// Details, Accept and Cancel are the routed commands behind the three button slots;
			// their handlers choose the result from _button.
			CommandBindings.Add(new CommandBinding(ContentDialogCommands.Details, OnDetails, CanDetails));
			CommandBindings.Add(new CommandBinding(ContentDialogCommands.Accept, OnAccept, CanAccept));
			CommandBindings.Add(new CommandBinding(ContentDialogCommands.Cancel, OnCancel, CanCancel));

			// The export and copy bindings are added only when the shared command definitions
			// exist.
			if (Commands.ExportDiagData != null)
			{
				CommandBindings.Add(new CommandBinding(Commands.ExportDiagData.Command, OnExportDiagData, CanExportDiagData));
			}

			if (Commands.Copy != null)
			{
				CommandBindings.Add(new CommandBinding(Commands.Copy.Command, OnCopyToClipboard, CanCopyToClipboard));
			}

			// Outside an editable text box, all keys except Escape, Return, Tab, left Shift and A–Z
			// are swallowed on key down, so arrows and digits don't move focus or press buttons.
			// Letters must pass so OnKeyPressed sees them on key up.
			PreviewKeyDown += (sender, e) => {
				if (e.OriginalSource is TextBox { IsReadOnly: false } || e.Key == Key.Escape || e.Key == Key.Return || e.Key == Key.Tab || e.Key == Key.LeftShift || (e.Key >= Key.A && e.Key <= Key.Z))
				{
					return;
				}
				
				e.Handled = true;
			};

			// Log error messages
			if (icon == eMessageBoxImage.Error)
			{
				// Every error box writes its message to the trace log when it is built, before it
				// is shown.
				IPSxCore.Log.TraceError(messageBoxText);
			}

			// Set the icons if different from null.
			switch (icon)
			{
				case eMessageBoxImage.None:
					MainIcon.Source = null;
					break;
				case eMessageBoxImage.Error:
					MainIcon.Source = Application.Current.FindResource("BombDrawingIconImage") as ImageSource;
					break;
				case eMessageBoxImage.Question:
					MainIcon.Source = Application.Current.FindResource("QuestionMetroImage") as ImageSource;
					break;
				case eMessageBoxImage.Exclamation:
					MainIcon.Source = Application.Current.FindResource("MetroWarningImage") as ImageSource;
					break;
				case eMessageBoxImage.Information:
					MainIcon.Source = Application.Current.FindResource("MetroTagImage") as ImageSource;
					break;
				case eMessageBoxImage.Update:
					MainIcon.Source = Application.Current.FindResource("UpdateImage") as ImageSource;
					break;
				case eMessageBoxImage.History:
					MainIcon.Source = Application.Current.FindResource("MetroHistoryImage") as ImageSource;
					break;
				case eMessageBoxImage.Video:
					MainIcon.Source = Application.Current.FindResource("MetroVideoImage") as ImageSource;
					break;
				case eMessageBoxImage.Export:
					MainIcon.Source = Application.Current.FindResource("MetroExport2013Image") as ImageSource;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(icon));
			}

			// This is overwritten further down by the resource found under SystemVariables.Icon.
			Icon = MainIcon.Source;

			// Set the buttons
			Button1.Visibility = Visibility.Collapsed;
			Button2.Visibility = Visibility.Collapsed;
			Button3.Visibility = Visibility.Collapsed;
			switch (button)
			{
				case eMessageBoxButton.OK:
					// Button3 becomes the default button when no default is given or OK is asked
					// for. Example: OKCancel with defaultResult Cancel makes Button1 the default
					// and Button3 not.
					Button3.IsDefault = defaultResult == eMessageBoxResult.None || defaultResult == eMessageBoxResult.OK;
					Button3.IsCancel = true;
					Button3.Visibility = Visibility.Visible;
					break;

				case eMessageBoxButton.OKCancel:
					Button3.IsDefault = defaultResult == eMessageBoxResult.None || defaultResult == eMessageBoxResult.OK;
					Button3.IsCancel = false;
					Button3.Visibility = Visibility.Visible;
					Button1.IsDefault = defaultResult == eMessageBoxResult.Cancel;
					Button1.IsCancel = true;
					Button1.Visibility = Visibility.Visible;
					break;

				case eMessageBoxButton.YesNoCancel:
					Button1.IsDefault = defaultResult == eMessageBoxResult.Cancel;
					Button1.IsCancel = true;
					Button1.Visibility = Visibility.Visible;

					Button2.Content = Babl.GetString("No");
					Button2.IsDefault = defaultResult == eMessageBoxResult.No;
					Button2.IsCancel = false;
					Button2.Visibility = Visibility.Visible;

					Button3.Content = Babl.GetString("Yes");
					Button3.IsDefault = defaultResult == eMessageBoxResult.None || defaultResult == eMessageBoxResult.Yes;
					Button3.IsCancel = false;
					Button3.Visibility = Visibility.Visible;
					break;

				case eMessageBoxButton.YesNo:
					Button1.Content = Babl.GetString("No");
					Button1.IsDefault = defaultResult == eMessageBoxResult.No;
					Button1.IsCancel = true;
					Button1.Visibility = Visibility.Visible;

					Button3.Content = Babl.GetString("Yes");
					Button3.IsDefault = defaultResult == eMessageBoxResult.None || defaultResult == eMessageBoxResult.Yes;
					Button3.IsCancel = false;
					Button3.Visibility = Visibility.Visible;
					break;

				case eMessageBoxButton.InstallCancel:
					Button1.IsDefault = defaultResult == eMessageBoxResult.Cancel;
					Button1.IsCancel = true;
					Button1.Visibility = Visibility.Visible;

					Button3.Content = Babl.GetString("Install");
						
					// In InstallCancel, Button3 is the default for None or Yes, while OnAccept
					// reports OK for this layout.
					Button3.IsDefault = defaultResult == eMessageBoxResult.None || defaultResult == eMessageBoxResult.Yes;
					Button3.IsCancel = false;
					Button3.Visibility = Visibility.Visible;
					break;
				// Restart shows only Button3 and sets no cancel button, and OnCancel ignores this
				// layout, so Escape does not close it.
				case eMessageBoxButton.Restart:
					Button3.Content = Babl.GetString("RestartNow");
					Button3.IsDefault = true;
					Button3.Visibility = Visibility.Visible;
					break;
				// OKRestart, Exit and Offline pair an accept button (result OK) with a Restart-now
				// button in the details slot (result No).
				case eMessageBoxButton.OKRestart:
					Button3.Visibility = Visibility.Visible;
					Button3.IsDefault = true;
					Button2.Content = Babl.GetString("RestartNow");
					Button2.Visibility = Visibility.Visible;
					break;
				case eMessageBoxButton.Exit:
					Button3.Content = Babl.GetString("Exit");
					Button3.Visibility = Visibility.Visible;
					Button3.IsDefault = true;
					Button2.Content = Babl.GetString("RestartNow");
					Button2.Visibility = Visibility.Visible;
					break;
				case eMessageBoxButton.Offline:
					Button3.Content = Babl.GetString("WorkOffline");
					Button3.Visibility = Visibility.Visible;
					Button3.IsDefault = true;
					Button2.Content = Babl.GetString("RestartNow");
					Button2.Visibility = Visibility.Visible;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(button));
			}

			// Each button is enabled only when its layout shows it, so a hidden button cannot be
			// triggered.
			Button1.IsEnabled = Button1.Visibility == Visibility.Visible;
			Button2.IsEnabled = Button2.Visibility == Visibility.Visible;
			Button3.IsEnabled = Button3.Visibility == Visibility.Visible;

			// A height of NaN sizes the window to its content.
			Height = double.NaN;
			Style = FindResource("BasicBackground") as Style;
			Background = Brushes.White;
			// Context
			brdIcon.Width = 60;
			brdIcon.Height = 60;
			MainIcon.Width = 48;
			MainIcon.Height = 48;

			MainBorder.BorderThickness = new Thickness(0);
			MainBorder.BorderBrush = Brushes.Transparent;
			MainBorder.Effect = null;
			MainBorder.CornerRadius = new CornerRadius(0);

			Brush brush = TryFindResource("ForegroundColored") as Brush;
			TitleText.Foreground = brush;
				
			ContentText.Margin = new Thickness(0, 10, 0, 0);
			brdBtn.BorderThickness = new Thickness(1);
			brdBtn.BorderBrush = Brushes.White;
			
			// This final lookup decides the window icon; if the resource is missing, the icon is
			// null.
			Icon = TryFindResource(SystemVariables.Icon) as ImageSource;
				

			// A null or empty extra string collapses its line and clears its text.
			Extra1.Visibility = !string.IsNullOrEmpty(extra1) ? Visibility.Visible : Visibility.Collapsed;
			Extra1.Text = !string.IsNullOrEmpty(extra1) ? extra1 : "";
			Extra2.Visibility = !string.IsNullOrEmpty(extra2) ? Visibility.Visible : Visibility.Collapsed;
			Extra2.Text = !string.IsNullOrEmpty(extra2) ? extra2 : "";
		}

		#endregion
        
        #region Modal

        /// <summary>
        /// When called from another thread, it queues itself on the dispatcher and returns before
        /// the layer is shown. Invalidating requery makes command CanExecute states refresh for the
        /// new modal state.
        /// </summary>
        private void ShowModal()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(ShowModal));
                return;
            }

            ModalAdornerLayer.Visibility = Visibility.Visible;
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Marshals itself to the dispatcher the same way as ShowModal. It closes
        /// IdrsProgressWindow before collapsing the layer.
        /// </summary>
        public void HideModal()
        {
            if (!Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(new Action(HideModal));
                return;
            }

            IdrsProgressWindow.Close();
            ModalAdornerLayer.Visibility = Visibility.Collapsed;
            CommandManager.InvalidateRequerySuggested();
        }

        #endregion

        private static void CanCopyToClipboard(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		/// <summary>
		/// Focusing and selecting the error text shows the user what was copied. The clipboard
		/// receives the full message.
		/// </summary>
		private void OnCopyToClipboard(object sender, ExecutedRoutedEventArgs e)
		{
			Keyboard.Focus(ErrorMessage);
			ErrorMessage.SelectAll();

			Clipboard.SetText(ErrorMessage.Text);
		}

		private static void CanExportDiagData(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		/// <summary>
		/// Passes this dialog as the owner argument, so any window the callback opens can be
		/// parented to the message box.
		/// </summary>
		private void OnExportDiagData(object sender, ExecutedRoutedEventArgs e)
		{
			_exportDiagData?.Invoke(this);
		}

		public eMessageBoxResult GetResult()
		{
			return _result;
		}

		/// <summary>
		/// Accept is allowed when there is no editable control, or when the one found allows it.
		/// </summary>
		private void CanAccept(object sender, CanExecuteRoutedEventArgs e)
		{
			EditableControl iEditableObject = GetEditableControl();
			e.CanExecute = iEditableObject == null || iEditableObject.CanAccept();
		}

		/// <summary>
		/// OnKeyPressed calls this with null args, which skips CanAccept, so the IsValid check here
		/// is what blocks an invalid accept. Yes/No layouts report Yes, Restart reports No, and the
		/// other listed layouts report OK.
		/// </summary>
		private void OnAccept(object sender, ExecutedRoutedEventArgs e)
		{
			var iEditableObject = GetEditableControl();
			if (iEditableObject != null)
			{
				if (!iEditableObject.IsValid())
				{
					return;
				}
			}
			switch (_button)
			{
				case eMessageBoxButton.YesNoCancel:
				case eMessageBoxButton.YesNo:
					_result = eMessageBoxResult.Yes;
					break;
				case eMessageBoxButton.OK:
				case eMessageBoxButton.OKCancel:
				case eMessageBoxButton.InstallCancel:
				case eMessageBoxButton.OKRestart:
				case eMessageBoxButton.Exit:
				case eMessageBoxButton.Offline:
					_result = eMessageBoxResult.OK;
					break;
				case eMessageBoxButton.Restart:
					_result = eMessageBoxResult.No;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			Close();
		}

		private static void CanDetails(object sender, CanExecuteRoutedEventArgs e)
		{
			e.CanExecute = true;
		}

		/// <summary>
		/// The details slot always means No. Any layout other than YesNoCancel, OKRestart, Exit or
		/// Offline throws here, including a letter shortcut that matches Button2's label.
		/// </summary>
		private void OnDetails(object sender, ExecutedRoutedEventArgs e)
		{
			switch (_button)
			{
				case eMessageBoxButton.YesNoCancel:
					_result = eMessageBoxResult.No;
					break;
				case eMessageBoxButton.OKRestart:
				case eMessageBoxButton.Exit:
				case eMessageBoxButton.Offline:
					_result = eMessageBoxResult.No;
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
			Close();
		}
		private void CanCancel(object sender, CanExecuteRoutedEventArgs e)
		{
			EditableControl iEditableObject = GetEditableControl();
			e.CanExecute = iEditableObject == null || iEditableObject.CanCancel();
		}

		/// <summary>
		/// OK maps to Cancel here, so pressing Escape or the cancel key on an OK box returns
		/// Cancel, not OK. Layouts without a cancel path ignore it.
		/// </summary>
		private void OnCancel(object sender, ExecutedRoutedEventArgs e)
		{
			switch (_button)
			{
				case eMessageBoxButton.OK:
				case eMessageBoxButton.OKCancel:
				case eMessageBoxButton.YesNoCancel:
				case eMessageBoxButton.InstallCancel:
					_result = eMessageBoxResult.Cancel;
					break;
				case eMessageBoxButton.YesNo:
					_result = eMessageBoxResult.No;
					break;
				case eMessageBoxButton.Restart:
				case eMessageBoxButton.OKRestart:
				case eMessageBoxButton.Exit:
				case eMessageBoxButton.Offline:
					return;
				default:
					throw new ArgumentOutOfRangeException();
			}
			Close();
		}

		#region Event Implementation
		
		/// <summary>
		/// Escape always goes to OnCancel. Other keys become shortcuts when they match the first
		/// character of a button label. For example, in YesNo, N matches "No" on Button1 and
		/// triggers cancel, which gives No.
		/// </summary>
		private void OnKeyPressed(object sender, KeyEventArgs e)
		{
			if (e.Key == Key.Escape)
			{
				OnCancel(sender, null);
				return;
			}
			
			// Letters typed into an editable text box are text, not button shortcuts.
			if (e.OriginalSource is TextBox { IsReadOnly: false }) return;
			
			// Ctrl chords are skipped, so Ctrl+C doesn't fire a button whose label starts with C.
			if ((e.KeyboardDevice.Modifiers & ModifierKeys.Control) == ModifierKeys.Control) return;
			
			var unicode = e.Key.ToString();
			// Only single-character key names get through, so A–Z pass, while names like D1 or
			// Space do not. The key name is uppercase, so the match is case-sensitive against the
			// label's first character.
			if (unicode.Length != 1) return;
			
			var btn1 = Button1.Content as string;
			var btn2 = Button2.Content as string;
			var btn3 = Button3.Content as string;
			
			// The slots are checked in order 1, 2, 3, and only the first match acts.
			if (!string.IsNullOrEmpty(btn1) && unicode[0] == btn1[0])
			{
				OnCancel(sender, null);
				return;
			}
			
			if (!string.IsNullOrEmpty(btn2) && unicode[0] == btn2[0])
			{
				OnDetails(sender, null);
				return;
			}
			
			if (!string.IsNullOrEmpty(btn3) && unicode[0] == btn3[0])
			{
				OnAccept(sender, null);
			}
		}

		/// <summary>
		/// Dragging is blocked while the modal layer is visible.
		/// </summary>
		private void OnMouseDown(object sender, MouseButtonEventArgs e)
		{
			if (ModalAdornerLayer.Visibility != Visibility.Visible)
			{
				DragMove();
			}
		}

		#endregion
		
		#region Enumeration

        public enum DialogType
		{
			Informative,
			Warning,
			Error
		}

		#endregion
		
		/// <summary>
		/// Looks for an IEditableObject in three places, in order: the content itself, a
		/// ContentControl's inner Content, then the content's DataContext. It returns null if none
		/// of them match.
		/// </summary>
		public IEditableObject GetEditable()
		{
			IEditableObject editable = UserContent as IEditableObject;
			if (editable != null) return editable;

			if (UserContent is ContentControl cc)
			{
				editable = cc.Content as IEditableObject;
			}

			if (editable != null) return editable;

			if (UserContent is FrameworkElement fe)
			{
				editable = fe.DataContext as IEditableObject;
			}

			return editable;
		}

		/// <summary>
		/// Checks the content and then its DataContext. A null result means Accept and Cancel run
		/// without validation.
		/// </summary>
		public EditableControl GetEditableControl()
		{
			EditableControl ec = UserContent as EditableControl;
			if (ec != null) return ec;

			if (UserContent is FrameworkElement fe)
			{
				ec = fe.DataContext as EditableControl;
			}

			return ec;
		}
		
		/// <summary>
		/// Callback for the export button; it receives the message box window.
		/// </summary>
		public delegate void ExportDiagData(Window owner);
		
	}
}
