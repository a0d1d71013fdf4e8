using System.Drawing;
using System.Windows.Forms;

namespace BulkUserDelete
{
    /// <summary>
    /// The page that runs the reset on the users ticked on the select-users page. GO stays off
    /// until that page turns it on; the reset run is not part of this program yet.
    /// </summary>
    public class Page5_Execute : FrmWizardPageBase
    {
        private static Page5_Execute _defaultInstance;
        internal Button buttonGO;

        public static Page5_Execute Default =>
            _defaultInstance ?? (_defaultInstance = CreateDefault<Page5_Execute>(() => _defaultInstance = null));

        public Page5_Execute()
        {
            buttonGO = new Button
            {
                Anchor = AnchorStyles.Bottom | AnchorStyles.Left,
                Enabled = false,
                Location = new Point(12, 409),
                Name = "buttonGO",
                Size = new Size(100, 30),
                Text = "&GO"
            };
            Controls.Add(buttonGO);
            labelTitle.Text = "Reset Users";
            buttonNext.Enabled = false;
            Load += (sender, e) => formPrev = Page4_SelectUsers.Default;
        }
    }
}
