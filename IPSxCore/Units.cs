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
}
