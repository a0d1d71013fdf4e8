/*
 * Shows a modal pick list of one kind of directory object from the current server and hands the
 * chosen object's id and display name to the caller. Load maps the type given to the constructor
 * to a title and a view, and binds that view's rows to the list. OK, Enter or a double click
 * copies the selection into the two properties and closes the dialog with OK, while Cancel leaves
 * both empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Calranex.Utility;
using Calranex.Unity.Connection;

namespace BulkUserDelete
{
    /// <summary>
    /// A dialog that lists the objects of one type on the current server by display name. OK, or
    /// a double click, hands back the chosen one in TargetObjectId and TargetDisplayName.
    /// </summary>
    public class FrmSelectObjectFromConnection : Form
    {
        private readonly SearchObjectType _objectType;
        internal ListBox listObjects;
        internal Button buttonOK;
        internal Button buttonCancel;

        public string TargetObjectId { get; private set; } = string.Empty;
        public string TargetDisplayName { get; private set; } = string.Empty;

        public FrmSelectObjectFromConnection(SearchObjectType pObjectType)
        {
            _objectType = pObjectType;
            InitializeComponent();
        }

        private void FrmSelectObjectFromConnection_Load(object sender, EventArgs e)
        {
            string strView;
            // Switch, and any other value, falls through to the phone-system view.
            switch (_objectType)
            {
                case SearchObjectType.Cos:
                    Text = "Select a class of service";
                    strView = "vw_cos";
                    break;
                case SearchObjectType.DistributionList:
                    Text = "Select a public distribution list";
                    strView = "vw_distributionlist";
                    break;
                default:
                    Text = "Select a phone system";
                    strView = "vw_mediaswitch";
                    break;
            }
            DataTable dtObjects;
            DbFetchResult oDbResult = GlobalItems.CurrentConnectionServer.DatabaseFunctions.FillDataTableBlocking(
                "SELECT ObjectId, DisplayName FROM " + strView + " ORDER BY DisplayName", out dtObjects);
            // On failure the error is logged and shown, and the list still binds to the empty
            // table returned, so the dialog opens empty.
            if (!oDbResult.Successful)
            {
                Logger.Log("(error) fetching objects from " + strView + " in FrmSelectObjectFromConnection:" +
                           oDbResult.ErrorDetails, true, true, false, false, true);
            }
            // Lower case, as PostgreSQL returns the unquoted column names.
            listObjects.DisplayMember = "displayname";
            listObjects.ValueMember = "objectid";
            listObjects.DataSource = dtObjects;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With nothing selected, as in an empty list, OK leaves the dialog open.
            if (listObjects.SelectedValue == null)
            {
                return;
            }
            TargetObjectId = listObjects.SelectedValue.ToString();
            TargetDisplayName = listObjects.Text;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            listObjects = new ListBox();
            buttonOK = new Button();
            buttonCancel = new Button();
            SuspendLayout();
            // 
            // listObjects
            // 
            listObjects.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            listObjects.Location = new Point(12, 12);
            listObjects.Name = "listObjects";
            listObjects.Size = new Size(360, 199);
            listObjects.TabIndex = 0;
            listObjects.DoubleClick += buttonOK_Click;
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(191, 219);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(85, 30);
            buttonOK.TabIndex = 1;
            buttonOK.Text = "&OK";
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(287, 219);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(85, 30);
            buttonCancel.TabIndex = 2;
            buttonCancel.Text = "&Cancel";
            // 
            // FrmSelectObjectFromConnection
            // 
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(384, 261);
            Controls.Add(listObjects);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            Name = "FrmSelectObjectFromConnection";
            StartPosition = FormStartPosition.CenterParent;
            Load += FrmSelectObjectFromConnection_Load;
            ResumeLayout(false);
        }
    }
}
