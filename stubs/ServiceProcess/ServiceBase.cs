// Stand-in for the Windows service control manager's ServiceBase, built on non-Windows only.
// Run hosts the services in this process: each is marked running by <ServiceName>.lock in the
// current folder, holding this process's id, until ServiceController.Stop asks it to stop.
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public class ServiceBase : Component
    {
        public string ServiceName { get; set; }

        public bool CanHandleSessionChangeEvent { get; set; }

        public void RequestAdditionalTime(int milliseconds)
        {
            // Nothing to ask: this stand-in has no start timeout.
        }

        protected virtual void OnStart(string[] args) { }

        protected virtual void OnStop() { }

        protected virtual void OnShutdown() { }

        protected virtual void OnSessionChange(SessionChangeDescription changeDescription) { }

        public static void Run(ServiceBase[] ServicesToRun)
        {
            List<ServiceBase> running = new List<ServiceBase>();
            foreach (ServiceBase service in ServicesToRun)
            {
                File.Delete(ServiceController.StopFile(service.ServiceName));
                File.WriteAllText(ServiceController.LockFile(service.ServiceName), Process.GetCurrentProcess().Id.ToString());
                service.OnStart(new string[0]);
                running.Add(service);
            }
            while (running.Count > 0)
            {
                Thread.Sleep(250);
                foreach (ServiceBase service in running.ToArray())
                {
                    if (!File.Exists(ServiceController.StopFile(service.ServiceName)))
                        continue;
                    service.OnStop();
                    File.Delete(ServiceController.LockFile(service.ServiceName));
                    File.Delete(ServiceController.StopFile(service.ServiceName));
                    running.Remove(service);
                }
            }
        }
    }
}
