/*
 * Error reporting: every message goes to the console; a user-facing failure also shows a message box.
 */
using System;
using System.Windows.Forms;

namespace Telritix.Generic
{
    /// <summary>
    /// Writes each report as one console line of the form "kind in class.method: message" and, only
    /// when asked, also shows the bare message in a message box titled with the kind. The two
    /// public methods differ only in that kind word.
    /// </summary>
    public static class ExceptionPrint
    {
        public static void PrintError(string className, string methodName, string message, bool showMessageBox = false)
        {
            Report("Error", className, methodName, message, showMessageBox);
        }

        public static void PrintException(string className, string methodName, string message, bool showMessageBox = false)
        {
            Report("Exception", className, methodName, message, showMessageBox);
        }

        private static void Report(string kind, string className, string methodName, string message, bool showMessageBox)
        {
            Console.WriteLine("{0} in {1}.{2}: {3}", kind, className, methodName, message);
            // The box is modal, so a caller passing true waits until the user dismisses it.
            if (showMessageBox)
                MessageBox.Show(message, kind);
        }
    }
}
