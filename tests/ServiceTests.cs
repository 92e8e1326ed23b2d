/*
 * Runs the service side end to end: each test writes a config, drives ConfigIO, VBoxGreatManager,
 * VBoxService or the installed service, and checks the VBoxManage calls found in vboxmanage.log of
 * the test folder, one line a call with each argument in brackets.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Xml.Linq;
using PrineTia.Classes;
using Xunit;

namespace PrineTia.Tests
{
    public class ServiceTests : TestFolder
    {
        private static readonly string StubFolder = Path.GetFullPath(
            Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/VirtualBox"));

        /// <summary>
        /// No log yet counts as zero calls, which WaitUntil and the early-stop test rely on.
        /// </summary>
        private string[] VBoxManageCalls()
        {
            return File.Exists("vboxmanage.log") ? File.ReadAllLines("vboxmanage.log") : new string[0];
        }

        [Fact]
        public void StartEngineStartsEachVmAndStopEnginePowersThemOff()
        {
            // The second name holds an ampersand and quotes, so the assertions also check that it
            // reaches VBoxManage as one unchanged argument.
            new XDocument(new XElement("Root",
                new XElement("VBOXMANAGEFOLDERLOCATION", StubFolder),
                new XElement("VMSFOLDERLOCATION", Folder),
                new XElement("VMS",
                    new XElement("VM1", new XElement("VMNAME", "My VM")),
                    new XElement("VM2", new XElement("VMNAME", "Tom & \"Jerry\""))))).Save(ConfigFile);

            // What OnStart's worker does after its wait, and then what OnStop does.
            ConfigIO.readConfig();
            IVBoxGreatManager manager = new VBoxGreatManager();
            manager.startEngine();
            // Waiting for all four start calls first puts the poweroff calls after them, so
            // Take(4) and Skip(4) split the log cleanly.
            WaitUntil(() => VBoxManageCalls().Length == 4);
            manager.stopEngine();
            WaitUntil(() => VBoxManageCalls().Length == 6);

            string[] calls = VBoxManageCalls();
            // Sorted because the calls for the two VMs need not come in a fixed order; each VM
            // should get a discardstate and a headless startvm.
            Assert.Equal(new[] {
                "[discardstate] [My VM]",
                "[discardstate] [Tom & \"Jerry\"]",
                "[startvm] [--type] [headless] [My VM]",
                "[startvm] [--type] [headless] [Tom & \"Jerry\"]" }, calls.Take(4).OrderBy(c => c, StringComparer.Ordinal));
            Assert.Equal(new[] {
                "[controlvm] [My VM] [poweroff]",
                "[controlvm] [Tom & \"Jerry\"] [poweroff]" }, calls.Skip(4).OrderBy(c => c, StringComparer.Ordinal));
        }

        [Fact]
        public void OnlyALogoffPowersTheVmsOff()
        {
            new XDocument(new XElement("Root",
                new XElement("VBOXMANAGEFOLDERLOCATION", StubFolder),
                new XElement("VMSFOLDERLOCATION", Folder),
                new XElement("VMS", new XElement("VM1", new XElement("VMNAME", "My VM"))))).Save(ConfigFile);
            ConfigIO.readConfig();
            VBoxService service = new VBoxService();
            // The manager that OnStart's worker makes after its wait.
            typeof(VBoxService).GetField("VBGM", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(service, new VBoxGreatManager());

            // Four other reasons come before SessionLogoff, so a poweroff sent for any of them
            // would show as an extra call.
            foreach (SessionChangeReason reason in new[] { SessionChangeReason.SessionLogon, SessionChangeReason.SessionLock,
                SessionChangeReason.SessionUnlock, SessionChangeReason.RemoteConnect, SessionChangeReason.SessionLogoff })
            {
                // SessionChangeDescription has no public constructor, so it is built by reflection
                // from the reason and session id 1.
                object change = Activator.CreateInstance(typeof(SessionChangeDescription),
                    BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { reason, 1 }, null);
                typeof(VBoxService).GetMethod("OnSessionChange", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(service, new[] { change });
            }
            // The extra second gives late calls from other reasons time to reach the log before it
            // is compared.
            WaitUntil(() => VBoxManageCalls().Length > 0);
            Thread.Sleep(1000);

            Assert.Equal(new[] { "[controlvm] [My VM] [poweroff]" }, VBoxManageCalls());
        }

        [Fact]
        public void FirstReadWritesTheDefaultsAndSavedNamesReadBackOnce()
        {
            // A new test folder has no config, so this first read is expected to write the file
            // with the default path and three names.
            ConfigIO.readConfig();
            Assert.True(File.Exists(ConfigFile));
            Assert.Equal(@"C:\Program Files\Oracle\VirtualBox\", ConfigIO.vbmFolderPath);
            Assert.Equal(new[] { "FirstTestVM", "ClearAll", "AndAddYourOwnVMS" }, ConfigIO.VmList);

            ConfigIO.vbmFolderPath = "/opt/Tom & Jerry";
            ConfigIO.VmList.RemoveAt(0);
            ConfigIO.VmList.Add("Tom & Jerry");
            ConfigIO.saveConfig();
            // Reading twice checks that a read replaces VmList rather than appending to it.
            ConfigIO.readConfig();
            ConfigIO.readConfig();

            Assert.Equal("/opt/Tom & Jerry", ConfigIO.vbmFolderPath);
            Assert.Equal(new[] { "ClearAll", "AndAddYourOwnVMS", "Tom & Jerry" }, ConfigIO.VmList);
            // The file numbers the entries VM1, VM2, VM3 in list order.
            Assert.Equal(new[] { "VM1", "VM2", "VM3" },
                XDocument.Load(ConfigFile).Root.Element("VMS").Elements().Select(e => e.Name.LocalName));
        }

        [Fact]
        public void InstallStartsTheServiceAndAnEarlyStopPowersNothingOff()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrineTia.exe"), "PrineTia.exe");
            File.WriteAllText("VBoxTrinketService.service", Path.Combine(Folder, "PrineTia.exe"));
            ServiceController service = new ServiceController("VBoxTrinketService");

            // Mono's installutil, as the README runs it.
            Process.Start(Path.Combine(Path.GetDirectoryName(typeof(object).Assembly.Location), "installutil.exe"),
                "PrineTia.exe").WaitForExit();
            // Stopping at once, before OnStart's worker ends its wait, must end the service with
            // no VBoxManage call and remove the lock file.
            service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
            service.Stop();
            service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));

            Assert.False(File.Exists("VBoxTrinketService.lock"));
            Assert.Empty(VBoxManageCalls());
        }
    }
}
