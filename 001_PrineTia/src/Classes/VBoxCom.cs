using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace PrineTia.Classes
{
    public class VBoxCom : IVBoxCom
    {
        private string CmdTxt;
        private string vboxmanagepath = "";

        public VBoxCom()
        {
            // Builds the exe path from the configured folder; a trailing backslash in it gives a
            // doubled separator.
            vboxmanagepath = string.Format(@"{0}\{1}", ConfigIO.vbmFolderPath, @"vboxmanage.exe");
        }

        ~VBoxCom()
        {
            CmdTxt = System.String.Empty;
        }

        public void StartVM(string vmname)
        {
            ///Try to avoid not shutdown properly VM's
            CmdTxt = string.Format("discardstate {0}", QuoteArgument(vmname));
            ExecCommand(CmdTxt);
            ///Start VM's headless: without GUI and by first time discard the state saved by VirtualBox
            CmdTxt = string.Format("startvm --type {0} {1}", "headless", QuoteArgument(vmname));
            ExecCommand(CmdTxt);
        }

        public void SaveVMState(string vmname)
        {
            ///Not Used
        }

        public void ShutdownVM(string vmname)
        {
            ///Power Off
            CmdTxt = string.Format("controlvm {0} poweroff", QuoteArgument(vmname));
            ExecCommand(CmdTxt);
        }

        public void SetAutoStart(string vmname, bool isAutoStart)
        {
            ///Not Used
        }

        public void SetVBoxVirtualMachinesDirectory(string directory)
        {
            CmdTxt = string.Format("setproperty machinefolder {0}", QuoteArgument(directory));
            ExecCommand(CmdTxt);
        }

        private static string QuoteArgument(string value)
        {
            // Escapes embedded quotes and doubles a trailing backslash so the closing quote is not
            // escaped. Example: C:\VMs\ becomes "C:\VMs\\".
            string text = (value ?? string.Empty).Replace("\"", "\\\"");
            if (text.EndsWith("\\"))
                text += "\\";
            return "\"" + text + "\"";
        }

        private void ExecCommand(string cmdline)
        {
            // The returned process is not awaited, so commands may overlap and their exit codes
            // are never read; its handle is released at once.
            Process process = ApplicationLoader.CreateProcessAsUser(this.vboxmanagepath, cmdline);
            process.Dispose();
        }

        private void ExecDelayedCommand(string cmdline)
        {
        }
    }
}
