/*
 * Builds the splash window: it picks one of two overlay canvases at random, lets certain
 * application names override that choice, loads the splash image, and fills the version label.
 * Load runs once from the constructor. The static GetVersion reads the version text from
 * Install.xml under the install directory. If no version can be read, the label falls back to the
 * given default.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;

namespace RenvaVel
{
    /// <summary>
    /// Interaction logic for Splash.xaml
    /// </summary>
    public partial class Splash : Window
    {
        public Splash()
        {
            // Must run before Load, because Load sets the visibility of canvases that the XAML
            // creates here.
            InitializeComponent();
            Load();
            // UI automation tools can find this window by the automation id "Splash".
            SetValue(System.Windows.Automation.AutomationProperties.AutomationIdProperty, "Splash");
        }

        private void Load(string path = null)
        {

            Random random = new Random();
            // The upper bound of Random.Next is exclusive, so sl is only ever 1 or 2.
            int sl = random.Next(1, 3);

            // Case 1 shows only cv3 and case 2 shows only cvIPS12. Every other canvas listed is
            // hidden in both cases.
            switch (sl)
            {
                case 1:
                    cv1.Visibility = System.Windows.Visibility.Hidden;
                    cv2.Visibility = System.Windows.Visibility.Hidden;
                    cv3.Visibility = System.Windows.Visibility.Visible;
                    cv4.Visibility = System.Windows.Visibility.Hidden;
                    cvIPS12.Visibility = System.Windows.Visibility.Hidden;
                    cvIPS12_2.Visibility = System.Windows.Visibility.Hidden;
                    cvIMF12.Visibility = System.Windows.Visibility.Hidden;
                    cvIMS12.Visibility = System.Windows.Visibility.Hidden;
                    break;
                case 2:
                    cv1.Visibility = System.Windows.Visibility.Hidden;
                    cv2.Visibility = System.Windows.Visibility.Hidden;
                    cv3.Visibility = System.Windows.Visibility.Hidden;
                    cv4.Visibility = System.Windows.Visibility.Hidden;
                    cvIPS12.Visibility = System.Windows.Visibility.Visible;
                    cvIPS12_2.Visibility = System.Windows.Visibility.Hidden;
                    cvIMF12.Visibility = System.Windows.Visibility.Hidden;
                    cvIMS12.Visibility = System.Windows.Visibility.Hidden;
                    break;
            }


            // The constructor calls Load with no argument, so path is null here and the default
            // image name is used.
            if (string.IsNullOrEmpty(path))
            {
                path = "splash.png";
            }

            // Relative names resolve under the Images folder of the install directory, so
            // "splash.png" becomes InstallDir\Images\splash.png. Rooted paths are kept as they
            // are. The Uri below is built with UriKind.Absolute, which needs a rooted path.
            if (!System.IO.Path.IsPathRooted(path))
            {
                path = System.IO.Path.Combine(IPSxCore.SystemVariables.InstallDir, "Images", path);
            }

            BitmapImage bitmapImage = new BitmapImage();
            // UriSource must be set between BeginInit and EndInit so the image loads once with the
            // final settings.
            bitmapImage.BeginInit();
            bitmapImage.UriSource = new Uri(path, UriKind.Absolute);
            bitmapImage.EndInit();

            Image.Source = bitmapImage;
            // These name checks run after the random choice and replace it for matching
            // applications. They never touch cvIPS12_2, which keeps the Hidden state the switch
            // gave it.
            if(IPSxCore.SystemVariables.ApplicationName == "beltaRix Capture powered by MelmeNex 12")
            {
                cv1.Visibility = System.Windows.Visibility.Hidden;
                cv2.Visibility = System.Windows.Visibility.Hidden;
                cv3.Visibility = System.Windows.Visibility.Hidden;
                cv4.Visibility = System.Windows.Visibility.Hidden;
                cvIPS12.Visibility = System.Windows.Visibility.Hidden;
                cvIMF12.Visibility = System.Windows.Visibility.Hidden;
                cvIMS12.Visibility = System.Windows.Visibility.Hidden;
            }

            if (IPSxCore.SystemVariables.ApplicationName == "VelvaNia File")
            {
                cv1.Visibility = System.Windows.Visibility.Hidden;
                cv2.Visibility = System.Windows.Visibility.Hidden;
                cv3.Visibility = System.Windows.Visibility.Hidden;
                cv4.Visibility = System.Windows.Visibility.Hidden;
                cvIPS12.Visibility = System.Windows.Visibility.Hidden;
                cvIMF12.Visibility = System.Windows.Visibility.Visible;
                cvIMS12.Visibility = System.Windows.Visibility.Hidden;
            }

            if (IPSxCore.SystemVariables.ApplicationName == "VelvaNia Security")
            {
                cv1.Visibility = System.Windows.Visibility.Hidden;
                cv2.Visibility = System.Windows.Visibility.Hidden;
                cv3.Visibility = System.Windows.Visibility.Hidden;
                cv4.Visibility = System.Windows.Visibility.Hidden;
                cvIPS12.Visibility = System.Windows.Visibility.Hidden;
                cvIMF12.Visibility = System.Windows.Visibility.Hidden;
                cvIMS12.Visibility = System.Windows.Visibility.Visible;
            }


            // If Install.xml is missing or unreadable, the label shows "system".
            string strVersion = GetVersion(System.IO.Path.Combine(IPSxCore.SystemVariables.InstallDir, "Install.xml"), "system");
            Version.Content = strVersion;
        }

        /// <summary>
        /// Returns defaultVersion when path is empty or the file does not exist. It also returns it
        /// when any exception is thrown, because the catch discards the exception.
        /// </summary>
        public static string GetVersion(string path, string defaultVersion)
        {
            string strVersion = defaultVersion;
            System.Xml.XmlReader reader = null;
            try
            {
                if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
                {
                    reader = System.Xml.XmlReader.Create(path);

                    reader.Read();
                    while (!reader.EOF)
                    {
                        if (reader.IsStartElement())
                        {
                            // The name match ignores case. ReadElementContentAsString consumes the
                            // whole element and moves the reader forward, so no extra Read is
                            // needed. If several Version elements exist, the last one wins.
                            if (string.Compare(reader.Name, "Version", true) == 0)
                            {
                                strVersion = reader.ReadElementContentAsString();
                            }
                            else
                            {
                                // Non-matching start elements and all other nodes are stepped over
                                // one at a time until EOF.
                                reader.Read();
                            }
                        }
                        else
                        {
                            reader.Read();
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // The reader is disposed in finally, so the file handle is released even when
                // parsing throws.
                if (reader != null) reader.Dispose();
            }
            return strVersion;
        }
    }
}
