using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace RenvaVel
{
    /// <summary>
    /// Provides Device Independent Pixel (DIP) helpers.
    /// See:
    /// http://msdn.microsoft.com/en-us/library/ms788718.aspx
    /// http://blogs.msdn.com/b/text/archive/2009/06/05/directwrite-is-here.aspx
    /// http://msdn.microsoft.com/en-us/library/ff441008.aspx
    /// http://msdn.microsoft.com/en-us/library/windows/desktop/dd145280(v=vs.85).aspx
    /// </summary>
    public static class DipHelper
    {
        //https://docs.microsoft.com/ru-ru/dotnet/framework/whats-new/whats-new-in-version-4-5#support-for-physical-units-in-wpf
        //http://www.wpftutorial.net/measuring.html
        const double DpiBase = 96.0;  // 96 DIP units is one inch

        public static double MmToDip(double mm)
        {
            // mm / 10 gives cm, e.g. 25.4 mm -> 2.54 cm -> 96 DIP.
            return CmToDip(mm / 10.0);
        }

        public static double CmToDip(double cm)
        {
            // 2.54 cm per inch, so 1 cm is about 37.8 DIP.
            return (cm * DpiBase) / 2.54;
        }

        public static double InchToDip(double inch)
        {
            return inch * DpiBase;
        }

        public static double DipToInch(double dip)
        {
            return dip / DpiBase;
        }

        public static double PtToDip(double pt)
        {
            // 72 points per inch, e.g. 12 pt -> 16 DIP.
            return pt * DpiBase / 72.0;
        }

        public static double DipToCm(double dip)
        {
            return (dip * 2.54) / DpiBase;
        }

        public static double DipToMm(double dip)
        {
            return DipToCm(dip) * 10.0;
        }

        /// <summary>
        /// Get system's DPI settings as a scale factor.
        /// For example: If DPI is set to 120 (120/96), it returns X=1.25, Y=1.25
        /// </summary>
        public static Point GetSystemDpiFactor()
        {
            // Before the main window has a presentation source this returns (0,0). GetSystemDpi
            // then gives 0, and DpiToScaleFactor yields infinite or NaN factors.
            var topWindow = Application.Current.MainWindow;
            var source = PresentationSource.FromVisual(topWindow);
            if(source == null || source.CompositionTarget == null)
                return new Point(0, 0);
            // M11 and M22 are device pixels per DIP on each axis, e.g. 1.5 at 144 DPI.
            Matrix trans = source.CompositionTarget.TransformToDevice;
            return new Point(trans.M11, trans.M22);
        }

        /// <summary>
        /// Get system's DPI settings as a scale factor.
        /// For example: If DPI is set to 120 (120/96), it returns X=120, Y=120
        /// </summary>
        public static Point GetSystemDpi()
        {
            var point = GetSystemDpiFactor();
            return new Point(point.X * DpiBase, point.Y * DpiBase);
        }

        /// <summary>
        /// Get Physical DPI of the primary screen.
        /// </summary>
        /// <param name="diagonalScreenSize">For example, 17 inches for 17" diagonal size screen.</param>
        /// <returns>DPI values.</returns>
        public static Point GetPhysicalDpi(double diagonalScreenSize)
        {
            var factor = GetSystemDpiFactor();
            // PrimaryScreenWidth/Height are in DIPs, and the factor turns them into device pixels.
            double widthPixelResolution = SystemParameters.PrimaryScreenWidth * factor.X;
            double heightPixelResolution = SystemParameters.PrimaryScreenHeight * factor.Y;
            // This holds width over height, e.g. 1920 / 1080 is about 1.778.
            double diagonalPixelResolution = widthPixelResolution / heightPixelResolution;
            // Diagonal d and ratio r give height d / sqrt(r^2 + 1) and width r times that. A
            // 17-inch 16:9 screen is about 8.33 in high and 14.82 in wide, so 1920x1080 gives
            // about 130 DPI on both axes.
            double sideInchesScreenSize = diagonalScreenSize / Math.Sqrt((diagonalPixelResolution * diagonalPixelResolution) + 1);
            double heightInchesScreenSize = diagonalPixelResolution * sideInchesScreenSize;
            double dpiX = Math.Round(widthPixelResolution / heightInchesScreenSize);
            double dpiY = Math.Round(heightPixelResolution / sideInchesScreenSize);
            return new Point(dpiX, dpiY);
        }

        /// <summary>
        /// Calculates ratio between a given DPI and system DPI.
        /// </summary>
        /// <param name="dpi">Dots per inch.</param>
        /// <returns>Ratio of a given value to system's DPI.</returns>
        public static Point DpiToScaleFactor(Point dpi)
        {
            var systemDpi = GetSystemDpi();
            // Physical DPI over system DPI, e.g. 130 / 96 is about 1.35.
            return new Point(dpi.X / systemDpi.X, dpi.Y / systemDpi.Y);
        }

        /// <summary>
        /// Get scale factor for screen-independent displaying of Points and DIPs.
        /// </summary>
        /// <param name="diagonalScreenSize">Screen diagonal size in inches.</param>
        public static Point GetScreenIndependentScaleFactor(double diagonalScreenSize)
        {
            var physicalDpi = GetPhysicalDpi(diagonalScreenSize);
            return DpiToScaleFactor(physicalDpi);
        }
    }
}
