extern alias tray;
using System.Windows.Forms;
using PrineTia.Classes;
using Xunit;
using FormConfigOptions = tray::SH_VBoxServiceTrayApp.WForms.FormConfigOptions;

namespace PrineTia.Tests
{
    public class TrayTests : TestFolder
    {
        [Fact]
        public void ConfigWindowShowsTheConfigOnDiskAndSavesWhatWasEdited()
        {
            FormConfigOptions window = new FormConfigOptions();
            window.Show();
            window.loadConfigData();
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
