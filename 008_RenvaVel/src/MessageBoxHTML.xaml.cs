/*
 * Shows a modal message dialog with a header, a caption, an icon and up to three buttons, and
 * returns the chosen button as a MessageBoxResult. When a page address is given, the dialog also
 * shows that page in an embedded browser. The static Show methods build the window, block in
 * ShowDialog and then read the result field. The constructor seeds that field with the default
 * result, and the click handlers overwrite it just before closing. The constructor places each
 * button set in three fixed slots, with Button1 always the cancel or negative choice, and the key
 * handler sends Escape and first-letter presses to the same click handlers. The static
 * IsPegasusMode flag is shared by every dialog and is read only during construction, so it must be
 * set before a dialog is created.
 */
using IPSxCore;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Text;
using WPFLocalizeExtension.Engine;
using System.Diagnostics;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for MessageBoxHTML.xaml
    /// </summary>
    public partial class MessageBoxHTML : Window
    {
        //
        // Summary:
        //     Specifies the dialog type of the message box.
        public enum DialogType
        {
            Informative,
            Warning,
            Error
        }

        /// <summary>
        /// Holds the answer returned by GetResult. The constructor replaces this initial OK with
        /// defaultResult, so a dialog closed without any button click reports whatever default the
        /// caller passed, None included.
        /// </summary>
        MessageBoxResult result = MessageBoxResult.OK;
        /// <summary>
        /// The button set chosen at construction. Each click handler switches on it to turn a slot
        /// (Button1, Button2 or Button3) into a result.
        /// </summary>
        MessageBoxHTMLButton button;
        /// <summary>
        /// Set by browser_Navigating on the first navigation event, so only the page passed to the
        /// constructor is allowed to load.
        /// </summary>
        bool initialNavigationStarted;
        /// <summary>
        /// Static, so it applies to every dialog in the process. It changes which icon resources
        /// are chosen and turns on the restyling block, and it is read only in the constructor.
        /// </summary>
        public static bool IsPegasusMode { get; set; }

        /// <summary>
        /// With no owner the dialog is centred on the screen. ShowDialog blocks until the window
        /// closes, and only then is the stored result read.
        /// </summary>
        public static MessageBoxResult Show(string headerText, Uri htmlPath = null, string caption = "", MessageBoxHTMLButton button = MessageBoxHTMLButton.OK, eMessageBoxImage icon = eMessageBoxImage.Error,
                                                                            MessageBoxResult defaultResult = MessageBoxResult.None)
        {
            MessageBoxHTML msgbox = new MessageBoxHTML(button, icon, headerText, htmlPath, caption, defaultResult, null);
            msgbox.ShowDialog();

            return msgbox.GetResult();
        }

        /// <summary>
        /// Works like the other overload but attaches to and centres on owner, and here caption
        /// defaults to null rather than an empty string.
        /// </summary>
        public static MessageBoxResult Show(Window owner, string headerText, Uri htmlPath = null, string caption = null, MessageBoxHTMLButton button = MessageBoxHTMLButton.OK,
                                                                    eMessageBoxImage icon = eMessageBoxImage.Error, MessageBoxResult defaultResult = MessageBoxResult.None)
        {
            MessageBoxHTML msgbox = new MessageBoxHTML(button, icon, headerText, htmlPath, caption, defaultResult, owner);
            msgbox.ShowDialog();

            return msgbox.GetResult();
        }


        /// <summary>
        /// extra1 and extra2 are optional text lines, and each is shown only when it is non-empty.
        /// </summary>
        public MessageBoxHTML(MessageBoxHTMLButton button, eMessageBoxImage icon, string headerText, Uri htmlPath, string caption, MessageBoxResult defaultResult, Window owner, string extra1 = null, string extra2 = null)
        {
            this.button = button;
            this.result = defaultResult;
            // Owner is set before InitializeComponent, and it also decides the startup location
            // further down.
            this.Owner = owner;
            InitializeComponent();

            //Checks if opening the Notes HTML Popup
            if (htmlPath != null)
            {
                this.HTMLBoxDoc.Visibility = Visibility.Visible;
                // The handler is attached before the first Navigate call and lets that one through.
                // Every navigation after it, such as a click on a link in the page, is cancelled
                // and handed to the shell.
                WebBrowserContent.Navigating += browser_Navigating;
                WebBrowserContent.Navigate(htmlPath);
                // NaN lets the window size its height to its content, while the width is fixed.
                this.Height = double.NaN;
                this.Width = 700;
            }

            // Passing true for handledEventsToo means OnKeyPressed still runs when an element
            // inside the window has already marked the key release as handled.
            this.AddHandler(PreviewKeyUpEvent, new KeyEventHandler(OnKeyPressed), true);


            if (owner ==null)
            {
               WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }

            Title = caption;
            TitleText.Text = caption;
            HeaderText.Text = headerText;

            // Each icon kind maps to a named application resource, and Pegasus mode picks a
            // different image for Error, Question and Exclamation. FindResource throws if a key is
            // missing, and an enum value with no case throws ArgumentOutOfRangeException.
            switch (icon)
            {
                case eMessageBoxImage.None:
                    MainIcon.Source = null;
                    break;
                case eMessageBoxImage.Error:
                    if(IsPegasusMode)
                        MainIcon.Source = Application.Current.FindResource("BombDrawingIconImage") as ImageSource;
                    else
                        MainIcon.Source = Application.Current.FindResource("DeletedImage") as ImageSource;
                    break;
                case eMessageBoxImage.Question:
                    if (IsPegasusMode)
                        MainIcon.Source = Application.Current.FindResource("QuestionMetroImage") as ImageSource;
                    else
                        MainIcon.Source = Application.Current.FindResource("HelpImage") as ImageSource;
                    break;
                case eMessageBoxImage.Exclamation:
                    if (IsPegasusMode)
                        MainIcon.Source = Application.Current.FindResource("MetroWarningImage") as ImageSource;
                    else
                        MainIcon.Source = Application.Current.FindResource("WarningImage") as ImageSource;
                    break;
                case eMessageBoxImage.Information:
                    MainIcon.Source = Application.Current.FindResource("TagGrayImage") as ImageSource;
                    break;
                case eMessageBoxImage.Update:
                    MainIcon.Source = Application.Current.FindResource("UpdateImage") as ImageSource;
                    break;
                case eMessageBoxImage.History:
                    MainIcon.Source = Application.Current.FindResource("MetroHistoryImage") as ImageSource;
                    break;
                case eMessageBoxImage.Export:
                    MainIcon.Source = Application.Current.FindResource("MetroExport2013Image") as ImageSource;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(icon));
            }

            // The window icon follows the dialog image unless the Pegasus block below replaces it.
            this.Icon = MainIcon.Source;

            // Slots per set: OK uses Button1 alone. OKCancel puts Cancel in Button1 and OK in
            // Button2. YesNoCancel puts Cancel, No and Yes in Button1 to Button3. YesNo puts No in
            // Button1 and Yes in Button2. InstallCancel puts Cancel in Button1 and Install in
            // Button3. Button1 is the cancel button in every set, and a None default makes the
            // affirmative button the default.
            switch (button)
            {
                case MessageBoxHTMLButton.OK:
                    this.Button1.Content = Babl.GetString("Ok");
                    if (defaultResult == MessageBoxResult.OK || defaultResult == MessageBoxResult.None)
                    {
                        this.Button1.IsDefault = true;
                    }
                    else
                    {
                        this.Button1.IsDefault = false;
                    }

                    // With a single button it is both default and cancel, so Enter and Escape both
                    // act on it.
                    Button1.IsCancel = true;
                    // Hidden, unlike Collapsed, keeps the space of the unused slots in the layout.
                    Button2.Visibility = Visibility.Hidden;
                    Button3.Visibility = Visibility.Hidden;
                    break;
                case MessageBoxHTMLButton.OKCancel:
                    this.Button2.Content = Babl.GetString("Ok");
                    if (defaultResult == MessageBoxResult.OK || defaultResult == MessageBoxResult.None)
                    {
                        this.Button2.IsDefault = true;
                    }
                    else
                    {
                        this.Button2.IsDefault = false;
                    }

                    this.Button2.IsCancel = false;
                    Button1.Visibility = Visibility.Visible;
                    this.Button1.Content = Babl.GetString("Cancel");
                    if (defaultResult == MessageBoxResult.Cancel)
                    {
                        this.Button1.IsDefault = true;
                    }
                    else
                    {
                        this.Button1.IsDefault = false;
                    }

                    Button1.IsCancel = true;
                    Button3.Visibility = Visibility.Hidden;
                    break;
                case MessageBoxHTMLButton.YesNoCancel:
                    this.Button1.Content = Babl.GetString("Cancel");
                    if (defaultResult == MessageBoxResult.Cancel)
                    {
                        this.Button1.IsDefault = true;
                    }
                    else
                    {
                        this.Button1.IsDefault = false;
                    }

                    Button1.IsCancel = true;
                    this.Button2.Visibility = Visibility.Visible;
                    if (defaultResult == MessageBoxResult.No)
                    {
                        this.Button2.IsDefault = true;
                    }
                    else
                    {
                        this.Button2.IsDefault = false;
                    }

                    Button2.IsCancel = false;
                    this.Button2.Content = Babl.GetString("No");
                    this.Button3.Visibility = Visibility.Visible;
                    // Example: YesNoCancel with defaultResult None makes Yes (Button3) the Enter
                    // target, yet result stays None until a button is actually clicked.
                    if (defaultResult == MessageBoxResult.Yes || defaultResult == MessageBoxResult.None)
                    {
                        this.Button3.IsDefault = true;
                    }
                    else
                    {
                        this.Button3.IsDefault = false;
                    }

                    Button3.IsCancel = false;
                    Button3.Content = Babl.GetString("Yes");
                    break;
                case MessageBoxHTMLButton.YesNo:
                    if (defaultResult == MessageBoxResult.No)
                    {
                        this.Button1.IsDefault = true;
                    }
                    else
                    {
                        this.Button1.IsDefault = false;
                    }

                    Button1.IsCancel = true;
                    this.Button1.Content = Babl.GetString("No");
                    this.Button2.Visibility = Visibility.Visible;
                    if (defaultResult == MessageBoxResult.Yes || defaultResult == MessageBoxResult.None)
                    {
                        this.Button2.IsDefault = true;
                    }
                    else
                    {
                        this.Button2.IsDefault = false;
                    }

                    Button2.IsCancel = false;
                    this.Button2.Content = Babl.GetString("Yes");
                    Button3.Visibility = Visibility.Hidden;
                    break;
                case MessageBoxHTMLButton.InstallCancel:
                    Button1.Content = Babl.GetString("Cancel");
                    if (defaultResult == MessageBoxResult.Cancel)
                    {
                        this.Button1.IsDefault = true;
                    }
                    else
                    {
                        this.Button1.IsDefault = false;
                    }

                    Button1.IsCancel = true;
                    // Button2 is collapsed here rather than hidden, so it takes no layout space.
                    this.Button2.Visibility = Visibility.Collapsed;
                    Button3.Visibility = Visibility.Visible;
                    if (defaultResult == MessageBoxResult.Yes || defaultResult == MessageBoxResult.None)
                    {
                        this.Button3.IsDefault = true;
                    }
                    else
                    {
                        this.Button3.IsDefault = false;
                    }

                    Button3.IsCancel = false;
                    // Install reports MessageBoxResult.Yes through Button3_Click, as
                    // MessageBoxResult has no install value.
                    this.Button3.Content = Babl.GetString("Install");
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(button));
            }

            // Pegasus restyling gives the window an auto height, a flat frame with no border,
            // effect or rounded corners, a larger icon box, a themed title colour and a window
            // icon that replaces the one set above. TryFindResource returns null rather than
            // throwing when a key is absent.
            if(MessageBoxHTML.IsPegasusMode)
            {
                Height = double.NaN;
                this.Style = this.FindResource("BasicBackground") as Style;
                this.Background = Brushes.White;
                brdIcon.Width = 60;
                brdIcon.Height = 60;
                MainIcon.Width = 48;
                MainIcon.Height = 48;
                MainBorder.BorderThickness = new Thickness(0);
                MainBorder.BorderBrush = Brushes.Transparent;
                MainBorder.Effect = null;
                MainBorder.CornerRadius = new CornerRadius(0);
                Brush theme = this.TryFindResource("ForegroundColored") as Brush;
                TitleText.Foreground = theme;
                brdBtn.BorderThickness = new Thickness(1);
                brdBtn.BorderBrush = Brushes.White;
                this.Icon = this.TryFindResource(SystemVariables.Icon) as ImageSource;
            }

            // Null and empty are treated alike: the line collapses and its text is cleared.
            Extra1.Visibility = (!string.IsNullOrEmpty(extra1) ? Visibility.Visible : Visibility.Collapsed);
            Extra1.Text = (!string.IsNullOrEmpty(extra1) ? extra1 : "");

            Extra2.Visibility = (!string.IsNullOrEmpty(extra2) ? Visibility.Visible : Visibility.Collapsed);
            Extra2.Text = (!string.IsNullOrEmpty(extra2) ? extra2 : "");

        }

        /// <summary>
        /// Meaningful after ShowDialog returns. Before any click it returns the constructor's
        /// defaultResult.
        /// </summary>
        public MessageBoxResult GetResult()
        {
            return result;
        }

        /// <summary>
        /// Every navigation after the first is cancelled, so the embedded page cannot leave its first document.
        /// Only absolute http, https and mailto targets are opened externally, and other schemes
        /// are dropped.
        /// </summary>
        private void browser_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
