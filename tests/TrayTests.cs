/*
 * Tests the tray app from outside: it reaches TrayClass by reflection through the tray assembly
 * alias, builds it after writing the .service file, calls its private menu handlers directly and
 * reads the Checked state of its menu items.
 */
extern alias tray;
using System;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using PrineTia.Classes;
using Xunit;
using FormConfigOptions = tray::SH_VBoxServiceTrayApp.WForms.FormConfigOptions;

namespace PrineTia.Tests
{
    public class TrayTests : TestFolder
    {
        private static readonly Type TrayClass = typeof(FormConfigOptions).Assembly.GetType("SH_VBoxServiceTrayApp.TrayClass");

        private object StartTray(string servicePath)
        {
            File.WriteAllText("VBoxTrinketService.service", servicePath);
            // true allows a non-public constructor; the .service file is written first so the
            // service exists when the tray is built.
            return Activator.CreateInstance(TrayClass, true);
        }

        private static void Click(object tray, string handler)
        {
            TrayClass.GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tray, new object[] { null, EventArgs.Empty });
        }

        private static bool IsChecked(object tray, string item)
        {
            return ((MenuItem)TrayClass.GetField(item, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(tray)).Checked;
        }

        private static bool IsRunning()
        {
            // A new controller each time, because Status keeps its first reading and a reused one
            // would report an old state.
            return new ServiceController("VBoxTrinketService").Status == ServiceControllerStatus.Running;
        }

        [Fact]
        public void MenuStartsAndStopsTheServiceAlsoAfterItWasStartedOrStoppedElsewhere()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PrineTia.exe"), "PrineTia.exe");
            ServiceController elsewhere = new ServiceController("VBoxTrinketService");
            object tray = StartTray(Path.Combine(Folder, "PrineTia.exe"));
            // With the service not running when the tray starts, Stop is the checked item.
            Assert.True(IsChecked(tray, "itemStopService"));

            elsewhere.Start();
            elsewhere.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(10));
            // The tray was built while the service was stopped, so this checks that the handler
            // acts on the current status; asserting right after the click needs the handler to
            // wait until the service has stopped.
            Click(tray, "StopVBoxService");
            Assert.False(IsRunning());

            Click(tray, "StartVBoxService");
            Assert.True(IsRunning());
            Assert.True(IsChecked(tray, "itemStartService"));
            Assert.False(IsChecked(tray, "itemStopService"));

            // Stopped elsewhere while the tray shows it started, Start must still start it again.
            elsewhere.Stop();
            elsewhere.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(10));
            Click(tray, "StartVBoxService");
            Assert.True(IsRunning());

            Click(tray, "StopVBoxService");
            Assert.False(IsRunning());
            Assert.False(IsChecked(tray, "itemStartService"));
            Assert.True(IsChecked(tray, "itemStopService"));
        }

        [Fact]
        public void MenuStartGivesUpOnAServiceThatDoesNotStart()
        {
            object tray = StartTray(Path.Combine(Folder, "Missing.exe"));

            // Missing.exe never starts, so the click runs on a background thread; a hang then
            // fails the Join after 60 s instead of blocking the run.
            Thread click = new Thread(() => Click(tray, "StartVBoxService")) { IsBackground = true };
            click.Start();
            Assert.True(click.Join(TimeSpan.FromSeconds(60)));
            Assert.False(IsChecked(tray, "itemStartService"));
            Assert.True(IsChecked(tray, "itemStopService"));
        }

        [Fact]
        public void ConfigWindowShowsTheConfigOnDiskAndSavesWhatWasEdited()
        {
            FormConfigOptions window = new FormConfigOptions();
            window.Show();
            window.loadConfigData();
            // Loading twice must still show each name once; the first load writes the defaults,
            // since this folder has no config yet.
            window.loadConfigData();
            Assert.Equal(@"C:\Program Files\Oracle\VirtualBox\", window.Controls["textBoxVBoxManageFolder"].Text);
            Assert.Equal(new[] { "FirstTestVM", "ClearAll", "AndAddYourOwnVMS" },
                ((TextBox)window.Controls["textBoxVMNames"]).Lines);

            window.Controls["textBoxVBoxManageFolder"].Text = "/opt/VirtualBox";
            window.Controls["textBoxVMsFolder"].Text = "/srv/VMs";
            window.Controls["textBoxVMNames"].Text = "Alpha\r\n\r\n  \r\nTom & Jerry\r\n";
            ((Button)window.Controls["buttonSave"]).PerformClick();

            ConfigIO.readConfig();
            Assert.Equal("/opt/VirtualBox", ConfigIO.vbmFolderPath);
            Assert.Equal("/srv/VMs", ConfigIO.vmsFolderPath);
            Assert.Equal(new[] { "Alpha", "Tom & Jerry" }, ConfigIO.VmList);
            Assert.False(window.Visible);
        }
    }
}
