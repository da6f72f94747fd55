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

            FormControl<CalendarButton>(item, "CalendarButton").PerformClick();
            var calendar = (Form)Application.OpenForms.Cast<Form>().Single(f => f.GetType().Name == "CalendarForm" && f.Visible);
            DateTime picked = DateTime.Today.AddDays(3);
            typeof(MonthCalendar).GetMethod("OnDateSelected", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(calendar.Controls[0], new object[] { new DateRangeEventArgs(picked, picked) });
            Assert.Equal(picked, item.ExpiryTime);
            Assert.False(calendar.Visible);
            inspector.Close(OlInspectorClose.olDiscard);
        }
    }
}
