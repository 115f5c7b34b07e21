/*
 * The tool-update check. The latest version is read, in the background, from the update feed that
 * app setting UPDATE-URL names (a URL; a relative path is looked up from the exe folder upwards),
 * and compared with the program's own version. An update is always reported; "up to date" and a
 * failed check only for a check the user asked for.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Telritix.Generic;

namespace ADUX1020_Tool
{
    public class AutoUpdate
    {
        private static readonly AutoUpdate m_instance = new AutoUpdate();
        private readonly BackgroundWorker m_bw = new BackgroundWorker { WorkerSupportsCancellation = true };
        private readonly Version m_appVersion = new Version(typeof(AutoUpdate).Assembly.GetName().Version.ToString(3));

        public bool checkforupdateclicked;
        public string AppVerMajor;
        public string AppVerBeta = "0";
        public string AppVerPreview = "0";
        // The update feed (from setting UPDATE-URL) and the text of the last finished check.
        public string UpdateUrl = ConfigurationManager.AppSettings["UPDATE-URL"];
        public string UpdateStatus;

        private AutoUpdate()
        {
            AppVerMajor = m_appVersion.ToString();
            m_bw.DoWork += bw_DoWork;
            m_bw.RunWorkerCompleted += bw_RunWorkerCompleted;
        }

        public static AutoUpdate Instance
        {
            get { return m_instance; }
        }

        /// <summary>
        /// Starts the check in the background. automatic = true (at start) stays silent unless an update exists.
        /// </summary>
        public void checkForUpdate(bool automatic)
        {
            if (m_bw.IsBusy)
                return;
            UpdateStatus = null;
            m_bw.RunWorkerAsync(automatic);
        }

        public void AbortBW()
        {
            if (m_bw.IsBusy)
                m_bw.CancelAsync();
        }

        private void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            bool automatic = (bool)e.Argument;
            bool report = !automatic;
            string message;
            try
            {
                string feed;
                using (var wc = new WebClient())
                    feed = wc.DownloadString(ResolveUrl(UpdateUrl));
                // The feed's first line that is neither blank nor a '#' comment is the latest version.
                string latestText = "";
                foreach (string line in feed.Split('\n'))
                    if (line.Trim().Length > 0 && !line.Trim().StartsWith("#"))
                    {
                        latestText = line.Trim();
                        break;
                    }
                Version latest = new Version(latestText);
                if (latest > m_appVersion)
                {
                    message = string.Format("A new version of the tool is available.\nInstalled version: {0}\nLatest version: {1}", AppVerMajor, latest);
                    report = true;
                }
                else
                    message = string.Format("The tool is up to date (version {0}).", AppVerMajor);
            }
            catch (Exception ex)
            {
                message = "Unable to check for tool updates.\n" + ex.Message;
                ExceptionPrint.PrintException("AutoUpdate", "checkForUpdate", ex.Message);
            }
            e.Result = new object[] { message, report };
            if (m_bw.CancellationPending)
                e.Cancel = true;
        }

        private void bw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (checkforupdateclicked)
            {
                checkforupdateclicked = false;
                Cursor.Current = Cursors.Default;
            }
            if (e.Cancelled || e.Error != null)
                return;
            object[] result = (object[])e.Result;
            UpdateStatus = (string)result[0];
            if ((bool)result[1])
                MessageBox.Show(UpdateStatus, "Tool Update");
        }

        private static string ResolveUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
                throw new ConfigurationErrorsException("No UPDATE-URL setting");
            Uri uri;
            if (Uri.TryCreate(url, UriKind.Absolute, out uri))
                return url;
            return new Uri(ResolvePath(url)).AbsoluteUri;
        }

        /// <summary>
        /// A relative path of a setting: the first match from the exe folder upwards, else beside the exe.
        /// </summary>
        internal static string ResolvePath(string path)
        {
            if (Path.IsPathRooted(path))
                return path;
            for (DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string full = Path.Combine(dir.FullName, path);
                if (File.Exists(full))
                    return full;
            }
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path);
        }
    }
}
