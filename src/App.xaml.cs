using System.Windows;
using PriraVex_Application.Helpers;

namespace PriraVex_Application
{
    public partial class App : Application
    {
        /// <summary>
        /// A second copy brings the running one forward and closes; otherwise logging is
        /// configured from App.config and the main window is shown.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (SingleInstance.AlreadyRunning())
            {
                Shutdown();
                return;
            }
            log4net.Config.XmlConfigurator.Configure();
            new PriraVex.MainWindow().Show();
        }
    }
}
