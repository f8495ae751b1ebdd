/*
 * Wraps the SharePoint Webs, UserGroup, Permissions and SiteData SOAP services for one web,
 * turning their XML replies into Permission objects or lists. The constructor taking a URL splits
 * it with Common.GetUrlsFromNodeText into a web URL and an optional list name, stores the
 * credentials, then calls GetWebDetails at once, so the web is queried during construction. Most
 * calls build a fresh proxy from _WebUrl plus a _vti_bin path and the current _creds. Failures do
 * not propagate: each method appends the exception text to _ErrorMessage and returns null, zero or
 * whatever it had collected before the failure.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using SharePointUserRights.wsWebs;
using SharePointUserRights.wsUserGroup;
using SharePointUserRights.wsPermissions;
using SharePointUserRights.wsSiteData;

namespace SharePointUserRights
{
    public class WebUserRights
    {
        public string WebUrl
        {
            get => _WebUrl;
            set => _WebUrl = value;
        }
        /// <summary>
        /// Setting this replaces the credentials directly and leaves UserName, UserDomain and
        /// UserPassword untouched.
        /// </summary>
        public NetworkCredential creds
        {
            get => _creds;
            set => _creds = value;
        }
        /// <summary>
        /// Setting any of the three name, domain or password properties rebuilds _creds from all
        /// three current values, discarding credentials given to the constructor or through creds;
        /// parts not yet set stay null in the new credential.
        /// </summary>
        public string UserName
        {
            get => _UserName;
            set
            {
                _UserName = value;
                CreateCredentials();
            }
        }
        public string UserDomain
        {
            get => _UserDomain;
            set
            {
                _UserDomain = value;
                CreateCredentials();
            }
        }
        public string UserPassword
        {
            get => _UserPassword;
            set
            {
                _UserPassword = value;
                CreateCredentials();
            }
        }
        public string ListName
        {
            get => _listName;
            set => _listName = value;
        }
        public string Type
        {
            get => _type;
            set => _type = value;
        }
        public string ObjectDisplay
        {
            get => _objectDisplay;
            set => _objectDisplay = value;
        }
        /// <summary>
        /// Filled only by the two-argument constructor; the field is readonly, so after the default
        /// constructor it stays null, and it is also null when GetWebDetails failed.
        /// </summary>
        internal Permission Details
        {
            get => _Details;
        }

        private string _WebUrl;
        private NetworkCredential _creds;
        private string _UserName;
        private string _UserDomain;
        private string _UserPassword;
        private readonly Permission _Details;
        /// <summary>
        /// Accumulates the text of every caught exception, one after another; the methods here only
        /// append to it.
        /// </summary>
        private string _ErrorMessage = "";
        private string _listName;
        private string _type;
        private string _objectDisplay;

        /// <summary>
        /// Uses the process's default network credentials; WebUrl stays null and must be set before
        /// any service call, or each call fails and returns its empty result.
        /// </summary>
        public WebUserRights()
        {
            _creds = CredentialCache.DefaultNetworkCredentials;
        }

        public WebUserRights(string WebUrl, NetworkCredential Creds)
        {
            // Indexing "WebUrl" throws KeyNotFoundException if the helper returns no such key,
            // while "ListName" is optional and checked first.
            Dictionary<string, string> webDetails = Common.GetUrlsFromNodeText(WebUrl);
            _WebUrl = webDetails["WebUrl"];
            if (webDetails.ContainsKey("ListName")) this.ListName = webDetails["ListName"];
            _creds = Creds;
            // Runs a network request during construction; on failure Details is null and the error
            // text is kept.
            _Details = GetWebDetails();
        }

        /// <summary>
        /// Builds a new credential each time, so the order in which the three parts are set only
        /// matters for the values in between.
        /// </summary>
        private void CreateCredentials()
        {
            _creds = new NetworkCredential(_UserName, _UserPassword, _UserDomain);
        }

        /// <summary>
        /// Asks Webs.asmx for _WebUrl and copies the Title, Url and Description attributes of the
        /// reply; a missing attribute raises NullReferenceException, which is caught and turns the
        /// result into null.
        /// </summary>
        internal Permission GetWebDetails()
        {
            try
            {
                Webs mywebs = new Webs()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/Webs.asmx"
                };
                // Stores the default credentials for proxies built afterwards; the proxy above
                // keeps the value it was already given.
                if (_creds == null)
                {
                    _creds = CredentialCache.DefaultNetworkCredentials;
                }
                XmlNode webCollection = mywebs.GetWeb(_WebUrl);
                Permission webDetails = new Permission()
                {
                    Name = webCollection.Attributes["Title"].Value,
                    URL = webCollection.Attributes["Url"].Value,
                    Description = webCollection.Attributes["Description"].Value
                };
                return webDetails;
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
                return null;
            }
        }

        /// <summary>
        /// Counts the child nodes of the full sub-web collection; it returns 0 both on failure and
        /// when there are no sub-webs, and only _ErrorMessage tells these apart.
        /// </summary>
        internal int GetWebsCount()
        {
            try
            {
                Webs mywebs = new Webs()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/Webs.asmx"
                };
                if (_creds == null)
                {
                    _creds = CredentialCache.DefaultNetworkCredentials;
                }
                return mywebs.GetAllSubWebCollection().ChildNodes.Count;
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
                return 0;
            }
        }

        /// <summary>
        /// Reads the web entries directly under the reply node, each giving Title and Url; if a
        /// node fails partway, the webs already added are still returned.
        /// </summary>
        internal IList<Permission> GetWebCollection()
        {
            IList<Permission> list = new List<Permission>();
            try
            {
                Webs mywebs = new Webs()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/Webs.asmx"
                };
                XmlNode webCollection = mywebs.GetWebCollection();
                foreach (XmlNode web in webCollection)
                {
                    Permission perm = new Permission()
                    {
                        Name = web.Attributes["Title"].Value,
                        URL = web.Attributes["Url"].Value
                    };
                    list.Add(perm);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return list;
        }

        internal IList<Permission> GetGroupCollection()
        {
            IList<Permission> list = new List<Permission>();
            try
            {
                UserGroup webgroups = new UserGroup()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/UserGroup.asmx"
                };
                XmlNode GroupCollection = webgroups.GetGroupCollectionFromWeb();
                // Group elements sit one level below the reply root, under its first child, so
                // only that child's children are read.
                foreach (XmlNode Group in GroupCollection.FirstChild.ChildNodes)
                {
                    Permission perm = new Permission()
                    {
                        RoleGroupName = Group.Attributes["Name"].Value,
                        Description = Group.Attributes["Description"].Value,
                        ID = Group.Attributes["ID"].Value
                    };
                    list.Add(perm);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return list;
        }

        internal IList<Permission> GetRoleCollection()
        {
            IList<Permission> list = new List<Permission>();
            try
            {
                UserGroup webRole = new UserGroup()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/UserGroup.asmx"
                };
                // Each role element gives Name, Description and ID; the ID is copied into both
                // LoginName and ID.
                XmlNode roleCollection = webRole.GetRoleCollectionFromWeb();
                foreach (XmlNode role in roleCollection.FirstChild.ChildNodes)
                {
                    Permission perm = new Permission()
                    {
                        LoginName = role.Attributes["ID"].Value,
                        RoleGroupName = role.Attributes["Name"].Value,
                        Description = role.Attributes["Description"].Value,
                        ID = role.Attributes["ID"].Value
                    };
                    list.Add(perm);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return list;
        }

        /// <summary>
        /// Lists the members of the named group, mapping Name, LoginName, Notes and ID; a bad group
        /// name ends in the caught exception and an empty list.
        /// </summary>
        internal IList<Permission> GetUserCollectionFromGroup(string GroupName)
        {
            IList<Permission> list = new List<Permission>();
            try
            {
                UserGroup webGroupUsers = new UserGroup()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/UserGroup.asmx"
                };
                XmlNode userCollection = webGroupUsers.GetUserCollectionFromGroup(GroupName);
                foreach (XmlNode user in userCollection.FirstChild.ChildNodes)
                {
                    Permission perm = new Permission()
                    {
                        UserName = user.Attributes["Name"].Value,
                        LoginName = user.Attributes["LoginName"].Value,
                        Description = user.Attributes["Notes"].Value,
                        ID = user.Attributes["ID"].Value
                    };
                    list.Add(perm);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return list;
        }

        /// <summary>
        /// Same mapping as the group variant, but for the users assigned to the named role.
        /// </summary>
        internal IList<Permission> GetUserCollectionFromRole(string RoleName)
        {
            IList<Permission> list = new List<Permission>();
            try
            {
                UserGroup webGroupUsers = new UserGroup()
                {
                    Credentials = _creds,
                    Url = _WebUrl + "/_vti_bin/UserGroup.asmx"
                };
                XmlNode userCollection = webGroupUsers.GetUserCollectionFromRole(RoleName);
                foreach (XmlNode user in userCollection.FirstChild.ChildNodes)
                {
                    Permission perm = new Permission()
                    {
                        UserName = user.Attributes["Name"].Value,
                        LoginName = user.Attributes["LoginName"].Value,
                        Description = user.Attributes["Notes"].Value,
                        ID = user.Attributes["ID"].Value
                    };
                    list.Add(perm);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return list;
        }

        /// <summary>
        /// Passes name and type straight to GetPermissionCollection and builds one Permission per
        /// member entry under the reply's first child.
        /// </summary>
        internal IList<Permission> GetPermissions(string name, string type, IList<Permission> roles)
        {
            IList<Permission> permCollection = new List<Permission>();
            try
            {
                Permissions webPermission = new Permissions() { Credentials = _creds, Url = _WebUrl + "/_vti_bin/Permissions.asmx" };
                XmlNode PermissionCollection = webPermission.GetPermissionCollection(name, type);
                foreach (XmlNode perm in PermissionCollection.FirstChild.ChildNodes)
                {
                    Permission webperm = new Permission();
                    // bool.Parse accepts only "True" or "False", in any letter case; other text
                    // throws FormatException, which stops the loop and keeps the entries parsed so
                    // far.
                    if (bool.Parse(perm.Attributes["MemberIsUser"].Value)) webperm.LoginName = perm.Attributes["UserLogin"].Value;
                    else webperm.UserName = perm.Attributes["GroupName"].Value;
                    // The mask is reported signed; its bits are kept unsigned, so -1 (full rights)
                    // and other negative masks are stored as well.
                    webperm.Mask = unchecked((ulong)long.Parse(perm.Attributes["Mask"].Value));
                    // MemberID identifies the user or group the mask applies to, so rows can be
                    // matched back to the group and user lists.
                    webperm.ID = perm.Attributes["MemberID"].Value;
                    permCollection.Add(webperm);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return permCollection;
        }

        /// <summary>
        /// Uses the webUrl argument rather than _WebUrl, so lists of any web can be queried with
        /// this object's credentials; a null collection from the service throws inside the loop and
        /// yields an empty list.
        /// </summary>
        public IList<_sList> GetListCollection(string webUrl)
        {
            IList<_sList> list = new List<_sList>();
            try
            {
                SiteData webList = new SiteData()
                {
                    Credentials = _creds,
                    Url = webUrl + "/_vti_bin/SiteData.asmx"
                };
                _sList[] listCollection;
                webList.GetListCollection(out listCollection);
                foreach (_sList siteList in listCollection)
                {
                    // Keeps only lists with their own permissions; for example, five lists of
                    // which two break inheritance give a result of two.
                    if (!siteList.InheritedSecurity) list.Add(siteList);
                }
            }
            catch (Exception ex)
            {
                _ErrorMessage += ex.ToString();
            }
            return list;
        }
    }
}