#pragma warning disable IPS04
            if (!initialNavigationStarted)
            {
                initialNavigationStarted = true;
                return;
            }
            // The navigation is cancelled before the target is checked, so the browser keeps its
            // page whether or not the target is opened elsewhere.
            e.Cancel = true;
            Uri target = e.Uri;
            if (target != null && target.IsAbsoluteUri &&
                (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps || target.Scheme == Uri.UriSchemeMailto))
            {
                Process.Start(target.AbsoluteUri);
            }
#pragma warning restore IPS04
        }

        //main buttons handler

        private void Button3_Click(object sender, RoutedEventArgs e)
        {
            // Only YesNoCancel and InstallCancel show Button3, and both map it to Yes. Any other
            // set throws.
            switch (button)
            {
                case MessageBoxHTMLButton.YesNoCancel:
                    result = MessageBoxResult.Yes;
                    break;
                case MessageBoxHTMLButton.InstallCancel:
                    result = MessageBoxResult.Yes;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Close ends ShowDialog, after which the static Show methods read the result just set.
            Close();
        }

        private void Button2_Click(object sender, RoutedEventArgs e)
        {
            // Button2 means OK, No or Yes depending on the set. The OK and InstallCancel sets do
            // not use it, so they reach the throwing default.
            switch (button)
            {
                case MessageBoxHTMLButton.OKCancel:
                    result = MessageBoxResult.OK;
                    break;
                case MessageBoxHTMLButton.YesNoCancel:
                    result = MessageBoxResult.No;
                    break;
                case MessageBoxHTMLButton.YesNo:
                    result = MessageBoxResult.Yes;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            Close();
        }

        private void Button1_Click(object sender, RoutedEventArgs e)
        {
            // Every set uses Button1. It yields OK for the lone OK button, No for YesNo and Cancel
            // for the other sets.
            switch (button)
            {
                case MessageBoxHTMLButton.OK:
                    result = MessageBoxResult.OK;
                    break;
                case MessageBoxHTMLButton.OKCancel:
                    result = MessageBoxResult.Cancel;
                    break;
                case MessageBoxHTMLButton.YesNoCancel:
                    result = MessageBoxResult.Cancel;
                    break;
                case MessageBoxHTMLButton.YesNo:
                    result = MessageBoxResult.No;
                    break;
                case MessageBoxHTMLButton.InstallCancel:
                    result = MessageBoxResult.Cancel;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            Close();
        }

        private void MainBorder_Loaded(object sender, RoutedEventArgs e)
        {
            // The handler is attached once the border has loaded and lets the dialog be moved by
            // dragging the border. DragMove is only valid while the left button is down, hence the
            // check.
            MainBorder.MouseDown += delegate
            {
                if (Mouse.LeftButton == MouseButtonState.Pressed)
                    DragMove();
            };
        }

        private void OnKeyPressed(object sender, KeyEventArgs e)
        {

            // Escape is treated as Button1, which in every set is the cancel or negative choice.
            if (e.Key == Key.Escape)
            {
                Button1_Click(sender, null);
                return;
            }

            // Key names are a single character only for the letter keys A to Z. Digit keys come
            // out as D1 and the like, so only letters reach the shortcut matching.
            string key = e.Key.ToString();

            if (key.Length == 1)
            {
                string button1Text = Button1.Content as string;
                string button2Text = Button2.Content as string;
                string button3Text = Button3.Content as string;
                // Matching is case-sensitive against the first character of the button text, so
                // pressing Y selects a button reading Yes. Buttons are tried in slot order, so
                // when two labels share a first letter the lower slot wins. Content that is not a
                // string is skipped.
                if (!string.IsNullOrEmpty(button1Text) && key[0] == button1Text[0])
                {
                    Button1_Click(sender, null);
                }
                else if (!string.IsNullOrEmpty(button2Text) && key[0] == button2Text[0])
                {
                    Button2_Click(sender, null);
                }
                else if (!string.IsNullOrEmpty(button3Text) && key[0] == button3Text[0])
                {
                    Button3_Click(sender, null);
                }
            }
        }
    }
}
