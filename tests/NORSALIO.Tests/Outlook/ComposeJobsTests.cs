extern alias outlook;
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using Microsoft.Office.Interop.Outlook;
using OutlookHost;
using Xunit;

namespace NORSALIO.Tests.Outlook
{
    [Collection(RunningAddin.Collection)]
    public class ComposeJobsTests
    {
        /// <summary>Send THRU on the explorer's THRU bar: the add-in's new message opens in an inspector.</summary>
        internal static InspectorClass NewThruMessage()
        {
            ApplicationClass app = RunningAddin.App;
            var bars = ((ExplorerClass)app.ActiveExplorer()).Bars;
            ((Microsoft.Office.Core.CommandBarClass)bars["Thru."]).ControlList.All.First(c => c.Caption == "Send THRU").Execute();
            return RunningAddin.Until(() => app.ActiveInspector() as InspectorClass);
        }

        internal static T FormControl<T>(MailItemClass item, string name)
        {
            return (T)((MSForms.UserFormClass)item.FormPages.Cast<object>().First()).Controls.Item(name);
        }

        /// <summary>
        /// A new THRU message from the explorer button: a saved item of the add-in's message class in
        /// Drafts with the default expiry date; the calendar button opens the add-in's calendar and
        /// the date picked there becomes the expiry date.
        /// </summary>
        [Fact]
        public void NewThruMessageFromExplorerButton()
        {
            InspectorClass inspector = NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            Assert.Equal("IPM.Note.THRU Message", item.MessageClass);
            Assert.True(item.Saved);
            Assert.Equal("Drafts", item.Folder.Name);
            Assert.True(item.ExpiryTime > DateTime.Now && item.ExpiryTime < DateTime.Now.AddYears(1));
            Assert.True(FormControl<MSForms.TextBox>(item, "To").Focused);

            FormControl<CalendarButton>(item, "CalendpelteRex").PerformClick();
            var calendar = (Form)Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "CalendarForm" && f.Visible);
            DateTime picked = DateTime.Today.AddDays(3);
            typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(calendar.Controls[0], new object[] { new DateRangeEventArgs(picked, picked) });
            Assert.Equal(picked, item.ExpiryTime);
            Assert.False(calendar.Visible);
            inspector.Close(OlInspectorClose.olDiscard);
        }
    
        /// <summary>New THRU Message on an open THRU message's ribbon opens another new THRU message.</summary>
        [Fact]
        public void NewThruMessageFromAnInspectorsRibbon()
        {
            InspectorClass first = NewThruMessage();
            var button = RunningAddin.Host.RibbonButtons("Microsoft.Outlook.Mail.Compose").First(b => b.Id == "NewThruMessage");
            RunningAddin.Host.Click(button, first);
            var second = RunningAddin.Until(() => RunningAddin.App.ActiveInspector() != first ? RunningAddin.App.ActiveInspector() as InspectorClass : null);
            Assert.Equal("IPM.Note.THRU Message", ((MailItemClass)second.CurrentItem).MessageClass);
            second.Close(OlInspectorClose.olDiscard);
            first.Close(OlInspectorClose.olDiscard);
        }

        /// <summary>
        /// Attaches server entries as the user does in the file chooser: the name typed in the
        /// name box selects it in the folder shown, Insert attaches it and closes the chooser.
        /// </summary>
        internal static void AttachThruFiles(MailItemClass item, params string[] names)
        {
            foreach (string name in names)
                RunningAddin.WithDialogs(FormControl<MSForms.CommandButton>(item, "AttachButton").PerformClick, DialogResult.Cancel, "FileChooser", chooser =>
                {
                    var tree = (TreeView)chooser.Controls.Find("foldersTree", true)[0];
                    TreeNode server = tree.Nodes.Cast<TreeNode>().FirstOrDefault(n => n.Text.StartsWith("THRU Server"));
                    if (server == null || server.Nodes.Count == 0) return false;
                    if (tree.SelectedNode != server.Nodes[0]) { tree.Focus(); tree.SelectedNode = server.Nodes[0]; }
                    var box = chooser.Controls.Find("fnameTextBox", true)[0];
                    var insert = (Button)chooser.Controls.Find("insertButton", true)[0];
                    if (!((ListView)chooser.Controls.Find("filesList", true)[0]).Items.Cast<ListViewItem>().Any(i => i.Text == name)) return false;
                    box.Text = name;
                    if (!insert.Enabled) return false;
                    insert.PerformClick();
                    return true;
                });
        }

        internal static string[] Listed(MailItemClass item)
        {
            var list = FormControl<outlook::NORSALIO.Outlook.Main.Form.Attachment.AXListViewHolder>(item, "AttachmentsList").ListView;
            return list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
        }

        /// <summary>
        /// Attach THRU files and folders: the chooser browses the user's home folder on the server;
        /// the chosen folders are listed on the form and the Del key removes the selected one.
        /// </summary>
        [Fact]
        public void AttachAndRemoveThruFolders()
        {
            var home = RunningAddin.Home;
            RunningAddin.Service.CreateFolder(home.FolderID, "Plans");
            RunningAddin.Service.CreateFolder(home.FolderID, "Drawings");
            InspectorClass inspector = NewThruMessage();
            var item = (MailItemClass)inspector.CurrentItem;
            AttachThruFiles(item, "Plans", "Drawings");
            Assert.Equal(new[] { "Plans;", "Drawings;" }, Listed(item));

            var list = FormControl<outlook::NORSALIO.Outlook.Main.Form.Attachment.AXListViewHolder>(item, "AttachmentsList").ListView;
            list.Items[0].Selected = true;
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
            Assert.Equal(new[] { "Drawings" }, Listed(item));
            inspector.Close(OlInspectorClose.olDiscard);
        }
    }
}
