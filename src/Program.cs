/*
 * Starts the Windows Forms application: sets visual styles and text rendering, configures log4net
 * from the application configuration, sends unhandled UI-thread exceptions to Commo.Err and runs
 * MainForm until it closes.
 */
using System;
using System.Windows.Forms;

namespace MelviRia
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            log4net.Config.XmlConfigurator.Configure();
            // Mono: nieobsłużony wyjątek pętli komunikatów kończy program (Application.Exit), Windows go pokazuje i działa dalej
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Application_ThreadException);
            Application.Run(new MainForm());
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Commo.Err(e.Exception.Message);
        }
    }
}
