/*
 * Calls the Webs service over SOAP and returns raw XML. SiteServer answers GetWebCollection with
 * the called web's direct subwebs, and GetAllSubWebCollection with every web of its site, the root
 * included.
 */
namespace SharePointUserRights.wsWebs
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <summary>
    /// Client of a web's Webs service (_vti_bin/Webs.asmx).
    /// </summary>
    [WebServiceBinding(Name = "WebsSoap", Namespace = Ns)]
    public class Webs : SoapHttpClientProtocol
    {
        private const string Ns = "http://schemas.microsoft.com/sharepoint/soap/";

        [SoapDocumentMethod(Ns + "GetWeb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetWeb(string webUrl)
        {
            // webUrl is a full address. SiteServer finds this web by that address's path alone,
            // not by this client's Url.
            return (XmlNode)Invoke("GetWeb", new object[] { webUrl })[0];
        }

        [SoapDocumentMethod(Ns + "GetWebCollection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetWebCollection()
        {
            return (XmlNode)Invoke("GetWebCollection", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetAllSubWebCollection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetAllSubWebCollection()
        {
            return (XmlNode)Invoke("GetAllSubWebCollection", new object[0])[0];
        }
    }
}
