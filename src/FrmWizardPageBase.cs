using System;
using System.Drawing;
using System.Windows.Forms;

namespace BulkUserDelete
{
    /// <summary>
    /// The form every wizard page derives from: a title at the top, and Previous and Next at the
    /// bottom right, which hide this page and show formPrev or formNext.
    /// </summary>
    public class FrmWizardPageBase : Form
    {
        internal Label labelTitle;
        internal Button buttonPrevious;
        internal Button buttonNext;
        protected Form formPrev;
        protected Form formNext;

        public FrmWizardPageBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Makes a page's shared instance. Closing it ends the wizard, and once it is disposed
        /// pClear clears the shared reference (Mono's Application.Exit disposes the open forms
        /// without raising FormClosed).
        /// </summary>
        protected static T CreateDefault<T>(Action pClear) where T : FrmWizardPageBase, new()
        {
            var page = new T();
            page.Disposed += (sender, e) => pClear();
            page.FormClosed += (sender, e) => GlobalItems.FinalExit(false);
            return page;
        }

        /// <summary>
        /// A page overrides this to check that its data is complete before Next moves on.
        /// </summary>
        public virtual bool bOKToProceed()
        {
            return true;
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            if (bOKToProceed())
            {
                Hide();
                formNext.Show();
            }
        }

        private void buttonPrevious_Click(object sender, EventArgs e)
        {
            Hide();
            formPrev.Show();
        }

        private void InitializeComponent()
        {
            labelTitle = new Label();
            buttonPrevious = new Button();
            buttonNext = new Button();
            SuspendLayout();
            // 
            // labelTitle
            // 
            labelTitle.AutoSize = true;
            labelTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            labelTitle.Location = new Point(12, 15);
            labelTitle.Name = "labelTitle";
            // 
            // buttonPrevious
            // 
            buttonPrevious.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonPrevious.Location = new Point(527, 409);
            buttonPrevious.Name = "buttonPrevious";
            buttonPrevious.Size = new Size(100, 30);
            buttonPrevious.TabIndex = 100;
            buttonPrevious.Text = "< &Previous";
            buttonPrevious.Click += buttonPrevious_Click;
            // 
            // buttonNext
            // 
            buttonNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonNext.Location = new Point(633, 409);
            buttonNext.Name = "buttonNext";
            buttonNext.Size = new Size(100, 30);
            buttonNext.TabIndex = 101;
            buttonNext.Text = "&Next >";
            buttonNext.Click += buttonNext_Click;
            // 
            // FrmWizardPageBase
            // 
            ClientSize = new Size(745, 451);
            Controls.Add(labelTitle);
            Controls.Add(buttonPrevious);
            Controls.Add(buttonNext);
            Name = "FrmWizardPageBase";
            Text = "Bulk User Delete";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
