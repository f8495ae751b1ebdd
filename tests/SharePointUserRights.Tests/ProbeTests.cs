using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using SharePointStandIn;
using Xunit;

namespace SharePointUserRights.Tests
{
    public class ProbeTests
    {
        [Fact]
        public void Probe()
        {
            var l = new TcpListener(IPAddress.Loopback, 0); l.Start(); int port = ((IPEndPoint)l.LocalEndpoint).Port; l.Stop();
            string url = "http://localhost:" + port;
            new SiteServer(url + "/", "site.xml", "DOMAIN\\user", "pw").Start();
            var w = new WebUserRights(url, new NetworkCredential("user", "pw", "DOMAIN"));
            Console.WriteLine("Details " + w.Details?.Name + " " + w.Details?.URL);
            foreach (var p in w.GetWebCollection()) Console.WriteLine("sub " + p.Name + " " + p.URL);
            foreach (var p in w.GetGroupCollection()) Console.WriteLine("grp " + p.RoleGroupName);
            foreach (var p in w.GetUserCollectionFromGroup("Intranet Members")) Console.WriteLine("usr " + p.UserName);
            foreach (var p in w.GetListCollection(url + "/projects")) Console.WriteLine("list " + p.Title + " " + p.InheritedSecurity);
            var pw = new WebUserRights(url + "/projects", new NetworkCredential("user", "pw", "DOMAIN"));
            foreach (var p in pw.GetPermissions("Project Documents", "List", null)) Console.WriteLine("perm " + p.UserName + " " + p.LoginName + " " + p.Mask);
            Console.WriteLine("count " + w.GetWebsCount());
            Console.WriteLine(typeof(WebUserRights).GetField("_ErrorMessage", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(w));
        }
    }
}
