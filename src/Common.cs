using System;
using System.Collections.Generic;
using System.Linq;

namespace SharePointUserRights
{
    /// <summary>
    /// Helpers for tree node names and groups. A web's node name is its address, a list's node name
    /// is "webUrl;defaultViewUrl;listTitle".
    /// </summary>
    internal static class Common
    {
        /// <summary>
        /// "WebUrl" always, "ListName" only for a list's node name.
        /// </summary>
        public static Dictionary<string, string> GetUrlsFromNodeText(string text)
        {
            string[] parts = text.Split(';');
            var urls = new Dictionary<string, string> { { "WebUrl", parts[0] } };
            if (parts.Length > 2) urls.Add("ListName", parts[2]);
            return urls;
        }

        /// <summary>
        /// The address of a node: a web's own address, or the default view of a list on the web's host.
        /// </summary>
        public static string GetLink(string nodeName)
        {
            if (String.IsNullOrEmpty(nodeName)) return String.Empty;
            string[] parts = nodeName.Split(';');
            if (parts.Length < 2) return nodeName;
            return new Uri(new Uri(parts[0]), parts[1]).ToString();
        }

        /// <summary>
        /// The group of that name, or an empty Permission when there is none.
        /// </summary>
        public static Permission GetGroup(IEnumerable<Permission> groups, string name)
        {
            return groups.FirstOrDefault(g => g.RoleGroupName == name) ?? new Permission();
        }
    }
}
