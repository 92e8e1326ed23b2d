/*
 * Registers the program as the Windows service VBoxTrinketService, running as LocalSystem with
 * delayed automatic start, and starts it as soon as installation ends. The constructor adds a
 * service installer and a process installer to Installers, and the install framework runs both.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace PrineTia.Classes.Installer_Class
{
    [RunInstaller(true)]
    public class TestInstaller : Installer
    {
        /// <summary>
        /// Matches the ServiceName that VBoxService sets for itself, and is also used to find the
        /// service in OnAfterInstall.
        /// </summary>
        private string MyServiceName = "VBoxTrinketService";
        private IContainer components = null;

        public TestInstaller()
        {
            InitializeComponent();
            ServiceInstaller myServiceInstaller = new ServiceInstaller();
            myServiceInstaller.ServiceName = MyServiceName;
            myServiceInstaller.DisplayName = MyServiceName;
            myServiceInstaller.Description = "Service Gracefully Controls VM's from VirtualBox Manager with VBoxManage.exe";
            // With an Automatic start type, the service starts at boot but after the other
            // automatic services.
            myServiceInstaller.DelayedAutoStart = true;
            myServiceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.Add(myServiceInstaller);

            ServiceProcessInstaller myServiceProcessInstaller =
                new ServiceProcessInstaller();
            // Service runs under Local System
            myServiceProcessInstaller.Account = ServiceAccount.LocalSystem;
            // Cleared because LocalSystem needs no credentials.
            myServiceProcessInstaller.Password = null;
            myServiceProcessInstaller.Username = null;

            Installers.Add(myServiceProcessInstaller);
        }

        protected override void OnAfterInstall(System.Collections.IDictionary savedState)
        {
            base.OnAfterInstall(savedState);
            ServiceController sc = new ServiceController(MyServiceName);
            // Start only requests the start and does not wait for the service to reach Running.
            sc.Start();
            sc.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
