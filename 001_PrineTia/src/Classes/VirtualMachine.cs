/*
 * Holds a VM's name, start type and autostart flag. The one-argument constructor defaults to the
 * headless type and autostart on.
 */
using System;

namespace PrineTia.Classes
{
    class VirtualMachine
    {
        private string vmname;

        public string VmName
        {
            get { return vmname; }
            set { vmname = value; }
        }
        private string type;

        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private bool autostart;

        public bool AutoStart
        {
            get { return autostart; }
            set { autostart = value; }
        }

        /// <summary>
        /// Private, so outside code cannot create an instance without a name.
        /// </summary>
        private VirtualMachine()
        { }
        public VirtualMachine(string vmname)
        {
            this.VmName = vmname;
            this.Type = "headless";
            this.AutoStart = true;
        }
        public VirtualMachine(string vmname, string type, bool autostart)
        {
            this.VmName = vmname;
            this.Type = type;
            this.AutoStart = autostart;
        }
    }
}
