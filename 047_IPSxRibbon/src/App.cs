using System;
using System.Windows;

namespace IPSxRibbon
{
    /// <summary>
    /// The program's start: the theme, the icons and the main window's own resources, the splash
    /// screen (the window closes it when loaded), then the main window, which reads the command line itself (-scan or -s, -nb, -nd, -project&lt;Name&gt;,
    /// -open or -o, /folder=&lt;dir&gt;, -sortbyname).
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            var app = new App();
            app.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri("/IPSxRibbon;component/Themes/IPSxRibbon.xaml", UriKind.Relative) });
            CyvaTixApi.Theme.Apply();
            RenvaVel.AppHelper.ShowSplashScreen();
            app.Run(new MainWindow());
        }
    }
}
