/*
 * Edits the static ConfigIO settings: loadConfigData reads the file and fills the three boxes,
 * Save copies the boxes back into ConfigIO, writes the file and closes, and Cancel only closes.
 */
using System;
using System.Windows.Forms;
using PrineTia.Classes;

namespace SH_VBoxServiceTrayApp.WForms
{
    public partial class FormConfigOptions : Form
    {
        public FormConfigOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reads the config from disk again and shows it, one VM name a line.
        /// </summary>
        public void loadConfigData()
        {
            // Reading first shows what is on disk, not edits still held in ConfigIO.
            ConfigIO.readConfig();
            textBoxVBoxManageFolder.Text = ConfigIO.vbmFolderPath;
            textBoxVMsFolder.Text = ConfigIO.vmsFolderPath;
            textBoxVMNames.Lines = ConfigIO.VmList.ToArray();
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            ConfigIO.vbmFolderPath = textBoxVBoxManageFolder.Text;
            ConfigIO.vmsFolderPath = textBoxVMsFolder.Text;
            // Clearing first makes the box the whole new list; for the lines "Alpha", "", "  ",
            // "Tom & Jerry" and a final empty line, only Alpha and Tom & Jerry are kept.
            ConfigIO.VmList.Clear();
            foreach (string line in textBoxVMNames.Lines)
            {
                // Blank lines are no names.
                if (!String.IsNullOrWhiteSpace(line))
                    ConfigIO.VmList.Add(line);
            }
            ConfigIO.saveConfig();
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
