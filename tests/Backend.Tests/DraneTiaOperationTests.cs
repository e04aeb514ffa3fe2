using System;
using System.Linq;
using DraneTia;
using IPSxCore.Barcodes;
using Xunit;

/// <summary>
/// 013 (DraneTia.Operation). The stamp settings hold WPF images, so they do not load under Mono; the
/// barcode type table does.
/// </summary>
public class DraneTiaOperationTests
{
    [Fact]
    public void EveryTwoDimensionalTypeHasAnEncoder()
    {
        var twoD = Enum.GetValues(typeof(Symbology)).Cast<Symbology>().Where(s => BarcodeTypeHelper.GetDimension(s) == 2);

        Assert.All(twoD, s => Assert.True(BarcodeTypeHelper.Symbology.ContainsKey(s), s.ToString()));
    }
}
