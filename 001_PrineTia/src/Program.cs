using System.ServiceProcess;

namespace PrineTia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main()
        {
            // Runs under the service control manager only; this process is not meant to be started
            // by hand.
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[] 
			{ 
				new VBoxService() 
			};
            ServiceBase.Run(ServicesToRun);
        }
    }
}
