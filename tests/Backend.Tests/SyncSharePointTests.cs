using SyncSharePoint;
using Xunit;

namespace Backend.Tests
{
    public class SyncSharePointTests
    {
        const string Set = "11111111-1111-1111-1111-111111111111";
        const string Xml =
            "<Container><TS a9=\"" + Set + "\" a12=\"Regions\" a11=\"All regions\" a16=\"true\" a68=\"x@y.z\"/>" +
            "<T a9=\"a\"><LS><TL a32=\"Europe\"/></LS><TMS><TM a24=\"" + Set + "\" a12=\"Regions\" a45=\"a\"/></TMS></T>" +
            "<T a9=\"b\"><LS><TL a32=\"Belgium\"/><TL a32=\"Belgique\"/></LS><TMS><TM a24=\"" + Set + "\" a45=\"a;b\" a25=\"a\"/></TMS></T>" +
            "<T a9=\"c\"><LS><TL a32=\"Elsewhere\"/></LS><TMS><TM a24=\"other\" a45=\"c\"/></TMS></T></Container>";

        [Fact]
        public void TermStoreParsesTheTermSetAndItsPaths()
        {
            var store = TermStore.GetInstance(Xml);
            Assert.Equal("Regions", store.TermSet.Name);
            Assert.True(store.TermSet.SubmissionPolicy);
            Assert.Equal(2, store.TermSet.Terms.Count);

            var all = store.TermSet.GetTerms(System.Guid.Empty.ToString());
            Assert.Equal("a", all["Europe"]);
            Assert.Equal("b", all["Europe.Belgium"]);

            var underEurope = store.TermSet.GetTerms("a");
            Assert.Single(underEurope);
            Assert.Equal("b", underEurope["Europe.Belgium"]);
        }

        [Fact]
        public void BadXmlGivesNull()
        {
            Assert.Null(TermStore.GetInstance("<TS"));
            Assert.Null(TermStore.GetInstance(""));
        }

        [Fact]
        public void TermsWithTheSameLabelPathKeepTheFirst()
        {
            var xml = Xml.Replace("</Container>",
                "<T a9=\"d\"><LS><TL a32=\"Europe\"/></LS><TMS><TM a24=\"" + Set + "\" a45=\"d\"/></TMS></T></Container>");

            var all = TermStore.GetInstance(xml).TermSet.GetTerms(System.Guid.Empty.ToString());

            Assert.Equal("a", all["Europe"]);
        }
    }
}
