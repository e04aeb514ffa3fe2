using DraneTia;
using Xunit;

// 017 (built into DraneTia.Operation): the page titles of a scan sequence (texts not in the sources answer their keys).
public class DraneTiaBatesTests
{
    [Fact]
    public void SequenceItemTitlesCountSheetsWhenDuplex()
    {
        var rear = new SequenceItem(true, 3);
        Assert.Equal("Page 2 - Rear", rear.Title);
        Assert.False(rear.IsFront);
        Assert.Equal("Page 3 - Front", new SequenceItem(true, 4).Title);

        string changed = null;
        rear.PropertyChanged += (sender, e) => changed = e.PropertyName;
        rear.Update(false);
        Assert.Equal("Page 4", rear.Title);
        Assert.Equal("Title", changed);
    }
}
