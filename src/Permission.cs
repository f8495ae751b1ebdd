/*
 * Holds one row of SharePoint rights data as plain settable properties, such as a web, group,
 * role, user or permission entry, depending on which fields the caller fills. Each property reads
 * and writes its own backing field with no checks, so unset strings stay null and Mask stays zero
 * until assigned.
 */
namespace SharePointUserRights
{
    using System;

    internal class Permission
    {
        public string URL
        {
            get => _url;
            set => _url = value;
        }
        public string Name
        {
            get => _name;
            set => _name = value;
        }
        public string Object
        {
            get => _object;
            set => _object = value;
        }
        public string ObjectDisplay
        {
            get => _objectDisplay;
            set => _objectDisplay = value;
        }
        public string Type
        {
            get => _type;
            set => _type = value;
        }
        public string RoleGroupName
        {
            get => _roleGroupName;
            set => _roleGroupName = value;
        }
        /// <summary>
        /// Holds display names, and for a permission granted to a group it holds the group name
        /// instead, since such rows have no login.
        /// </summary>
        public string UserName
        {
            get => _userName;
            set => _userName = value;
        }
        /// <summary>
        /// Holds a user member's login; role rows copy the role ID into it, so it matches ID there.
        /// </summary>
        public string LoginName
        {
            get => _loginName;
            set => _loginName = value;
        }
        public string Description
        {
            get => _description;
            set => _description = value;
        }
        /// <summary>
        /// Raw permission bit mask as returned by the server, its signed value's bits kept unsigned,
        /// so a mask reported as -1 has every bit set.
        /// </summary>
        public ulong Mask
        {
            get => _mask;
            set => _mask = value;
        }
        /// <summary>
        /// Kept as the server's text, unparsed: the member ID for permission rows, and the group,
        /// role or user ID for the other collections.
        /// </summary>
        public string ID
        {
            get => _id;
            set => _id = value;
        }

        private string _url;
        private string _name;
        private string _object;
        private string _objectDisplay;
        private string _type;
        private string _roleGroupName;
        private string _userName;
        private string _loginName;
        private string _description;
        private ulong _mask;
        private string _id;

    }

}
