using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BulkUserDelete.Tests
{
    public class SelectUsersTests : IDisposable
    {
        private readonly Page4_SelectUsers _page;

        public SelectUsersTests()
        {
            Program.Connect();
            _page = Page4_SelectUsers.Default;
            _page.Show();
            // The page takes its title when the window manager activates it.
            for (int i = 0; i < 40 && _page.labelTitle.Text.Length == 0; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            _page.Close();
        }

        /// <summary>
        /// Runs pAction while a timer answers the modal forms it opens: a message box is closed and
        /// its text returned, any other dialog is handed to pAnswer.
        /// </summary>
        private static List<string> Answering(Action pAction, Action<Form> pAnswer = null)
        {
            var messages = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                    else
                    {
                        pAnswer(form);
                    }
                }
            };
            timer.Start();
            try
            {
                pAction();
            }
            finally
            {
                timer.Dispose();
            }
            return messages;
        }

        private string[] GridAliases()
        {
            return _page.ConnectionRecordsDataGrid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["alias"].Value).ToArray();
        }

        [Fact]
        public void AllUsersFillsTheGridWithThePartitionsUsersSortedByAlias()
        {
            Assert.Equal("Reset Users with Mailboxes", _page.labelTitle.Text);
            Assert.Equal("All Users", _page.comboSubscriberSelectionType.Text);
            Assert.Equal("Users in grid: 0", _page.lblRowsInGrid.Text);
            Assert.True(_page.buttonPrevious.Enabled);
            Assert.False(_page.buttonNext.Enabled);

            _page.buttonAddUsersToGrid.PerformClick();

            Assert.Equal(new[] { "aadams", "bbrown", "cclark", "ddavis", "eevans" }, GridAliases());
            DataGridViewColumnCollection columns = _page.ConnectionRecordsDataGrid.Columns;
            Assert.Equal("selected", columns[0].Name);
            Assert.False(columns["objectid"].Visible);
            Assert.False(columns["callhandlerobjectid"].Visible);
            Assert.Equal("Users in grid: 5", _page.lblRowsInGrid.Text);
            Assert.True(_page.buttonNext.Enabled);
        }
    }
}
