/*
 * Calls the SiteData service's GetListCollection over SOAP and deserializes the returned lists
 * into _sList objects, whose properties XmlSerializer fills from the reply's elements of the same
 * names.
 */
namespace SharePointUserRights.wsSiteData
{
    using System.Web.Services;
    using System.Web.Services.Description;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    /// <summary>
    /// Client of a web's SiteData service (_vti_bin/SiteData.asmx).
    /// </summary>
    [WebServiceBinding(Name = "SiteDataSoap", Namespace = Ns)]
    public class SiteData : SoapHttpClientProtocol
    {
        private const string Ns = "http://schemas.microsoft.com/sharepoint/soap/";

        [SoapDocumentMethod(Ns + "GetListCollection", RequestNamespace = Ns, ResponseNamespace = Ns, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public uint GetListCollection(out _sList[] vLists)
        {
            // The wrapped response holds the return value first and the out parameter second, so
            // index 0 is the uint result and index 1 the list array.
            object[] results = Invoke("GetListCollection", new object[0]);
            vLists = (_sList[])results[1];
            return (uint)results[0];
        }
    }

    /// <summary>
    /// One list of a web as GetListCollection describes it.
    /// </summary>
    [XmlType(Namespace = "http://schemas.microsoft.com/sharepoint/soap/")]
    public class _sList
    {
        /// <summary>
        /// XmlSerializer matches child elements to these property names in the SharePoint
        /// namespace. An element with no matching property is skipped, and a missing element leaves
        /// the default, null or false.
        /// </summary>
        public string Title
        {
            get => _title;
            set => _title = value;
        }
        public string BaseType
        {
            get => _baseType;
            set => _baseType = value;
        }
        public string DefaultViewUrl
        {
            get => _defaultViewUrl;
            set => _defaultViewUrl = value;
        }
        public bool InheritedSecurity
        {
            get => _inheritedSecurity;
            set => _inheritedSecurity = value;
        }

        private string _title;
        private string _baseType;
        private string _defaultViewUrl;
        private bool _inheritedSecurity;
    }
}
