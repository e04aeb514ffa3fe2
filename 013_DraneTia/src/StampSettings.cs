using IPSxCore;

namespace DraneTia
{
    /// <summary>
    /// The settings StampControl edits: a text stamp (the expression printed), its position, size and font
    /// colour.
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
    }
}
