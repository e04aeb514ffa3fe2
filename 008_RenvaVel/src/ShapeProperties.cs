/*
 * Holds the drawing settings for a shape: a border thickness and fill, outline and hatch brushes.
 * The colour and BorderThickness properties are views over the brush and Thickness properties.
 * Reading a colour gives black unless its brush is a SolidColorBrush, and writing one installs a
 * new solid brush.
 */
using System.Windows;
using System.Windows.Media;

namespace RenvaVel
{
    internal class ShapeProperties
    {
        public ShapeProperties()
        {
            // The default border is 1 on every side, so BorderThickness reads 1 until it is
            // changed.
            Thickness = new Thickness(1);
        }
        public Thickness Thickness
        {
            get;
            set;
        }
        public Brush FillBrush
        {
            get;
            set;
        }
        public Brush OutlineBrush
        {
            get;
            set;
        }
        public Brush HatchBrush
        {
            get;
            set;
        }
        public Color FillColor
        {
            get
            {
                var b = this.FillBrush as SolidColorBrush;
                return (b != null) ? b.Color : Colors.Black;
            }
            set
            {
                // Setting the colour a solid brush already holds keeps the existing brush instead of
                // creating a new one.
                if (!(FillBrush is SolidColorBrush) || value != FillColor)
                {
                    FillBrush = new SolidColorBrush(value);
                }
            }
        }
        public Color OutlineColor
        {
            get
            {
                var b = this.OutlineBrush as SolidColorBrush;
                return (b != null) ? b.Color : Colors.Black;
            }
            set
            {
                // A non-solid outline brush is replaced even when the new colour is black, the
                // colour its getter reports for such a brush.
                if (!(OutlineBrush is SolidColorBrush) || value != OutlineColor)
                {
                    OutlineBrush = new SolidColorBrush(value);
                }
            }
        }
        public double BorderThickness
        {
            get
            {
                // Only the top edge is read, while the setter applies its value to all four sides.
                return Thickness.Top;
            }
            set
            {
                if (value != BorderThickness)
                {
                    Thickness = new Thickness(value);
                }
            }
        }
    }
}
