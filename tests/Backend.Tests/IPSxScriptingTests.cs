using System.Globalization;
using IPSx.Api;
using IPSx.Scripting;
using Xunit;

namespace Backend.Tests
{
    public class IPSxScriptingTests
    {
        readonly Script script = new Script();

        [Fact]
        public void TextHelpers()
        {
            Assert.True(script.Contains("Quick Brown Fox", "Quack", 1));
            Assert.False(script.Contains("Quick Brown Fox", "Quack", 0));
            Assert.True(script.Contains("Quick Brown Fox", "BROWN", true));
            Assert.Equal("bcd", script.SubString("abcde", 1, 3));
            Assert.Equal("de", script.SubString("abcde", -2));
            Assert.Equal("00042", script.AddLeadingChar("42", "", 5));
            Assert.Equal("b", script.GetElementAt("a;b;c", ";", 1));
            Assert.Equal("", script.GetElementAt("a;b", ";", 5));
            Assert.Equal("two", script.GetLineAt("one\r\ntwo\r\n", 1));
        }

        [Fact]
        public void NumbersAndDatesFollowTheProjectCulture()
        {
            IPSxGlobal.Instance.ParsingCulture = new CultureInfo("fr-FR");
            try
            {
                Assert.True(script.IsDouble("3,5"));
                Assert.True(script.IsDateTime("31-12-2020"));
                Assert.False(script.IsDateTime("12/31/2020"));
                Assert.Equal(",", script.GetCurrentDecimalSeparator());
                Assert.Equal("FR", script.GetCurrentCountry());
            }
            finally { IPSxGlobal.Instance.ParsingCulture = null; }
        }

        [Fact]
        public void MasksAndRegularExpressions()
        {
            Assert.True(script.Match("123", "9[3]"));
            Assert.False(script.Match("12a", "9[3]"));
            Assert.Equal("2024", script.SubString("Invoice 2024 A", "9[4]"));
            Assert.Equal("inv", script.SubStringRegex("inv INV", "[A-Z]{3}"));
            Assert.Equal("a-b", script.ReplaceRegex("a b", " ", "-"));
            Assert.Equal("", script.ReplaceRegex("a b", "(", "-"));
        }

        [Fact]
        public void PathHelpers()
        {
            Assert.Equal("ab.txt", script.Filename("a/b.txt"));
            Assert.Equal("a_b.txt", script.Filename("a/b.txt", "_"));
            Assert.Equal(@"x\y\x", script.Filepath(string.Join(System.IO.Path.DirectorySeparatorChar.ToString(), "x", "y", "x")));
        }
    }
}
