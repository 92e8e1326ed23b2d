using System;
using System.Windows.Forms;

namespace SH_VBoxServiceTrayApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            if (ApplicationRunningHelper.AlreadyRunning())
                return;
            Application.Run(new TrayClass());
        }
    }
}
