/*
 * Windows Forms front end that walks a SharePoint site hierarchy and tabulates who holds which
 * rights on each web and list. Start builds a tree from the root URL by recursing through subwebs
 * and their lists, tagging each node with a WebUserRights object. Selecting a node, or Get all
 * Sites walking every node, feeds those objects through showRights into one shared DataTable bound
 * to the grid. Selecting a grid row turns its URL, type and ID into a SharePoint page that loads
 * in the embedded browser. Export writes that same table, and every WebUserRights the form creates
 * is given the current creds.
 */
using System;
using System.Data;
using System.Net;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace SharePointUserRights
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Single table shared by the grid, the tree walk and Export; node selection clears it,
        /// while Get all Sites appends every node's rows to it.
        /// </summary>
        private DataTable _DataTable;
        /// <summary>
        /// Starts as the process's default network credentials and is replaced by CreateCredentials
        /// whenever the user name or password box changes.
        /// </summary>
        private NetworkCredential creds = System.Net.CredentialCache.DefaultNetworkCredentials;
        /// <summary>
        /// These three hold the parsed text box values and are only used to build creds.
        /// </summary>
        private string UserDomain;
        private string UserName;
        private string UserPassword;
        /// <summary>
        /// Tree icons keyed by resource name; getSubnodes uses fixed indices 0 to 3, which match
        /// the load order below only when all four resources are found.
        /// </summary>
        private readonly ImageList _Icons;

        public Form1()
        {
            InitializeComponent();

            // Load Icons
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            _Icons = new ImageList();
            // The order sets the image indices: web 0, selection arrow 1, list 2, document library
            // 3.
            foreach (var icon in new[] {"STSICON", "LARGEARROWRIGHT", "LIST" , "FOLDER"})
            {
                var myStream = myAssembly.GetManifestResourceStream(String.Format("SharePointUserRights.Resources.{0}.GIF", icon));
                if (myStream == null)
                {
                    // A missing resource is skipped rather than failing construction.
                    continue;
                }
                Image img = Image.FromStream(myStream);
                _Icons.Images.Add(icon, img);
            }

            // Clearing the label fires labelPath_TextChanged, which hides the panel holding the
            // Get all Sites and Export buttons until a node is selected.
            labelPath.Text = String.Empty;
            CreateDataTable();
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            try
            {
                var site = new WebUserRights(tbRootUrl.Text, creds);
                // The web count only sizes the progress bar; getSubnodes adds one step per web it
                // visits.
                int webCount = site.GetWebsCount();
                toolStripStatusLabel.Visible = true;
                toolStripProgressBar.Visible = true;
                toolStripProgressBar.Value = 0;
                toolStripProgressBar.Maximum = webCount;
                tabRights.Show();
                // BeginUpdate suppresses redrawing while the whole tree is rebuilt recursively.
                _TV.BeginUpdate();
                _TV.Nodes.Clear();
                fillTreeview(tbRootUrl.Text);
                _TV.EndUpdate();
                // Icons are attached after the nodes exist; each node's ImageIndex is already set,
                // and SelectedImageIndex 1 shows the arrow for whichever node is selected.
                _TV.ImageList = _Icons;
                _TV.SelectedImageIndex = 1;
                _TV.ExpandAll();
                // Clears any path left from an earlier run, which hides the button panel again.
                labelPath.Text = String.Empty;
                toolStripProgressBar.Visible = false;
                toolStripStatusLabel.Visible = false;
            }
            catch (Exception exception)
            {
                MessageBox.Show("Fehler: " + exception, "Fehler");
            }
        }

        private void buttonGetAll_Click(object sender, EventArgs e)
        {
            toolStripStatusLabel.Visible = true;
            toolStripProgressBar.Visible = true;
            toolStripProgressBar.Value = 0;
            // Counts every node in every subtree, matching the one step ChildNodeName takes per
            // node. Example: a root web with 2 subwebs holding 3 lists each gives 1 + 2 + 6 = 9
            // nodes and 9 increments.
            toolStripProgressBar.Maximum = _TV.GetNodeCount(true);
            tabRights.Show();
            tabControl.SelectedTab = tabRights;
            // Clear DataTable if it already exists
            if (_DataTable != null)  { _DataTable.Clear(); }
            // Requires a tree built by Start; Nodes[0] is the root web node and the walk appends
            // rows for every node to the same table.
            ChildNodeName(_TV.Nodes[0]);
            toolStripProgressBar.Visible = false;
            toolStripStatusLabel.Visible = false;
        }

        private void checkBoxAuth_CheckedChanged(object sender, EventArgs e)
        {
            if (cbAuth.Checked)
            {
                tbUserName.Visible = false;
                tbPassword.Visible = false;
            }
            else
            {
                tbUserName.Visible = true;
                tbPassword.Visible = true;
            }
        }

        /// <summary>
        /// Fires on every keystroke, so creds is rebuilt from the partial text each time.
        /// </summary>
        private void textBoxUserName_TextChanged(object sender, EventArgs e)
        {
            CreateCredentials();
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            CreateCredentials();
        }

        private void butExport_Click(object sender, EventArgs e)
        {
            // Nothing to export?
            if (_DataTable == null)
            {
                // _DataTable is assigned in the constructor, so an empty table still reaches the
                // save dialog; only a failed CreateDataTable leads here.
                MessageBox.Show("There is nothing to export.", "Nothing to do", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DialogResult result = saveFileDialog.ShowDialog();
            if (String.IsNullOrEmpty(saveFileDialog.FileName) || result == DialogResult.Cancel) return;
            // Writes whatever the table currently holds: the last selected node's rows or the full
            // Get all Sites result.
            CSV.SaveDataTableToCsvFile(saveFileDialog.FileName, _DataTable, null);
        }

        private void labelPath_TextChanged(object sender, EventArgs e)
        {
            // The panel with the path, Get all Sites and Export is shown only while the label has
            // text.
            panelPath.Visible = !String.IsNullOrEmpty(((Label) sender).Text);
        }

        private void fillTreeview(String site)
        {
            _TV.Nodes.Add(getSubnodes(site));
        }

        /// <summary>
        /// Builds the node for one web, depth first: its subwebs are added before its lists, each
        /// subweb by a recursive call. A web node's Name is its URL and its Tag is a WebUserRights
        /// of type Web; list nodes carry their own WebUserRights of type List.
        /// </summary>
        private TreeNode getSubnodes(String WebUrl)
        {
            try
            {
                var Web = new WebUserRights(WebUrl, creds) {Type = "Web", ObjectDisplay = "Web"};
                IList<Permission> subWebs = Web.GetWebCollection();

                var wTN = new TreeNode
                              {
                                  Text = Web.Details.Name,
                                  Name = WebUrl,
                                  ToolTipText = Web.Details.Description,
                                  ImageIndex = 0,
                                  Tag = Web,
                              };
                toolStripStatusLabel.Text = wTN.Text;
                // One progress step per web; lists do not advance the bar here.
                toolStripProgressBar.Increment(1);

                foreach (Permission p in subWebs)
                {
                    // Recursion continues until a web has no subwebs.
                    TreeNode currentTreeNode = getSubnodes(p.URL);
                    wTN.Nodes.Add(currentTreeNode);
                }

                IList<wsSiteData._sList> lists = Web.GetListCollection(WebUrl);
                foreach (wsSiteData._sList l in lists)
                {
                    // A separate WebUserRights per list, carrying the list title so showRights can
                    // fetch the list's own permissions.
                    var webList = new WebUserRights(WebUrl, creds)
                                 {
                                     Type = "List",
                                     ObjectDisplay = (l.BaseType == "DocumentLibrary" ? "Document Library" : "List"),
                                     ListName = l.Title
                                 };

                    var lTN = new TreeNode
                                  {
                                      Text = l.Title,
                                      Name = String.Format("{0};{1};{2}", WebUrl, l.DefaultViewUrl, l.Title),
                                      ImageIndex = l.BaseType == "DocumentLibrary" ? 3 : 2,
                                      Tag = webList,
                                  };
                    wTN.Nodes.Add(lTN);
                }
                return wTN;
            }
            catch (Exception ex)
            {
                // A failing web shows a message and yields an empty node with no Tag; a failing
                // subweb is still added to its parent, and showRights later ignores it because the
                // Tag is null.
                MessageBox.Show("Url nicht gefunden oder Anmeldung fehlgeschlagen.\r\n" + ex.Message);
            }
            return new TreeNode();
        }

        private void TV_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // A non-empty path makes the button panel visible through labelPath_TextChanged.
            labelPath.Text = Common.GetLink(_TV.SelectedNode.Name);
            if (_DataTable.Rows.Count > 0)
            {
                _DataTable.Clear();
            }
            // Shows only the selected node's rows, since the table was just cleared.
            showRights(_TV.SelectedNode.Tag);
            if (dataGridView_Rights_individual.Rows.Count > 0)
            {
                // Clear any current selection of GridView
                dataGridView_Rights_individual.Rows[0].Selected = false;
                // Deselecting and reselecting the first row raises SelectionChanged, which loads
                // that row's page in the browser and switches to the Browser tab; the next lines
                // switch back to Rights, leaving the page loaded behind it.
                dataGridView_Rights_individual.Rows[0].Selected = true;
            }
            tabControl.SelectedTab = tabRights;
            tabRights.Show();
        }

        /// <summary>
        /// Recursive walk over the tree. The root is handled by the first branch, and every other
        /// node as a child of its parent, so each node's rights are appended once.
        /// </summary>
        private void ChildNodeName(TreeNode node)
        {
            if (node == null) return;
            // FullPath is unique to the root here, since any child's path is longer.
            if (node.FullPath == _TV.Nodes[0].FullPath)
            {
                toolStripStatusLabel.Text = node.Name;
                showRights(node.Tag);
                toolStripProgressBar.Increment(1);
            }
            foreach (TreeNode n in node.Nodes)
            {
                // List node names are semicolon-joined parts, so they go through GetLink; web node
                // names are already URLs.
                toolStripStatusLabel.Text = n.Name.Contains(";") ? Common.GetLink(n.Name) : n.Name;
                showRights(n.Tag);
                toolStripProgressBar.Increment(1);
                ChildNodeName(n);
            }
        }

        private void showRights(object WebObject)
        {
            try
            {
                var obj = WebObject as WebUserRights;
                // Nodes without a WebUserRights tag, such as those from a failed getSubnodes, add
                // nothing.
                if (obj == null) return;
                IList<Permission> groupCollection = obj.GetGroupCollection();
                IList<Permission> roleCollection = obj.GetRoleCollection();
                IList<Permission> permissions = new List<Permission>();
                // Only lists have per-object permissions fetched; for webs the list stays empty
                // and AddWebDataToDT uses groups and roles instead.
                if (obj.Type == "List")
                {
                    permissions = obj.GetPermissions(obj.ListName, obj.Type, roleCollection);
                }

                // Begin DataTable initialization...
                AddDataToDT(obj, obj.Details.Name, groupCollection, roleCollection, permissions, obj.Type);

                // Add rows to DataGridView
                dataGridView_Rights_individual.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Removing before adding keeps exactly one handler attached however many times
                // showRights runs.
                dataGridView_Rights_individual.SelectionChanged -= dataGridView_Rights_individual_SelectionChanged;
                dataGridView_Rights_individual.SelectionChanged += dataGridView_Rights_individual_SelectionChanged;
                // Rebinding the same table refreshes the grid with the rows just appended.
                dataGridView_Rights_individual.DataSource = _DataTable;

                //Mask Column 'Hide'
                if (dataGridView_Rights_individual != null && dataGridView_Rights_individual.Columns != null &&
                    dataGridView_Rights_individual.Columns.Contains("Mask"))
                {
                    dataGridView_Rights_individual.Columns["Mask"].Visible = false;
                }

                tabControl.SelectedTab = tabRights;
                tabRights.Show();
            }
            catch (Exception ex)
            {
                // The error is reported and not rethrown, so a Get all Sites walk carries on with
                // the next node.
                ShowError(String.Format("Error in showRights: {0}", ex));
            }
        }

        private void dataGridView_Rights_individual_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView_Rights_individual.SelectedRows.Count > 0)
                {
                    var URL = dataGridView_Rights_individual.SelectedRows[0].Cells["Url"].Value.ToString();
                    if (dataGridView_Rights_individual.SelectedRows[0].Cells["Type"].Value.ToString() == "Group")
                        URL += "/_layouts/people.aspx?MembershipGroupId=";
                    else
                        URL += String.Format("/_layouts/editprms.aspx?obj={0}%2CWEB&sel=", dataGridView_Rights_individual.SelectedRows[0].Cells["Url"].Value);
                    URL += dataGridView_Rights_individual.SelectedRows[0].Cells["ID"].Value.ToString();
                    // Any exception, for example from a URL Uri cannot parse, is swallowed by the
                    // empty catch, leaving the browser and tab as they were.
                    webBrowser.Url = new Uri(URL);
                    tabControl.SelectedTab = tabBrowser;
                    tabBrowser.Show();
                }
            }
            catch (Exception)
            {
            }
        }

        #region Datatable

        /// <summary>
        /// Takes the column set from Permission's public properties, skipping ObjectDisplay; the
        /// row builders below fill columns by these names.
        /// </summary>
        private void CreateDataTable()
        {
            try
            {
                _DataTable = new DataTable();
                Permission permission = new Permission();
                foreach (PropertyInfo prop in permission.GetType().GetProperties())
                {
                    if (prop.Name == "ObjectDisplay")
                    {
                        // Hide this for the moment
                        continue;
                    }
                    _DataTable.Columns.Add(prop.Name);
                }
            }
            catch (Exception ex)
            {
                ShowError(String.Format("Error creating DataTable: {0}", ex));
            }
        }

        /// <summary>
        /// Routes by object type: List objects get per-permission rows, everything else gets group
        /// and role rows. An exception stops the remaining rows for that object, but rows already
        /// added stay in the table.
        /// </summary>
        private void AddDataToDT(WebUserRights web, string webName, IEnumerable<Permission> groupCollection,
                                 IEnumerable<Permission> roleCollection, IEnumerable<Permission> permissions, string objectType)
        {
            try
            {
                if (objectType != "List")
                {
                    AddWebDataToDT(groupCollection, web, webName, roleCollection);
                }
                else
                {
                    AddListDataToDT(objectType, groupCollection, web, webName, permissions);
                }
            }
            catch (Exception ex)
            {
                ShowError(String.Format("Error Adding data to DataTable: {0}", ex));
            }
        }

        /// <summary>
        /// One row per permission entry, or one per group member when groups are expanded.
        /// AddDataToDT only calls this for lists, so Name always gets the list title. The mask goes
        /// into RoleGroupName, and Description gets it parsed as SPBasePermissions; a mask
        /// Enum.Parse rejects throws into AddDataToDT's handler.
        /// </summary>
        private void AddListDataToDT(string objectType, IEnumerable<Permission> groupCollection, WebUserRights web,
                                     string webName, IEnumerable<Permission> permissions)
        {
            foreach (Permission p in permissions)
            {
                DataRow dr;
                if (!cBExpandGroups.Checked)
                {
                    dr = _DataTable.Rows.Add();
                    dr["URL"] = web.WebUrl;
                    dr["Name"] = objectType == "List" ? web.ListName : webName;
                    dr["Object"] = web.ObjectDisplay;
                    dr["Type"] = "Permission";
                    dr["RoleGroupName"] = p.Mask;
                    dr["UserName"] = p.UserName;
                    dr["LoginName"] = p.LoginName;
                    string mask = Convert.ToString(p.Mask);
                    if (!String.IsNullOrEmpty(mask)) dr["Description"] = Enum.Parse(typeof(Microsoft.SharePoint.SPBasePermissions), mask);
                    dr["ID"] = p.ID;
                }
                else
                {
                    // Looks up the group matching the permission entry's UserName, then fetches
                    // that group's members.
                    Permission group = Common.GetGroup(groupCollection, p.UserName);
                    IList<Permission> usersInGroup = web.GetUserCollectionFromGroup(group.RoleGroupName);
                    foreach (Permission user in usersInGroup)
                    {
                        // Member rows keep the permission's mask but take the member's name, login
                        // and ID.
                        dr = _DataTable.Rows.Add();
                        dr["URL"] = web.WebUrl;
                        dr["Name"] = objectType == "List" ? web.ListName : webName;
                        dr["Object"] = web.ObjectDisplay;
                        dr["Type"] = "Permission";
                        dr["RoleGroupName"] = p.Mask;
                        dr["UserName"] = user.UserName;
                        dr["LoginName"] = user.LoginName;
                        string mask = Convert.ToString(p.Mask);
                        if (!String.IsNullOrEmpty(mask)) dr["Description"] = Enum.Parse(typeof(Microsoft.SharePoint.SPBasePermissions), mask);
                        dr["ID"] = user.ID;
                    }
                    // An empty group still gets one row with the permission entry's own data, so
                    // the permission is not lost.
                    if (usersInGroup.Count == 0)
                    {
                        dr = _DataTable.Rows.Add();
                        dr["URL"] = web.WebUrl;
                        dr["Name"] = objectType == "List" ? web.ListName : webName;
                        dr["Object"] = web.ObjectDisplay;
                        dr["Type"] = "Permission";
                        dr["RoleGroupName"] = p.Mask;
                        dr["UserName"] = p.UserName;
                        dr["LoginName"] = p.LoginName;
                        string mask = Convert.ToString(p.Mask);
                        if (!String.IsNullOrEmpty(mask)) dr["Description"] = Enum.Parse(typeof(Microsoft.SharePoint.SPBasePermissions), mask);
                        dr["ID"] = p.ID;
                    }
                }
            }
        }

        /// <summary>
        /// Appends group rows first, then role rows. With expansion on, each group gives one row
        /// per member but with the group's ID, so the browser link opens the group page; an empty
        /// group gives one row without user columns. Without expansion each group is a single row.
        /// </summary>
        private void AddWebDataToDT(IEnumerable<Permission> groupCollection, WebUserRights web, string webName,
                                    IEnumerable<Permission> roleCollection)
        {
            if (cBExpandGroups.Checked)
            {
                foreach (Permission group in groupCollection)
                {
                    IList<Permission> usersInGroup = web.GetUserCollectionFromGroup(group.RoleGroupName);
                    foreach (Permission user in usersInGroup)
                    {
                        DataRow dr = _DataTable.Rows.Add();
                        dr["URL"] = web.WebUrl;
                        dr["Name"] = webName;
                        dr["Object"] = web.ObjectDisplay;
                        dr["Type"] = "Group";
                        dr["Description"] = group.Description;
                        dr["RoleGroupName"] = group.RoleGroupName;
                        dr["UserName"] = user.UserName;
                        dr["LoginName"] = user.LoginName;
                        dr["ID"] = group.ID;
                    }
                    if (usersInGroup.Count == 0)
                    {
                        DataRow dr = _DataTable.Rows.Add();
                        dr["URL"] = web.WebUrl;
                        dr["Name"] = webName;
                        dr["Object"] = web.ObjectDisplay;
                        dr["Type"] = "Group";
                        dr["Description"] = group.Description;
                        dr["RoleGroupName"] = group.RoleGroupName;
                        dr["ID"] = group.ID;
                    }
                }
            }
            else
            {
                foreach (Permission group in groupCollection)
                {
                    DataRow dr = _DataTable.Rows.Add();
                    dr["URL"] = web.WebUrl;
                    dr["Name"] = webName;
                    dr["Object"] = web.ObjectDisplay;
                    dr["Type"] = "Group";
                    dr["Description"] = group.Description;
                    dr["RoleGroupName"] = group.RoleGroupName;
                    dr["ID"] = group.ID;
                }
            }

            //now roles
            foreach (Permission role in roleCollection)
            {
                // Each role adds one row per user in it, with the user's ID; a role with no users
                // adds no rows, unlike groups.
                if (!cBShowLimitedAccess.Checked && role.LoginName == "1073741825") continue; // "1073741825" login name for 'limited access' always present
                IList<Permission> usersInRole = web.GetUserCollectionFromRole(role.RoleGroupName);
                foreach (Permission user in usersInRole)
                {
                    DataRow dr = _DataTable.Rows.Add();
                    dr["URL"] = web.WebUrl;
                    dr["Name"] = webName;
                    dr["Object"] = web.ObjectDisplay;
                    dr["Type"] = "Role";
                    dr["Description"] = role.Description;
                    dr["RoleGroupName"] = role.RoleGroupName;
                    dr["UserName"] = user.UserName;
                    dr["LoginName"] = user.LoginName;
                    dr["ID"] = user.ID;
                }
            }
        }

        #endregion

        private void CreateCredentials()
        {
            UserPassword = tbPassword.Text;
            int pos = tbUserName.Text.IndexOf("\\");
            if (pos != -1)
            {
                UserDomain = tbUserName.Text.Substring(0, pos);
                UserName = tbUserName.Text.Substring(pos + 1);
            }
            else
            {
                UserName = tbUserName.Text;
                UserDomain = String.Empty;
            }
            // The next WebUserRights created by Start or getSubnodes uses these credentials;
            // objects already stored in node Tags keep the ones they were built with.
            creds = new NetworkCredential(UserName, UserPassword, UserDomain);
        }

        private static void ShowError(string text)
        {
            MessageBox.Show(text,"Error" , MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
