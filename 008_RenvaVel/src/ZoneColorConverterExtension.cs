/*
 * Maps a zone type byte from a binding to a translucent brush. Each known zone gets its own hue,
 * and the alpha comes from the converter parameter and the selection state. Convert turns the
 * parameter string into ColorModifier flags and passes them to GetBrush, which the multi-value
 * zone converter also calls with a selection flag. Static colors and brushes are built once from
 * the application's PrimaryColor, SecondaryColor and HatchDrawingBrush resources. Both public
 * static methods call Initialize before reading them.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace RenvaVel
{
    // Value converters.
    
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    [ValueConversion(typeof(int ), typeof(Brush))]
    public class ZoneColorConverterExtension : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// One converter instance, handed out by every ProvideValue call.
        /// </summary>
        private static IValueConverter converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return converter ?? (converter = new ZoneColorConverterExtension());
        }

        /// <summary>
        /// The gradient resource is cloned so that recoloring its first two stops does not change
        /// the shared resource. The resource needs at least two gradient stops.
        /// </summary>
        private static Brush CreateHatchBrush(Color first, Color second)
        {
            Brush drawing = Application.Current.TryFindResource("HatchDrawingBrush") as LinearGradientBrush;
            LinearGradientBrush brush = (drawing.Clone() as LinearGradientBrush);
            brush.GradientStops[0].Color = first;
            brush.GradientStops[1].Color = second;
            return brush;
        }
        
        /// <summary>
        /// Colors derived from PrimaryColor by Initialize: opaqueColor keeps the resource's alpha,
        /// while outline and fill lower it.
        /// </summary>
        private static Color fillColor;
        private static Color outlineColor;
        private static Color opaqueColor;

        /// <summary>
        /// Brushes built once by Initialize and shared by every caller.
        /// </summary>
        private static Brush fill;
        private static Brush outline;
        private static Brush opaqueOutline;
        private static Brush hatch;

        private static void Initialize()
        {
            // Once outline is set, the statics count as built and later calls return at once.
            if (outline != null)
                return;
            
            // The unboxing casts require both resources to exist as Color values; if either one is
            // missing, the cast throws.
            Color color = (Color)Application.Current.TryFindResource("PrimaryColor");
            Color secondaryColor = (Color)Application.Current.TryFindResource("SecondaryColor");

            hatch = CreateHatchBrush(color, secondaryColor);

            opaqueColor = color;
            opaqueOutline = new SolidColorBrush(outlineColor);

            outlineColor = color;
            // An alpha of 180 out of 255 gives about 71% opacity. The fill below uses 120, about
            // 47%.
            outlineColor.A = 180;
            outline = new SolidColorBrush(outlineColor);

            fillColor = color;
            fillColor.A = 120;
            fill = new SolidColorBrush(fillColor);
        }
        
        /// <summary>
        /// Opaque wins over Outline when both flags are set, and with neither flag the translucent
        /// fill color is returned.
        /// </summary>
        public static Color GetColor(byte type, ColorModifier modifier = ColorModifier.None)
        {
            Initialize();

            if (modifier.HasFlag(ColorModifier.Opaque))
                return opaqueColor;
            if (modifier.HasFlag(ColorModifier.Outline))
                return outlineColor;
            return fillColor;
        }
        
        public static Brush GetBrush(byte type, ColorModifier modifier = ColorModifier.None, bool isSelected = false)
        {
            Initialize();
            SolidColorBrush brush = new SolidColorBrush();
            Color color;

            // The last matching check decides the alpha: Hatch resets it to 50, and selection
            // overrides every modifier with 100. For example, Outline with isSelected gives 100,
            // and Opaque plus Hatch gives 50.
            byte alpha = 50;
            if (modifier.HasFlag(ColorModifier.Opaque))
                alpha = 255;
            if (modifier.HasFlag(ColorModifier.Outline))
                alpha = 120;
            if (modifier.HasFlag(ColorModifier.Hatch))
                alpha = 50;
            if (isSelected)
                alpha = 100;
            
            // Each known zone keeps its named color's RGB and takes the computed alpha.
            // TEMPERATURE and SMOKE both use Chocolate, so they look the same.
            switch((Zones)type)
            {
                case Zones.GENERAL_SMOKE_ALARM:
                    brush = new SolidColorBrush(Colors.CornflowerBlue);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
                case Zones.AIR_QUALITY:
                    brush = new SolidColorBrush(Colors.DarkTurquoise);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
               case Zones.TEMPERATURE:
                    brush = new SolidColorBrush(Colors.Chocolate);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
                case Zones.IGNITION_INTERLOCK:
                    brush = new SolidColorBrush(Colors.Plum);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
                case Zones.SMOKE_ALARM_DROP_1:
                    // This zone uses a literal RGB triple instead of a named color.
                    return new SolidColorBrush(Color.FromArgb(alpha, 77, 15, 138));
                case Zones.SMOKE_ALARM_DROP_2:
                    brush = new SolidColorBrush(Colors.MediumPurple);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
                case Zones.HEAT:
                    brush = new SolidColorBrush(Colors.SkyBlue);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
                case Zones.SMOKE:
                    brush = new SolidColorBrush(Colors.Chocolate);
                    color = brush.Color;
                    return new SolidColorBrush(Color.FromArgb(alpha, color.R, color.G, color.B));
                // Unknown zone types get the shared fill brush from Initialize, whose alpha of 120
                // ignores both the modifier and the selection.
                default:
                    return fill;
            }
        }
        
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            ColorModifier modifier = ColorModifier.None;
            
            // Equals compares the parameter as an object, so only a string exactly equal to one of
            // these words (case-sensitive) sets a flag. Any other parameter leaves None, which
            // gives alpha 50.
            if (Equals(parameter, "stroke") || Equals(parameter, "outline"))
                modifier |= ColorModifier.Outline;
            if (Equals(parameter, "opaque"))
                modifier |= ColorModifier.Opaque;
            if (Equals(parameter, "hatch"))
                modifier |= ColorModifier.Hatch;
            
            // Only a boxed byte is accepted. An int zone value from the source falls through to
            // null.
            if (value is byte)
            {
                byte type = (byte)value;
                return GetBrush(type, modifier);
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {   
            return null;
        }
    }
}
