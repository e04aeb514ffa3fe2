using System.Linq;
using System.Windows;
using IPSxCore;

namespace RenvaVel
{
    /// <summary>What the program's start shares with the kit: who shows errors, the splash screen.</summary>
    public static class AppHelper
    {
        /// <summary>The part of the program that shows errors (the main window).</summary>
        public static IException ExceptionHandler { get; set; }

        /// <summary>The splash screen shown while the program starts.</summary>
        public static void ShowSplashScreen() => new Splash().Show();

        public static void CloseSplashScreen()
        {
            foreach (var splash in Application.Current.Windows.OfType<Splash>().ToList())
                splash.Close();
        }
    }
}
