// Stand-in for the maker's logging library (Calranex.Utility): only the members the program calls.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Calranex.Utility
{
    /// <summary>
    /// Writes the program's log file, beside the program, one time-stamped line a call.
    /// </summary>
    public static class Logger
    {
        private static readonly string LogFileName =
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "BulkUserDelete.log");

        /// <summary>
        /// Logs the text; when pShowMessageBox is true the text is also shown to the user. The
        /// other flags are taken for the callers' sake and change nothing in this stand-in.
        /// </summary>
        public static void Log(string pText, bool pWriteToFile = true, bool pWriteToConsole = true,
            bool pSkipTimeStamp = false, bool pDebugOnly = false, bool pShowMessageBox = false)
        {
            File.AppendAllText(LogFileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + pText + Environment.NewLine);
            if (pShowMessageBox)
            {
                MessageBox.Show(pText);
            }
        }
    }

    /// <summary>
    /// A log of its own in a folder, written as CSV rows.
    /// </summary>
    public class LoggingEx : IDisposable
    {
        private readonly string _folder;
        private StreamWriter _writer;

        public string CurrentLogFileName { get; private set; }

        public LoggingEx(string pFolder)
        {
            _folder = pFolder;
        }

        /// <summary>
        /// Opens a new file named from the prefix, the server name and the time stamp that
        /// pAddTimeStamp asks for (its one caller passes true).
        /// </summary>
        public void StartLogging(string pPrefix, string pServerName, string pExtension, bool pAddTimeStamp)
        {
            CurrentLogFileName = Path.Combine(_folder,
                pPrefix + "_" + pServerName + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + "." + pExtension);
            _writer = new StreamWriter(CurrentLogFileName);
        }

        public void LogAsCsv(string pLine)
        {
            _writer.WriteLine(pLine);
        }

        /// <summary>
        /// Writes the fields and then the reason as one CSV row, quoting a field that needs it.
        /// </summary>
        public void LogAsCsv(string[] pFields, string pReason)
        {
            LogAsCsv(string.Join(",", pFields.Concat(new[] { pReason }).Select(f =>
                f.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0 ? f : "\"" + f.Replace("\"", "\"\"") + "\"")));
        }

        public void StopLogging()
        {
            _writer?.Dispose();
            _writer = null;
        }

        public void Dispose()
        {
            StopLogging();
        }
    }
}
