/*
 * The start-up splash: Program.Main shows it, the main window's constructor closes it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ADUX1020_Tool
{
    public class SplashScreenClass : Form
    {
        private static SplashScreenClass m_splash;

        private SplashScreenClass()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 80);
            BackColor = Color.White;
            Controls.Add(new Label
            {
                Text = "ADUX1020 Evaluation Tool\nLoading...",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter
            });
        }

        /// <summary>
        /// Shows the splash on the calling (UI) thread while the main window is being built.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (m_splash != null)
                return;
            m_splash = new SplashScreenClass();
            m_splash.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Closes the splash; does nothing when none is shown.
        /// </summary>
        public static void CloseForm()
        {
            SplashScreenClass splash = m_splash;
            m_splash = null;
            if (splash == null || splash.IsDisposed)
                return;
            if (splash.InvokeRequired)
                splash.BeginInvoke((MethodInvoker)splash.Close);
            else
                splash.Close();
        }
    }
}
