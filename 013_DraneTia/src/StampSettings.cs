using System.Globalization;
using System.Windows.Controls;
using System.Xml;
using IPSxCore;
using WPFLocalizeExtension.Engine;

namespace DraneTia
{
    /// <summary>The text stamp ("Stamp") of the image-processing stack: settings only, the stack draws it.</summary>
    public class StampFactory : PluginFactory
    {
        public StampFactory()
        {
            Description = new PluginDescription("ImageProcessing", "Stamp", Babl.GetString("Stamp"), "", 1, 0);
        }

        public override Plugin CreateInstance(IService service) => null;

        public override Settings CreateSettings() => new StampSettings(this);

        public override Control CreateUserInterface(Settings settings, object parameter = null) => new StampControl(settings as StampSettings);
    }

    /// <summary>
    /// The settings StampControl edits: a text stamp (the expression printed), its position (in pixels), size (in
    /// points) and font colour.
    /// </summary>
    public class StampSettings : Settings
    {
        public StampSettings(PluginFactory factory = null) : base(factory) { }

        public IPSxCore.Expression.StringExpression Expression { get; set; } = new IPSxCore.Expression.StringExpression();

        private int x = 10;
        public int X
        {
            get { return this.x; }
            set { this.x = value; this.OnPropertyChanged("X"); }
        }

        private int y = 10;
        public int Y
        {
            get { return this.y; }
            set { this.y = value; this.OnPropertyChanged("Y"); }
        }

        private int stampSize = 12;
        public int StampSize
        {
            get { return this.stampSize; }
            set { this.stampSize = value; this.OnPropertyChanged("StampSize"); }
        }

        private System.Windows.Media.Color color = System.Windows.Media.Colors.Black;
        public System.Windows.Media.Color Color
        {
            get { return this.color; }
            set { this.color = value; this.OnPropertyChanged("Color"); }
        }

        /// <summary>Draws the expression's text with the values of variables (a variable missing is empty) at X, Y.</summary>
        public void Draw(System.Drawing.Graphics graphics, VariableCollection variables)
        {
            using (var font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, StampSize, System.Drawing.GraphicsUnit.Point))
            using (var brush = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(Color.A, Color.R, Color.G, Color.B)))
                graphics.DrawString(Expression.Evaluate(variables, true) as string, font, brush, X, Y);
        }

        public override bool SetOption(string name, string value)
        {
            switch (name.ToLowerInvariant())
            {
                case "expression":
                    Expression.Expression = value;
                    return true;
                case "x":
                    if (!int.TryParse(value, out var left))
                        return false;
                    X = left;
                    return true;
                case "y":
                    if (!int.TryParse(value, out var top))
                        return false;
                    Y = top;
                    return true;
                case "size":
                    if (!int.TryParse(value, out var size))
                        return false;
                    StampSize = size;
                    return true;
                case "color":
                    if (!uint.TryParse(value.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var argb))
                        return false;
                    Color = new System.Windows.Media.Color { A = (byte)(argb >> 24), R = (byte)(argb >> 16), G = (byte)(argb >> 8), B = (byte)argb };
                    return true;
            }
            return base.SetOption(name, value);
        }

        /// <summary>The colour as "#AARRGGBB".</summary>
        public override void Write(XmlWriter xml)
        {
            xml.WriteAttributeString("expression", Expression.Expression);
            xml.WriteAttributeString("x", X.ToString());
            xml.WriteAttributeString("y", Y.ToString());
            xml.WriteAttributeString("size", StampSize.ToString());
            xml.WriteAttributeString("color", Color.ToString());
        }
    }
}
