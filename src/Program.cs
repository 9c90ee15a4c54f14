/*
 * Starts the Windows Forms message loop with visual styles on and MainForm as the main window.
 */
using System;
using System.Windows.Forms;

namespace UpperMonitor
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());

        }
    }
}
