/*
 * Keeps the service's settings in static fields, loaded from and written back to one XML file in a
 * fixed system folder. readConfig creates a default file when none exists, then parses it into the
 * VBoxManage folder, the VM folder and the list of VM names. saveConfig rebuilds the file from
 * those same fields. All state is static, so readConfig must run before anything reads the fields;
 * VBoxCom's constructor, for example, builds its executable path from vbmFolderPath.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;

namespace PrineTia.Classes
{
    public class ConfigIO
    {
        /// <summary>
        /// Assigned only by the Instance getter; the rest of the class works through static
        /// members.
        /// </summary>
        private static ConfigIO instance = null;
        private static string configPath = @"C:\Windows\System32\";
        private static string configFileName = "AllaLia_ConfigService.xml";
        /// <summary>
        /// Example: C:\Windows\System32\ joined with the file name gives
        /// C:\Windows\System32\\AllaLia_ConfigService.xml, with a doubled separator.
        /// </summary>
        private static string filexml = string.Format(@"{0}\{1}", configPath, configFileName);

        private static string vmsfolderpath;

        public static string vmsFolderPath
        {
            get { return vmsfolderpath; }
            set { vmsfolderpath = value; }
        }

        private static string vbmfolderpath;

        public static string vbmFolderPath
        {
            get { return vbmfolderpath; }
            set { vbmfolderpath = value; }
        }

        /// <summary>
        /// Starts empty, so callers see no names until readConfig fills it; VBoxGreatManager keeps
        /// a reference to this same list object.
        /// </summary>
        private static List<string> vmlist = new List<string>();
        public static List<string> VmList
        {
            get { return vmlist; }
            set { vmlist = value; }
        }

        private ConfigIO()
        {
        }

        public static void readConfig()
        {
            // On first run a default file with three placeholder VM names is saved, then read back
            // below like any existing file, so both cases share one parsing path.
            if (!File.Exists(filexml))
            {
                // A profile folder P becomes P\.VirtualBox\ as the default VM folder.
                string VMSPath = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                VMSPath += @"\.VirtualBox\";

                XDocument doc =
                     new XDocument(
                        new XElement("Root",
                            new XComment("Default Folder by VirtualBox where 'VBoxManage.exe' is located"),
                            new XElement("VBOXMANAGEFOLDERLOCATION", @"C:\Program Files\Oracle\VirtualBox\"),
                            new XComment("Default Folder by VirtualBox where VirtualMachines are located"),
                            new XElement("VMSFOLDERLOCATION", VMSPath),
                            new XComment("Names of the Virtual Machines in the VirtualBox Manager."),
                            new XComment("Note: VMNames are Case Sensitive."),
                            new XElement("VMS",
                                new XElement("VM1",
                                    new XElement("VMNAME", "FirstTestVM")),
                                new XElement("VM2",
                                    new XElement("VMNAME", "ClearAll")),
                                new XElement("VM3",
                                    new XElement("VMNAME", "AndAddYourOwnVMS")))));
                doc.Save(filexml);
                doc = null;
            }
            XDocument xdoc;
            XmlReaderSettings settings = new XmlReaderSettings();
            // With DTD processing prohibited and no resolver, a file containing a DOCTYPE makes
            // the reader throw instead of loading, and no external resources are fetched.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using (XmlReader reader = XmlReader.Create(filexml, settings))
            {
                xdoc = XDocument.Load(reader);
            }
            // Element returns null for a missing element, so a file lacking these elements or VMS
            // throws NullReferenceException here.
            vbmFolderPath = xdoc.Root.Element("VBOXMANAGEFOLDERLOCATION").Value;
            vmsFolderPath = xdoc.Root.Element("VMSFOLDERLOCATION").Value;

            IEnumerable<XElement> nodes = xdoc.Root.Element("VMS").Elements();

            // Cleared first so a repeated readConfig replaces names instead of appending; every
            // child of VMS is read in document order whatever its tag, and each needs a VMNAME
            // child.
            VmList.Clear();
            foreach (XElement item in nodes)
            {
                VmList.Add(item.Element("VMNAME").Value);
            }
        }

        public static void saveConfig()
        {
            XDocument doc =
                 new XDocument(
                    new XElement("Root",
                        new XComment("Default Folder where 'VBoxManage.exe' is located"),
                        new XElement("VBOXMANAGEFOLDERLOCATION", vbmFolderPath),
                        new XComment("Default Folder where VirtualMachines are located"),
                        new XElement("VMSFOLDERLOCATION", vmsFolderPath),
                        new XComment("Names of the Virtual Machines in the VirtualBox Manager."),
                        new XComment("Note: VMNames are Case Sensitive."),
                        ""));

            // Children are numbered by position: a list holding FirstTestVM and ClearAll is
            // written as VM1 and VM2, with i shifted down by one to index VmList.
            doc.Root.Add(new XElement("VMS", ""));
            for (int i = 1; i <= VmList.Count; i++)
            {
                doc.Root.Element("VMS").Add(
                    new XElement(String.Format("VM{0}", i), new XElement("VMNAME", VmList[i - 1])));
            }

            doc.Save(filexml);
            doc = null;
        }

        public static ConfigIO Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConfigIO();
                }
                return instance;
            }
        }
    }
}
