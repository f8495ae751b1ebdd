/*
 * Calls the Permissions service's GetPermissionCollection over SOAP, sending the object's name and
 * type as wrapped literal parameters and returning the reply's XML unparsed. Url is never set
 * here, so a caller must point it at a web first.
 */
namespace SharePointUserRights.wsPermissions
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <summary>
    /// Client of a web's Permissions service (_vti_bin/Permissions.asmx).
    /// </summary>
    [WebServiceBinding(Name = "PermissionsSoap", Namespace = Ns)]
    public class Permissions : SoapHttpClientProtocol
    {
        private const string Ns = "http://schemas.microsoft.com/sharepoint/soap/directory/";

        [SoapDocumentMethod(Ns + "GetPermissionCollection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetPermissionCollection(string objectName, string objectType)
        {
            return (XmlNode)Invoke("GetPermissionCollection", new object[] { objectName, objectType })[0];
        }
    }
}
