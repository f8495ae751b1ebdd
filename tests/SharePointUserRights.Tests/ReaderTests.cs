/*
 * Calls WebUserRights against SiteServer and Common on fixed node names, covering failing
 * credentials, an unknown group and node-name parsing.
 */
using System.Net;
using Xunit;

namespace SharePointUserRights.Tests
{
    /// <summary>
    /// WebUserRights and Common below the form, where a failure would otherwise end in a message box.
    /// </summary>
    public class ReaderTests
    {
        [Fact]
        public void AWrongPasswordReadsNothing()
        {
            // The secured address answers 401 to the wrong password, and the reader then gives
            // null details and empty collections rather than throwing.
            var web = new WebUserRights(StandIn.SecuredUrl, new NetworkCredential("user", "wrong", "DOMAIN"));
            Assert.Null(web.Details);
            Assert.Empty(web.GetWebCollection());
            Assert.Empty(web.GetGroupCollection());
        }

        [Fact]
        public void AnUnknownGroupYieldsAnEmptyList()
        {
            var web = new WebUserRights(StandIn.Url, CredentialCache.DefaultNetworkCredentials);
            Assert.Empty(web.GetUserCollectionFromGroup("Nobody"));
            Assert.Equal(2, web.GetUserCollectionFromGroup("Intranet Members").Count);
        }

        [Fact]
        public void NodeNamesGiveTheWebAddressListNameAndLink()
        {
            const string web = "http://portal/projects";
            string list = web + ";/projects/Lists/Tasks/AllItems.aspx;Tasks";
            Assert.Equal(new[] { "WebUrl" }, Common.GetUrlsFromNodeText(web).Keys);
            Assert.Equal(web, Common.GetUrlsFromNodeText(list)["WebUrl"]);
            Assert.Equal("Tasks", Common.GetUrlsFromNodeText(list)["ListName"]);
            Assert.Equal(web, Common.GetLink(web));
            // The view path is absolute, so resolving it against the web address keeps only the
            // host, and /projects is not doubled.
            Assert.Equal("http://portal/projects/Lists/Tasks/AllItems.aspx", Common.GetLink(list));
            Assert.Equal("", Common.GetLink(""));
        }
    }
}
