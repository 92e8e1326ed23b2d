/*
 * Applies one VBoxCom action to each configured VM name in list order: a headless start in
 * startEngine and a power-off in stopEngine.
 */
using System.ServiceProcess;
using System.Collections.Generic;

namespace PrineTia.Classes
{
    public class VBoxGreatManager : IVBoxGreatManager
    {        
        private List<string> vms = new List<string>();       
        private IVBoxCom vboxcom = null;

        public VBoxGreatManager()
        {
            vboxcom = new VBoxCom();
            // Shares ConfigIO's list object, so construct this after readConfig has filled it.
            vms = ConfigIO.VmList;
        }

        public void startEngine()
        {
            for (int i = 0; i < vms.Count; i++)
            {
                vboxcom.StartVM(vms[i]);
            }
        }

        public void stopEngine()
        {
            for (int i = 0; i < vms.Count; i++)
            {
                vboxcom.ShutdownVM(vms[i]);
            }
        }
    }
}
