namespace BulkUserDelete
{
    /// <summary>
    /// The wizard's first page. Of it, the later pages read only the partition the wizard works
    /// in, which the start sets.
    /// </summary>
    public class Page1_MainForm : FrmWizardPageBase
    {
        private static Page1_MainForm _defaultInstance;

        public static Page1_MainForm Default =>
            _defaultInstance ?? (_defaultInstance = CreateDefault<Page1_MainForm>(() => _defaultInstance = null));

        public string StrPartitionObjectId { get; set; }
    }
}
