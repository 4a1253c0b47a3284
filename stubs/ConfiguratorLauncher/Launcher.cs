/* Stand-in for the Windows desktop's part in starting WindSFTP.exe by hand. Under Mono,
 * Environment.UserInteractive is always false, so Program.Main always takes the service branch
 * and never opens the settings window. This launcher does what Main's interactive branch does. */
using System;
using System.Windows.Forms;
using WindSFTP;

static class Launcher
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new Configurator());
    }
}
