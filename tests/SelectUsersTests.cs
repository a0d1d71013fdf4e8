/*
 * Drives the select-users wizard page through its controls against the server named in the
 * program's config. It checks what each selection type puts in the grid, the input checks and
 * their message boxes, CSV import with its error log, ticking rows, and the moves to the next and
 * previous pages. Each test connects, shows the page's shared instance and closes it afterwards,
 * which ends the wizard and disposes its pages, so the next test gets new ones. Answering runs an
 * action while a timer closes the message boxes it opens and answers its other dialogs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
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
            // Connect reads the config of the assembly holding Program; a wrong server or login
            // fails here, in the constructor.
            Program.Connect();
            _page = Page4_SelectUsers.Default;
            _page.Show();
            // The page takes its title when the window manager activates it.
            for (int i = 0; i < 40 && _page.labelTitle.Text.Length == 0; i++)
            {
                // DoEvents lets the activation arrive; the loop gives up after 40 rounds of 50 ms,
                // about two seconds, and a missing title then fails the first assertions.
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            // Closing raises FormClosed, whose handler exits the application; the pages' Disposed
            // handlers then clear their shared instances, as the last test checks.
            _page.Close();
        }

        /// <summary>
        /// Runs pAction while a timer answers the modal forms it opens: a message box is closed and
        /// its text returned, any other dialog is handed to pAnswer.
        /// </summary>
        private static List<string> Answering(Action pAction, Action<Form> pAnswer = null)
        {
            var messages = new List<string>();
            // A WinForms timer ticks on the UI thread, so it keeps running inside the nested
            // message loop of any modal dialog that pAction is blocked in.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                // ToArray snapshots the open forms because closing one changes the collection;
                // only modal forms are touched, so the modeless wizard pages are left alone.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
                {
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        // Reads the box's private text by reflection, which depends on Mono's
                        // message box being a MessageBoxForm with a msgbox_text field.
                        messages.Add((string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                        form.Close();
                    }
                    else
                    {
                        // A caller whose action opens any dialog other than a message box must
                        // pass pAnswer.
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
                // Disposing in finally stops the timer from answering later dialogs even when
                // pAction throws.
                timer.Dispose();
            }
            // Tests compare the whole list, so an unexpected message box fails them, and an action
            // that shows none gives an empty list.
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

            // The connected partition holds five users, listed in alias order.
            Assert.Equal(new[] { "aadams", "bbrown", "cclark", "ddavis", "eevans" }, GridAliases());
            DataGridViewColumnCollection columns = _page.ConnectionRecordsDataGrid.Columns;
            Assert.Equal("selected", columns[0].Name);
            Assert.False(columns["objectid"].Visible);
            Assert.False(columns["callhandlerobjectid"].Visible);
            Assert.Equal("Users in grid: 5", _page.lblRowsInGrid.Text);
            Assert.True(_page.buttonNext.Enabled);
        }

        private void Choose(string pSelectionType)
        {
            _page.comboSubscriberSelectionType.SelectedItem = pSelectionType;
        }

        private static Action<Form> Pick(string pDisplayName)
        {
            // FindStringExact gives -1 for a name not listed, which leaves nothing selected, so OK
            // keeps the dialog open and the next tick tries again.
            return form =>
            {
                var picker = (FrmSelectObjectFromConnection)form;
                picker.listObjects.SelectedIndex = picker.listObjects.FindStringExact(pDisplayName);
                picker.buttonOK.PerformClick();
            };
        }

        [Theory]
        [InlineData("All Users", false, false, false, false)]
        [InlineData("Users in this class of service", true, true, false, false)]
        [InlineData("Users in this public distribution list", true, true, false, false)]
        [InlineData("Users in this CSV file", true, true, false, false)]
        [InlineData("Users in this extension range", false, false, true, false)]
        [InlineData("Users with this string in their display name", true, false, false, true)]
        public void SwitchingTheSelectionTypeShowsItsInputs(string pSelectionType, bool pText, bool pSelect, bool pRange, bool pTyped)
        {
            // First pick another type so that choosing pSelectionType is a real change, which must
            // clear the text typed in between; for All Users that other type is the display-name
            // one.
            Choose(pSelectionType == "All Users" ? "Users with this string in their display name" : "All Users");
            _page.textGeneric.Text = "left over";
            Choose(pSelectionType);
            Assert.Equal(pText, _page.textGeneric.Visible);
            Assert.Equal(pSelect, _page.buttonSelect.Visible);
            Assert.Equal(pRange, _page.textExtLow.Visible && _page.textExtHigh.Visible && _page.labelExtRangeTo.Visible);
            // Only the display-name type lets the user type; the other types that show the box
            // fill it read-only, through Select.
            Assert.Equal(pTyped, !_page.textGeneric.ReadOnly);
            Assert.Equal("", _page.textGeneric.Text);
        }

        [Fact]
        public void ClassOfServiceFromThePickerSelectsItsUsers()
        {
            Choose("Users in this class of service");
            Assert.Equal(new[] { "You must first select a class of service" }, Answering(_page.buttonAddUsersToGrid.PerformClick));
            Answering(_page.buttonSelect.PerformClick, Pick("Executives"));
            Assert.Equal("Executives", _page.textGeneric.Text);
            Assert.Equal("cos-exec", _page.textObjectID.Text);
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "cclark", "eevans" }, GridAliases());
        }

        [Fact]
        public void DistributionListFromThePickerSelectsItsMembers()
        {
            Choose("Users in this public distribution list");
            // Cancelling the picker leaves the object id empty, so Add still refuses.
            Answering(_page.buttonSelect.PerformClick, form => ((FrmSelectObjectFromConnection)form).buttonCancel.PerformClick());
            Assert.Equal("", _page.textObjectID.Text);
            Assert.Equal(new[] { "You must first select a public distribution list" }, Answering(_page.buttonAddUsersToGrid.PerformClick));
            Answering(_page.buttonSelect.PerformClick, Pick("Sales Team"));
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "aadams", "ddavis" }, GridAliases());
        }

        [Fact]
        public void ExtensionRangeSelectsTheUsersWithinIt()
        {
            Choose("Users in this extension range");
            _page.textExtLow.Text = "1002";
            _page.textExtHigh.Text = "2001";
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "bbrown", "cclark", "ddavis" }, GridAliases());
            _page.textExtLow.Text = "2002";
            _page.textExtHigh.Text = "2002";
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "eevans" }, GridAliases());
        }

        [Theory]
        [InlineData("", "10", "You must enter a number for the low extension value")]
        [InlineData("10", "", "You must enter a number for the high extension value")]
        [InlineData("-5", "10", "Only numbers are allowed for the low extension range value")]
        [InlineData("10", "1.5", "Only numbers are allowed for the high extension range value")]
        [InlineData("20", "10", "The low extension value must be lower than the high extension value")]
        public void ExtensionRangeRejectsABadRange(string pLow, string pHigh, string pMessage)
        {
            // Each case breaks one rule and gives exactly one message: an empty bound, a character
            // other than a digit (the minus in -5, the point in 1.5), or a low bound above the
            // high.
            Choose("Users in this extension range");
            _page.textExtLow.Text = pLow;
            _page.textExtHigh.Text = pHigh;
            Assert.Equal(new[] { pMessage }, Answering(_page.buttonAddUsersToGrid.PerformClick));
        }

        [Fact]
        public void DisplayNameSelectsTheUsersHoldingTheTextInAnyCase()
        {
            Choose("Users with this string in their display name");
            _page.textGeneric.Text = "ADAMS";
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "aadams" }, GridAliases());
        }

        private string WriteCsv(string pName, string pText)
        {
            // A fixed folder under the temp path, where each run overwrites the files; the
            // import's error log is also written here, beside the CSV.
            string strFolder = Path.Combine(Path.GetTempPath(), "BulkUserDeleteTests");
            Directory.CreateDirectory(strFolder);
            string strPath = Path.Combine(strFolder, pName);
            File.WriteAllText(strPath, pText);
            return strPath;
        }

        private List<string> ImportCsv(string pPath)
        {
            // Choosing the CSV type clears the text box, so the path is set after it.
            Choose("Users in this CSV file");
            _page.textGeneric.Text = pPath;
            return Answering(_page.buttonAddUsersToGrid.PerformClick);
        }

        [Fact]
        public void CsvImportAddsAndTicksTheUsersFoundAndLogsTheRest()
        {
            // Filling the grid with all five users first shows that an import replaces the grid
            // rather than adding to it.
            _page.buttonAddUsersToGrid.PerformClick();
            // Traced: the header names both columns; BBrown matches bbrown by alias despite its
            // case, extension 2002 matches eevans, nobody matches no user, and onlyone has a
            // single column, giving two good rows and two bad ones.
            string strCsv = WriteCsv("users.csv", "ALIAS,EXTENSION\nBBrown,\n,2002\nnobody,\nonlyone\n");
            string strSummary = ImportCsv(strCsv).Single();

            Assert.Equal(new[] { "bbrown", "eevans" }, GridAliases());
            DataGridViewRow[] rows = _page.ConnectionRecordsDataGrid.Rows.Cast<DataGridViewRow>().ToArray();
            Assert.All(rows, r => Assert.Equal(true, r.Cells["selected"].Value));
            Assert.Equal("ch-bbrown", rows[0].Cells["callhandlerobjectid"].Value);
            // The bound row carries locationobjectid although the grid shows no column for it.
            Assert.Equal("loc-1", ((DataRowView)rows[0].DataBoundItem)["locationobjectid"]);
            Assert.False(_page.ConnectionRecordsDataGrid.Columns.Contains("locationobjectid"));
            Assert.True(_page.buttonNext.Enabled);
            Assert.Contains("2 good rows", strSummary);
            Assert.Contains("and 2 rows", strSummary);
            // The summary ends with the error log's path, which starts with the CSV's folder; the
            // log holds a header, then each bad line's fields followed by its reason.
            string strLog = strSummary.Substring(strSummary.IndexOf(Path.GetDirectoryName(strCsv), StringComparison.Ordinal));
            Assert.Equal(new[] { "ALIAS, EXTENSION, ERROR_REASON", "nobody,,No match found for user by alias or extension", "onlyone,Invalid column count" },
                File.ReadAllLines(strLog));

            // A lower-case header with only an alias column is enough, and the second import again
            // replaces the grid.
            ImportCsv(WriteCsv("second.csv", "alias\ncclark\n"));
            Assert.Equal(new[] { "cclark" }, GridAliases());
            Assert.Equal(true, _page.ConnectionRecordsDataGrid.Rows[0].Cells["selected"].Value);
        }

        [Fact]
        public void CsvImportRefusesABadFileAndKeepsTheGrid()
        {
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "Invalid CSV format.  No ALIAS or EXTENSION column found in the first row of the selected CSV file.  Check the help file for details" },
                ImportCsv(WriteCsv("bad.csv", "NAME,PHONE\nx,1\n")));
            Assert.Equal(5, GridAliases().Length);
            Assert.Equal(new[] { "You must first select a valid CSV file to import from" }, ImportCsv(WriteCsv("gone.csv", "") + ".missing"));

            _page.textGeneric.Text = "chosen.csv";
            // Closing the file dialog without a choice keeps the text already there.
            Answering(_page.buttonSelect.PerformClick, form => form.Close());
            Assert.Equal("chosen.csv", _page.textGeneric.Text);
        }

        private bool[] GridTicks()
        {
            return _page.ConnectionRecordsDataGrid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["selected"].Value.Equals(true)).ToArray();
        }

        [Fact]
        public void SelectAllTicksEveryRowAndUntickingClearsThem()
        {
            _page.buttonAddUsersToGrid.PerformClick();
            // Setting Checked from code ticks or unticks every row, and leaves the rows and the
            // hidden columns as they were.
            _page.checkSelectAll.Checked = true;
            Assert.Equal(new[] { true, true, true, true, true }, GridTicks());
            _page.checkSelectAll.Checked = false;
            Assert.Equal(new[] { false, false, false, false, false }, GridTicks());
            Assert.Equal(new[] { "aadams", "bbrown", "cclark", "ddavis", "eevans" }, GridAliases());
            Assert.False(_page.ConnectionRecordsDataGrid.Columns["objectid"].Visible);
        }

        [Fact]
        public void ClickingTheTickCellOrDoubleClickingTheRowFlipsIt()
        {
            _page.buttonAddUsersToGrid.PerformClick();
            // OnCellClick and OnCellDoubleClick are protected, so reflection calls them to raise
            // the grid's click events without a mouse; the event arguments take the column index,
            // then the row index.
            MethodInfo click = typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo doubleClick = typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance);
            click.Invoke(_page.ConnectionRecordsDataGrid, new object[] { new DataGridViewCellEventArgs(0, 1) });
            Assert.Equal(new[] { false, true, false, false, false }, GridTicks());
            // A click on the tick column, column 0, flipped row 1; a click on another column
            // changes nothing, while a double click anywhere in a row flips it, here turning row 1
            // off again.
            click.Invoke(_page.ConnectionRecordsDataGrid, new object[] { new DataGridViewCellEventArgs(2, 2) });
            doubleClick.Invoke(_page.ConnectionRecordsDataGrid, new object[] { new DataGridViewCellEventArgs(2, 1) });
            Assert.Equal(new[] { false, false, false, false, false }, GridTicks());
        }

        [Fact]
        public void NextMovesOnOnlyWithAUserTicked()
        {
            _page.buttonAddUsersToGrid.PerformClick();
            Choose("Users with this string in their display name");
            _page.textGeneric.Text = "nobody has this";
            Answering(_page.buttonAddUsersToGrid.PerformClick);
            Assert.Equal(new[] { "Please add users to grid first by clicking 'Add' button." }, Answering(_page.buttonNext.PerformClick));
            Choose("All Users");
            _page.buttonAddUsersToGrid.PerformClick();
            Assert.Equal(new[] { "You must select at least one user to reset." }, Answering(_page.buttonNext.PerformClick));
            Assert.True(_page.Visible);
            Assert.False(Page5_Execute.Default.buttonGO.Enabled);

            // Ticking one row is enough: Next hides this page, shows the execute page and turns
            // its GO button on.
            _page.ConnectionRecordsDataGrid.Rows[0].Cells["selected"].Value = true;
            _page.buttonNext.PerformClick();
            Assert.False(_page.Visible);
            Assert.True(Page5_Execute.Default.Visible);
            Assert.True(Page5_Execute.Default.buttonGO.Enabled);
        }

        [Fact]
        public void PreviousShowsTheResetOptionsPage()
        {
            _page.buttonPrevious.PerformClick();
            Assert.False(_page.Visible);
            Assert.True(Page2b_SelectResetOptions.Default.Visible);
        }

        [Fact]
        public void ClosingThePageEndsTheProgram()
        {
            // Previous first opens the reset-options page, so ending the program must dispose that
            // page too; Default then makes a new instance.
            _page.buttonPrevious.PerformClick();
            Page2b_SelectResetOptions resetOptions = Page2b_SelectResetOptions.Default;
            _page.Close();
            Assert.True(resetOptions.IsDisposed);
            Assert.NotSame(_page, Page4_SelectUsers.Default);
        }
    }
}
