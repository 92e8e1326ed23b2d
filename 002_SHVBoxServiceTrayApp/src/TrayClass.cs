using System;
using System.Linq;
using System.Windows.Forms;
using System.ServiceProcess;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Timers;
using PrineTia.Classes;
using SH_VBoxServiceTrayApp.WForms;

namespace SH_VBoxServiceTrayApp
{
    class TrayClass : ApplicationContext
    {
        private string MyServiceName = "VBoxTrinketService";
        private ServiceController serviceref = null;
        private NotifyIcon notifyIcon = null;
        private MenuItem itemStartService = null;
        private MenuItem itemStopService = null;
        private MenuItem itemShowConfigWindow = null;
        private MenuItem itemExit = null;
        private FormConfigOptions configWindow = null;

        public TrayClass()
        {

            // *******************************************************************************************
            // *******************       READ CONFIG FILE SECTIONS OF APPLICATION        *****************
            // *******************************************************************************************

            //// READ CONFIG FILE


            ConfigIO.readConfig();

            

            //////////////// END READ CONFIG /////////////////


            /// Check if Service is Available

                if (IsServiceInstalled(MyServiceName))
                {
                    serviceref = getService(MyServiceName);
                }
                else
                {
                    serviceref = null;
                    System.Windows.Forms.MessageBox.Show(@"VBoxTrinketService was not properly installed!
VBoxTrinket can't start....", "Error Initiating VBoxTrinket!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                    // Disposing and returning leaves no notify icon or menu, and serviceref stays
                    // null, so nothing below may run once the service is missing; Application.Exit
                    // makes Application.Run return at once, so the program ends.
                    this.Dispose();
                    Application.Exit();
                    return;
                }





            
            /// INITIALIZE THE CONFIG WINDOW
                configWindow = new FormConfigOptions();
                configWindow.Hide();


            ////// Configure Tray Icon /////////////


            itemStartService = new MenuItem(

                "Start VBoxTrinketService", new EventHandler(StartVBoxService));

            itemStopService = new MenuItem(

                "Stop VBoxTrinketService", new EventHandler(StopVBoxService));


            itemShowConfigWindow = new MenuItem(

                "Configuration...", new EventHandler(ShowConfig));

            // The default item is shown in bold and matches what a double-click on the icon does.
            itemShowConfigWindow.DefaultItem = true;


            itemExit = new MenuItem("Exit", new EventHandler(Exit));


            notifyIcon = new NotifyIcon();
            notifyIcon.Icon = Properties.Resources.vboxtrinketicon_hd;
            notifyIcon.MouseDoubleClick+=new MouseEventHandler(notifyIcon_MouseDoubleClick);

            notifyIcon.ContextMenu = new ContextMenu(new MenuItem[] 

                {

                        itemStartService,

                        itemStopService,

                        new MenuItem("-"),

                        itemShowConfigWindow, 

                        new MenuItem("-"), 

                        itemExit

                });



            /// Check status of service to set menu state ///


               if (serviceref.Status == ServiceControllerStatus.Running)
               {
                   // Running marks the Start entry as checked and Stopped marks the Stop entry;
                   // any pending or paused state leaves both unchecked.
                   itemStartService.Checked = true;
               }
               else if (serviceref.Status == ServiceControllerStatus.Stopped)
               {
                   itemStopService.Checked = true;
               }


            notifyIcon.Visible = true;


            notifyIcon.Text = "VBoxTrinketService Controller";
            notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
            notifyIcon.BalloonTipTitle = "VBoxTrinket Tray-Controller At Your Service!";
            notifyIcon.BalloonTipText = "Now you can manage all your VirtualBox's Virtual Machines from here!";
            notifyIcon.ShowBalloonTip(10000);

        }


        private void ShowConfig(object sender, EventArgs e)
        {
            // Reload Configuration From Disk
            configWindow.loadConfigData();

            if (!configWindow.Visible)
            {
                // ShowDialog is modal, so the tray menu waits here until the window closes; the
                // Activate branch only applies if the window is already visible.
                configWindow.ShowDialog();
            }
            else
            {
                configWindow.Activate();
            }
        }

        private void StartVBoxService(object sender, EventArgs e)
        {
            // The controller keeps the status it last read; Refresh reads it again, so a start or
            // stop from outside the tray is seen.
            serviceref.Refresh();
            // Start is only called on a stopped service, so a click while it runs, starts, pauses
            // or stops does nothing.
            if (serviceref.Status == ServiceControllerStatus.Stopped)
            {
                serviceref.Start();
                // The menu handler blocks the UI thread until the service reports Running, for at
                // most the 30 seconds that Windows gives a service to start; if it does not run by
                // then (it failed and stopped again), the checks stay as they are.
                try
                {
                    serviceref.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                }
                catch (System.ServiceProcess.TimeoutException)
                {
                    return;
                }
                itemStartService.Checked = true;
                itemStopService.Checked = false;
            }
        }

        private void StopVBoxService(object sender, EventArgs e)
        {
            serviceref.Refresh();
            // Stop is skipped while the service is stopping, stopped or still starting, so it is
            // only sent from a settled running or paused state.
            if (serviceref.Status != ServiceControllerStatus.Stopped && serviceref.Status != ServiceControllerStatus.StopPending && serviceref.Status != ServiceControllerStatus.StartPending && serviceref.Status != ServiceControllerStatus.ContinuePending)
            {
                serviceref.Stop();
                // This blocks the UI thread with no timeout until the service reports Stopped; the
                // check marks are only swapped after that.
                serviceref.WaitForStatus(ServiceControllerStatus.Stopped);
                itemStartService.Checked = false;
                itemStopService.Checked = true;
            }
        }

        private void Exit(object sender, EventArgs e)
        {
            // Hiding the icon before exiting keeps a stale icon from staying in the notification
            // area.
            notifyIcon.Visible = false;

            Application.Exit();
        }




        void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Double-clicking with the left button goes through the same handler as the
                // default "Configuration..." entry, which also reloads the config data.
                itemShowConfigWindow.PerformClick();
            }
        }

