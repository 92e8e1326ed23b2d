// Stand-in for the Windows service control manager's ServiceController, built on non-Windows only.
// A service counts as installed when <ServiceName>.service in the current folder holds the path of
// its program; it runs while the process whose id <ServiceName>.lock holds lives, and
// <ServiceName>.stop asks it to stop (see ServiceBase.Run). As on Windows, Status keeps what it
// last read until Refresh or WaitForStatus reads it again.
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace System.ServiceProcess
{
    public class ServiceController : Component
    {
        private ServiceControllerStatus? status;

        public ServiceController(string name)
        {
            ServiceName = name;
        }

        public string ServiceName { get; set; }

        public ServiceControllerStatus Status
        {
            get
            {
                if (status == null)
                    status = ReadStatus();
                return status.Value;
            }
        }

        public void Refresh()
        {
            status = null;
        }

        private ServiceControllerStatus ReadStatus()
        {
            try
            {
                int id = int.Parse(File.ReadAllText(LockFile(ServiceName)));
                return Process.GetProcessById(id).HasExited ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running;
            }
            catch (Exception e) when (e is IOException || e is FormatException || e is ArgumentException)
            {
                return ServiceControllerStatus.Stopped;
            }
        }

        public static ServiceController[] GetServices()
        {
            List<ServiceController> services = new List<ServiceController>();
            foreach (string file in Directory.GetFiles(".", "*.service"))
                services.Add(new ServiceController(Path.GetFileNameWithoutExtension(file)));
            return services.ToArray();
        }

        public void Start()
        {
            // Run by mono itself, not by the runtime copy that may have started this process (see
            // the README), so that the service's process is not named after that copy.
            ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + File.ReadAllText(ServiceName + ".service").Trim() + "\"");
            startInfo.UseShellExecute = false;
            Process.Start(startInfo);
        }

        public void Stop()
        {
            File.WriteAllText(StopFile(ServiceName), "");
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            WaitForStatus(desiredStatus, TimeSpan.MaxValue);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
        {
            DateTime start = DateTime.UtcNow;
            for (Refresh(); Status != desiredStatus; Refresh())
            {
                if (DateTime.UtcNow - start > timeout)
                    throw new TimeoutException("The service did not reach the " + desiredStatus + " status in time.");
                Thread.Sleep(250);
            }
        }

        internal static string LockFile(string serviceName)
        {
            return serviceName + ".lock";
        }

        internal static string StopFile(string serviceName)
        {
            return serviceName + ".stop";
        }
    }
}
