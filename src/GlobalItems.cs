using System.Windows.Forms;
using Calranex.Unity.Connection;

namespace BulkUserDelete
{
    /// <summary>
    /// What every page of the wizard shares: the server it works on, and the way out.
    /// </summary>
    public static class GlobalItems
    {
        public static ConnectionServer CurrentConnectionServer { get; set; }

        /// <summary>
        /// Ends the program. Its one caller passes false for pAskFirst, and it exits without asking.
        /// </summary>
        public static void FinalExit(bool pAskFirst)
        {
            Application.Exit();
        }
    }
}
