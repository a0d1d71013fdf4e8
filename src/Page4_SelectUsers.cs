/*
 * Builds the list of voice mail users to reset on this page and lets the wizard move on only when
 * at least one listed user is checked. The combo box picks a selection mode, UpdateInputOptions
 * shows the inputs that mode needs, and the Select button fills them from a picker dialog or a
 * file dialog. The Add button either runs one SQL query against vw_Subscriber, filtered to the
 * partition chosen on the main page, or reads a CSV file and looks up each line's user one at a
 * time. Both paths fill _dataTableCxnRecords, which is bound to the grid with a leading "selected"
 * checkbox column. bOKToProceed then checks that column before the wizard goes to the execute
 * page.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic.FileIO;
using Calranex.Utility;
using Calranex.Unity.Connection;

namespace BulkUserDelete
{
    public class Page4_SelectUsers : FrmWizardPageBase
    {
        #region main

        #region Initialize

        /// <summary>
        /// Holds the first instance ever constructed, or the one Default creates on demand. Only an
        /// instance created through Default gets the FormClosed handler that clears this field
        /// again.
        /// </summary>
        private static Page4_SelectUsers _defaultInstance;
        private IContainer components;
        internal Label labelExtRangeTo;
        internal TextBox textExtHigh;
        internal TextBox textExtLow;
        internal CheckBox checkSelectAll;
        internal Button buttonSelect;
        /// <summary>
        /// Its meaning depends on the mode: the picked object's display name, the CSV file path, or
        /// the display-name search text.
        /// </summary>
        internal TextBox textGeneric;
        internal Button buttonAddUsersToGrid;
        internal ComboBox comboSubscriberSelectionType;
        /// <summary>
        /// Hidden box that keeps the object ID from the class of service or distribution list
        /// picker. The Add button checks it for emptiness before it builds those two queries.
        /// </summary>
        internal TextBox textObjectID;
        /// <summary>
        /// Backs the grid. It holds one of two schemas: the query result with a "selected" column
        /// inserted at ordinal 0, or the fixed CSV schema from InitalizeDTCxnRecords. The database
        /// fetch hands back a different table object through its out parameter, so nothing may keep
        /// a reference to the old one.
        /// </summary>
        private DataTable _dataTableCxnRecords = new DataTable();
        private OpenFileDialog openCSVFile;
        /// <summary>
        /// Object IDs already added during the current CSV import; AddUserToGrid uses it to skip
        /// repeats. The query path never reads or fills it.
        /// </summary>
        private readonly List<string> _objectIdList = new List<string>();
        public CustomDataGridView ConnectionRecordsDataGrid;
        public System.Windows.Forms.Label lblRowsInGrid;

        public Page4_SelectUsers()
        {
            // Only the first constructed page registers itself as the shared instance; later ones
            // leave _defaultInstance alone.
            InitializeComponent();
            if (_defaultInstance == null)
            {
                _defaultInstance = this;
            }
        }

        public static Page4_SelectUsers Default
        {
            get
            {
                if (_defaultInstance == null)
                {
                    _defaultInstance = new Page4_SelectUsers();
                    // The handler is hooked only here, so only the lazily created instance clears
                    // the field and calls FinalExit when it closes.
                    _defaultInstance.FormClosed += defaultInstance_FormClosed;
                }
                return _defaultInstance;
            }
        }

        private static void defaultInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the field makes the next Default access build a fresh page instead of
            // returning a closed form.
            _defaultInstance = null;
            GlobalItems.FinalExit(false);
        }

        #endregion

        private void Page4_SelectUsers_Load(object sender, EventArgs e)
        {
            //setup next and previous forms and wizard buttons
            formPrev = Page2b_SelectResetOptions.Default;
            formNext = Page5_Execute.Default;
            buttonPrevious.Enabled = true;
            // Next stays disabled until an Add binds rows or a CSV import finds at least one user.
            buttonNext.Enabled = false;
            // Index 0 is "All Users" in the designer list, so the mode change hides every input
            // box through UpdateInputOptions.
            comboSubscriberSelectionType.SelectedIndex = 0;
            lblRowsInGrid.Text = "Users in grid: 0";
            // Resets the table to the CSV schema with no rows, and the following line clears the
            // duplicate list, so a reloaded page starts empty.
            InitalizeDTCxnRecords();
            _objectIdList.Clear();
        }

        private void Page4_SelectUsers_Activated(object sender, EventArgs e)
        {
            labelTitle.Text = "Reset Users with Mailboxes";
        }

        /// <summary>
        /// override for bOKToProceed to check if data is valid and complete before allowing to advance to next step
        /// </summary>
        /// <returns></returns>
        public override bool bOKToProceed()
        {
            // The grid has no source before any Add, after a failed fetch, and after a CSV import
            // that matched nobody (the import unbinds the grid in that case).
            if (ConnectionRecordsDataGrid.DataSource == null)
            {
                MessageBox.Show("Please add users to grid first by clicking 'Add' button.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            else if (IsAtLeastOneItemSelectedForRestore())
            {
                // Approval here is what turns on the GO button of the execute page, so that page
                // cannot run without a checked user.
                Page5_Execute.Default.buttonGO.Enabled = true;
                return true;
            }

            MessageBox.Show("You must select at least one user to reset.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return false;
        }

        /// <summary>
        /// Open select form for each option of filter and store selected object ID and display name in textbox for later search
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            // The lowercased combo text is matched against lowercased copies of the designer's
            // item strings, so the case labels must track those items exactly.
            switch (comboSubscriberSelectionType.Text.ToLower()) {
                case "users in this class of service":
                    using (FrmSelectObjectFromConnection frmCos = new FrmSelectObjectFromConnection(SearchObjectType.Cos))
                    {

                        // Any result other than Cancel is taken as a pick, and both the hidden
                        // object ID and the visible display name are overwritten together.
                        if (frmCos.ShowDialog() != DialogResult.Cancel)
                        {
                            textObjectID.Text = frmCos.TargetObjectId;
                            textGeneric.Text = frmCos.TargetDisplayName;
                        }
                    }
                    break;
                case "users in this public distribution list":
                    using (var frmDL = new FrmSelectObjectFromConnection(SearchObjectType.DistributionList))
                    {

                        if (frmDL.ShowDialog() != DialogResult.Cancel)
                        {
                            textObjectID.Text = frmDL.TargetObjectId;
                            textGeneric.Text = frmDL.TargetDisplayName;
                        }
                    }
                    break;
                case "users in this csv file":
                    // The box takes the file name only when a file is chosen, so cancelling leaves
                    // it as it was.
                    if (openCSVFile.ShowDialog() == DialogResult.OK)
                    {
                        // Only the path is stored; whether the file exists is checked later by the
                        // Add button.
                        textGeneric.Text = openCSVFile.FileName;
                    }
                    break;
                case "users associated with this phone system":
                    using (FrmSelectObjectFromConnection frmSwitch = new FrmSelectObjectFromConnection(SearchObjectType.Switch))
                    {

                        if (frmSwitch.ShowDialog() != DialogResult.Cancel)
                        {
                            textObjectID.Text = frmSwitch.TargetObjectId;
                            textGeneric.Text = frmSwitch.TargetDisplayName;
                        }
                    }
                    break;
                // "All Users" needs no input. The extension range and display-name modes have no
                // case because UpdateInputOptions hides this button for them.
                case "all users":
                    break;
                default:
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }
                        // Reached only when the combo text matches none of the known items, for
                        // example text typed into the editable combo box.
                        Logger.Log("(error) invalid selection passed to buttonAddUsersToGrid:" + comboSubscriberSelectionType.Text, true, true, false, false, true);
                    }
                    break;
            }
        }

        /// <summary>
        /// update the input display to display the correct input format for selection
        /// </summary>
        private void UpdateInputOptions()
        {
            // Both boxes are emptied so that an object ID picked in one mode cannot carry into a
            // query for another. The extension boxes are not cleared and keep their text across
            // mode changes.
            textObjectID.Text = String.Empty;
            textGeneric.Text = String.Empty;
            textGeneric.ReadOnly = true;
            textExtHigh.Visible = false;
            textExtLow.Visible = false;
            labelExtRangeTo.Visible = false;
            // Everything is hidden first, and each case then shows only the controls its mode
            // uses.
            textGeneric.Visible = false;
            buttonSelect.Visible = false;
            switch (comboSubscriberSelectionType.Text.ToLower()) {
                case "users in this class of service":
                    textGeneric.Visible = true;
                    buttonSelect.Visible = true;
                    break;
                case "users in this public distribution list":
                    textGeneric.Visible = true;
                    buttonSelect.Visible = true;
                    break;
                case "users in this extension range":
                    textGeneric.Visible = false;
                    buttonSelect.Visible = false;
                    textExtHigh.Visible = true;
                    textExtLow.Visible = true;
                    labelExtRangeTo.Visible = true;
                    break;
                case "users in this csv file":
                    textGeneric.Visible = true;
                    buttonSelect.Visible = true;
                    break;
                case "users with this string in their display name":
                    textGeneric.Visible = true;
                    // Only this mode makes the generic box editable; the other modes fill it
                    // through the Select button.
                    textGeneric.ReadOnly = false;
                    buttonSelect.Visible = false;
                    break;
                case "all users":
                    break;
                default:
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }

                    break;
            }
        }

        private void comboSubscriberSelectionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateInputOptions();
        }

        /// <summary>
        /// based on the input selection, fetch the users that match for display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonAddUsersToGrid_Click(object sender, EventArgs e)
        {
            // Stays empty in the unknown-mode branch, and the length check after the switch turns
            // that into an early return.
            string strSQLQuery = string.Empty;
            //clear the grid and display count
            lblRowsInGrid.Text = "Users in grid: 0";
            // Appended to every query so that only users of the partition chosen on the main page
            // are listed. The leading space keeps the clause apart from the text before it.
            string strPartitionObjId = " PartitionObjectId='" + Page1_MainForm.Default.StrPartitionObjectId + "'";
            DbFetchResult oDbResult;
            switch (comboSubscriberSelectionType.Text.ToLower())
            {
                case "all users":
                    strSQLQuery =
                        "SELECT Alias, FirstName, LastName, DTMFAccessID, DisplayName,ObjectID, CallHandlerObjectId " +
                        "FROM vw_subscriber WHERE " + strPartitionObjId;
                    break;
                case "users in this class of service":
                    // The object ID, not the display name, is checked, because only a completed
                    // pick through the Select button fills it.
                    if (textObjectID.Text.Length == 0)
                    {
                        MessageBox.Show("You must first select a class of service", "Information", MessageBoxButtons.OK,
                            MessageBoxIcon.Asterisk);
                        return;
                    }
                    strSQLQuery =
                        "SELECT Alias, FirstName, LastName, DTMFAccessID,DisplayName, ObjectID, CallHandlerObjectId " +
                        "from vw_Subscriber WHERE " +
                        "CosObjectId='" + textObjectID.Text.Trim().Replace("'", "''") + "' AND " + strPartitionObjId;
                    break;
                case "users in this public distribution list":
                    if (textObjectID.Text.Length == 0)
                    {
                        MessageBox.Show("You must first select a public distribution list", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    strSQLQuery =
                        "SELECT vw_Subscriber.Alias, vw_Subscriber.FirstName, vw_Subscriber.LastName, vw_Subscriber.DTMFAccessID, vw_Subscriber.DisplayName, vw_Subscriber.ObjectID, vw_Subscriber.CallHandlerObjectId " +
                        "FROM vw_Subscriber INNER JOIN vw_distributionlistmember ON vw_distributionlistmember.memberuserobjectid=vw_subscriber.objectid " +
                        "WHERE DistributionListobjectId='" + textObjectID.Text.Trim().Replace("'", "''") + "' AND vw_subscriber." + strPartitionObjId;
                    break;
                case "users in this extension range":
                    if (textExtLow.Text.Length == 0)
                    {
                        MessageBox.Show("You must enter a number for the low extension value", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    if (textExtHigh.Text.Length == 0)
                    {
                        MessageBox.Show("You must enter a number for the high extension value", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    UInt64 intExtLow;
                    // UInt64.TryParse rejects signs, decimals and letters: "-5", "1.5" and "12a"
                    // all stop here with a message, while " 1200 " parses to 1200.
                    if (!UInt64.TryParse(textExtLow.Text, out intExtLow))
                    {
                        MessageBox.Show("Only numbers are allowed for the low extension range value", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    UInt64 intExtHigh;
                    if (!UInt64.TryParse(textExtHigh.Text, out intExtHigh))
                    {
                        MessageBox.Show("Only numbers are allowed for the high extension range value", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Equal bounds pass, so "1000" to "1000" selects at most the one user with
                    // extension 1000.
                    if ((intExtLow > intExtHigh) || (intExtLow < 0) || (intExtHigh < 0))
                    {
                        MessageBox.Show("The low extension value must be lower than the high extension value",
                            "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    strSQLQuery =
                        "SELECT Alias, FirstName, LastName, DisplayName, ObjectID, DTMFAccessID, CallHandlerObjectId FROM vw_Subscriber WHERE PartitionObjectID IS NOT NULL AND DTMFAccessID::decimal BETWEEN " + textExtLow.Text.Trim() + " AND " + textExtHigh.Text.Trim() + " AND " + strPartitionObjId;
                    break;
                case "users in this csv file":
                    if (textGeneric.Text.Length == 0)
                    {
                        MessageBox.Show("You must first select a CSV file to import from", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // The trimmed path is checked here, but the untrimmed text is passed on to the
                    // import.
                    if (!File.Exists(textGeneric.Text.Trim()))
                    {
                        MessageBox.Show("You must first select a valid CSV file to import from", "Information",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    AddUsersFromCSV(textGeneric.Text);
                    // The CSV import binds the grid and updates the count itself, so it returns
                    // before the shared query-and-bind steps below.
                    return;

                case "users with this string in their display name":
                    strSQLQuery =
                        "SELECT Alias, FirstName, LastName, DTMFAccessID,DisplayName,  ObjectID, CallHandlerObjectId from vw_Subscriber WHERE fn_tolower(DisplayName) LIKE '%" +
                        textGeneric.Text.ToLower().Trim().Replace("'", "''") + "%' AND " + strPartitionObjId;
                    break;

                default:
                    {
                        if (Debugger.IsAttached)
                        {
                            Debugger.Break();
                        }

                        MessageBox.Show("Unknown selection type:" + comboSubscriberSelectionType.Text, "Error",
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    break;
            }

            if (strSQLQuery.Length == 0)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                return;
            }
            //now take the querystring and populate the grid and display
            Cursor = Cursors.WaitCursor;
            // Add is disabled while the fetch blocks the UI thread, so a second click cannot start
            // another query.
            buttonAddUsersToGrid.Enabled = false;
            // If the box was checked, this raises CheckedChanged, which unmarks and rebinds the
            // old table before the next line unbinds the grid.
            checkSelectAll.Checked = false;
            ConnectionRecordsDataGrid.DataSource = null; //set datagrid to null
            // A successful call replaces _dataTableCxnRecords with the result table and drops the
            // CSV schema. This is why InitalizeDTCxnRecords tests for the location column before
            // it reuses the table.
            oDbResult = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataTableBlocking(strSQLQuery, out _dataTableCxnRecords);
            if (!oDbResult.Successful)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                Logger.Log("(error) fetching schedules in buttonAddRowsToGrid_Click on FormChooseSchedules:" +
                           strSQLQuery + "\nError=" + oDbResult.ErrorDetails);
            }
            else if (_dataTableCxnRecords != null && _dataTableCxnRecords.Rows.Count == 0)
            {
                // Default is the shared page, which is this page whenever it was the first one
                // constructed.
                Default.checkSelectAll.Visible = false;
                MessageBox.Show("No user found. Please check your search condition or retry again with new search condition.", "No Uers Found", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                //add extra column to have a checkbox to store/track selection to the datatable
                DataColumn colcheck = new DataColumn
                {
                    DataType = typeof(bool),
                    ColumnName = "selected"
                };
                //add column
                _dataTableCxnRecords.Columns.Add(colcheck);
                //set column ordinal position at front
                colcheck.SetOrdinal(0);
                //set to grid
                try
                {
                    // A grid bound to a DataTable shows its DefaultView, so rows appear sorted by
                    // alias. Grid row indexes then follow this view order, not the order of rows
                    // in the table.
                    _dataTableCxnRecords.DefaultView.Sort = "[Alias] asc";
                    // The new "selected" column has no default, so every row starts as DBNull. The
                    // click handlers and IsAtLeastOneItemSelectedForRestore compare with
                    // Equals(true), so DBNull counts as unchecked.
                    ConnectionRecordsDataGrid.DataSource = _dataTableCxnRecords;
                    // Next is enabled only once the binding has succeeded; a binding failure is
                    // logged and leaves it as it was.
                    buttonNext.Enabled = true;
                }
                catch (Exception ex)
                {
                    if (Debugger.IsAttached)
                    {
                        Debugger.Break();
                    }

                    Logger.Log("(error) binding dataset to grid in buttonAddRowsToGrid_Click on FormChooseSchedules:" +
                               ex.Message, true, true, false, false, true);
                }
                // Header texts and the hidden columns have to be set again after every binding,
                // because the grid creates its columns from the table.
                UpdateGridDisplay();
            }


            // The grid does not allow new rows to be added, so the count has no placeholder row
            // and equals the number of users shown.
            if (ConnectionRecordsDataGrid.Rows.Count > -1)
            {
                lblRowsInGrid.Text = "Users in grid: " + ConnectionRecordsDataGrid.Rows.Count;
            }

            // The cursor and the Add button are restored on every path that reaches the query
            // step.
            Cursor = Cursors.Default;
            buttonAddUsersToGrid.Enabled = true;
        }

        /// <summary>
        /// make the columns of our grid look pretty
        /// </summary>
        private void UpdateGridDisplay()
        {
            // The column names here must match those produced by both the SQL queries and
            // InitalizeDTCxnRecords. Lookups match case under Mono, and the server returns
            // lower-case column names, so every name here is lower case.
            ConnectionRecordsDataGrid.Columns["selected"].HeaderText = " ";
            // These headers apply to both schemas, so each name must exist in the query result and
            // in InitalizeDTCxnRecords.
            ConnectionRecordsDataGrid.Columns["alias"].HeaderText = "Alias";
            ConnectionRecordsDataGrid.Columns["firstname"].HeaderText = "First Name";
            ConnectionRecordsDataGrid.Columns["lastname"].HeaderText = "Last Name";
            ConnectionRecordsDataGrid.Columns["dtmfaccessid"].HeaderText = "Extension";
            ConnectionRecordsDataGrid.Columns["displayname"].HeaderText = "Display Name";
            // The ID columns are only hidden from view; their values stay in the table rows.
            ConnectionRecordsDataGrid.Columns["objectid"].Visible = false;
            ConnectionRecordsDataGrid.Columns["callhandlerobjectid"].Visible = false;
            // An empty grid gets no select-all box and no header styling.
            if (ConnectionRecordsDataGrid.Rows.Count < 1)
            {
                checkSelectAll.Visible = false;
                return;
            }
            // Freezing the checkbox column keeps it in view when the grid scrolls sideways.
            ConnectionRecordsDataGrid.Columns["selected"].Frozen = true;

            ConnectionRecordsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ConnectionRecordsDataGrid.ColumnHeadersDefaultCellStyle.Font = new Font(ConnectionRecordsDataGrid.Font, FontStyle.Bold);

            //align the select all checkbox with the "Selected" header
            checkSelectAll.Top = ConnectionRecordsDataGrid.Top + 5;
            // The offsets put the select-all box over the header of the "selected" column, whose
            // header text was set to a blank so the box stands in as its header.
            checkSelectAll.Left = ConnectionRecordsDataGrid.Left + 5;
            checkSelectAll.Visible = true;
            // The grid is also a child of the page, so the box is brought to the front to draw on
            // top of it.
            checkSelectAll.BringToFront();
            ConnectionRecordsDataGrid.ForceResize();
        }

        private void CheckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Fires both for user clicks and when code sets Checked, as the Add button and
            // RefreshSubscriberGridData do.
            SetCheckBoxForAllUsers(checkSelectAll.Checked);
        }

        private void SetCheckBoxForAllUsers(bool pCheck)
        {
            Cursor = Cursors.WaitCursor;
            // The grid is unbound while every row is changed and then bound again.
            ConnectionRecordsDataGrid.DataSource = null;
            // An empty table leaves this loop with nothing to do, and the rebind that follows
            // shows an empty grid.
            foreach (DataRow row in _dataTableCxnRecords.Rows) //update checkbox value to be in synch with the value passed in
            {
                row["selected"] = pCheck;
            }
            // The sort is set again before rebinding so the grid keeps alias order.
            _dataTableCxnRecords.DefaultView.Sort = "[Alias] asc";
            ConnectionRecordsDataGrid.DataSource = _dataTableCxnRecords;
            // Rebinding creates the columns again with default headers, so the formatting is
            // reapplied.
            UpdateGridDisplay();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The grid is read-only, so a checkbox cell does not toggle by itself; this handler
        /// toggles it. Column 0 is "selected" in both schemas.
        /// </summary>
        private void ConnectionRecordsDataGrid_CellClick(Object sender, DataGridViewCellEventArgs e)
        {
            //checkbox column? toggle value on and off
            if (e.ColumnIndex != 0 || e.RowIndex < 0)
            {
                // Header clicks have RowIndex -1 and other columns are ignored.
                return;
            }

            //otherwise invert the setting on the checkbox
            ConnectionRecordsDataGrid.Rows[e.RowIndex].Cells["selected"].Value =
                !ConnectionRecordsDataGrid.Rows[e.RowIndex].Cells["selected"].Value.Equals(true);
        }

        private void ConnectionRecordsDataGrid_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            //do nothing if no event args
            if (e == null || e.RowIndex < 0)
            {
                // Header double-clicks report RowIndex -1.
                return;
            }
            //otherwise toggle the row's selection value
            ConnectionRecordsDataGrid.Rows[e.RowIndex].Cells["selected"].Value = !ConnectionRecordsDataGrid.Rows[e.RowIndex].Cells["selected"].Value.Equals(true);
        }

        /// <summary>
        /// check if there are any entries selected for inclusion to the target array
        /// </summary>
        /// <returns></returns>
        public bool IsAtLeastOneItemSelectedForRestore()
        {
            // Reads the grid rows, not the table, and DBNull counts as unchecked through
            // Equals(true). An empty grid returns false.
            return ConnectionRecordsDataGrid.Rows.Cast<DataGridViewRow>().Any(oRow => oRow.Cells["selected"].Value.Equals(
                true));
        }

        #region CSV handling

        /// <summary>
        /// The table is cleared on every call, but the schema is built only once. The "selected"
        /// column acts as the marker that the schema already exists, so the columns are never added
        /// twice. A table left by a database fetch has a "selected" column but not this schema's
        /// location column, so it is replaced first.
        /// </summary>
        private void InitalizeDTCxnRecords()
        {
            // A table from the query path has no location column, so a new table is created, which
            // also drops its query-shaped columns.
            if (!_dataTableCxnRecords.Columns.Contains("locationobjectid"))
                _dataTableCxnRecords = new DataTable();
            // Clear removes rows but keeps the columns, so an existing CSV schema is reused as is.
            _dataTableCxnRecords.Clear();

            //if we already ahve the "selected" column, don't add it again.
            if (_dataTableCxnRecords.Columns.Contains("selected"))
            {
                return;
            }

            // String comparisons inside the table ignore case, so sorting by alias puts "adams"
            // and "Adams" together.
            _dataTableCxnRecords.CaseSensitive = false;

            // Added first so that it sits at index 0, the index the click handler checks.
            _dataTableCxnRecords.Columns.Add("selected", typeof(bool));
            _dataTableCxnRecords.Columns.Add("alias", typeof(string));
            _dataTableCxnRecords.Columns.Add("firstname", typeof(string));
            _dataTableCxnRecords.Columns.Add("lastname", typeof(string));
            _dataTableCxnRecords.Columns.Add("dtmfaccessid", typeof(string));
            _dataTableCxnRecords.Columns.Add("displayname", typeof(string));
            _dataTableCxnRecords.Columns.Add("objectid", typeof(string));
            _dataTableCxnRecords.Columns.Add("callhandlerobjectid", typeof(string));
            // Only the CSV path fills this column; AddUserToGrid writes the location ID returned
            // by its per-user query.
            _dataTableCxnRecords.Columns.Add("locationobjectid", typeof(string)).ColumnMapping = MappingType.Hidden;

        }

        /// <summary>
        /// The first line is the header. Its ALIAS and EXTENSION positions say which field of each
        /// later line to use, and its field count is the minimum every data line must have. Each
        /// data line is looked up one at a time, and failures go to a separate CSV log. The grid
        /// and table are reset only after the header is accepted.
        /// </summary>
        private void AddUsersFromCSV(string pCsvPath)
        {
            int intAliasColIndex = -1;
            int intExtensionColIndex = -1;

            int intMaxColIndex;
            int intCounterTotalFail = 0;
            int intCounterTotalSuccess = 0;

            if (!File.Exists(pCsvPath))
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                // Returns without touching the grid or the table when the file is gone.
                Logger.Log("(error) CSV File not found in AddUSersFromCSV on Page2_SelectUsers:" + pCsvPath, true, true, false, false, true);
                return;
            }

            TextFieldParser oFileReader;
            try
            {
                // A file that cannot be opened (locked or unreadable) is logged here rather than
                // thrown up to the Add click.
                oFileReader = new TextFieldParser(pCsvPath);
            }
            catch (Exception ex)
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("(error) reading CSV file in AddUsersFromCSV on Page2_SelectUsers:" + ex.Message, true, true, false, false, true);
                return;
            }
            using (oFileReader)
            {

                oFileReader.TextFieldType = FieldType.Delimited;

                oFileReader.SetDelimiters(",");

                oFileReader.HasFieldsEnclosedInQuotes = true;

                // An empty file has no header line to read, so it is rejected here.
                if (oFileReader.EndOfData)
                {
                    Logger.Log(
                        "Invalid CSV file format - check the help file for CSV file format details", true, true, false, false, true);
                    return;
                }

                string[] oFieldValues;


                //first try to extract the csv format
                //and store the column indices for extension and alias
                oFieldValues = oFileReader.ReadFields();
                //if the array passed back is null then we didn't read any items;
                if (oFieldValues == null)
                {
                    Logger.Log(
                        "Invalid CSV format.  Empty row returned fetching first line.  Check the help file for details", true, true, false, false, true);
                    return;
                }

                for (int intCounter = 0; intCounter <= oFieldValues.Length - 1; intCounter++)
                {
                    // Names match in any case, and if a header name repeats, the later column wins
                    // because the loop keeps overwriting the index.
                    if (oFieldValues[intCounter].Equals("ALIAS", StringComparison.OrdinalIgnoreCase))
                    {
                        intAliasColIndex = intCounter;
                    }
                    else if (oFieldValues[intCounter].Equals("EXTENSION", StringComparison.OrdinalIgnoreCase))
                    {
                        intExtensionColIndex = intCounter;
                    }
                }

                // One of the two columns is enough. When both are missing, the earlier grid
                // contents are kept because nothing has been reset yet.
                if (intAliasColIndex < 0 && intExtensionColIndex < 0)
                {
                    Logger.Log("Invalid CSV format.  No ALIAS or EXTENSION column found in the first row of the selected CSV file.  Check the help file for details", true, true, false, false, true);
                    return;
                }

                // The grid is unbound before the table is reset, and the duplicate list is cleared
                // so repeats are tracked for this file only.
                ConnectionRecordsDataGrid.DataSource = null;
                checkSelectAll.Visible = false;
                InitalizeDTCxnRecords();
                _objectIdList.Clear();

                //extract the highest expected column count so that if a line in the file does not match 
                //it can simply be ignored and logged as an invalid line
                intMaxColIndex = oFieldValues.Length - 1;

                //create a second log file for tracking the parsing failures
                using (var oParseFailureLogger = new LoggingEx(Directory.GetParent(pCsvPath).ToString()))
                {
                    // The failure log is created with the CSV file's folder.
                    oParseFailureLogger.StartLogging("PARSING_FAILURES",
                        GlobalItems.CurrentConnectionServer.DatabaseServerName, "CSV", true);
                    // Column headings of the failure log, matching the fields each failure line
                    // holds.
                    oParseFailureLogger.LogAsCsv("ALIAS, EXTENSION, ERROR_REASON");

                    //continue interpreting the file and looking for
                    //aliases and extensions

                    //walk through the file line by line until we hit the end
                    while (!oFileReader.EndOfData)
                    {
                        //extract the line and put it in an array
                        try
                        {
                            // A line that does not parse throws MalformedLineException, which is
                            // caught below, so one bad line does not stop the import.
                            oFieldValues = oFileReader.ReadFields();
                            if (oFieldValues == null)
                            {
                                if (Debugger.IsAttached)
                                {
                                    Debugger.Break();
                                }
                                Logger.Log(
                                    "(error) null row returned from file reader in AddUsersFromCSV on Pag2_SelectUsers");
                                continue;
                            }
                            if (oFieldValues.Length - 1 < intMaxColIndex)
                            {
                                intCounterTotalFail++;
                                if (Debugger.IsAttached)
                                {
                                    Debugger.Break();
                                }
                                // Counted as a failure and logged with its fields, and the loop
                                // moves on to the next line.
                                oParseFailureLogger.LogAsCsv(oFieldValues, "Invalid column count");
                                continue;
                            }

                            //valid number of columns, pull out the values
                            string strAlias = "";
                            string strExtension = "";
                            // A value is taken only when the header had that column; otherwise it
                            // stays an empty string, and a line with both values empty is rejected
                            // by the lookup.
                            if (intAliasColIndex > -1)
                            {
                                strAlias = oFieldValues[intAliasColIndex];
                            }
                            if (intExtensionColIndex > -1)
                            {
                                strExtension = oFieldValues[intExtensionColIndex];
                            }

                            //got the values, now see if we can find a matching user
                            int intMatchCount;
                            if (!AddSubscriberByAliasOrExtension(strAlias, strExtension, out intMatchCount))
                            {
                                intCounterTotalFail++;
                                // A zero count is logged as no match and any other count as more
                                // than one match.
                                if (intMatchCount == 0)
                                {
                                    oParseFailureLogger.LogAsCsv(oFieldValues,
                                        "No match found for user by alias or extension");
                                }
                                else
                                {
                                    oParseFailureLogger.LogAsCsv(oFieldValues,
                                        "More than one match found for user by alias or extension");
                                }
                            }
                            else
                            {
                                intCounterTotalSuccess++;
                            }
                        }
                        catch (MalformedLineException)
                        {
                            intCounterTotalFail++;
                            // ErrorLine holds the raw text of the line that failed to parse, so it
                            // is logged as a single field.
                            oParseFailureLogger.LogAsCsv(new[] { oFileReader.ErrorLine }, "Invalid line format");
                        }
                    }

                    // Logging is stopped before the clean-run deletion below removes the log file.
                    oParseFailureLogger.StopLogging();
                    // The failure log is kept only when at least one line failed, so its path in
                    // the summary message points to a real file.
                    if (intCounterTotalFail == 0)
                    {
                        try
                        {
                            File.Delete(oParseFailureLogger.CurrentLogFileName);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("(warning) failed to delete CSVParsing error log file:" +
                                       oParseFailureLogger.CurrentLogFileName + ", " + ex.Message);
                        }
                    }
                    // The table is bound even when nothing matched; the zero-success check below
                    // then unbinds it.
                    RefreshSubscriberGridData();

                    if (intCounterTotalFail == 0)
                    {
                        try
                        {
                            File.Delete(oParseFailureLogger.CurrentLogFileName);
                        }
                        catch (Exception ex)
                        {
                            Logger.Log("(warning) error deleting current log file name in AddUsersFromCSV:" + ex.Message);
                        }
                        Logger.Log("CSV parse complete. " + intCounterTotalSuccess +
                                   " good rows found with matching subscribers.", true, true, false, false, true);
                    }
                    else
                    {
                        Logger.Log("CSV parse complete. " + intCounterTotalSuccess +
                                   " good rows found with matching subscribers and " + intCounterTotalFail +
                                   " rows that were malformed or did not correspond to any subscribers in the database.  You can review the failure output log file here:" +
                                   oParseFailureLogger.CurrentLogFileName, true, true, false, false, true);
                    }

                    if (intCounterTotalSuccess == 0)
                    {
                        // Unbinding leaves the grid without a source, so bOKToProceed refuses to
                        // go on after an import that found nobody.
                        ConnectionRecordsDataGrid.DataSource = null;
                    }

                    return;
                }

            }
        }

        private bool AddSubscriberByAliasOrExtension(string pAlias, string pExtension, out int pMatchCount)
        {
            // Set before any early return, so callers read zero for an empty input or a failed
            // search.
            pMatchCount = 0;
            
            // A line with neither value is rejected before any database call.
            if (String.IsNullOrEmpty(pAlias) && String.IsNullOrEmpty(pExtension))
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
                Logger.Log("Empty alias and extension passed into AddSubscriberbyAliasOrExtension on Page2_SelectUsers");
                return false;
            }


            //first check if the alias or extension looks vaildly formatted or not...this reduces the round trips
            Logger.Log("[debug] Searching for user by alias=" + pAlias + ", or extension=" + pExtension, true, true, false, true);
            // An extension that fails the format check is blanked, so the search goes on by alias
            // alone.
            if (!ConnectionOdbcDatabaseFunctions.IsValidExtension(pExtension))
            {
                pExtension = "";
                Logger.Log("    Invalid extension format");
            }

            string strObjectId = null;
            string strFailureReason = null;
            // On failure the match count and failure reason filled by the search are passed back
            // for the caller's CSV log.
            if (!GlobalItems.CurrentConnectionServer.DatabaseFunctions.FindUserByAliasOrExtension(pAlias, pExtension, true, ref pMatchCount, ref strObjectId, ref strFailureReason))
            {
                Logger.Log("    " + strFailureReason);
                return false;
            }

            //at this point we've matched on one user, pull the info for that user for display
            string strQuery =
                "SELECT Alias, FirstName, LastName, DisplayName, DTMFAccessID, ObjectID, CallHandlerObjectId, LocationObjectId " +
                "FROM vw_Subscriber WHERE Objectid='" + strObjectId + "'";

            // The single matched user is fetched again by object ID to get the fields the grid
            // shows, including its location.
            OdbcDataReader oDr = null;
            DbFetchResult oDbFetchResult = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataReader(strQuery, out oDr);
            if (!oDbFetchResult.Successful)
            {
                Logger.Log("(error) Error querying database for user based on ObjectID returned from search in AddSubscriberByAliasOrExtension on FormSelectUsers.cs:" + strObjectId + "\nError=" + oDbFetchResult.ErrorDetails, true, true, false, false, true);
                // The null-conditional call handles a failed fetch that left no reader.
                oDr?.Close();
                return false;
            }
            if (oDr.HasRows)
            {
                // Only the first row is read; an object ID is expected to match a single user.
                oDr.Read();
                AddUserToGrid(oDr["Alias"].ToString(), oDr["DTMFAccessID"].ToString(), oDr["FirstName"].ToString(),
                    oDr["LastName"].ToString(), oDr["DisplayName"].ToString(), oDr["ObjectID"].ToString(),
                    oDr["LocationObjectID"].ToString(), oDr["CallHandlerObjectId"].ToString());
            }
            else
            {
                Logger.Log("(error) Unable to find user based on ObjectID returned from search in AddSubscriberByAliasOrExtension on FormSelectUsers.cs:" + strObjectId, true, true, false, false, true);
                oDr.Close();
                return false;
            }

            //if we got here then the subscriber was returned.  Good to go.
            oDr.Close();
            // Returns true even when AddUserToGrid skipped a duplicate: a CSV that lists the same
            // alias twice counts two successes but shows one row.
            return true;
        }

        //utility function to add a user to the grid.  the DataTable will eventually be set as a datasource for the dataGridView
        // ReSharper disable once InconsistentNaming
        private void AddUserToGrid(string pAlias, string pExtension, string pFirstName, string pLastName, string pDisplayName, string pObjectId, string pLocationObjectId, string pCallHandlerObjectId)
        {
            //do not allow dupes...sometimes the csv file has duplicates, or partitions share users across multiple partitions...

            if (_objectIdList.Contains(pObjectId))
            {
                // A user already added in this import is skipped without adding a second row.
                return;
            }

            // The ID is recorded before the row is built, so it stays in the list even when the
            // row add below fails.
            _objectIdList.Add(pObjectId);

            //add a new row and fill in some columns to populate the grid
            try
            {
                // Rows.Add() with no values appends a row whose "selected" cell is DBNull until
                // RefreshSubscriberGridData marks the rows.
                var oRow = _dataTableCxnRecords.Rows.Add();
                oRow["alias"] = pAlias;
                oRow["dtmfaccessid"] = pExtension;
                oRow["firstname"] = pFirstName;
                oRow["lastname"] = pLastName;
                oRow["displayname"] = pDisplayName;
                oRow["objectid"] = pObjectId;
                oRow["locationobjectid"] = pLocationObjectId;
                oRow["callhandlerobjectid"] = pCallHandlerObjectId;

            }
            catch (Exception ex)
            {
                Logger.Log("(error) adding user to grid, Alias=" + pAlias + ", Display Name=" + pDisplayName + ", OBjectID=" + pObjectId +
                           "\r\nerror=" + ex.Message, true, true, false, false, true);
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }
            }
        }

        /// <summary>
        /// Binds the table the CSV import filled, applies the grid formatting, and sets the row
        /// count label. When there are rows, it checks every one and enables Next.
        /// </summary>
        public void RefreshSubscriberGridData()
        {

            ConnectionRecordsDataGrid.DataSource = _dataTableCxnRecords;
            UpdateGridDisplay();
            if (ConnectionRecordsDataGrid.Rows.Count > 0)
            {
                lblRowsInGrid.Text = "Users in grid: " + ConnectionRecordsDataGrid.Rows.Count;
                // Checking the box raises CheckedChanged, which marks every row and rebinds the
                // grid; a box that is already checked raises nothing, so the rows are marked here.
                // Every user loaded from a CSV file therefore starts out selected.
                if (checkSelectAll.Checked)
                    SetCheckBoxForAllUsers(true);
                checkSelectAll.Checked = true;
                // Next is enabled only when rows exist; with no rows only the count label is
                // reset.
                buttonNext.Enabled = true;
            }
            else
                lblRowsInGrid.Text = "Users in grid: 0";
        }
        #endregion
        #endregion

        #region "Default Menu"

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer's components container is disposed only on an explicit dispose, not
            // during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Page4_SelectUsers));
            labelExtRangeTo = new Label();
            textExtHigh = new TextBox();
            textExtLow = new TextBox();
            checkSelectAll = new CheckBox();
            buttonSelect = new Button();
            textGeneric = new TextBox();
            buttonAddUsersToGrid = new Button();
            comboSubscriberSelectionType = new ComboBox();
            textObjectID = new TextBox();
            openCSVFile = new OpenFileDialog();
            ConnectionRecordsDataGrid = new CustomDataGridView();
            lblRowsInGrid = new System.Windows.Forms.Label();
            ((ISupportInitialize)ConnectionRecordsDataGrid).BeginInit();
            SuspendLayout();
            // 
            // labelExtRangeTo
            // 
            labelExtRangeTo.AutoSize = true;
            labelExtRangeTo.Location = new Point(367, 67);
            labelExtRangeTo.Name = "labelExtRangeTo";
            labelExtRangeTo.Size = new Size(16, 13);
            labelExtRangeTo.TabIndex = 51;
            labelExtRangeTo.Text = "to";
            labelExtRangeTo.Visible = false;
            // 
            // textExtHigh
            // 
            textExtHigh.Location = new Point(389, 63);
            textExtHigh.MaxLength = 20;
            textExtHigh.Name = "textExtHigh";
            textExtHigh.Size = new Size(129, 20);
            textExtHigh.TabIndex = 4;
            textExtHigh.Visible = false;
            // 
            // textExtLow
            // 
            textExtLow.Location = new Point(240, 63);
            textExtLow.MaxLength = 20;
            textExtLow.Name = "textExtLow";
            textExtLow.Size = new Size(121, 20);
            textExtLow.TabIndex = 3;
            textExtLow.Visible = false;
            // 
            // checkSelectAll
            // 
            checkSelectAll.AutoSize = true;
            checkSelectAll.Location = new Point(239, 66);
            checkSelectAll.Name = "checkSelectAll";
            checkSelectAll.Size = new Size(15, 14);
            checkSelectAll.TabIndex = 48;
            checkSelectAll.UseVisualStyleBackColor = true;
            checkSelectAll.Visible = false;
            checkSelectAll.CheckedChanged += CheckSelectAll_CheckedChanged;
            // 
            // buttonSelect
            // 
            buttonSelect.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonSelect.ImageAlign = ContentAlignment.MiddleRight;
            buttonSelect.Location = new Point(509, 58);
            buttonSelect.Name = "buttonSelect";
            buttonSelect.Size = new Size(100, 30);
            buttonSelect.TabIndex = 6;
            buttonSelect.Text = "&Select";
            buttonSelect.UseVisualStyleBackColor = true;
            buttonSelect.Click += buttonSelect_Click;
            // 
            // textGeneric
            // 
            textGeneric.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            textGeneric.Location = new Point(239, 63);
            textGeneric.MaxLength = 120;
            textGeneric.Name = "textGeneric";
            textGeneric.Size = new Size(262, 20);
            textGeneric.TabIndex = 0;
            textGeneric.TabStop = false;
            // 
            // buttonAddUsersToGrid
            // 
            buttonAddUsersToGrid.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            buttonAddUsersToGrid.ImageAlign = ContentAlignment.MiddleRight;
            buttonAddUsersToGrid.Location = new Point(615, 58);
            buttonAddUsersToGrid.Name = "buttonAddUsersToGrid";
            buttonAddUsersToGrid.Size = new Size(100, 30);
            buttonAddUsersToGrid.TabIndex = 7;
            buttonAddUsersToGrid.Text = "&Add";
            buttonAddUsersToGrid.UseVisualStyleBackColor = true;
            buttonAddUsersToGrid.Click += buttonAddUsersToGrid_Click;
            // 
            // comboSubscriberSelectionType
            // 
            comboSubscriberSelectionType.FormattingEnabled = true;
            comboSubscriberSelectionType.Items.AddRange(new object[] {
            "All Users",
            "Users in this class of service",
            "Users in this extension range",
            "Users in this CSV file",
            "Users with this string in their display name",
            "Users in this public distribution list"});
            comboSubscriberSelectionType.Location = new Point(12, 63);
            comboSubscriberSelectionType.Name = "comboSubscriberSelectionType";
            comboSubscriberSelectionType.Size = new Size(221, 21);
            comboSubscriberSelectionType.TabIndex = 1;
            comboSubscriberSelectionType.SelectedIndexChanged += comboSubscriberSelectionType_SelectedIndexChanged;
            // 
            // textObjectID
            // 
            textObjectID.Location = new Point(182, 58);
            textObjectID.Name = "textObjectID";
            textObjectID.Size = new Size(101, 20);
            textObjectID.TabIndex = 2;
            textObjectID.Visible = false;
            // 
            // openCSVFile
            // 
            openCSVFile.FileName = "openFileDialog1";
            // 
            // ConnectionRecordsDataGrid
            // 
            ConnectionRecordsDataGrid.AllowUserToAddRows = false;
            ConnectionRecordsDataGrid.AllowUserToDeleteRows = false;
            ConnectionRecordsDataGrid.AllowUserToResizeColumns = false;
            ConnectionRecordsDataGrid.AllowUserToResizeRows = false;
            ConnectionRecordsDataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            ConnectionRecordsDataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ConnectionRecordsDataGrid.Location = new Point(12, 90);
            ConnectionRecordsDataGrid.MultiSelect = false;
            ConnectionRecordsDataGrid.Name = "ConnectionRecordsDataGrid";
            ConnectionRecordsDataGrid.ReadOnly = true;
            ConnectionRecordsDataGrid.RowHeadersVisible = false;
            ConnectionRecordsDataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ConnectionRecordsDataGrid.ShowEditingIcon = false;
            ConnectionRecordsDataGrid.Size = new Size(719, 287);
            ConnectionRecordsDataGrid.StandardTab = true;
            ConnectionRecordsDataGrid.TabIndex = 8;
            ConnectionRecordsDataGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ConnectionRecordsDataGrid_CellClick);
            ConnectionRecordsDataGrid.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ConnectionRecordsDataGrid_CellDoubleClick);
            // 
            // lblRowsInGrid
            // 
            lblRowsInGrid.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            lblRowsInGrid.AutoSize = true;
            lblRowsInGrid.Location = new Point(12, 380);
            lblRowsInGrid.Name = "lblRowsInGrid";
            lblRowsInGrid.Size = new Size(77, 13);
            lblRowsInGrid.TabIndex = 54;
            lblRowsInGrid.Text = "Rows in grid: 0";
            // 
            // Page4_SelectUsers
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(735, 451);
            Controls.Add(lblRowsInGrid);
            Controls.Add(ConnectionRecordsDataGrid);
            Controls.Add(textObjectID);
            Controls.Add(labelExtRangeTo);
            Controls.Add(textExtHigh);
            Controls.Add(textExtLow);
            Controls.Add(checkSelectAll);
            Controls.Add(buttonSelect);
            Controls.Add(textGeneric);
            Controls.Add(buttonAddUsersToGrid);
            Controls.Add(comboSubscriberSelectionType);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "Page4_SelectUsers";
            StartPosition = FormStartPosition.CenterScreen;
            Activated += Page4_SelectUsers_Activated;
            Load += Page4_SelectUsers_Load;
            Controls.SetChildIndex(comboSubscriberSelectionType, 0);
            Controls.SetChildIndex(buttonAddUsersToGrid, 0);
            Controls.SetChildIndex(textGeneric, 0);
            Controls.SetChildIndex(buttonSelect, 0);
            Controls.SetChildIndex(checkSelectAll, 0);
            Controls.SetChildIndex(textExtLow, 0);
            Controls.SetChildIndex(textExtHigh, 0);
            Controls.SetChildIndex(labelExtRangeTo, 0);
            Controls.SetChildIndex(textObjectID, 0);
            Controls.SetChildIndex(ConnectionRecordsDataGrid, 0);
            Controls.SetChildIndex(lblRowsInGrid, 0);
            ((ISupportInitialize)ConnectionRecordsDataGrid).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
    }
}
