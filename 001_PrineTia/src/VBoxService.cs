/*
 * Runs as a Windows service that waits three minutes after starting, loads the config and starts
 * each configured VM. It powers them off on stop, system shutdown, user logoff, session ending or
 * shutdown of the system-events thread. VBGM stays null until the background work item sets it, so
 * a stop that arrives earlier powers nothing off.
 */
using System;
using System.ServiceProcess;
using Microsoft.Win32;
using PrineTia.Classes;
using System.Threading;

namespace PrineTia
{
    public class VBoxService : System.ServiceProcess.ServiceBase
    {
        PrineTia.Classes.IVBoxGreatManager VBGM = null;
        private System.ComponentModel.IContainer components = null;

        public VBoxService()
        {
            InitializeComponent();
            this.CanHandleSessionChangeEvent = true;
            // These SystemEvents handlers add two more power-off triggers beside the ServiceBase
            // overrides.
            SystemEvents.EventsThreadShutdown += new EventHandler(eventThread_BeforeShutdown);
            SystemEvents.SessionEnding += new SessionEndingEventHandler(SystemEvents_SessionEnding);
        }

        protected override void OnStart(string[] args)
        {
            // Asks the service controller for 120000 ms more, although OnStart returns at once
            // because the work is queued.
            RequestAdditionalTime(2 * 60000);

            ThreadPool.QueueUserWorkItem(
                new WaitCallback(_unused =>
                {
                    // The 180000 ms wait runs on a thread-pool thread, so it does not hold up
                    // OnStart.
                    Thread.Sleep(3 * 60000);

                    ConfigIO.readConfig();
                    // VBGM is assigned only here, after readConfig, because VBoxGreatManager's
                    // constructor reads ConfigIO.VmList.
                    VBGM = new VBoxGreatManager();
                    VBGM.startEngine();
                }));
        }

        protected override void OnStop()
        {
            this.RequestAdditionalTime(2 * 60 * 1000);
            if (VBGM != null)
                VBGM.stopEngine();
        }

        protected override void OnShutdown()
        {
            this.RequestAdditionalTime(2 * 60 * 1000);
            if (VBGM != null)
                VBGM.stopEngine();
        }

        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            base.OnSessionChange(changeDescription);
            // Only a logoff powers off all configured VMs; a logon, lock, unlock or remote connect
            // leaves them running.
            this.RequestAdditionalTime(2 * 60 * 1000);
            if (VBGM != null && changeDescription.Reason == SessionChangeReason.SessionLogoff)
                VBGM.stopEngine();
        }

        private void SystemEvents_SessionEnding(object sender, SessionEndingEventArgs e)
        {
            if (VBGM != null)
                VBGM.stopEngine();
        }

        private void eventThread_BeforeShutdown(object sender, EventArgs e)
        {
            if (VBGM != null)
                VBGM.stopEngine();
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
            this.ServiceName = "VBoxTrinketService";
        }
    }
}
