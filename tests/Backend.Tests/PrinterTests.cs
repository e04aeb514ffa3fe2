using System.Linq;
using DraneTia;
using IPSxCore;
using Xunit;

public class PrinterTests
{
    [Fact]
    public void ScalingParsesDisplayNamesAndStoredEnumNames()
    {
        // The display list maps back by position; the stored form (PrintScaling.ToString(), as the
        // settings and the user defaults write it) maps back too; anything else is ActualSize.
        Assert.Equal(new[] { PrintScaling.ActualSize, PrintScaling.fitPrinter, PrintScaling.fitERLPI }, PrintScalingHelper.All.Select(PrintScalingHelper.Parse).ToArray());
        Assert.Equal(PrintScaling.fitPrinter, PrintScalingHelper.Parse(PrintScaling.fitPrinter.ToString()));
        Assert.Equal(PrintScaling.fitERLPI, PrintScalingHelper.Parse("FITERLPI"));
        Assert.Equal(PrintScaling.ActualSize, PrintScalingHelper.Parse(null));
    }
}
