/*
 * Start of the tool: visual styles, en-US for every thread, the splash, then the main window.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace ADUX1020_Tool
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("en-US");
            SplashScreenClass.ShowSplashScreen();
            var f = new MainWindows_AllOS();
            if (f.Initialized)
                Application.Run(f);
            f.CleanUp();
        }
    }
}
