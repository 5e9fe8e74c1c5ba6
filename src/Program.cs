using System;
using System.Windows.Forms;

namespace SCCMHealthCheck
{
    static class Program
    {
        /// <summary>
        /// Runs the main window. Main is void, so the Environment.ExitCode that FMain sets on
        /// closing is the process's exit code.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new FMain());
        }
    }
}
