namespace IPSxCore
{
    /// <summary>A length unit (rulers, positions).</summary>
    public enum Unit
    {
        NotSet,
        Pixel,
        Px = Pixel,
        Inch,
        Centimeter,
        Cm = Centimeter,
        Meter,
    }

    /// <summary>How a page is scaled on the printer.</summary>
    public enum PrintScaling
    {
        ActualSize,
        fitPrinter,
        fitERLPI,
    }

    /// <summary>How positions and sizes on a page are shown: the unit and the formats.</summary>
    public static class Options
    {
        public static Unit Unit { get; set; } = Unit.Cm;

        public static string Format { get; set; } = "{0:0.##}";

        public static string DimensionFormat { get; set; } = "{0:0.##} x {1:0.##}";

        public static string LocationFormat { get; set; } = "{0:0.##}, {1:0.##}";
    }
}
