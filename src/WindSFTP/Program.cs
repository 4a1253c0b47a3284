/*
 * Chooses how the executable runs: started by a user it opens the Configurator window, and started
 * by the service control manager it runs sftp_service as a Windows service.
 */
using System;
using System.Windows.Forms;
using System.ServiceProcess;

namespace WindSFTP
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // UserInteractive is false when the process runs as a service, which selects the
            // service branch.
            if (Environment.UserInteractive) {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Configurator());
            } else {
                ServiceBase[] ServicesToRun;
                ServicesToRun = new ServiceBase[]{ new sftp_service()  };
                ServiceBase.Run(ServicesToRun);
            }
        }
    }
}
