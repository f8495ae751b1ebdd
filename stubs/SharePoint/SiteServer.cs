// Stand-in for a SharePoint server: it answers the Webs, UserGroup, Permissions and SiteData web
// services under <web>/_vti_bin/ that the program calls, from a site data file (see site.xml).
// Usage: SharePoint.exe <address, e.g. http://localhost:8080/> <site data file> [<user> <password>]
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml.Linq;

namespace SharePointStandIn
{
    public class SiteServer
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        private readonly HttpListener _listener = new HttpListener();
        private readonly XElement _site;
        private readonly string _authorization;

        /// <summary>
        /// With a user (as DOMAIN\user) and password, only requests that carry them in Basic form are answered.
        /// </summary>
        public SiteServer(string address, string dataFile, string user = null, string password = null)
        {
            _listener.Prefixes.Add(address);
            _site = XElement.Load(dataFile);
            // Only Basic authentication is answered, and only by an exact header match. SharePoint
            // servers also accept Windows authentication (NTLM or Kerberos), which this stub never
            // does.
            if (user != null) _authorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(user + ":" + password));
        }

        public static void Main(string[] args)
        {
            new SiteServer(args[0], args[1], args.Length > 3 ? args[2] : null, args.Length > 3 ? args[3] : null).Start();
            Console.WriteLine("SharePoint stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(() => { while (true) Answer(_listener.GetContext()); }) { IsBackground = true }.Start();
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            if (_authorization != null && context.Request.Headers["Authorization"] != _authorization)
            {
                response.StatusCode = 401;
                response.AddHeader("WWW-Authenticate", "Basic realm=\"SharePoint\"");
                response.Close();
                return;
            }
            XElement content;
            try
            {
                content = Reply(context.Request);
            }
            catch (Exception ex)
            {
                response.StatusCode = 500;
                // SharePoint's faults also carry a detail element with an error string; this one
                // has only faultcode and faultstring.
                content = new XElement(Soap + "Fault", new XElement("faultcode", "soap:Server"), new XElement("faultstring", ex.Message));
            }
            var envelope = new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap), new XElement(Soap + "Body", content));
            byte[] body = Encoding.UTF8.GetBytes(envelope.ToString(SaveOptions.DisableFormatting));
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.Close();
        }

        /// <summary>
        /// The web by the path before /_vti_bin/, the operation by the SOAPAction header, its
        /// parameters from the body; the reply's elements are in the service's namespace.
        /// </summary>
        private XElement Reply(HttpListenerRequest request)
        {
            string path = request.Url.AbsolutePath;
            XElement web = FindWeb(path.Substring(0, path.IndexOf("/_vti_bin/", StringComparison.OrdinalIgnoreCase)));
            string action = request.Headers["SOAPAction"].Trim('"');
            string ns = action.Substring(0, action.LastIndexOf('/') + 1);
            string operation = action.Substring(ns.Length);
            XElement call = XElement.Load(request.InputStream).Descendants(XName.Get(operation, ns)).First();
            Func<string, string> parameter = name => call.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
            string host = request.Url.GetLeftPart(UriPartial.Authority);
            object result;
            switch (operation)
            {
                case "GetWeb":
                    result = WebEntry(FindWeb(new Uri(parameter("webUrl")).AbsolutePath), host);
                    break;
                case "GetWebCollection":
                    result = new XElement("Webs", web.Elements("Web").Select(w => WebEntry(w, host)));
                    break;
                case "GetAllSubWebCollection":
                    result = new XElement("Webs", _site.DescendantsAndSelf("Web").Select(w => WebEntry(w, host)));
                    break;
                case "GetGroupCollectionFromWeb":
                    result = new XElement(operation, new XElement("Groups", Inherited(web, "Group").Select(Entry)));
                    break;
                case "GetRoleCollectionFromWeb":
                    result = new XElement(operation, new XElement("Roles", Inherited(web, "Role").Select(Entry)));
                    break;
                case "GetUserCollectionFromGroup":
                    result = new XElement(operation, new XElement("Users", Find(Inherited(web, "Group"), "Name", parameter("groupName")).Elements("User").Select(Entry)));
                    break;
                case "GetUserCollectionFromRole":
                    result = new XElement(operation, new XElement("Users", Find(Inherited(web, "Role"), "Name", parameter("roleName")).Elements("User").Select(Entry)));
                    break;
                case "GetPermissionCollection":
                    result = new XElement(operation, new XElement("Permissions", Find(web.Elements("List"), "Title", parameter("objectName")).Elements("Permission").Select(Entry)));
                    break;
                case "GetListCollection":
                    result = new object[]
                    {
                        new XElement("GetListCollectionResult", 0),
                        new XElement("vLists", web.Elements("List").Select(l => new XElement("_sList", l.Attributes().Select(a => new XElement(a.Name, a.Value)))))
                    };
                    break;
                default:
                    throw new NotSupportedException("Unknown operation " + operation);
            }
            var reply = new XElement(operation + "Response", result is XElement ? new XElement(operation + "Result", result) : result);
            foreach (XElement e in reply.DescendantsAndSelf()) e.Name = XName.Get(e.Name.LocalName, ns);
            return reply;
        }

        /// <summary>
        /// The root web is the data file's root element, a subweb a Web element named by its path segment.
        /// </summary>
        private XElement FindWeb(string path)
        {
            XElement web = _site;
            foreach (string name in path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                web = Find(web.Elements("Web"), "Name", Uri.UnescapeDataString(name));
            }
            return web;
        }

        private static XElement WebEntry(XElement web, string host)
        {
            string path = String.Concat(web.AncestorsAndSelf("Web").Reverse().Skip(1).Select(w => "/" + w.Attribute("Name").Value));
            return new XElement("Web", new XAttribute("Title", web.Attribute("Title").Value), new XAttribute("Url", host + path), web.Attribute("Description"));
        }

        /// <summary>
        /// Groups and roles belong to the web that lists them and to its subwebs that list none.
        /// </summary>
        private static IEnumerable<XElement> Inherited(XElement web, string kind)
        {
            return web.AncestorsAndSelf("Web").First(w => w.Elements(kind).Any()).Elements(kind);
        }

        private static XElement Find(IEnumerable<XElement> elements, string attribute, string value)
        {
            XElement found = elements.FirstOrDefault(e => (string)e.Attribute(attribute) == value);
            if (found == null) throw new ArgumentException(String.Format("{0} '{1}' not found", attribute, value));
            return found;
        }

        private static XElement Entry(XElement item)
        {
            return new XElement(item.Name, item.Attributes());
        }
    }
}
