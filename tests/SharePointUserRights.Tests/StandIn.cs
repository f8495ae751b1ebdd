using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using SharePointStandIn;

namespace SharePointUserRights.Tests
{
    /// <summary>
    /// The SharePoint stand-in with the sample site on free localhost ports: one open, one that
    /// demands DOMAIN\user and one that demands user without a domain, both with the password "secret".
    /// </summary>
    internal static class StandIn
    {
        public static readonly string Url = Start(null, null);
        public static readonly string SecuredUrl = Start("DOMAIN\\user", "secret");
        public static readonly string UserUrl = Start("user", "secret");

        private static string Start(string user, string password)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            string url = "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            new SiteServer(url + "/", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "site.xml"), user, password).Start();
            return url;
        }
    }
}
