/*
 * Computes the negative margin that pushes a zone control's corner handle outward by half its
 * width. The first binding value is the handle width and the second is its ZoneCtrlCornerPosition.
 * One cached converter instance is shared by every XAML use.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace PriroVex
{
    [MarkupExtensionReturnType(typeof(IValueConverter))]
    public class FxWidthToZoneCtrlCornerMarginConverterExtension : MarkupExtension, IMultiValueConverter
    {
        private static IMultiValueConverter _converter = null;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            if (_converter == null) { _converter = new FxWidthToZoneCtrlCornerMarginConverterExtension(); }
            return _converter;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Thickness result = new Thickness();

            // A NaN width, such as an unset Width, leaves the margin at zero on all sides.
            double width = (double)values[0];
            if (!double.IsNaN(width))
            {
                // Rounding up covers odd widths: a width of 7 gives 3.5, which becomes 4, so a
                // TopLeft handle gets the margin (-4, -4, 0, 0).
                double marginSize = Math.Ceiling(width / 2.0);

                ZoneCtrlCornerPosition position = (ZoneCtrlCornerPosition)values[1];

                // Each position pulls the handle out only across the edges it touches: left and
                // top for TopLeft, and only the top for TopCenter. Any position without a case
                // keeps the zero margin.
                switch(position)
                {
                    case ZoneCtrlCornerPosition.TopLeft: result = new Thickness(-marginSize, -marginSize, 0, 0); break;
                    case ZoneCtrlCornerPosition.TopCenter: result = new Thickness(0, -marginSize, 0, 0); break;
                    case ZoneCtrlCornerPosition.TopRight: result = new Thickness(0, -marginSize, -marginSize, 0); break;
                    case ZoneCtrlCornerPosition.MiddleLeft: result = new Thickness(-marginSize, 0, 0, 0); break;
                    case ZoneCtrlCornerPosition.MiddleRight: result = new Thickness(0, 0, -marginSize, 0); break;
                    case ZoneCtrlCornerPosition.BottomLeft: result = new Thickness(-marginSize, 0, 0, -marginSize); break;
                    case ZoneCtrlCornerPosition.BottomCenter: result = new Thickness(0, 0, 0, -marginSize); break;
                    case ZoneCtrlCornerPosition.BottomRight: result = new Thickness(0, 0, -marginSize, -marginSize); break;
                }
            }

            return result;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("The method or operation is not implemented.");
        }
    }
}
