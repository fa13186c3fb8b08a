/*
 * Picks either the interactive window or a one-shot console run from the command-line arguments,
 * and returns the console run's outcome as the process exit code.
 */
using System;
using System.Windows.Forms;

namespace DfsReverse
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
[STAThread]
        static int Main(string [] args )
        {
            int programReturn = 0;
            // With no arguments the Windows Forms UI runs until the form closes; exactly one
            // argument is taken as a PFS file path; any other count falls through and returns 0
            // without doing anything.
            if (args == null || args.Length == 0)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form1());
                programReturn= 0;
            }
            else if (args.Length == 1)
            {
                try
                {
                    string pfsfilePath = args[0];
                    Console.WriteLine("Processing...");
                    PfsUtil pfsUtil = new PfsUtil();
                    Console.WriteLine("Reading PFS file ... "+ pfsfilePath);
                    DataClass dataClass = pfsUtil.ReadPFS(pfsfilePath);
                    Console.WriteLine("Reading PFS file ... success. Processing dfs files...");
                    DfsReverseUtilities util = new DfsReverseUtilities();
                    util.ProcessBackTrack(dataClass, args);
                    Console.WriteLine("Process completed.");
                    programReturn = 0;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Process error: "+ex.Message);
                    // Any failure while reading the PFS file or processing gives exit code 1, and
                    // only the exception message is printed.
                    programReturn = 1;
                }
            }
            return programReturn;
        }

    }
}
