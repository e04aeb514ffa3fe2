/*
 * Keeps a static list of DockPanel instances, which each panel joins from its own constructor, and
 * answers screen-geometry questions using the Windows Forms list of all connected screens.
 * IsOutOfBounds tests a whole rectangle against every screen, while GetBounds finds the screen
 * under a single point and copies its bounds out through a ref parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Next;

namespace Next
{
    public static class DockHelper
    {
        public static void Add(DockPanel panel)
        {
            Panels.Add(panel);
        }

        public static void Remove(DockPanel panel)
        {
            Panels.Remove(panel);
        }

        /// <summary>
        /// Returns true only when the rectangle crosses an edge of every screen, so a rectangle
        /// lying wholly inside any one screen gives false; with no screens at all, All gives true.
        /// Example: one screen at 0,0 sized 1920x1080 and x=1800, w=200 gives 2000 &gt; 1920, so
        /// true.
        /// </summary>
        public static bool IsOutOfBounds(double x, double y, double w, double h)
        {
            return System.Windows.Forms.Screen.AllScreens.All(screen =>
            {
                if (x < screen.Bounds.X) { return true; } // to far from left
                if (y < screen.Bounds.Y) { return true; } // to far from top
                if (x + w > screen.Bounds.X + screen.Bounds.Width) { return true; } // to far from right
                if (y + h > screen.Bounds.Y + screen.Bounds.Height) { return true; } // to far from bottom
                return false;
            });
        }

        /// <summary>
        /// Takes the first screen, in AllScreens order, whose bounds contain the point, with right
        /// and bottom edges counted as inside. When no screen matches, rect is left unchanged and
        /// false is returned.
        /// </summary>
        public static bool GetBounds(double x, double y, ref System.Windows.Int32Rect rect)
        {
            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
            {
                if (x < screen.Bounds.X) { continue; } // to far from left
                if (y < screen.Bounds.Y) { continue; } // to far from top
                if (x > screen.Bounds.X + screen.Bounds.Width) { continue; } // to far from right
                if (y > screen.Bounds.Y + screen.Bounds.Height) { continue; } // to far from bottom
                rect.X = screen.Bounds.X;
                rect.Y = screen.Bounds.Y;
                rect.Width = screen.Bounds.Width;
                rect.Height = screen.Bounds.Height;
                return true;
            }

            return false;
        }

        private static readonly List<DockPanel> Panels = new List<DockPanel>();
    }


}
