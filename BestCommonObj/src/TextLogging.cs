using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

namespace BestCommonObj
{
    /// <summary>
    /// Writes time-stamped messages to a text log file in the application folder.
    /// </summary>
    public class TextLogging {
        System.IO.StreamWriter strmWrter = null;
        string strLogFile = ("SyncLog.Txt");
        bool m_bLogEnabled = false;

        /// <summary>
        /// Constructor. Does required initialization.
        /// </summary>
		public TextLogging(string strFileName) {
			try {
				string strPath = Application.StartupPath;
				strLogFile = strPath + "\\" + strFileName;

				// Both branches leave the writer positioned at the end, so earlier entries are
				// kept and new ones are appended.
				if (File.Exists(strLogFile)) strmWrter = File.AppendText(strLogFile);
				else strmWrter = File.CreateText(strLogFile);
			} catch (Exception ex) {
				Debug.WriteLine("Exception caught in constructor of IQIPTextLog. Reason=" + ex.Message);
				// A failed open leaves the writer null, which makes every later LogMessage a
				// silent no-op.
				strmWrter = null;
			}
		}

        /// <summary>
        /// Destructor. Closed the file pointer in clean manner.
        /// </summary>
        ~TextLogging() {
            // Finalizers run in no fixed order, so the writer may already have been finalized
            // here; Close() is the reliable way to release the file.
            if (null != strmWrter) strmWrter.Close();
        }

        /// <summary>
        /// Writes a message on to the log file.
        /// </summary>
        /// <param name="strMsg">Message to be written.</param>
        public void LogMessage(string strMsg) {
            // Logging starts disabled, so nothing is written until SetLogStatus(true) is called.
            if (null != strmWrter && m_bLogEnabled) {
                System.DateTime t = System.DateTime.Now;
                strmWrter.WriteLine(t.ToString("MM/dd/yyyy hh:mm:ss tt") + " " + strMsg);
                strmWrter.Flush();
            }
        }

		public void SetLogStatus(bool bEnabled) {
			m_bLogEnabled = bEnabled;
		}
        public void Close() {
			if (null != strmWrter) {
				strmWrter.Close();
				// Clearing the field makes a second Close, or the finalizer, skip the
				// already-closed writer.
				strmWrter = null;
			}
        }
    }
}