        private bool IsServiceInstalled(string serviceName)
        {
            // get list of Windows services
            ServiceController[] services = ServiceController.GetServices();

            // try to find service name
            foreach (ServiceController service in services)
            {
                // Service names are compared with ordinal, case-sensitive equality.
                if (service.ServiceName == serviceName)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the matching controller from a fresh GetServices list, or null when no service
        /// has that name.
        /// </summary>
        private ServiceController getService(string serviceName)
        {
            // get list of Windows services
            ServiceController[] services = ServiceController.GetServices();

            // try to find service name
            foreach (ServiceController service in services)
            {
                if (service.ServiceName == serviceName)
                    return service;
            }

            return null;
        }

    }


    
    //**************************************************************
    //**************************************************************
    class ApplicationRunningHelper
    {

        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("User32.dll")]
        private static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        [DllImport("User32.dll")]
        private static extern bool IsIconic(IntPtr hWnd);  

        private ApplicationRunningHelper()
        { }

        /// <summary>
        /// This method will check if the current application is already running.
        /// </summary>
        /// <returns>True if the current application is running.</returns>
        public static bool AlreadyRunning()
        {
            Process currentProcess = Process.GetCurrentProcess();
            // Processes are matched only by process name, so any program with the same executable
            // name counts as another copy.
            Process[] processes = Process.GetProcessesByName(currentProcess.ProcessName);
            // Now check whether the returned processes are the same as
            // the current one. If the file is already running, then there
            // should be more than one with the same name.
            if (processes.Length > 1)
            {
               
                for ( int i = 0; i < processes.Length; i++ )
			    {
                    // The loop skips the current process and acts on the first other match only,
                    // because of the break below.
                    if (processes[i].Id != currentProcess.Id)
                    {
                        // Get the window handle of that application.
                        IntPtr windowHandle = processes[i].MainWindowHandle;
                        // If iconic, we need to restore the window.
                        if (IsIconic(windowHandle))
                        {
                            // Show command 9 (restore) is passed to ShowWindowAsync to bring back a
                            // minimized window before it is made the foreground window.
                            ShowWindowAsync(windowHandle, 9);
                        }
                        // Bring it to the foreground.
                        SetForegroundWindow(windowHandle);
                        break;
                    }
			    }
                // Returns true whenever more than one process has this name, whether or not a
                // window could be brought forward.
                return true;
            }
            else
            {
                return false;
            }
        }
    }
    //****************************************************************
}
