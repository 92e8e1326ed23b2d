namespace PrineTia.Classes
{
    /// <summary>
    /// startEngine starts every configured VM; stopEngine powers every one of them off.
    /// </summary>
    public interface IVBoxGreatManager
    {
        ///Start Engine
        void startEngine();
        ///End engine.
        void stopEngine();
    }

    /// <summary>
    /// Each call takes the VM name exactly as VirtualBox shows it; the names are case sensitive.
    /// </summary>
    public interface IVBoxCom
    {
        ///Start Virtual Machine headless and discard saved state, if any.
        void StartVM(string vmname);
        ///Saves the state of the specified virtual machine.
        void SaveVMState(string vmname);
        ///Power Off the specified virtual machine.
        void ShutdownVM(string vmname);
        ///Not Used
        void SetAutoStart(string vmname, bool isAutoStart);
        ///Not Used
        void SetVBoxVirtualMachinesDirectory(string directory);
    }
}
