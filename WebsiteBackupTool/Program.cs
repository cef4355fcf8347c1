/*
 * Runs the backup tool as a single instance: a second start hands its arguments to the running
 * instance and exits. The first instance loads ProgramData, applies its saved UI language, runs
 * MainForm with that data, and saves the data once the message loop ends. Unhandled UI-thread
 * exceptions open an error report tagged with the licence number. Paths from the command line or
 * from later starts are imported as profiles into MainForm.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using FennoLix.Error;
using FennoLix.SingleInstance;
using FennoLix.WebsiteBackupTool;

namespace WebsiteBackupTool
{
    static class Program
    {
        /// <summary>
        /// Starts the program. A .bxml path on the command line is imported; when another instance
        /// already runs, the path is handed to it and this instance ends.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            using (SingleInstanceChecker oChecker = new SingleInstanceChecker("WebsiteBackupTool"))
            {
                if (oChecker.IsAnotherInstanceRunning)
                {
                    // This instance returns without loading or saving ProgramData.
                    oChecker.SendArguments(args);
                    return;
                }

                ProgramData oData = ProgramData.LoadProgramData();
                // The culture is set before MainForm is built, so texts it reads from resources
                // during construction use this language.
                if (!string.IsNullOrEmpty(oData.Language))
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(oData.Language);

                MainForm oForm = new MainForm();
                oForm.Data = oData;

                Application.ThreadException += delegate (object sender, ThreadExceptionEventArgs e)
                {
                    new ErrorReporting(e.Exception, oData.LicenceData.LicenceNumber).ShowErrorReportDialog();
                };
                oChecker.InstanceOpened += delegate (SingleInstanceChecker oSrc, InstanceOpenedEventArgs oArgs)
                {
                    // BeginInvoke runs the imports on the form's UI thread and does not wait for
                    // them.
                    oForm.BeginInvoke(new MethodInvoker(delegate
                    {
                        foreach (string strFile in oArgs.Arguments)
                            oForm.ImportProfile(strFile);
                    }));
                };
                if (args.Length > 0)
                    oForm.Shown += delegate { oForm.ImportProfile(args[0]); };

                Application.Run(oForm);

                // The data is saved only after Application.Run returns, that is, once MainForm has
                // closed.
                ProgramData.StoreProgramData(oData);
            }
        }
    }
}
