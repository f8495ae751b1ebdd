/*
 * Calls four UserGroup service operations over SOAP in the directory namespace and hands each
 * reply back as raw XML. They fetch the groups and the roles of the web that the client's Url
 * points at, and the users in one named group or role.
 */
namespace SharePointUserRights.wsUserGroup
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml;

    /// <summary>
    /// Client of a web's UserGroup service (_vti_bin/UserGroup.asmx).
    /// </summary>
    [WebServiceBinding(Name = "UserGroupSoap", Namespace = Ns)]
    public class UserGroup : SoapHttpClientProtocol
    {
        private const string Ns = "http://schemas.microsoft.com/sharepoint/soap/directory/";

        [SoapDocumentMethod(Ns + "GetGroupCollectionFromWeb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetGroupCollectionFromWeb()
        {
            return (XmlNode)Invoke("GetGroupCollectionFromWeb", new object[0])[0];
        }

        [SoapDocumentMethod(Ns + "GetRoleCollectionFromWeb", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetRoleCollectionFromWeb()
        {
            return (XmlNode)Invoke("GetRoleCollectionFromWeb", new object[0])[0];
        }

        /// <summary>
        /// Wrapped style sends groupName as an element of that name, and SiteServer reads the
        /// parameter by exactly this local name, so renaming the argument breaks the call.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetUserCollectionFromGroup", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetUserCollectionFromGroup(string groupName)
        {
            return (XmlNode)Invoke("GetUserCollectionFromGroup", new object[] { groupName })[0];
        }

        /// <summary>
        /// As for groups, roleName is the element name that SiteServer looks for.
        /// </summary>
        [SoapDocumentMethod(Ns + "GetUserCollectionFromRole", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public XmlNode GetUserCollectionFromRole(string roleName)
        {
            return (XmlNode)Invoke("GetUserCollectionFromRole", new object[] { roleName })[0];
        }
    }
}
