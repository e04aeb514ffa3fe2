using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using RenvaVel;
using IPSxCore;

using WPFLocalizeExtension.Engine;

namespace PriroVex
{
    /// <summary>
    /// Interaction logic for FxColorControl.xaml
    /// </summary>
    public partial class FxColorControl : UserControl
    {
        /// <summary>
        /// Identifies the Color dependency property.
        /// </summary>
        public static readonly DependencyProperty ColorProperty =
            DependencyProperty.Register("Color",
                typeof(string), typeof(FxColorControl));

        /// <summary>
        /// Gets or sets the Color used for the color control.
        /// </summary>
        public string Color
        {
            get { return (string)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        /// <summary>
        /// Creates an instance of the FxColorControl
        /// </summary>
        public FxColorControl()
        {
            // InitializeComponent must run first so that the control exists before commands can
            // reach it.
            this.InitializeComponent();
            // Setup Control Commands
            CommandBindings.Add(new CommandBinding(FxCommands.PickColor.Command, OnPickColor));
        }

        /// <summary>
        /// Performs the action of picking a color if the command to pick color is executed
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">RoutedEventArgs</param>
        private void OnPickColor(object sender, RoutedEventArgs e)
        {
            CustomColorPicker colorPicker = new CustomColorPicker();

            // The colour starts at the default value before the stored string is parsed into it.
            Color color = new Color();
            // The stored string is the hex form without a '#', as written by the handler below.
            FxPage.ParseColor(this.Color, out color);

            colorPicker.SelectedColor = color;
            ContentDialog ctd = new ContentDialog(colorPicker, Babl.GetString("ColorPicker"), ScrollBarVisibility.Auto, ScrollBarVisibility.Hidden, true, true, false, false, null, true)
            {
                Width = 200,
                Height = 200,
                Owner = Application.Current.MainWindow,
                SizeToContent = SizeToContent.WidthAndHeight,
            };

            // ShowDialog returns a nullable bool, so only an explicit confirmation applies the
            // colour. Cancel or close leaves Color unchanged.
            if (ctd.ShowDialog() == true)
            {
                // Color.ToString gives "#AARRGGBB"; the '#' is stripped so the value matches the
                // stored format that ParseColor reads back.
                this.Color = colorPicker.SelectedColor.ToString().Replace("#", "");
            }
        }
    }
}
