/*
 * Runs Form1 against SiteServer at StandIn's addresses and checks what its own handlers produce:
 * the tree after Start, the rows of _DataTable after a selection, credentials, the switch to the
 * browser tab and CSV export. Get reaches private fields by reflection, so the tests depend on
 * those field names. Started shows the form and clicks Start, Select sets the tree's selected
 * node, and Rows turns chosen columns into '|'-joined strings.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SharePointUserRights.Tests
{
    /// <summary>
    /// Drives Form1 through its own handlers against the SharePoint stand-in.
    /// </summary>
    public class FormTests
    {
        [Fact]
        public void MainWindowComesUpWithItsControlsAndIcons()
        {
            using (var form = new Form1())
            {
                form.Show();
                Assert.True(form.Visible);
                Assert.Equal("SharePoint UserRights", form.Text);
                Assert.Equal("Start", Get<Button>(form, "button_Start").Text);
                Assert.True(Get<TextBox>(form, "tbRootUrl").Visible);
                Assert.True(Get<TreeView>(form, "_TV").Visible);
                Assert.Equal(new[] { "Rights", "Browser" }, Get<TabControl>(form, "tabControl").TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(new[] { "STSICON", "LARGEARROWRIGHT", "LIST", "FOLDER" }, Get<ImageList>(form, "_Icons").Images.Keys.Cast<string>());
            }
        }

        [Fact]
        public void StartShowsTheWebsWithTheirListsOfOwnPermissions()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                TreeNode root = Get<TreeView>(form, "_TV").Nodes.Cast<TreeNode>().Single();
                // Describe writes Text(ImageIndex)[children]. Webs carry index 0 (STSICON in
                // _Icons) and the lists carry 2 or 3, and each list sits under its web.
                Assert.Equal("Intranet(0)[Projects(0)[Project Alpha(0)[Tasks(2)],Project Documents(3)],HR(0)[Policies(3)],Shared Documents(3)]", Describe(root));
                Assert.Equal("Root web of the sample site", root.ToolTipText);
                Assert.Equal("Project sites", root.Nodes[0].ToolTipText);
            }
        }

        [Fact]
        public void SelectingAWebListsOneRowPerGroupThenTheRoleMembers()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                Select(form, "Intranet");
                // Group rows come first, then role members. A group row has no UserName, so its
                // empty cell leaves '||' between the name and the ID.
                Assert.Equal(new[]
                {
                    "Group|Intranet Owners||3", "Group|Intranet Members||4", "Group|Intranet Visitors||5",
                    "Role|Full Control|Anna Admin|7", "Role|Contribute|Bob Baker|8"
                }, Rows(form, "Type", "RoleGroupName", "UserName", "ID"));
                Assert.Equal(StandIn.Url, Get<Label>(form, "labelPath").Text);
            }
        }

        [Fact]
        public void ExpandGroupsListsTheMembersAndLimitedAccessShowsWhenChecked()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                // Both boxes are set before Select, so the rows built on selection already see
                // them.
                Get<CheckBox>(form, "cBExpandGroups").Checked = true;
                Get<CheckBox>(form, "cBShowLimitedAccess").Checked = true;
                Select(form, "Intranet");
                // With expansion, a group gives one row per member, and the empty Intranet
                // Visitors group still gives one row with no user. Limited Access appears here but
                // not in the rows above.
                Assert.Equal(new[]
                {
                    "Intranet Owners|Anna Admin", "Intranet Members|Bob Baker", "Intranet Members|Carla Cook", "Intranet Visitors|",
                    "Full Control|Anna Admin", "Contribute|Bob Baker", "Limited Access|Dora Guest"
                }, Rows(form, "RoleGroupName", "UserName"));
            }
        }

        [Fact]
        public void SelectingAListListsItsPermissionsWithTheirRightsByName()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                Select(form, "Project Documents");
                // A group permission shows the group's name and no login; a user permission shows
                // the login and no name.
                Assert.Equal(new[] { "Intranet Members|", "|DOMAIN\\dora", "|SHAREPOINT\\system" }, Rows(form, "UserName", "LoginName"));
                // The Mask is written out as flag names, in the comma-separated form Enum.ToString
                // gives a [Flags] value.
                Assert.Equal("ViewListItems, OpenItems, ViewVersions, ViewFormPages, Open, ViewPages, CreateSSCSite, BrowseUserInfo", Rows(form, "Description")[0]);
                Assert.Equal(StandIn.Url + "/projects/Project Documents/Forms/AllItems.aspx", Get<Label>(form, "labelPath").Text);
            }
        }

        [Fact]
        public void ExpandGroupsTurnsAListsGroupPermissionIntoItsMembers()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                Get<CheckBox>(form, "cBExpandGroups").Checked = true;
                Select(form, "Project Documents");
                // The Intranet Members permission becomes its two members, each with a name and a
                // login, while the user permissions stay single rows.
                Assert.Equal(new[] { "Bob Baker|DOMAIN\\bob|8", "Carla Cook|DOMAIN\\carla|9", "|DOMAIN\\dora|10", "|SHAREPOINT\\system|1073741823" }, Rows(form, "UserName", "LoginName", "ID"));
            }
        }

        [Fact]
        public void GetAllSitesGathersTheRowsOfEveryNode()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                Select(form, "HR");
                var tree = Get<TreeView>(form, "_TV");
                // A 40-pixel tree scrolled to HR hides the nodes above it. The expected names then
                // show the gather walks the whole tree from the root, not just the visible nodes
                // or those after the selection.
                tree.Height = 40;
                tree.TopNode = Flatten(tree.Nodes).Single(n => n.Text == "HR");
                Get<Button>(form, "buttonGetAll").PerformClick();
                Assert.Equal(new[] { "Intranet", "Projects", "Project Alpha", "Tasks", "Project Documents", "HR", "Policies", "Shared Documents" }, Rows(form, "Name").Distinct());
            }
        }

        [Fact]
        public void StartReadsASiteWithTheTypedCredentials()
        {
            foreach (string[] login in new[] { new[] { "DOMAIN\\user", StandIn.SecuredUrl }, new[] { "user", StandIn.UserUrl } })
            using (var form = new Form1())
            {
                form.Show();
                Get<CheckBox>(form, "cbAuth").Checked = false;
                Get<TextBox>(form, "tbUserName").Text = login[0];
                Get<TextBox>(form, "tbPassword").Text = "secret";
                // Checked before Start, whose failure would end in a message box.
                Assert.Equal("secret", Get<NetworkCredential>(form, "creds").Password);
                Get<TextBox>(form, "tbRootUrl").Text = login[1];
                Get<Button>(form, "button_Start").PerformClick();
                // Three children under the root (Projects, HR and Shared Documents) mean the
                // credentials were accepted and the site was read.
                Assert.Equal(3, Get<TreeView>(form, "_TV").Nodes[0].Nodes.Count);
            }
        }

        [Fact]
        public void SelectingAGridRowOpensItsPageInTheBrowserTab()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                Select(form, "Intranet");
                var grid = Get<DataGridView>(form, "dataGridView_Rights_individual");
                var tabs = Get<TabControl>(form, "tabControl");
                // Row 0 is a group row and row 3 a role member row. The tab is reset and the
                // selection cleared first, so each selection has to switch the tab again.
                foreach (int row in new[] { 0, 3 })
                {
                    tabs.SelectedIndex = 0;
                    grid.ClearSelection();
                    grid.Rows[row].Selected = true;
                    Assert.Equal("Browser", tabs.SelectedTab.Text);
                }
            }
        }

        [Fact]
        public void ExportWritesTheGridAsCsv()
        {
            using (Form1 form = Started(StandIn.Url))
            {
                Select(form, "Intranet");
                var table = Get<DataTable>(form, "_DataTable");
                string file = Path.GetTempFileName();
                CSV.SaveDataTableToCsvFile(file, table, null);
                string[] lines = File.ReadAllLines(file);
                File.Delete(file);
                Assert.Equal("URL;Name;Object;Type;RoleGroupName;UserName;LoginName;Description;Mask;ID", lines[0]);
                Assert.Equal(table.Rows.Count + 1, lines.Length);
                // Intranet Owners' Description holds a semicolon, so it is quoted. Its empty
                // UserName, LoginName and Mask cells give empty fields.
                Assert.Equal(StandIn.Url + ";Intranet;Web;Group;Intranet Owners;;;\"Full control; site administrators\";;3", lines[1]);
            }
        }

        private static Form1 Started(string url)
        {
            var form = new Form1();
            form.Show();
            Get<TextBox>(form, "tbRootUrl").Text = url;
            // PerformClick raises Click only when the button can be selected, which needs the form
            // shown first.
            Get<Button>(form, "button_Start").PerformClick();
            return form;
        }

        private static void Select(Form1 form, string text)
        {
            var tree = Get<TreeView>(form, "_TV");
            // Setting SelectedNode raises the tree's selection events, and the form's handler for
            // them fills _DataTable.
            tree.SelectedNode = Flatten(tree.Nodes).Single(n => n.Text == text);
        }

        private static TreeNode[] Flatten(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Flatten(n.Nodes))).ToArray();
        }

        private static string Describe(TreeNode node)
        {
            string children = node.Nodes.Count == 0 ? "" : "[" + String.Join(",", node.Nodes.Cast<TreeNode>().Select(Describe)) + "]";
            return String.Format("{0}({1}){2}", node.Text, node.ImageIndex, children);
        }

        private static string[] Rows(Form1 form, params string[] columns)
        {
            // String.Join calls ToString on each cell, and a DBNull cell gives an empty string,
            // which makes the empty parts between '|'.
            return Get<DataTable>(form, "_DataTable").Rows.Cast<DataRow>().Select(r => String.Join("|", columns.Select(c => r[c]))).ToArray();
        }

        private static T Get<T>(Form1 form, string field)
        {
            // A renamed field makes GetField return null, and the test then fails with a
            // NullReferenceException.
            return (T)typeof(Form1).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }
    }
}
