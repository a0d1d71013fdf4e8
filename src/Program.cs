using System;
using System.Configuration;
using System.Windows.Forms;
using Calranex.Unity.Connection;

namespace BulkUserDelete
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Connect();
            Application.Run(Page4_SelectUsers.Default);
        }

        /// <summary>
        /// Logs in to the server that the program's config file names, and sets the partition the
        /// wizard works in.
        /// </summary>
        internal static void Connect()
        {
            KeyValueConfigurationCollection settings =
                ConfigurationManager.OpenExeConfiguration(typeof(Program).Assembly.Location).AppSettings.Settings;
            GlobalItems.CurrentConnectionServer = new ConnectionServer(settings["ServerName"].Value,
                settings["Login"].Value, settings["Password"].Value);
            Page1_MainForm.Default.StrPartitionObjectId = settings["PartitionObjectId"].Value;
        }
    }
}
