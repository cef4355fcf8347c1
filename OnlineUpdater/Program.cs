/*
 * Enables visual styles and GDI text rendering before any window exists, then runs an UpdateForm
 * as the main window until it closes.
 */
using System;
using System.Windows.Forms;

namespace OnlineUpdater
{
    static class Program
    {
        /// <summary>
        /// Starts the updater window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new UpdateForm());
        }
    }
}
