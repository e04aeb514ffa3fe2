using IPSx.Api;
using Xunit;

namespace Backend.Tests
{
    public class IPSxApiTests
    {
        [Theory]
        [InlineData("9[3]", true, @"^\d{3}$")]
        [InlineData("X(5)", true, @"^.{0,5}$")]
        [InlineData("\"AB-\"9[2]|S", true, @"^AB-\d{2}|\s$")]
        [InlineData("9D", false, @"\d\d")]
        [InlineData("Z", true, null)]
        [InlineData("9[x]", true, null)]
        public void MaskBecomesRegex(string mask, bool match, string expected)
        {
            Assert.Equal(expected, IPSxGlobal.ToRegex(mask, match));
        }

        [Theory]
        [InlineData("AB12-3", @"[A-Za-z]{2}\d{2}-\d")]
        [InlineData("a.b", @"[A-Za-z]\.[A-Za-z]")]
        [InlineData("", "")]
        public void SampleBecomesPattern(string sample, string expected)
        {
            Assert.Equal(expected, IPSxGlobal.ToTrueRegex(sample));
        }
    }
}
