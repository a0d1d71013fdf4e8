namespace BulkUserDelete
{
    /// <summary>
    /// The reset-options page, which comes before the select-users page. Its options are not
    /// part of this program yet: Next leads to the select-users page.
    /// </summary>
    public class Page2b_SelectResetOptions : FrmWizardPageBase
    {
        private static Page2b_SelectResetOptions _defaultInstance;

        public static Page2b_SelectResetOptions Default =>
            _defaultInstance ?? (_defaultInstance = CreateDefault<Page2b_SelectResetOptions>(() => _defaultInstance = null));

        public Page2b_SelectResetOptions()
        {
            labelTitle.Text = "Select Reset Options";
            buttonPrevious.Enabled = false;
            Load += (sender, e) => formNext = Page4_SelectUsers.Default;
        }
    }
}
