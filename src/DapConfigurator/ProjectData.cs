/*
 * Keeps one DECT system project in memory as a group of sub-configurations: the DAP boot file, the
 * DS parameter list, DHCP, system settings, web config, branch offices, RPN admin, customer and
 * imported files. It moves that group to and from the files of a system data folder. The
 * constructor and the Initialize methods fill the sub-objects with defaults for a chosen PBX type
 * and SIP server. ReadConfigurationFiles loads a folder and hands off to a PC-less reader when
 * dapcfg.txt carries the PC-less flag bit. SaveConfigurationFiles writes the folder back and skips
 * files that match an initial snapshot unless a full save is forced, then copies results to TFTP
 * and firmware update service locations, while SaveConfigurationFilesPCLess writes a fixed subset.
 * The upgrade and mustSaveAllFiles flags carry state from reading to saving, and IsPCLessMode,
 * derived from settings.SipServer, steers both paths.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using IPDect.DataLibrary;
using IPDect.CommonLibrary;
using static IPDect.CommonLibrary.Network;

namespace DapConfigurator
{
    /// <summary>
    /// ProjectData = { GeneralData + 1..* units + configuration}
    /// </summary>
    public class ProjectData : IComparable<ProjectData>, ICloneable
    {
        #region Variables
        /// <summary>
        /// Set once in the constructor and never replaced; it supplies the MultiBand data that DS
        /// initialisation, ds.txt saving and settings saving read.
        /// </summary>
        private readonly DCAppConfig dcAppConfig;
        /// <summary>
        /// Paired with systemRenamed: HandleDataDirFolder uses it as the folder name to move from,
        /// then clears it after a successful rename.
        /// </summary>
        private string             oldSystemName = string.Empty;
        /// <summary>
        /// int.MinValue marks "no PBX type chosen yet"; InitializePbxRelatedConfiguration compares
        /// a new type against it, so the first call always counts as a change.
        /// InitializeWithDefaultConfiguration stores the caller's unmapped type here, not the
        /// SIP-mapped one.
        /// </summary>
        private int                pbxType = int.MinValue;
        private string             systemName = string.Empty;
        private BOAdm              boAdm;
        private Customer           customer; //create, use and discard!
        private Dapcfg             dapcfg;
        private Defaults           defData;
        private Dhcp               dhcp;
        private DS                 ds;
        private Import             import; // used when importing dapcfg etc
        /// <summary>
        /// Set by ReadConfigurationFiles when settings.xml carries a version other than the running
        /// one, and cleared after a successful save; while true, SaveConfigurationFiles writes
        /// every file regardless of its own comparison.
        /// </summary>
        private bool               mustSaveAllFiles;
        private bool               newSystem;
        private RpnAdm             rpnAdm;
        private SystemSettings     settings;
        private SM                 sm;
        /// <summary>
        /// When true, the next save first moves the folder named oldSystemName to the folder named
        /// systemName.
        /// </summary>
        private bool               systemRenamed;
        /// <summary>
        /// Raised when a read finds an older settings version or no settings.xml; it is consumed by
        /// reading the Upgrade property, which clears it.
        /// </summary>
        private bool               upgrade;
        private WebConfig          webcfg;
        #endregion
        
        #region Properties
        public BOAdm BOAdm
        {
            get {return boAdm;}

            set {boAdm = value;}
        }

        public Customer Customer
        {
            get {return customer;}

            set {customer = value;}
        }

        public Dapcfg Dapcfg
        {
            get {return dapcfg;}

            set {dapcfg = value;}
        }

        public Dhcp Dhcp
        {
            get {return dhcp;}

            set {dhcp = value;}
        }

        public DS DS
        {
            get {return ds;}

            set {ds = value;}
        }

        public Import Import
        {
            get {return import;}

            set {import = value;}
        }

        /// <summary>
        /// A true value forces every file to be written on save and, when no DAPs are registered
        /// and the project is not PC-less, changes how ds.txt is written.
        /// </summary>
        public bool NewSystem
        {
            get {return newSystem;}

            set {newSystem = value;}
        }

        public string OldSystemName
        {
            get {return oldSystemName;}

            set {oldSystemName = value;}
        }

        /// <summary>
        /// Holds the PBX type as chosen by the caller; SIP server choices map it to other types
        /// only inside the Initialize methods and never write the mapped value back here.
        /// </summary>
        public int PbxType
        {
            get {return pbxType;}

            set {pbxType = value;}
        }

        public RpnAdm RpnAdm
        {
            get {return rpnAdm;}

            set {rpnAdm = value;}
        }

        public SystemSettings Settings
        {
            get {return settings;}

            set {settings = value;}
        }

        public SM SM
        {
            get {return sm;}

            set {sm = value;}
        }

        public string SystemName
        {
            get
            {
                return systemName;
            }

            set
            {
                systemName = value;
            }
        }

        public bool SystemRenamed
        {
            get
            {
                return systemRenamed;
            }

            set
            {
                systemRenamed = value;
            }
        }

        public bool Upgrade
        {
            get
            {
                // Reading this property clears the flag, so a second read returns false until a
                // later read of configuration files raises it again; callers must keep the first
                // result if they need it twice.
                bool bReturn = upgrade;

                upgrade = false;
                return bReturn;
            }
        }

        public WebConfig Webcfg
        {
            get {return webcfg;}

            set {webcfg = value;}
        }
        #endregion

        #region Constructor

        public ProjectData(DCAppConfig config, Defaults defaultData)
        {
            // Null arguments are reported through Diag.ExceptAndThrow; the return that follows
            // only matters if that call comes back without throwing.
            if (config == null)
            {
                Diag.ExceptAndThrow("config not initialized!");
                return;
            }

            if (defaultData == null)
            {
                Diag.ExceptAndThrow("defaultData not initialized!");
                return;
            }

            // The readonly field is still unset when the constructor starts, so this block always
            // runs and creates one fresh instance of every sub-object; Dapcfg and DS receive the
            // defaults and the app config at construction.
            if (dcAppConfig == null)
            {
                dcAppConfig = config;
                defData = defaultData;
                boAdm = new BOAdm();
                customer = new Customer();
                dapcfg = new Dapcfg(defData);
                dhcp = new Dhcp();
                ds = new DS(dcAppConfig, defData);
                import = new Import();
                rpnAdm = new RpnAdm();
                settings = new SystemSettings();
                sm = new SM();
                webcfg = new WebConfig();
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Create a name for a new system
        /// </summary>
        /// <param name="systemFolder">
        /// The folder, where a foldername should be able to be created
        /// </param>
        /// <returns>The system name = the foldername</returns>
        public static string CreateSystemName(string systemFolder)
        {
            // Counter for the numeric suffix; zero stands for the bare base name.
            int sysNo = 0;
            string retVal = "My System";

            // Probes the system folder until a name with no existing subfolder is found. For
            // example, if "My System" and "My System1" already exist, the loop runs twice and
            // returns "My System2". Only folders are checked, not files with the same name.
            while (Directory.Exists(Path.Combine(systemFolder, retVal)))
            {
                sysNo++;
                
                // System names are per default like "My System", "My System1", "My System2", ...
                retVal = General.Format("My System{0}", sysNo);
            }

            // The name doubles as the data folder name under systemFolder, which is why uniqueness
            // is tested against directories.
            return retVal;
        }

        /// <summary>
        /// Save updated Dect Messenger FwuSettings file
        /// </summary>
        /// <param name="fullPath">
        /// Full path to file
        /// </param>
        /// <param name="dataDir">
        /// The system data dir
        /// </param>
        /// <returns>True if successful, otherwise false.</returns>
        public static bool SaveFwuSrvConfigFile(string fullPath, string dataDir)
        {
            // Stays false unless the rewritten file exists after saving; every failure path only
            // logs through Diag.Except and never throws to the caller.
            bool              retVal = false;
            Diag.TraceProgramFlow();

            try
            {
                if (File.Exists(fullPath))
                {
                    // Clearing XmlResolver stops the loader from fetching external DTDs or
                    // entities referenced by the service config.
                    var docFwu = new XmlDocument {XmlResolver = null};
                    XmlNode xnFile;
                    
                    docFwu.Load(fullPath);
                    // The document is already loaded into memory at this point, so the current
                    // file on disk can be set aside before the edited copy is saved at the same
                    // path.
                    FileHandler.RenameCurrentFileToOld(fullPath);
                    xnFile = docFwu.SelectSingleNode("//appSettings");

                    if (xnFile != null)
                    {
                        if (xnFile.Attributes != null && xnFile.Attributes["file"] != null)
                        {
                            // Points the appSettings "file" attribute at FWUSettings.config in the
                            // system data folder, so the firmware update service reads the
                            // settings file written by SaveFwuConfigFile for this system.
                            xnFile.Attributes["file"].Value = Path.Combine(dataDir, "FWUSettings.config");
                            docFwu.Save(fullPath);
                            retVal = File.Exists(fullPath);
                        }
                        else
                        {
                            Diag.Except(General.Format("No file attribute found in section appSettings in file {0}", fullPath));
                        }
                    }
                    else
                    {
                        Diag.Except(General.Format("Section appSettings not found in file {0}", fullPath));
                    }
                }
                else
                {
                    // The message names the standard service config file but reports the folder of
                    // the path actually given.
                    Diag.Except(General.Format("File {0} not found in {1}", "FWU.Service.exe.config", Path.GetDirectoryName(fullPath)));
                }
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }

            return retVal;
        }
       
        /// <summary>
        /// Calculate the calculation of Dap port range based on
        /// existing DAPs max no of subscribers
        /// </summary>
        /// <param name="firstPort">First port used</param>
        /// <param name="moreThan255Daps">Flag for checking MohInfo</param>
        /// <returns>Calculated port no</returns>
        public int CalculateDapPortRange(int firstPort, bool moreThan255Daps)
        {
            // The range size is built from fixed ports plus per-DAP blocks. As a worked example
            // with, say, FixPorts 10, XdsPorts 1, MediaPorts 2, MaxSubsPerDap 4 and a highest RPN
            // of 256: 10 + 1*4 + 2*4 + (4*3+1)*256 = 3350 ports.
            int retVal = defData.Dap.FixPorts;

            Diag.TraceProgramFlow();

            //
            // Currently xds and media are not dynamic in thier calculation
            //
            if (moreThan255Daps)
            {
                // The large-system variant only swaps MaxSubsPerDap for MaxSubsPerDapLarge; the
                // caller decides which one applies, SaveDapcfgFile by testing bit 5 of FUNCTINFO1.
                retVal += defData.Dap.XdsPorts * defData.Dap.MaxSubsPerDapLarge + 
                    defData.Dap.MediaPorts * defData.Dap.MaxSubsPerDapLarge + 
                    (defData.Dap.MaxSubsPerDapLarge * 3 + 1) * GetHighestRpn();                
            }
            else
            {
                retVal += defData.Dap.XdsPorts * defData.Dap.MaxSubsPerDap + 
                    defData.Dap.MediaPorts * defData.Dap.MaxSubsPerDap + 
                    (defData.Dap.MaxSubsPerDap * 3 + 1) * GetHighestRpn();
            }

            // if incr-bits is 1 then range should be even, add 1 if not
            if ((firstPort + retVal - 1) % 2 == 0)
            {
                // Adding one whenever the tentative last port is even makes the returned last port
                // always odd. With first port 5000 and size 3350 the last port is 8349, already
                // odd, so it is kept; with first port 5001 the tentative 8350 is even, the size
                // becomes 3351 and 8351 is returned.
                retVal++;
            }

            // Returns the inclusive last port, not the count; callers store it as Dap.LastPort.
            return firstPort + retVal - 1;
        }

        /// <summary>
        /// Calculate the DC port range
        /// </summary>
        /// <param name="firstPort">First port used</param>
        /// <returns>Calculated end port</returns>
        public int CalculateDCPortRange(int firstPort)
        {
            Diag.TraceProgramFlow();

            // Inclusive end of a fixed-size block: with first port 6000 and 20 fixed ports the
            // result is 6019.
            return firstPort + defData.DC.FixPorts - 1;
        }

        /// <summary>
        /// Clone current object
        /// </summary>
        /// <returns>New clone</returns>
        public object Clone()
        {
            // Going through the constructor gives the copy the same app config and defaults and a
            // fresh SM, which is not replaced below, so the clone's SM is the new empty instance.
            var newPrjData = new ProjectData(dcAppConfig, defData);

            Diag.TraceProgramFlow();
            newPrjData.boAdm = (BOAdm)boAdm.Clone();
            newPrjData.customer = (Customer)customer.Clone();
            newPrjData.dapcfg = (Dapcfg)dapcfg.Clone();
            newPrjData.dhcp = (Dhcp)dhcp.Clone();
            newPrjData.ds = (DS)ds.Clone();
            newPrjData.import = (Import)import.Clone();
            newPrjData.newSystem = newSystem;
            newPrjData.oldSystemName = oldSystemName;
            newPrjData.pbxType = pbxType;
            // rpnAdm is assigned rather than cloned, so the copy and the original refer to the
            // same RpnAdm object and changes through one are seen by the other. mustSaveAllFiles
            // and upgrade are not copied and keep their constructor values.
            newPrjData.rpnAdm = rpnAdm;
            newPrjData.settings = (SystemSettings)settings.Clone();
            newPrjData.systemName = systemName;
            newPrjData.systemRenamed = systemRenamed;
            newPrjData.webcfg = (WebConfig)webcfg.Clone();
            return newPrjData;
        }

        /// <summary>
        /// Compare current instance and another object
        /// </summary>
        /// <param name="other">
        /// The other object
        /// </param>
        /// <returns>0 if objects are equal
        ///          1 if they are not equal
        ///          -1 if an exception occurs
        /// </returns>
        public int CompareTo(ProjectData other)
        {
            // Returns 1 as soon as the first differing part is found, checking parts in the order
            // below, and 0 when all checked parts match; systemName, rpnAdm and sm take no part in
            // the comparison.
            int retVal = -1;
            if (other != null)
            {
                Diag.TraceProgramFlow(other.GetType().ToString());
                //
                // Check top level properties
                //
                if ((other.newSystem != newSystem) ||
                    (!(other.oldSystemName.Equals(oldSystemName, StringComparison.InvariantCultureIgnoreCase))) ||
                    (other.pbxType != pbxType) ||
                    (other.systemRenamed != systemRenamed))
                {
                    // General data covers only these four top-level fields; the oldSystemName
                    // match ignores case.
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in general data");
                    retVal = 1;
                }
                //
                // Check branch office data
                //
                else if (other.boAdm.CompareTo(boAdm) != 0)
                {
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in boAdm data");
                    retVal = 1;
                }
                //
                // Check customer data
                //
                else if (other.customer.CompareTo(customer) != 0)
                {
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in customer data");
                    retVal = 1;
                }
                //
                // Check variables for DAP configuration
                //
                else if (
                    (other.dapcfg.Boot.CompareTo(dapcfg.Boot) != 0) || 
                    (other.dapcfg.Cda.CompareTo(dapcfg.Cda) != 0) || 
                    (other.dapcfg.Dap.CompareTo(dapcfg.Dap) != 0) || 
                    (other.dapcfg.DC.CompareTo(dapcfg.DC) != 0) ||
                    (other.dapcfg.GK.CompareTo(dapcfg.GK) != 0) ||
                    (other.dapcfg.Qos.CompareTo(dapcfg.Qos) != 0) ||
                    (other.dapcfg.Sip.CompareTo(dapcfg.Sip) != 0) || 
                    (other.dapcfg.Xds.CompareTo(dapcfg.Xds) != 0) ||
                    (other.dapcfg.UnknownData.Count != dapcfg.UnknownData.Count)
                   )
                {
                    // dapcfg is compared section by section, and for its unknown entries only the
                    // counts are compared, so two lists of equal length but different content
                    // count as equal here.
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in dapcfg data");
                    retVal = 1;
                }
                //
                // Check variables for Dhcp configuration
                //
                else if (other.dhcp.CompareTo(dhcp) != 0)
                {
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in dhcp data");
                    retVal = 1;
                }
                //
                // Check paramlist variables
                //
                else if (other.ds.CompareTo(ds) != 0)
                {
                    // The DS object gathers its differences during CompareTo, so the trace can
                    // list which parameters differed.
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in ds data: ", other.ds.Differences);
                    retVal = 1;
                }
                //
                // Check import data
                //
                else if (other.import.CompareTo(import) != 0)
                {
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in import data");
                    retVal = 1;
                }
                //
                // Check settings
                //
                else if (other.settings.CompareTo(settings) != 0)
                {
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in settings");
                    retVal = 1;
                }
                //
                // Check variables for webcfg configuration
                //
                else if (other.webcfg.CompareTo(webcfg) != 0)
                {
                    Diag.Trace(Diag.TraceLevels.Level1, "Difference(s) found in webcfg data");
                    retVal = 1;
                }
                else
                {
                    // Reached only when every part compared equal; SaveConfigurationFiles treats
                    // this result as a reason to write all files.
                    retVal = 0;
                }
            }
            else
            {
                // A null argument is reported through Diag.ExceptAndThrow; if that call returns,
                // the method yields -1.
                Diag.ExceptAndThrow("other is null");
            }

            return retVal;
        }

        /// <summary>
        /// Copy updated config file to TFTP folder, depending on the
        /// TFTP settings
        /// </summary>
        /// <param name="fullPath">
        /// Path to dapcfg file.
        /// filepath is the source folder, this is the destination!
        /// </param>
        /// <returns>
        /// Boolean true if configuration is saved, else false
        /// </returns>
        public bool CopyFileToTftpFolder(string fullPath)
        {
            // Starts as true, so every case where nothing needs copying counts as success: no TFTP
            // folder for the current type, the TFTP folder being the data dir itself, or a missing
            // source file.
            bool retVal = true;
            string destPath = GetTftpFolder(settings.TftpServerType);

            Diag.TraceProgramFlow();

            // The case-insensitive comparison with the data dir stops a file from being copied
            // onto itself when the TFTP type is DataDir.
            if ((destPath.Length > 0) && (string.Compare(destPath, FrmMain.DataDir, StringComparison.InvariantCultureIgnoreCase) != 0) && 
                File.Exists(fullPath))
            {
                if (CreateFolder(destPath))
                {
                    string destFile = Path.Combine(destPath, Path.GetFileName(fullPath));

                    // The existing copy is deleted first and its absence is checked, so a file
                    // that cannot be removed ends in an error message instead of an exception from
                    // the overwrite.
                    if (File.Exists(destFile))
                    {
                        File.Delete(destFile);
                    }
                    if (!File.Exists(destFile))
                    {
                        File.Copy(fullPath, destFile, true);
                        // Success is judged by the destination existing after the copy, not by the
                        // copy call alone.
                        retVal = File.Exists(destFile);
                    }
                    else
                    {
                        MessageHandler.OnSendMessage(this, General.Format("Error deleting {0} in {1}", Path.GetFileName(fullPath), destPath), false);
                        retVal = false;
                    }
                }
                else
                {
                    MessageHandler.OnSendMessage(this, General.Format("Error creating TFTP folder ({0})", destPath), false);
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Get the TFTP folder depending on the meaning of destType
        /// </summary>
        /// <param name="type">Type = (DataDir / WindowsTFTP / DCESTFTP)</param>
        /// <returns>The TFTP folder</returns>
        public string GetTftpFolder(TftpServerTypes type)
        {
            string retVal = string.Empty;

            Diag.TraceProgramFlow();

            // ExternalTftpServer and any other unlisted type leave the result empty, which makes
            // CopyFileToTftpFolder skip copying.
            switch (type)
            {
                case TftpServerTypes.DataDir:
                    retVal = FrmMain.DataDir;
                    break;
                case TftpServerTypes.WindowsDefault:
                    retVal = General.QualifyPath(defData.Files.WindowsTftpFolder);
                    break;
                case TftpServerTypes.DcesTftp: // "DCESTFTP":
                    retVal = General.QualifyPath(settings.TftpFolder);
                    break;
            }

            // WindowsDefault reads its folder from the defaults and DcesTftp from the project
            // settings; both pass through General.QualifyPath.
            return retVal;
        }

        /// <summary>
        /// Initial configuration
        /// </summary>
        /// <param name="dcAppCfg">Configuration data for the DC App</param>
        public void Initialize(DCAppConfig dcAppCfg)
        {
            Diag.TraceProgramFlow();

            try
            {
                // The throw is caught at the end of this method and only logged, so a null
                // argument leaves the project unchanged instead of propagating.
                if (dcAppCfg == null)
                {
                    throw new ArgumentNullException("dcAppCfg");
                }

                //
                // Create new instance in case of import projectdata
                //
                if (boAdm != null)
                {
                    // After the constructor boAdm is never null, so in practice the sub-objects
                    // are always replaced with new instances before being initialised; DS is built
                    // from the stored dcAppConfig field, while its Initialize call below uses the
                    // MultiBand of the argument.
                    boAdm = new BOAdm();
                    customer = new Customer();
                    dapcfg = new Dapcfg(defData);
                    dhcp = new Dhcp();
                    ds = new DS(dcAppConfig, defData);
                    import = new Import();
                    rpnAdm = new RpnAdm();
                    settings = new SystemSettings();
                    sm = new SM();
                    webcfg = new WebConfig();
                }

                //
                // Initialize sub-projects
                //
                boAdm.Initialize();
                // Each sub-object resets itself; dapcfg and webcfg take the defaults object and ds
                // the MultiBand data from the argument.
                customer.Initialize();
                dapcfg.Initialize(defData);
                dhcp.Initialize();
                ds.Initialize(dcAppCfg.MultiBand);
                import.Initialize();
                rpnAdm.Initialize();
                settings.Initialize();
                webcfg.Initialize(defData);

                //
                // Initialize variabels for GeneralProjData obj
                //
                newSystem = false;
                // The general fields return to their constructor values, including the
                // int.MinValue "no type" marker for pbxType.
                oldSystemName = string.Empty;
                mustSaveAllFiles = false;
                pbxType = int.MinValue;
                systemName = string.Empty;
                systemRenamed = false;
                upgrade = false;

            }
            catch (ArgumentNullException e)
            {
                // Only ArgumentNullException is caught here; any other exception from a sub-object
                // Initialize call propagates to the caller.
                Diag.Except(e);
            }
        }

        /// <summary>
        /// Initialize PBX-relevant data 
        /// </summary>
        /// <param name="newPbxType">PBX type to convert into</param>
        /// <param name="sipServer">Related SIP server</param>
        public void InitializePbxRelatedConfiguration(int newPbxType, SipConfig.SipServer sipServer)
        {
            Diag.TraceProgramFlow();

            try
            {
                // Keeps the caller's type before the SIP mapping below, because the SIP proxy copy
                // further down must test the original type, not IPBS.
                int pbxTypeLocal = newPbxType;

                // Save PBX type in DS.txt
                ds.SetParamListEntry(Dect.ParamList.SYSTEMINFO, newPbxType + 128);

                // The parameter list gets the raw type offset by 128 before any mapping, for
                // example a type value of 5 is stored as 133. For SIP PBX types the Generic and
                // CentralSIPProxy servers then switch the working type to IPBS, so the rest of the
                // method configures boot, gateway and DHCP as for IPBS.
                if (General.IsSipPbx(newPbxType))
                {
                    switch (sipServer)
                    {
                        case SipConfig.SipServer.Generic:
                        case SipConfig.SipServer.CentralSIPProxy:
                            newPbxType = (int)Welcome.PbxTypes.IPBS;
                            break;
                        default:
                            break;
                    }
                }

                //
                // Modify parameters if pbxtype has been changed
                //
                if (newPbxType != pbxType)
                {
                    // The pbxType field is not updated by this method, so the comparison is
                    // against whatever type the project held before; boot, gateway, DHCP and XDS
                    // settings are rewritten only when the mapped type differs from it.
                    switch (newPbxType)
                    {
                        //
                        // Set boot options to remote for these PBX's
                        //
                        case (int)Welcome.PbxTypes.CND:
                        case (int)Welcome.PbxTypes.DCPlus:
                        case (int)Welcome.PbxTypes.IPBS:
                            // These PBX types fetch their configuration and IP setup remotely, and
                            // OTAPMASTER is forced to 255.
                            dapcfg.Boot.Defined = true;
                            dapcfg.Boot.ConfigFile = BootConfig.BootOptions.Remote;
                            dapcfg.Boot.IPConfig = BootConfig.BootOptions.Remote;

                            // Update ds-entry only if PCLess type
                            ds.SetParamListEntry(Dect.ParamList.OTAPMASTER, 255);
                            break;
                        default:
                            // For all other types boot is local, and OTAPMASTER is reset to its
                            // default only if it still holds the 255 written for the remote-boot
                            // types, so any other user value is kept.
                            dapcfg.Boot.Defined = false;
                            dapcfg.Boot.ConfigFile = BootConfig.BootOptions.Local;
                            dapcfg.Boot.IPConfig = BootConfig.BootOptions.Local;

                            // Update ds-entry only if PCLess type
                            if (ds.ParamListEntry(Dect.ParamList.OTAPMASTER) == 255)
                            {
                                ds.SetParamListEntry(Dect.ParamList.OTAPMASTER, Dect.GetDefaultValue(Dect.ParamList.OTAPMASTER));
                            }
                            break;
                    }
                        
                    //
                    // Setup IgwGw-related ip address, port and mask
                    //
                    dapcfg.GK.Initialize();
                    // Rebuilds the gateway list with exactly one entry whose address is the
                    // default gateway range for the mapped type; the port is chosen by type just
                    // below.
                    dapcfg.GK.SetIPAddress(0, defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.GateWay));
                    dapcfg.GK.NbrOfGks = 1;

                    switch (newPbxType)
                    {
                        case (int)Welcome.PbxTypes.ISGW:
                            dapcfg.GK.SetPort(0, defData.GK.IsgPort); 
                            break;
                        case (int)Welcome.PbxTypes.IGW:
                            dapcfg.GK.SetPort(0, defData.GK.SipPort);
                            break;
                        case (int)Welcome.PbxTypes.CND:
                        case (int)Welcome.PbxTypes.DCPlus:
                        case (int)Welcome.PbxTypes.IPBS:
                            dapcfg.GK.SetPort(0, defData.GK.IpcPort);
                            break;
                        default:
                            dapcfg.GK.SetPort(0, defData.GK.PdsPort);
                            break;
                    }

                    //
                    // Save gk instance as default also for SIP configuration
                    //
                    if (General.IsSipPbx(pbxTypeLocal))
                    {
                        // For SIP PBX types the SIP proxy starts with the same address and port as
                        // gateway entry 0.
                        dapcfg.Sip.ProxyIPAddress = dapcfg.GK.GetIPAddress(0);
                        dapcfg.Sip.ProxyPort = dapcfg.GK.GetPort(0);
                    }

                    //
                    // Set new IP addresses and subnet mask
                    //
                    dhcp.DefaultGateway = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.Router);
                    // The DHCP router, address pool and subnet mask come from the defaults for the
                    // mapped type.
                    dhcp.IPAddressPool = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.DhcpPool);
                    dhcp.SubnetMask = defData.GetDefaultSubnetMask(newPbxType);

                    //
                    // Set MultLineMode depending on pbxType
                    //
                    switch (newPbxType)
                    {
                        case (int)Welcome.PbxTypes.Enhanced:
                        case (int)Welcome.PbxTypes.EnhancedPlus:
                            // Enhanced and EnhancedPlus use multi-line mode 2; every other type
                            // uses 0.
                            dapcfg.Xds.MultiLineMode = 2;
                            break;
                        default:
                            dapcfg.Xds.MultiLineMode = 0;
                            break;
                    }
                }

                //
                // Initialize SIP params if relevant
                //
                if (General.IsSipPbx(newPbxType) && settings.SipServer != sipServer)
                {
                    // SIP items are reloaded only when the server choice changes; existing items
                    // are cleared first so items from the previous server are not left behind when
                    // the new one defines fewer.
                    if (dapcfg.Sip.ConfigItemsPresent)
                    {
                        dapcfg.Sip.InitializeConfigItems();
                    }

                    // The new server is stored before reading its data, so a later IsPCLessMode
                    // call already sees it.
                    settings.SipServer = sipServer;
                    ReadSpecificServerData(sipServer);
                }
            }
            catch (ArgumentNullException e)
            {
                // Both handlers only log, so a failure part-way through leaves the configuration
                // partly updated.
                Diag.Except(e);
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }
        }

        /// <summary>
        /// Initialize PCLess-relevant data 
        /// </summary>
        /// <param name="newPbxType">PBX type to convert into</param>
        /// <param name="sipServer">Related SIP server</param>
        public void InitializePCLessRelatedConfiguration(int newPbxType, SipConfig.SipServer sipServer)
        {
            Diag.TraceProgramFlow();

            try
            {
                //
                // CndRadio front-ends
                //
                newPbxType = (int)Welcome.PbxTypes.IPBS;

                //
                // Initialize each project
                //
                boAdm.Initialize();
                // The parameter is overwritten with IPBS before this point, so the type passed by
                // the caller has no effect on the defaults chosen here; only boAdm and customer
                // are fully reinitialised.
                customer.Initialize();

                //
                // Setup boot-relevant ip address and port
                //
                dapcfg.Boot.Defined = true;
                // PC-less systems always boot with remote configuration and remote IP setup.
                dapcfg.Boot.ConfigFile = BootConfig.BootOptions.Remote;
                dapcfg.Boot.IPConfig = BootConfig.BootOptions.Remote;

                //
                // Setup IgwGw-related ip address, port and mask
                // 
                dapcfg.GK.Initialize();
                // One gateway entry at the IPBS default gateway address with the IPC port.
                dapcfg.GK.SetIPAddress(0, defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.GateWay));
                dapcfg.GK.SetPort(0, defData.GK.IpcPort);
                dapcfg.GK.NbrOfGks = 1;

                //
                // Setup DC-app port and ip address, use GK settings as default
                //
                dapcfg.Cda.IPAddress = dapcfg.GK.GetIPAddress(0);
                // The DC-app address copies gateway entry 0, and its port comes from the defaults.
                dapcfg.Cda.Port = defData.DC.CdaPort;

                //
                // Initialize sub-projects
                //
                dapcfg.Gps.Initialize();
                // GPS and QoS return to defaults; other dapcfg sections keep their values apart
                // from those set here.
                dapcfg.Qos.Initialize();

                //
                // Save default gk data for SIP configuration
                //
                dapcfg.Sip.ProxyIPAddress = dapcfg.GK.GetIPAddress(0);
                // The proxy copy is taken before ReadSpecificServerData runs, so a port that
                // method later writes into gateway entry 0 does not reach Sip.ProxyPort.
                dapcfg.Sip.ProxyPort = dapcfg.GK.GetPort(0);

                //
                // Initialize SIP params with specific server-data
                //
                if (settings.SipServer != sipServer)
                {
                    // The comparison uses the stored server, which is only overwritten further
                    // down, so a repeated call with the same server skips reloading the SIP items.
                    if (dapcfg.Sip.ConfigItemsPresent)
                    {
                        dapcfg.Sip.InitializeConfigItems();
                    }
                    ReadSpecificServerData(sipServer);
                }

                // XDS is reset to defaults after the SIP handling.
                dapcfg.Xds.Initialize(defData);

                //
                // Set new IP addresses and subnet mask
                //
                dhcp.DefaultGateway = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.Router);
                dhcp.IPAddressPool = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.DhcpPool);
                dhcp.SubnetMask = defData.GetDefaultSubnetMask(newPbxType);
                // The DHCP server hands out the DC address as TFTP server, because a PC-less
                // system serves its boot files from the DC host.
                dhcp.TftpServerIPAddress = dapcfg.DC.IPAddress;

                //
                // Reset paramlist, modify only the parameters we need to change
                //
                string sPari = ds.Pari;

                // The parameter list is reset to defaults, which would also reset the PARI, so the
                // PARI is saved beforehand and restored right after.
                ds.Initialize(dcAppConfig.MultiBand);
                ds.Pari = sPari;
                // The system info entry uses the IGW type plus 128, not the IPBS type used for the
                // network defaults above.
                ds.SetParamListEntry(Dect.ParamList.SYSTEMINFO, 128 + (int)Welcome.PbxTypes.IGW);
                ds.SetParamListEntry(Dect.ParamList.ENCQUALITY, 0);

                //
                // Flags 1, dynamic payload/transmission due to qos-value
                //
                ds.InitParamListEntry(Dect.ParamList.FUNCTINFO1, Dect.GetDefaultValue(Dect.ParamList.FUNCTINFO1));
                // FUNCTINFO1 restarts from its default value and then gets bit 3 set.
                ds.SetBitInEntry(Dect.ParamList.FUNCTINFO1, 3);

                //
                // Flags 5, allow auto moh and dynamic encr
                //
                ds.InitParamListEntry(Dect.ParamList.FUNCTINFO5, Dect.GetDefaultValue(Dect.ParamList.FUNCTINFO5));
                // Bit 1 of FUNCTINFO5 is the flag ReadConfigurationFiles tests in dapcfg.txt to
                // decide that a folder holds a PC-less system.
                ds.SetBitInEntry(Dect.ParamList.FUNCTINFO5, 1);

                //
                // Settings for PCLess to be used by the DCApp
                //
                settings.DhcpIPRangeExclusive = true;
                // A PC-less system runs its own DHCP and TFTP servers with an exclusive DHCP
                // range, and serves TFTP from the data dir.
                settings.LocalDhcpServer = true;
                settings.LocalTftpServer = true;
                settings.SipServer = sipServer;
                settings.TftpServerType = TftpServerTypes.DataDir;

                //
                // Initialize FWU settings
                //
                webcfg.Initialize(defData);

            }
            catch (ArgumentNullException e)
            {
                Diag.Except(e);
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }
        }

        /// <summary>
        /// Initialize with default data (for internal use).
        /// The systemName will be automatically updated not to overwrite another
        /// existing system.
        /// </summary>
        /// <param name="systemFolder">Dir where system should be saved</param>
        /// <param name="newPbxType">The system type</param>
        /// <param name="sipServer">SIP server if applicable</param>
        /// <param name="dcAppCfg">Configuration data for the DC App</param>
        public void InitializeWithDefaultConfiguration(string systemFolder, int newPbxType, SipConfig.SipServer sipServer, DCAppConfig dcAppCfg)
        {
            // Keeps the caller's type: it is what pbxType and the SYSTEMINFO entry receive and
            // what decides whether SIP data is set up, while the mapped newPbxType drives the
            // network defaults.
            int pType = newPbxType;

            Diag.TraceProgramFlow();

            try
            {
                if (dcAppCfg == null)
                {
                    throw new ArgumentNullException("dcAppCfg");
                }

                // OpenSER maps to ISGW and Generic or CentralSIPProxy map to IPBS; other SIP
                // servers keep the caller's type.
                if (General.IsSipPbx(newPbxType))
                {
                    switch (sipServer)
                    {
                        case SipConfig.SipServer.OpenSER:
                            newPbxType = (int)Welcome.PbxTypes.ISGW;
                            break;
                        case SipConfig.SipServer.Generic:
                        case SipConfig.SipServer.CentralSIPProxy:
                            newPbxType = (int)Welcome.PbxTypes.IPBS;
                            break;
                        default:
                            break;
                    }
                }

                // Same boot split as in InitializePbxRelatedConfiguration: CND, DCPlus and IPBS
                // boot remotely, all others locally.
                switch (newPbxType)
                {
                    //
                    // Set boot options to remote for these PBX's
                    //
                    case (int)Welcome.PbxTypes.CND:
                    case (int)Welcome.PbxTypes.DCPlus:
                    case (int)Welcome.PbxTypes.IPBS:
                        dapcfg.Boot.Defined = true;
                        dapcfg.Boot.ConfigFile = BootConfig.BootOptions.Remote;
                        dapcfg.Boot.IPConfig = BootConfig.BootOptions.Remote;
                        break;
                    default:
                        dapcfg.Boot.Defined = false;
                        dapcfg.Boot.ConfigFile = BootConfig.BootOptions.Local;
                        dapcfg.Boot.IPConfig = BootConfig.BootOptions.Local;
                        break;
                }

                //
                // Setup dc-app data
                //
                dapcfg.Cda.IPAddress = string.Empty;
                // The DC-app address starts empty and its port comes from the defaults.
                dapcfg.Cda.Port = defData.DC.CdaPort;

                //
                // Setup DAP-relevant ports and mask
                // 
                dapcfg.Dap.AggSubnetMask = string.Empty;
                dapcfg.Dap.DapPackage = string.Empty;
                dapcfg.Dap.FirstPort = defData.Dap.FirstPort;
                // The last port depends on GetHighestRpn, so it reflects whatever RPN and branch
                // office data the project holds when this runs; the large-system variant is not
                // used here.
                dapcfg.Dap.LastPort = CalculateDapPortRange(dapcfg.Dap.FirstPort, false);
                dapcfg.Dap.MulticastAddress = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.Multicast);
                dapcfg.Dap.Ttl = defData.Dap.Ttl;

                //
                // Setup DC-app-relevant ports and ip address
                //
                dapcfg.DC.FirstPort = defData.DC.FirstPort;
                // The primary DC address is the default DCCM range for the mapped type.
                dapcfg.DC.IPAddress = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.Dccm);

                // message bus must be in same subnet as primary DC IP address
                dapcfg.DC.IPPrfAddress = dapcfg.DC.IPAddress;

                // Inclusive last DC port from the fixed DC port count.
                dapcfg.DC.LastPort = CalculateDCPortRange(dapcfg.DC.FirstPort);

                // The unmapped type is stored, so a project created for a SIP server keeps its SIP
                // type even though IPBS or ISGW defaults were applied.
                pbxType = pType;
                // Picks the first "My System…" name with no existing folder under systemFolder.
                systemName = CreateSystemName(systemFolder);

                //
                // Setup IgwGw-related ip address, port
                //
                dapcfg.GK.Initialize();
                dapcfg.GK.SetIPAddress(0, defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.GateWay));
                dapcfg.GK.NbrOfGks = 1;
                switch (newPbxType)
                {
                    case (int)Welcome.PbxTypes.ISGW:
                        dapcfg.GK.SetPort(0, defData.GK.IsgPort); 
                        break;
                    case (int)Welcome.PbxTypes.IGW:
                        dapcfg.GK.SetPort(0, defData.GK.SipPort);
                        break;
                    case (int)Welcome.PbxTypes.CND:
                    case (int)Welcome.PbxTypes.DCPlus:
                    case (int)Welcome.PbxTypes.IPBS:
                        dapcfg.GK.SetPort(0, defData.GK.IpcPort);
                        break;
                    default:
                        dapcfg.GK.SetPort(0, defData.GK.PdsPort);
                        break;
                }

                //
                // Save default gk data for SIP configuration
                //
                if (General.IsSipPbx(pType))
                {
                    // For SIP types the proxy copies gateway entry 0 before ReadSpecificServerData
                    // may change that entry's port.
                    dapcfg.Sip.ProxyIPAddress = dapcfg.GK.GetIPAddress(0);
                    dapcfg.Sip.ProxyPort = dapcfg.GK.GetPort(0);
                    dapcfg.Sip.LocalTimeZone = defData.Sip.LocalTimeZone;

                    //
                    // Initialize SIP params
                    //
                    settings.SipServer = sipServer;
                    // settings.SipServer is assigned only for SIP types; for other types it keeps
                    // its previous value, which still decides the IsPCLessMode checks below.
                    ReadSpecificServerData(sipServer);
                }

                // Initialize DS and DHCPSRV, need updated system info
                ds.Initialize(dcAppCfg.MultiBand);
                // ds.Initialize resets the list, so the country code, system info and encryption
                // quality must be written after it, not before.
                ds.SetParamListEntry(Dect.ParamList.COUNTRYCODE, (int)dcAppCfg.OemCode);
                // Type plus 128, using the unmapped type.
                ds.SetParamListEntry(Dect.ParamList.SYSTEMINFO, pType + 128);
                ds.SetParamListEntry(Dect.ParamList.ENCQUALITY, 0);
                // Bit 1 of FUNCTINFO5 marks the PC-less system so a later read of dapcfg.txt
                // recognises it.
                if (IsPCLessMode())
                {
                    ds.SetBitInEntry(Dect.ParamList.FUNCTINFO5, 1);
                }

                // 
                // Settings for PCLess to be used by the DCApp
                //
                settings.ActivateAll = "0,1,2,3,4,5";
                // Only CentralSIPProxy counts as PC-less, through IsPCLessMode; such systems get
                // local DHCP and TFTP servers.
                if (IsPCLessMode())
                {
                    settings.DhcpIPRangeExclusive = true;
                    settings.LocalDhcpServer = true;
                    settings.LocalTftpServer = true;
                    // The TFTP folder is the new system's own data folder, derived from the
                    // generated system name.
                    settings.TftpFolder = General.QualifyPath(Path.Combine(systemFolder, systemName));
                    settings.TftpServerType = TftpServerTypes.DataDir;
                }
                else
                {
                    settings.DhcpIPRangeExclusive = false;
                    settings.LocalDhcpServer = false;
                    settings.LocalTftpServer = false;
                    settings.TftpFolder = string.Empty;
                    // Non-PC-less systems rely on an external TFTP server, so GetTftpFolder
                    // returns nothing for them and no files are copied to a TFTP folder.
                    settings.TftpServerType = TftpServerTypes.ExternalTftpServer;
                }

                //
                // Set new IP addresses and subnet mask
                //
                dhcp.DefaultGateway = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.Router);
                dhcp.IPAddressPool = defData.GetDefaultIPRange(newPbxType, Defaults.IPRanges.DhcpPool);
                dhcp.SubnetMask = defData.GetDefaultSubnetMask(newPbxType);
                // The DHCP data records the system name, which ReadDhcpConfiguration later checks
                // when reading the central dhcpsrv.ini.
                dhcp.SystemName = systemName;
                if (IsPCLessMode())
                {
                    // A PC-less system points DHCP clients at the DC address for TFTP; other
                    // systems leave it empty.
                    dhcp.TftpServerIPAddress = dapcfg.DC.IPAddress;
                }
                else
                {
                    dhcp.TftpServerIPAddress = string.Empty;
                }

                //
                // Set MultLineMode depending on pbxType
                //
                switch (newPbxType)
                {
                    case (int)Welcome.PbxTypes.Enhanced:
                    case (int)Welcome.PbxTypes.EnhancedPlus:
                        dapcfg.Xds.MultiLineMode = 2;
                        break;
                    default:
                        dapcfg.Xds.MultiLineMode = 0;
                        break;
                }

                //
                // Version 2.0.0.0, fwu_edit -> default webcfg content (belongs to general data) is used
                // No webcfg config file handling
                //
                webcfg = (WebConfig)defData.Web.Clone();
            }
            catch (ArgumentNullException e)
            {
                Diag.Except(e);
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }
        }

        /// <summary>
        /// Check if the PBX should be managed by a PC entity or by a FP.
        /// </summary>
        /// <returns>True if managed by FP.</returns>
        public bool IsPCLessMode()
        {
            bool retVal = false;

            Diag.TraceProgramFlow();

            // True only for the CentralSIPProxy server; every other server, including the initial
            // value, means a PC-managed system.
            switch (settings.SipServer)
            {
                case SipConfig.SipServer.CentralSIPProxy:
                    retVal = true;
                    break;
                default:
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Read entire project and all data in it, using given pbxType. Do not overwrite PbxType. 
        /// </summary>
        /// <param name="dataFolder">Folder of configuration files</param>
        /// <param name="pcLess">Is this a pc-less system</param>
        /// <returns>
        /// True if successful, otherwise false (file corrupt i.e.)
        /// </returns>
        public bool ReadConfigurationFiles(string dataFolder, bool pcLess)
        {
            // Remains false on any exception; each failure is reported in a message box and the
            // method returns false instead of throwing.
            bool retVal = false;

            Diag.TraceProgramFlow();

            try
            {
                // Force Save if not of latest version
                if (!(SystemSettings.ReadVersion(Path.Combine(dataFolder, "settings.xml")).Equals(RegKeys.GetVersion, StringComparison.InvariantCultureIgnoreCase)))
                {
                    // A missing or different version in settings.xml flags an upgrade and forces
                    // the next save to rewrite every file in the current format.
                    upgrade = mustSaveAllFiles = true;
                }

                // entryNo tracks the status window line so the later success or failure call
                // updates the same line.
                int entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "ds.txt");

                //
                // Handle the dap boot file 
                // (or gateway boot file version pbxtype is updated below )
                //
                if (pcLess)
                {
                    // In PC-less mode ds data is first read from dapcfg.txt; ds.ReadFile may
                    // update pbxType through the ref argument.
                    try
                    {
                        // The folder is taken as PC-less only if the read succeeds and bit 1 of
                        // FUNCTINFO5 is set, as written by the PC-less initialisation; otherwise
                        // reading continues with the normal file set.
                        if (ds.ReadFile(Path.Combine(dataFolder, "dapcfg.txt"), ref this.pbxType) && 
                            General.TestBitSet(ds.ParamListEntry(Dect.ParamList.FUNCTINFO5), 1))
                        {
                            MessageHandler.OnExecutionSuccess(this, entryNo);

                            // The PC-less reader handles the remaining files and the result is
                            // returned at once, so nothing below runs, including the web config
                            // read.
                            return ReadConfigurationFilesPClessMode(dataFolder);
                        }
                    }
                    catch (DataFileException)
                    {
                        // Ok for pd-less modes, continue
                    }
                }

                // ds.txt and dapcfg.txt are mandatory: a missing one ends the read with false
                // after the status line is marked failed, and the files after it are not read.
                if (!ds.ReadFile(Path.Combine(dataFolder, "ds.txt"), ref this.pbxType))
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Mandatory file {0} not present in {1}", "ds.txt", dataFolder));

                    return false;
                }

                MessageHandler.OnExecutionSuccess(this, entryNo);
                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "dapcfg.txt");

                if (!dapcfg.ReadFile(Path.Combine(dataFolder, "dapcfg.txt")))
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Mandatory file {0} not present in {1}", "dapcfg.txt", dataFolder));

                    return false;
                }

                MessageHandler.OnExecutionSuccess(this, entryNo);
                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "bo_adm.txt");

                // Three outcomes for the optional branch office file: loaded, absent (logged only)
                // or present but unreadable, where the data is reset and the user is warned.
                if (boAdm.ReadFile(Path.Combine(dataFolder, "bo_adm.txt")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else if (!File.Exists(Path.Combine(dataFolder, "bo_adm.txt")))
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "bo_adm.txt", dataFolder), true);
                }
                else
                {
                    // Resetting discards any partial data the failed read may have left in boAdm.
                    boAdm.Initialize();
                    MsgBox.Show(General.Format("File {0} is empty or corrupted!", "bo_adm.txt"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("File {0} is empty or corrupted", "bo_adm.txt"), true);
                }

                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "web.config");

                if (webcfg.ReadFile(Path.Combine(dataFolder, "web.config"), defData))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    // On any read failure the web config falls back to a clone of the defaults
                    // before the cause is reported.
                    webcfg = (WebConfig)defData.Web.Clone();
                    if (!File.Exists(Path.Combine(dataFolder, "web.config")))
                    {
                        MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "web.config", dataFolder), true);
                    }
                    else
                    {
                        MsgBox.Show(General.Format("File {0} is empty or corrupted!", "web.config"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        MessageHandler.OnExecutionFailed(this, entryNo, General.Format("File {0} is empty or corrupted", "web.config"), true);
                    }
                }

                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "settings.xml");

                // If settings.xml cannot be read, upgrade is raised and the older system.ini is
                // tried as a source for the settings.
                if (!settings.ReadFile(Path.Combine(dataFolder, "settings.xml")))
                {
                    upgrade = true;
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "settings.xml", dataFolder), true);
                    entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "system.ini");

                    if (settings.ReadFile(Path.Combine(dataFolder, "system.ini")))
                    {
                        MessageHandler.OnExecutionSuccess(this, entryNo);
                    }
                    else
                    {
                        MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "system.ini", dataFolder), true);
                    }
                }
                else
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }

                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "customer.xml");

                // customer.xml falls back to system.ini in the same way, but without raising the
                // upgrade flag.
                if (customer.ReadFile(Path.Combine(dataFolder, "customer.xml")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "customer.xml", dataFolder), true);
                    entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "system.ini");

                    if (customer.ReadFile(Path.Combine(dataFolder, "system.ini")))
                    {
                        MessageHandler.OnExecutionSuccess(this, entryNo);
                    }
                    else
                    {
                        MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "system.ini", dataFolder), true);
                    }
                }
                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "rpnadm.txt");

                // rpnadm.txt and sm.xml are optional; their failures are logged without stopping
                // the read.
                if (rpnAdm.ReadFile(Path.Combine(dataFolder, "rpnadm.txt")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "rpnadm.txt", dataFolder), true);
                }

                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "sm.xml");

                if (sm.ReadFile(Path.Combine(dataFolder, "sm.xml")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else if (!File.Exists(Path.Combine(dataFolder, "sm.xml")))
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "sm.xml", dataFolder), true);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not loaded correctly", "sm.xml"), true);
                }

                // DHCP reading needs the loaded settings, since it depends on LocalDhcpServer, and
                // the system name for the central file check.
                ReadDhcpConfiguration(dataFolder);
                ShowUnknownData();
                // The firmware update address follows the DC address just read, so the web config
                // matches dapcfg even if web.config held another value.
                webcfg.FwuIPAddress = dapcfg.DC.IPAddress;
                retVal = true;
            }
            catch (DataFileException dfe)
            {
                // DataFileException carries the file and the offending line, which are shown to
                // the user.
                Diag.Except(dfe);
                MsgBox.Show(General.Format("{0} in {1}!\n\n{2}", dfe.Message, dfe.InputFile, dfe.InputLine), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (DiagException de)
            {
                Diag.Except(de);
                MsgBox.Show(de.Message, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e)
            {
                Diag.Except(e);
                MsgBox.Show(e.Message, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return retVal;
        }

        /// <summary>
        /// Save updated configuration files
        /// </summary>
        /// <param name="initPrjData">
        /// Initial values used for taking care of changes only during session
        /// </param>
        /// <param name="systemFolder">Path to folder for data dirs</param>
        /// <param name="dataFolder">
        /// The current folder where configuration files are stored.
        /// This folder is the source folder for imported files and might be 
        /// changed in this method. If setup for TFTP all modified files 
        /// must be saved to TFTP folder as well
        /// </param>
        /// <param name="labMode">Is this a lab system?</param>
        /// <returns>True if configuration is saved, else false</returns>
        public bool SaveConfigurationFiles(ProjectData initPrjData, string systemFolder, string dataFolder, bool labMode)
        {
            bool retVal = false;
            Diag.TraceProgramFlow();

            try
            {
                // A single-system setup always counts as local; otherwise localness is decided
                // below from the IP address.
                bool weAreLocal = !FrmMain.MultipleSystems;
                int entryNo = int.MinValue;   // status window index
                // A full save is forced when the whole project equals the initial snapshot, when
                // the system is new, or after an upgrade. Otherwise each file is written only if
                // its own part differs from initPrjData. The steps then run in order (folder,
                // registry key, dapcfg, ds, settings, customer, web config, branch offices, DHCP,
                // TFTP, firmware update files, imported files), and the first failing step returns
                // false without running the rest.
                bool mustSave = CompareTo(initPrjData) == 0 || newSystem || mustSaveAllFiles;

                MessageHandler.OnSendMessage(this, General.Format("Saving system {0}", systemName), false);

                //
                // Create dataFolder if not present, i.e. at save as/create new 
                // We assume one system pr folder which doesn't have to be the case.
                // If we are saving to an existing folder we must let the user define
                // a new name/folder if data is not saved for THIS system
                // This check is also necessary if user select a name and then saves
                if (!HandleDataDirFolder(systemFolder, dataFolder))
                {
                    // dataFolder is passed by value, so a path reassigned inside
                    // HandleDataDirFolder after a rename is not seen here; this method keeps
                    // writing to its own dataFolder.
                    return false;
                }

                //
                // If we are not saving to the same folder, change destination folder
                //
                if (!(General.UnqualifyPath(FrmMain.DataDirRegKey).Equals(General.UnqualifyPath(dataFolder))))
                {
                    // When saving to another folder than the one in the registry, the registry key
                    // is moved to the new folder and weAreLocal stays as set from the
                    // single-system check.
                    entryNo = MessageHandler.OnSendMessage(this, "Changing registry keys from {0} into {1}",
                        Path.GetFileName(General.UnqualifyPath(FrmMain.DataDirRegKey)),
                        Path.GetFileName(General.UnqualifyPath(dataFolder)));

                    FrmMain.DataDirRegKey = General.UnqualifyPath(dataFolder);
                    SetActionStatus(entryNo, RegKeys.SetDataDirRegKey(FrmMain.DataDirRegKey));
                }
                else
                {
                    // Saving in place also counts as local when this machine's IP address equals
                    // the DC address.
                    weAreLocal = weAreLocal || FrmMain.MyIPAddress.Equals(dapcfg.DC.IPAddress, StringComparison.InvariantCultureIgnoreCase);
                }
                
                //
                // Save changes in dapcfg
                //
                if (!SaveDapcfgFile(dataFolder, mustSave || dapcfg.CompareTo(initPrjData.dapcfg) != 0 || settings.DagcfgForSubnets,
                    settings.DagcfgForSubnets ? boAdm : null))
                {
                    // DagcfgForSubnets also forces dapcfg.txt to be written and passes boAdm so
                    // per-subnet copies are written too.
                    return false;
                }

                //
                // Save changes in ds
                //
                if (!SaveDsFile(dataFolder, mustSave || ds.CompareTo(initPrjData.ds) != 0))
                {
                    return false;
                }

                //
                // Save changes in settings
                //
                if (!SaveSettingsFile(dataFolder, mustSave || settings.CompareTo(initPrjData.settings) != 0))
                {
                    return false;
                }

                //
                // Save changes in customer data
                //
                if (mustSave || customer.CompareTo(initPrjData.customer) != 0)
                {
                    entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "customer.xml");

                    if (customer.SaveFile(Path.Combine(dataFolder, "customer.xml"), systemName))
                    {
                        MessageHandler.OnExecutionSuccess(this, entryNo);
                    }
                    else
                    {
                        MessageHandler.OnExecutionFailed(this, entryNo);
                        MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);

                        return false;
                    }
                }

                //
                // Save web.config
                //
                // This "Firmware Update Service" service will be configured with a specific port ... as part of the integration 
                // with the DCApp when this DCApp is being installed.
                // The configured default port value will be FP first Port + 10
                //
                // Default will be webconfig first port + 10, if we have modified settings we should
                // store these data instead, otherwise it will be shown that the file has been changed
                // as well as the files will not be aligned with current settings
                webcfg.FwuIPAddress = dapcfg.DC.IPAddress;
                // Both values are set before the web config comparison, so a changed DC address or
                // first port shows up as a web config change. With a DC first port of 6000 the
                // firmware update port is 6010, the same offset SaveFwuConfigFile writes.
                webcfg.FwuPort = dapcfg.DC.FirstPort + 10;

                // weAreLocal controls whether the written web.config is also copied to the
                // location named in the defaults.
                if (!SaveWebConfigFile(dataFolder, mustSave || webcfg.CompareTo(initPrjData.webcfg) != 0, weAreLocal, labMode))
                {
                    return false;
                }

                //
                // Save boAdm (also saved as sub-dapcfg files for backward compatibity issues)
                //
                if (!SaveBranchOfficesFile(dataFolder, mustSave || boAdm.CompareTo(initPrjData.boAdm) != 0))
                {
                    return false;
                }

                //
                // Save files for local dhcp server
                //
                if (!SaveFilesLocalDhcpServer(dataFolder, mustSave, initPrjData))
                {
                    // The dhcp comparison is done inside SaveFilesLocalDhcpServer, which also
                    // checks the DC address against the snapshot.
                    return false;
                }

                //
                // Save files for local tftp server
                //
                if (!SaveFilesLocalTftpServer(dataFolder))
                {
                    return false;
                }

                //
                // Save FwuConfig files if Firmware Update service is present
                //
                if (!SaveFirmwareUpdateConfigFiles(dataFolder))
                {
                    return false;
                }

                //
                // Save imported files
                //
                SaveImportedFiles(dataFolder);

                // Imported file copying cannot fail the save; its errors are only logged.
                MessageHandler.OnSendMessage(this, "System saved successful", false);
                // A completed save clears the force flags, so the next save only writes changed
                // parts.
                mustSaveAllFiles = false;
                newSystem = false;
                upgrade = false;
                retVal = true;
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }

            return retVal;
        }

        /// <summary>
        /// Save config files for PCLess handling
        /// </summary>
        /// <param name="dataFolder">Configuration data to write</param>
        /// <returns>True if successful save, otherwise false</returns>
        public bool SaveConfigurationFilesPCLess(string dataFolder)
        {
            bool retVal = false;

            Diag.TraceProgramFlow();

            //
            // Save new data if different from old data
            //
            MessageHandler.OnSendMessage(this, General.Format("Saving system {0}", systemName), false);

            try
            {
                //
                // Save dap boot file always
                //
                int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "dapcfg.txt");
                // Port ranges are recalculated before every PC-less save, always with the
                // standard-size DAP variant.
                dapcfg.Dap.LastPort = CalculateDapPortRange(dapcfg.Dap.FirstPort, false);
                dapcfg.DC.LastPort = CalculateDCPortRange(dapcfg.DC.FirstPort);

                // Unlike the normal save, rpnAdm is passed, and ReadConfigurationFilesPClessMode
                // reads an [RPNADM] section back from this same file.
                if (dapcfg.SaveFile(Path.Combine(dataFolder, "dapcfg.txt"), systemName, pbxType, defData, ds, rpnAdm, false))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                    if (!CopyFileToTftpFolder(Path.Combine(dataFolder, "dapcfg.txt")))
                    {
                        MessageHandler.OnSendMessage(this, General.Format("Error copying {0} to TFTP folder", "dapcfg.txt"), false);
                    }
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    // A failed dapcfg save stops the method; the remaining files are not written.
                    return false;
                }

                //
                // Save ds-file always
                //
                if (!SaveDsFile(dataFolder, true))
                {
                    // ds.txt is always written in PC-less mode.
                    return false;
                }

                //
                // Save settings-file
                //
                entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "settings.xml");

                // A settings save failure is marked in the status window but does not stop the
                // save.
                if (settings.SaveFile(Path.Combine(dataFolder, "settings.xml"), systemName, dcAppConfig.MultiBand))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                }

                //
                // Save files for local DHCP server
                //
                if (!SaveFilesLocalDhcpServer(dataFolder, true, null))
                {
                    // With no snapshot, SaveFilesLocalDhcpServer relies on the true flag alone and
                    // writes the local file whenever the DHCP server is local.
                    return false;
                }

                //
                // Save files for local TFTP server
                //
                if (!SaveFilesLocalTftpServer(dataFolder))
                {
                    return false;
                }

                //
                // Save imported files
                //
                SaveImportedFiles(dataFolder);
                MessageHandler.OnSendMessage(this, "System saved successful", false);

                mustSaveAllFiles = false;
                newSystem = false;
                upgrade = false;
                retVal = true;
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }

            return retVal;
        }

        /// <summary>
        /// Save updated Dect Messenger FwuSettings file
        /// </summary>
        /// <param name="fullPath">
        /// Full path to file
        /// </param>
        /// <returns>True if successful, otherwise false.</returns>
        public bool SaveFwuConfigFile(string fullPath)
        {
            bool retVal = false;

            Diag.TraceProgramFlow();

            try
            {
                // A missing target file is seeded from the copy next to the application before
                // being edited.
                if (!File.Exists(fullPath) && File.Exists(Path.Combine(Application.StartupPath, "FWUSettings.config")))
                {
                    File.Copy(Path.Combine(Application.StartupPath, "FWUSettings.config"), fullPath);
                }

                if (File.Exists(fullPath))
                {
                    // Only one key is changed in the config file; the rest of its content is kept.
                    var fwuCfgFile = new AppConfig {CfgFile = fullPath};

                    if (fwuCfgFile.FileExists())
                    {
                        // The API port follows the same DC first port plus 10 rule used for
                        // webcfg.FwuPort in SaveConfigurationFiles.
                        if (fwuCfgFile.SetValue("FwuApiPort", dapcfg.DC.FirstPort + 10))
                        {
                            retVal = true;
                        }
                        else
                        {
                            Diag.Except(General.Format("Error writing FwuApiPort to {0}", fullPath));
                        }
                    }
                    else
                    {
                        Diag.Except(General.Format("File {0} not found in {1}", "FWUSettings.config", Path.GetDirectoryName(fullPath)));
                    }
                }
                else
                {
                    Diag.Except(General.Format("File {0} not found in {1}", "FWUSettings.config", Path.GetDirectoryName(fullPath)));
                }
            }
            catch (Exception e)
            {
                Diag.Except(e);
            }

            return retVal;
        }

        /// <summary>
        /// Set some options mandatory when setting up PC-less systems
        /// </summary>
        public void SetMandatoryPCLessSettings()
        {
            Diag.TraceProgramFlow();

            // Nothing changes for a system that is not PC-less; existing boot and server settings
            // are kept.
            if (IsPCLessMode())
            {
                Diag.Event(General.Format("{0} is a pc-less system", systemName));
                dapcfg.Boot.Defined = true;
                // The chained assignment sets both the configuration file and the IP setup boot
                // options to remote.
                dapcfg.Boot.ConfigFile = dapcfg.Boot.IPConfig = BootConfig.BootOptions.Remote;
                settings.DhcpIPRangeExclusive = true;
                settings.LocalDhcpServer = true;
                settings.LocalTftpServer = true;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Create a folder, in effect a string path
        /// </summary>
        /// <param name="folder">A path</param>
        /// <returns>True if the folder could be created or is present, otherwise false</returns>
        private static bool CreateFolder(string folder)
        {
            Diag.TraceProgramFlow();

            try
            {
                // Only IOException is caught; other exceptions such as missing access rights
                // propagate to the caller.
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
            }
            catch (IOException ioe)
            {
                Diag.Trace(Diag.TraceLevels.Level1, ioe);
            }

            // The result is decided by the folder existing afterwards, so a folder that was
            // already there counts as success.
            return Directory.Exists(folder);
        }

        /// <summary>
        /// Get the highest rpn in use.
        /// </summary>
        /// <returns>A rpn, first rpn = 256</returns>
        private int GetHighestRpn()
        {
            // Default return value
            int retVal = 256;

            // Get highest value from check ranges in rpnadm.txt
            if (rpnAdm.NbrOfDaps > 0 && rpnAdm.RpnNbr[rpnAdm.NbrOfDaps - 1] > retVal)
            {
                // Only the last entry of each list is read, so the result is the highest RPN only
                // if the lists are kept in ascending order.
                retVal = rpnAdm.RpnNbr[rpnAdm.NbrOfDaps - 1];
            }

            // Get highest value from check ranges in bo_adm.txt
            if (boAdm.NbrOfSubnets > 0 && boAdm.LastRpn[boAdm.NbrOfSubnets - 1] > retVal)
            {
                // Branch office ranges can raise the value further, so the port range also covers
                // DAPs in subnets.
                retVal = boAdm.LastRpn[boAdm.NbrOfSubnets - 1];
            }

            return retVal;
        }

        /// <summary>
        /// Create, rename or handle a "datadir" when saving
        /// </summary>
        /// <param name="systemFolder">Folder for systems</param>
        /// <param name="dataFolder">Folder for configuration files</param>
        /// <returns>True if folder is handled otherwise false</returns>
        private bool HandleDataDirFolder(string systemFolder, string dataFolder)
        {
            // int.MinValue stands for "no status line yet" when an IOException occurs before any
            // message is sent.
            int entryNo = int.MinValue;   // status window index

            try
            {
                // We have to rename system
                if (systemRenamed)
                {
                    // Both names are folder names under systemFolder, since each system lives in a
                    // folder named after it.
                    DirectoryInfo oldDir = new DirectoryInfo(Path.Combine(systemFolder, oldSystemName));
                    string newName = Path.Combine(systemFolder, systemName);

                    entryNo = MessageHandler.OnSendMessage(this, "Rename system {0} into {1}", oldSystemName, systemName);

                    if (oldDir.Exists)
                    {
                        // If a folder with the new name already exists nothing is moved, yet the
                        // rename still counts as done and the flags are cleared.
                        if (!Directory.Exists(newName))
                        {
                            oldDir.MoveTo(newName);
                        }

                        // Clearing the flags makes later saves skip the rename, so it runs at most
                        // once per rename request.
                        systemRenamed = false;
                        oldSystemName = string.Empty;
                        // The new path only affects the checks below in this method, because
                        // dataFolder is a value parameter.
                        dataFolder = General.QualifyPath(newName);
                        settings.CreationDate = Directory.GetCreationTime(dataFolder);
                        MessageHandler.OnExecutionSuccess(this, entryNo);
                    }
                    else
                    {
                        MessageHandler.OnSendMessage(this, General.Format("Cannot find folder {0} in {1}", oldSystemName, systemFolder), false);
                        MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                        MessageHandler.OnExecutionFailed(this, entryNo);
                        return false;
                    }
                }

                // Make sure folder is present
                if (!Directory.Exists(dataFolder))
                {
                    // A missing data folder is created, and its creation time becomes the system's
                    // creation date.
                    entryNo = MessageHandler.OnSendMessage(this, "Creating folder {0}", dataFolder);
                    Directory.CreateDirectory(dataFolder);

                    if (!Directory.Exists(dataFolder))
                    {
                        MessageHandler.OnSendMessage(this, General.Format("Error creating folder {0}", dataFolder), false);
                        MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                        MessageHandler.OnExecutionFailed(this, entryNo);
                        return false;
                    }

                    MessageHandler.OnExecutionSuccess(this, entryNo);
                    settings.CreationDate = Directory.GetCreationTime(dataFolder);
                }

                // Every successful call stamps the modification date, so settings.xml records the
                // time of each save.
                settings.ModificationDate = DateTime.Now;
                return true;
            }
            catch (IOException ioe)
            {
                // An IO failure is reported and aborts the save; other exceptions reach the catch
                // in SaveConfigurationFiles.
                MessageHandler.OnSendMessage(this, ioe.Message, false);
                MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                MessageHandler.OnExecutionFailed(this, entryNo);
                return false;
            }
        }

        /// <summary>
        /// Read configuration files when pc-less
        /// Special handling in one file since we have both dap and settings data there
        /// </summary>
        /// <param name="dataFolder">Configuration file location</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool ReadConfigurationFilesPClessMode(string dataFolder)
        {
            bool retVal = false;
            Diag.TraceProgramFlow();

            try
            {
                // dapcfg.txt is the only mandatory file here; it holds the DAP data and, as a
                // section, the RPN administration.
                int entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "dapcfg.txt");

                if (dapcfg.ReadFile(Path.Combine(dataFolder, "dapcfg.txt")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Mandatory file {0} not present in {1}", "dapcfg.txt", dataFolder));

                    return false;
                }

                entryNo = MessageHandler.OnSendMessage(this, "Reading {0}", "settings.xml");

                if (settings.ReadFile(Path.Combine(dataFolder, "settings.xml")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "settings.xml", dataFolder), true);
                }
                
                entryNo = MessageHandler.OnSendMessage(this, "Reading {0} section from {1}", "[RPNADM]", "dapcfg.txt");

                // rpnAdm reads its section from dapcfg.txt instead of a separate rpnadm.txt.
                if (rpnAdm.ReadFile(Path.Combine(dataFolder, "dapcfg.txt")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo, General.Format("{0} section not present in {1}", "[RPNADM]", "dapcfg.txt"), true);
                }
                // As in the normal read, DHCP is read after the settings and unknown entries are
                // offered for removal last.
                ReadDhcpConfiguration(dataFolder);
                ShowUnknownData();
                retVal = true;
            }
            catch (DiagException de)
            {
                Diag.Except(de);
                MsgBox.Show(de.Message, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception e)
            {
                Diag.Except(e);
                MsgBox.Show(e.Message, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return retVal;
        }

        /// <summary>
        /// Read local dhcp server configuration
        /// </summary>
        /// <param name="dataFolder">Configuration data to read</param>
        private void ReadDhcpConfiguration(string dataFolder)
        {
            Diag.TraceProgramFlow();

            // Nothing is read unless the local DHCP server is enabled in the settings that were
            // just loaded.
            if (settings.LocalDhcpServer)
            {
                // The central dhcpsrv.ini location named in the defaults decides the source: if it
                // is this data folder, the local file is read directly.
                string dhcpLoc = Dhcp.GetIniFileLocation(defData.Files.DhcpIni);
                bool newConfig = false;
                int entryNo = int.MinValue;   // status window index

                //
                // We should use a global configuration file
                //
                if (dhcpLoc.Equals(dataFolder, StringComparison.InvariantCultureIgnoreCase))
                {
                    // newConfig means the local dhcpsrv.ini in the data folder is read instead of,
                    // or after, the central one.
                    newConfig = true;
                }
                else
                {
                    string errMess = string.Empty;

                    entryNo = MessageHandler.OnSendMessage(this, "Reading {0} from {1}", "dhcpsrv.ini", Path.GetDirectoryName(defData.Files.DhcpIni));

                    // The central file is read with the system name, so a file written for another
                    // system is detected; Ok and OldVersion are both accepted.
                    switch (dhcp.ReadFile(defData.Files.DhcpIni, systemName))
                    {
                        case FileHandler.FileResult.Ok:
                        case FileHandler.FileResult.OldVersion:
                            MessageHandler.OnExecutionSuccess(this, entryNo);
                            break;
                        case FileHandler.FileResult.SystemNameError:
                            errMess = General.Format("File {0} in {1} does not belong to system {2}", "dhcpsrv.ini", Path.GetDirectoryName(defData.Files.DhcpIni), systemName);
                            // A central file belonging to another system or failing for any other
                            // reason leads to reading the local file in the data folder.
                            newConfig = true; // enough for now, cannot use a file with a different system name
                            MessageHandler.OnExecutionFailed(this, entryNo, errMess, true);
                            break;
                        default:
                            errMess = General.Format("Optional file {0} not present in {1}", "dhcpsrv.ini", Path.GetDirectoryName(defData.Files.DhcpIni));
                            newConfig = true;
                            MessageHandler.OnExecutionFailed(this, entryNo, errMess, true);
                            break;
                    }
                }
                
                if (newConfig)
                {
                    entryNo = MessageHandler.OnSendMessage(this, "Reading {0} from {1}", "dhcpsrv.ini", dataFolder);

                    // The local file is read with an empty system name, unlike the central file.
                    switch (dhcp.ReadFile(Path.Combine(dataFolder, "dhcpsrv.ini"), string.Empty))
                    {
                        case FileHandler.FileResult.Ok:
                        case FileHandler.FileResult.OldVersion:
                            MessageHandler.OnExecutionSuccess(this, entryNo);
                            break;
                        default:
                            MessageHandler.OnExecutionFailed(this, entryNo, General.Format("Optional file {0} not present in {1}", "dhcpsrv.ini", dataFolder), true);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Read server specific data corresponding to the sip server type
        /// For now this is only the proxy SIP port.
        /// Note that the tags inside the ServerData-element must be in the right order!
        /// </summary>
        /// <param name="ss">SIP server type</param>
        private void ReadSpecificServerData(SipConfig.SipServer ss)
        {
            // Server data comes from dc_config.ini in the application folder, not from the system
            // data folder.
            var iniFile = new InputFile();
            // The section name carries the server enum value with two digits, for example value 5
            // gives [SIP_SERVER_05].
            string secName = General.Format("[SIP_SERVER_{0:D2}]", (int)ss);
            Diag.TraceProgramFlow();

            iniFile.FullPath = Path.Combine(Application.StartupPath, "dc_config.ini");

            if (iniFile.FileExists)
            {
                // A USE_SIP_SERVER entry redirects to another section named by its value, for
                // example a value of ABC makes the items come from [ABC].
                string newSrv = iniFile.ReadIniSettings(secName, "USE_SIP_SERVER");

                if (newSrv.Length > 0)
                {
                    secName = General.Format("[{0}]", newSrv);
                }

                // COUNT decides how many ITEM_nn keys are read; for a COUNT of 3 the keys ITEM_01
                // to ITEM_03 fill item slots 0 to 2.
                int cnt = InputFile.ToInt(iniFile.ReadIniSettings(secName, "COUNT"));

                for (int idx = 1; idx <= cnt; idx++)
                {
                    dapcfg.Sip.SetConfigItem(idx - 1, iniFile.ReadIniSettings(secName, General.Format("ITEM_{0:00}", idx)));
                }

                // The present flag is true exactly when at least one item was read, which controls
                // whether items are cleared before a later server change.
                dapcfg.Sip.ConfigItemsPresent = (cnt > 0);
                //
                // Update gk port, if we are using a generic, gw, igw or dcmplus we must set configured port
                // If we are using a specific back-end we have to use the correct port instead of a default one
                //
                dapcfg.GK.SetPort(0, FrmMain.GetServerPort(ss));  
                //
                // SIP proxy is saved to dapcfg when we save the v2.0-file
                //
            }
            else
            {
                // Without dc_config.ini the SIP items and the gateway port keep their current
                // values and only an error is logged.
                Diag.Except(General.Format("File {0} is missing!", iniFile.FileName));
            }
        }

        /// <summary>
        /// Save branch offices file 
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <param name="mustSave">Savetrigger</param>
        /// <returns>true if successful, otherwise false</returns>
        private bool SaveBranchOfficesFile(string dataFolder, bool mustSave)
        {
            bool retVal = true;

            Diag.TraceProgramFlow();

            if (mustSave)
            {
                // With at least one subnet the file is written; with none an existing bo_adm.txt
                // is set aside, so a stale branch office file does not stay active.
                if (boAdm.NbrOfSubnets > 0)
                {
                    int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "bo_adm.txt");

                    if (boAdm.SaveFile(Path.Combine(dataFolder, "bo_adm.txt")))
                    {
                        MessageHandler.OnExecutionSuccess(this, entryNo);
                    }
                    else
                    {
                        MessageHandler.OnExecutionFailed(this, entryNo);
                        MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                        return false;
                    }
                }
                else if (File.Exists(Path.Combine(dataFolder, "bo_adm.txt")))
                {
                    // If the old file cannot be set aside the save stops, since it would still
                    // describe subnets the project no longer has.
                    if (!(FileHandler.RenameCurrentFileToOld(Path.Combine(dataFolder, "bo_adm.txt"))))
                    {
                        MessageHandler.OnSendMessage(this, General.Format(FrmMain.GetString("errorRename"), "bo_adm.txt"), false);
                        return false;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        ///  Save dapcfg.txt file
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <param name="mustSave">Savetrigger</param>
        /// <param name="bo">If set, subnet files will be saved</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool SaveDapcfgFile(string dataFolder, bool mustSave, BOAdm bo)
        {
            bool retVal = true;

            if (mustSave)
            {
                int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "dapcfg.txt");

                // Bit 5 of FUNCTINFO1 selects the larger per-DAP subscriber count for the DAP port
                // range.
                dapcfg.Dap.LastPort = CalculateDapPortRange(dapcfg.Dap.FirstPort,
                    General.TestBitSet(DS.ParamListEntry(Dect.ParamList.FUNCTINFO1), 5));
                dapcfg.DC.LastPort = CalculateDCPortRange(dapcfg.DC.FirstPort);

                // In the normal save no RPN admin data is passed, because it is kept in
                // rpnadm.txt.
                if (dapcfg.SaveFile(Path.Combine(dataFolder, "dapcfg.txt"), systemName, pbxType, defData, ds, null, false))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                    if (!CopyFileToTftpFolder(Path.Combine(dataFolder, "dapcfg.txt")))
                    {
                        MessageHandler.OnSendMessage(this, General.Format("Error copying {0} to TFTP folder", "dapcfg.txt"), false);
                    }
                    
                    // Save subnet specific dapcfg files
                    if (bo != null && bo.NbrOfSubnets > 0)
                    {
                        // Each subnet gets its own copy named Subnet-1-dapcfg.txt,
                        // Subnet-2-dapcfg.txt and so on; a failure for one subnet is not reported
                        // and does not stop the save.
                        for (int cnt = 0; cnt < bo.NbrOfSubnets; cnt++)
                        {
                            if (dapcfg.SaveFile(Path.Combine(dataFolder, General.Format("Subnet-{0}-{1}", cnt + 1, "dapcfg.txt")),
                                systemName, pbxType, defData, ds, null, true))
                            {
                                MessageHandler.OnSendMessage(this, General.Format("Saving {0} file for subnet-{1}", "dapcfg.txt", cnt + 1), false);
                            }
                        }
                    }
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    return false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Save ds.txt file
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <param name="mustSave">Savetrigger</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool SaveDsFile(string dataFolder, bool mustSave)
        {
            bool retVal = true;

            Diag.TraceProgramFlow();

            //
            // Set (R)S-mode if GPS is configured
            //
            if (dcAppConfig.MultiBand.Frequency != Dect.Frequencies.Us && dapcfg.Gps.GetIPAddress(0).Length > 0)
            {
                // Outside the US frequency band a configured GPS address sets FUNCTINFO4 to 128;
                // this changes the in-memory list even when the file is not saved.
                ds.SetParamListEntry(Dect.ParamList.FUNCTINFO4, 128);
            }

            if (mustSave)
            {               
                int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "ds.txt");

                // The third argument is true only for a new non-PC-less system that has no DAPs
                // registered yet.
                if (ds.SaveFile(Path.Combine(dataFolder, "ds.txt"), systemName,
                    (newSystem && rpnAdm.NbrOfDaps == 0 && !IsPCLessMode()), dcAppConfig.MultiBand.Area))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    return false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Save files for local dhcp server
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <param name="mustSave">Save trigger</param>
        /// <param name="initPrj">Initial porjectdata</param>
        /// <returns></returns>
        private bool SaveFilesLocalDhcpServer(string dataFolder, bool mustSave, ProjectData initPrj)
        {
            bool retVal = true;

            Diag.TraceProgramFlow();

            // Nothing is written unless the local DHCP server is enabled.
            if (settings.LocalDhcpServer)
            {
                //
                // Compare to init prj to see if we need to update general
                //
                if (initPrj != null)
                {
                    // A change in DHCP data or in the DC address compared with the snapshot also
                    // triggers writing the local file; a null snapshot leaves the incoming flag as
                    // it is.
                    mustSave = mustSave || (dhcp.CompareTo(initPrj.dhcp) != 0) || 
                        !(dapcfg.DC.IPAddress.Equals(initPrj.dapcfg.DC.IPAddress, StringComparison.InvariantCultureIgnoreCase));
                }

                //
                // Always update central ini-file
                //
                int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file in {1}", "dhcpsrv.ini", Path.GetDirectoryName(defData.Files.DhcpIni));

                // The central ini file is written on every call with the data folder, and its
                // failure aborts the save before the local file is considered.
                if (Dhcp.SaveFile(defData.Files.DhcpIni, dataFolder))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);

                    //
                    // Save local dhcpsrv.ini file if other information has been changed
                    //
                    if (mustSave)
                    {
                        // The local file combines DHCP data with settings, RPN admin and the DC
                        // address.
                        entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file in {1}", "dhcpsrv.ini", dataFolder);

                        if (dhcp.SaveFile(Path.Combine(dataFolder, "dhcpsrv.ini"), systemName, settings, rpnAdm, dapcfg.DC.IPAddress))
                        {
                            MessageHandler.OnExecutionSuccess(this, entryNo);
                        }
                        else
                        {
                            MessageHandler.OnExecutionFailed(this, entryNo);
                            MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                            return false;
                        }
                    }
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    return false;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Save files for local TFTP server
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool SaveFilesLocalTftpServer(string dataFolder)
        {
            bool retVal = true;
            Diag.TraceProgramFlow();

            if (settings.LocalTftpServer)
            {
                int entryNo = int.MinValue;

                //
                // Create the tftp ini file only if we are going to use the win tftp inc server
                // or the data dir option, for the cli server we have it available at install
                //
                if (settings.TftpServerType == TftpServerTypes.DataDir)
                {
                    // The 3CTftpSvc.ini file is written only for the DataDir TFTP type.
                    entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "3CTftpSvc.ini");

                    if (SaveTftpIniFile(Path.Combine(dataFolder, "3CTftpSvc.ini")))
                    {
                        MessageHandler.OnExecutionSuccess(this, entryNo);
                    }
                    else
                    {
                        MessageHandler.OnExecutionFailed(this, entryNo);
                        MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"));
                        retVal = false;
                    }
                }

                //
                // Copy dap-package to tftp-folder if different
                //
                if (retVal && settings.TftpServerType != TftpServerTypes.ExternalTftpServer)
                {
                    // The DAP package is copied only if it exists in the data folder and is not
                    // yet in the TFTP folder, and its outcome never changes the result.
                    if (File.Exists(Path.Combine(dataFolder, dapcfg.Dap.DapPackage)) &&
                        !File.Exists(Path.Combine(GetTftpFolder(settings.TftpServerType), dapcfg.Dap.DapPackage)))
                    {
                        entryNo = MessageHandler.OnSendMessage(this, "Copying {0} to TFTP folder ({1})",
                            dapcfg.Dap.DapPackage, GetTftpFolder(settings.TftpServerType));

                        SetActionStatus(entryNo, CopyFileToTftpFolder(Path.Combine(dataFolder, dapcfg.Dap.DapPackage)));
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Save configuration files for firmware update service
        /// </summary>
        /// <param name="dataFolder">Configuration files folders</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool SaveFirmwareUpdateConfigFiles(string dataFolder)
        {
            int entryNo = int.MinValue;
            bool retVal = true;

            Diag.TraceProgramFlow();

            // The firmware update files are handled only when their templates exist in the
            // application folder.
            if (File.Exists(Path.Combine(Application.StartupPath, "FWUSettings.config")))
            {
                entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "FWUSettings.config");

                if (SaveFwuConfigFile(Path.Combine(dataFolder, "FWUSettings.config")))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    retVal = false;
                }
            }

            // The service config is only updated after the settings file was saved, so it never
            // points at a settings file that failed to write.
            if (retVal && File.Exists(Path.Combine(Application.StartupPath, "FWU.Service.exe.config")))
            {
                entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "FWU.Service.exe.config");

                // The service config in the application folder is rewritten to point at
                // FWUSettings.config in this system's data folder.
                if (SaveFwuSrvConfigFile(Path.Combine(Application.StartupPath, "FWU.Service.exe.config"), dataFolder))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Save additional imported files, dap firmware file and optional parameter list files
        /// If we cannot save a file do not display an error, we should use the
        /// existing file instead.
        /// </summary>
        /// <param name="dataFolder">Target folder (datadir)</param>
        private void SaveImportedFiles(string dataFolder)
        {
            Diag.TraceProgramFlow();

            // Copy failures are only shown in the status window; an IOException stops the
            // remaining copies and is logged.
            if (import != null)
            {
                string backupFile = string.Empty;
                int entryNo = int.MinValue;

                try
                {
                    //
                    // DAP-software
                    //
                    if (!File.Exists(Path.Combine(dataFolder, dapcfg.Dap.DapPackage)) ||
                        (import.DapFirmwareFullPath.Length > 0 && File.GetCreationTime(Path.Combine(dataFolder, dapcfg.Dap.DapPackage)) < File.GetCreationTime(import.DapFirmwareFullPath)))
                    {
                        // The DAP package is copied when the data folder lacks it or when the
                        // imported file has a newer creation time; the copy overwrites.
                        if (File.Exists(import.DapFirmwareFullPath))
                        {
                            entryNo = MessageHandler.OnSendMessage(this, "Copying {0} file to {1}", dapcfg.Dap.DapPackage, dataFolder);
                            File.Copy(import.DapFirmwareFullPath, Path.Combine(dataFolder, dapcfg.Dap.DapPackage), true);
                            SetActionStatus(entryNo, File.Exists(Path.Combine(dataFolder, dapcfg.Dap.DapPackage)));
                        }
                    }

                    // CDS data, RPN admin and SM files are imported only for systems that are not
                    // PC-less.
                    if (!IsPCLessMode())
                    {
                        //
                        // CDS-file
                        // If rename of current file fails we cannot continue since
                        // the file still exists and copy will throw an unexpected exception
                        // If the file is corrupted we might have to ignore it
                        if (File.Exists(import.CdsDataFullPath))
                        {
                            entryNo = MessageHandler.OnSendMessage(this, "Copying {0}", "cdsdata.xml");
                            // The target path is reused as the name of the file to set aside and
                            // as the copy destination.
                            backupFile = Path.Combine(dataFolder, "cdsdata.xml");

                            // if exists, changed or isn't a valid file, then copy
                            if (File.Exists(backupFile) && !FileHandler.RenameCurrentFileToOld(backupFile))
                            {
                                // A failed set-aside is only reported; the overwriting copy still
                                // runs.
                                MessageHandler.OnSendMessage(this, General.Format(FrmMain.GetString("errorRename"), backupFile), false);
                            }

                            // After copying, a source whose name ends in .backup is deleted.
                            File.Copy(import.CdsDataFullPath, backupFile, true);
                            if (import.CdsDataFullPath.EndsWith(".backup", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // A .backup source is removed once it has been copied onto the
                                // target.
                                File.Delete(import.CdsDataFullPath);
                            }

                            if (File.Exists(backupFile))
                            {
                                MessageHandler.OnExecutionSuccess(this, entryNo);
                            }
                            else
                            {
                                MessageHandler.OnExecutionFailed(this, entryNo);
                            }
                        }

                        //
                        // RPN-admin
                        //
                        if (File.Exists(import.RpnAdmFullPath))
                        {
                            entryNo = MessageHandler.OnSendMessage(this, "Copying {0}", "rpnadm.txt");
                            // rpnadm.txt follows the same set aside and overwrite pattern as
                            // cdsdata.xml, without deleting the source.
                            backupFile = Path.Combine(dataFolder, "rpnadm.txt");

                            // if exists, changed or isn't a valid file, then copy
                            if (File.Exists(backupFile) && !FileHandler.RenameCurrentFileToOld(backupFile))
                            {
                                MessageHandler.OnSendMessage(this, General.Format(FrmMain.GetString("errorRename"), backupFile), false);
                            }

                            File.Copy(import.RpnAdmFullPath, backupFile, true);
                            if (File.Exists(backupFile))
                            {
                                MessageHandler.OnExecutionSuccess(this, entryNo);
                            }
                            else
                            {
                                MessageHandler.OnExecutionFailed(this, entryNo);
                            }
                        }

                        //
                        // SM file (sm.xml)
                        //
                        if (File.Exists(import.SMFullPath))
                        {
                            entryNo = MessageHandler.OnSendMessage(this, "Copying {0}", "sm.xml");
                            // sm.xml is imported in the same way.
                            backupFile = Path.Combine(dataFolder, "sm.xml");

                            // if exists, changed or isn't a valid file, then copy
                            if (File.Exists(backupFile) && !FileHandler.RenameCurrentFileToOld(backupFile))
                            {
                                MessageHandler.OnSendMessage(this, General.Format(FrmMain.GetString("errorRename"), backupFile), false);
                            }

                            File.Copy(import.SMFullPath, backupFile, true);
                            if (File.Exists(backupFile))
                            {
                                MessageHandler.OnExecutionSuccess(this, entryNo);
                            }
                            else
                            {
                                MessageHandler.OnExecutionFailed(this, entryNo);
                            }
                        }
                    }
                }
                catch (IOException ioe)
                {
                    // Only IOException is caught here; other exceptions reach the caller's catch.
                    Diag.Except(ioe);
                }
            }
        }

        /// <summary>
        /// Save settings file (settings.xml)
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <param name="mustSave">Save trigger</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool SaveSettingsFile(string dataFolder, bool mustSave)
        {
            bool retVal = true;

            Diag.TraceProgramFlow();

            // A failed settings save aborts the caller's save sequence.
            if (mustSave)
            {
                int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "settings.xml");

                if (settings.SaveFile(Path.Combine(dataFolder, "settings.xml"), systemName, dcAppConfig.MultiBand))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"));
                    return false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Save local TFTP ini-file
        /// </summary>
        /// <param name="fullPath">Path and filename</param>
        /// <returns>True if ini-file is created, otherwise false</returns>
        private bool SaveTftpIniFile(string fullPath)
        {
            bool retVal = false;
            Diag.TraceProgramFlow();

            try
            {
                //
                // Save old file
                //
                FileHandler.RenameCurrentFileToOld(fullPath);

                // The existing file is set aside first and the StreamWriter creates or overwrites
                // the new one.
                using (var writer = new StreamWriter(fullPath))
                {
                    writer.WriteLine(";");
                    writer.WriteLine(General.Format("; {0} for system {1}", "3CTftpSvc.ini", systemName));
                    writer.WriteLine(General.Format("; Created by {0} on {1}", General.AppExeName, DateTime.Now.ToString()));
                    writer.WriteLine(";");
                    writer.WriteLine("[3CTftpSvc]");
                    writer.WriteLine("nTimeout=5");
                    writer.WriteLine("nRetries=10");
                    writer.WriteLine("bAllowCreateDir=1");
                    writer.WriteLine("bAllowOverwrite=0");
                    writer.WriteLine("bEventLog=1");
                    // DLDir is the folder holding this ini file, so the TFTP service serves files
                    // from the system data folder.
                    writer.WriteLine(General.Format("DLDir={0}", General.QualifyPath(Path.GetDirectoryName(fullPath))));
                    retVal = true;
                }
            }
            catch (IOException ioe)
            {
                Diag.Except(ioe);
            }

            return retVal;
        }

        /// <summary>
        /// Save DCM/DCS or FWU webcfg file
        /// </summary>
        /// <param name="dataFolder">Target folder</param>
        /// <param name="mustSave">Savetrigger</param>
        /// <param name="copy">If file should also be copied to dataFolder</param>
        /// <param name="labMode">Indicate if we are in lab-mode or not</param>
        /// <returns>True if successful, otherwise false</returns>
        private bool SaveWebConfigFile(string dataFolder, bool mustSave, bool copy, bool labMode)
        {
            bool retVal = true;

            Diag.TraceProgramFlow();

            //
            // Check version of exisiting webcfg file
            //
            switch (webcfg.CheckFileVersions(WebConfig.ReadFileVersion(defData.Files.WebConfig), dataFolder))
            {
                // These version check results force a save even when web config data is unchanged;
                // FileNotFound aborts the whole save.
                case WebConfig.WebCfgAction.CopyAndWrite:
                case WebConfig.WebCfgAction.UpdateDataDir:
                case WebConfig.WebCfgAction.UpdateFileNames:
                    mustSave = true;
                    break;
                case WebConfig.WebCfgAction.FileNotFound:
                    MessageHandler.OnSendMessage(this, "No web.config file found!", false);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    return false;
                default:
                    break;
            }

            if (mustSave)
            {
                int entryNo = MessageHandler.OnSendMessage(this, "Saving {0} file", "web.config");

                // The file is written to the data folder using the template named in the defaults.
                if (webcfg.SaveFile(dataFolder, defData.Files.WebConfig, labMode))
                {
                    MessageHandler.OnExecutionSuccess(this, entryNo);
                    if (copy)
                    {
                        entryNo = MessageHandler.OnSendMessage(this, "Copying {0} file to {1}", "web.config", Path.GetDirectoryName(defData.Files.WebConfig));

                        // When copy is set, the existing target is set aside; a failure to do so
                        // is only reported.
                        if (!FileHandler.RenameCurrentFileToOld(defData.Files.WebConfig))
                        {
                            MessageHandler.OnSendMessage(this, General.Format(FrmMain.GetString("errorRename"), defData.Files.WebConfig), false);
                        }

                        // The copy runs only if the target folder exists, and success is decided
                        // by the target file existing afterwards.
                        if (Directory.Exists(Path.GetDirectoryName(defData.Files.WebConfig)))
                        {
                            File.Copy(Path.Combine(dataFolder, "web.config"), defData.Files.WebConfig, true);
                        }

                        if (File.Exists(defData.Files.WebConfig))
                        {
                            MessageHandler.OnExecutionSuccess(this, entryNo);
                        }
                        else
                        {
                            MessageHandler.OnExecutionFailed(this, entryNo);
                            MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                            retVal = false;
                        }
                    }
                }
                else
                {
                    MessageHandler.OnExecutionFailed(this, entryNo);
                    MessageHandler.OnSendMessage(this, FrmMain.GetString("saveAborted"), false);
                    retVal = false;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Handle execution done or not (a wrapper method for a very common code block).
        /// </summary>
        /// <param name="idx">Error status index</param>
        /// <param name="result">True if HandleExecution was successful, otherwise false</param>
        /// <returns></returns>
        private bool SetActionStatus(int idx, bool result)
        {
            Diag.TraceProgramFlow();

            if (result)
            {
                MessageHandler.OnExecutionSuccess(this, idx);
            }
            else
            {
                MessageHandler.OnExecutionFailed(this, idx);
            }

            // Returns the incoming result unchanged, so it can be used inside conditions.
            return result;
        }

        /// <summary>
        /// Show unknown parameters read from configuration file
        /// </summary>
        private void ShowUnknownData()
        {
            Diag.TraceProgramFlow();
            
            // Entries from dapcfg are "section,text" pairs; XDS entries are plain text lines.
            if (dapcfg.UnknownData.Count > 0 || dapcfg.Xds.UnknownData.Count > 0)
            {
                var unknownDataMessage = new StringBuilder();

                //
                // This is O(n) but number of items should be VERY small normally
                //
                if (dapcfg.UnknownData.Count > 0)
                {
                    // Starting with "UnknownData" means entries in that section get no header
                    // line.
                    string section = "UnknownData";

                    foreach (string s in dapcfg.UnknownData)
                    {
                        // Only entries with exactly two parts are listed; text containing a
                        // further comma splits into three parts and is traced instead of shown.
                        string[] pair = s.Split(new[] {','});

                        if (pair.GetLength(0) == 2)
                        {
                            // A header is written whenever the section changes. For entries
                            // "[GK],A=1", "[GK],B=2" and "[QOS],C=3" the message lists [GK], A=1,
                            // B=2, a blank line, [QOS], C=3.
                            if (!pair[0].Equals(section, StringComparison.InvariantCultureIgnoreCase))
                            {
                                section = pair[0];
                                unknownDataMessage.AppendLine(string.Empty);
                                unknownDataMessage.AppendLine(section);
                            }
                            unknownDataMessage.AppendLine(pair[1]);
                        }
                        else
                        {
                            Diag.Trace(Diag.TraceLevels.Level1, "Invalid unknown data ", s);
                        }
                    }
                }

                if (dapcfg.Xds.UnknownData.Count > 0)
                {
                    // XDS unknown entries follow under their own [XDS] header.
                    unknownDataMessage.AppendLine(string.Empty);
                    unknownDataMessage.AppendLine("[XDS]");
                    foreach (string s in dapcfg.Xds.UnknownData)
                    {
                        unknownDataMessage.AppendLine(s);
                    }
                }

                unknownDataMessage.Insert(0, "The following unrecognized data is found:\n");
                unknownDataMessage.Append("\n\nDo you want to keep it?");

                //
                // Remove unknown data if user decides to do that
                //
                if (MsgBox.Show(unknownDataMessage.ToString(), General.AppWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // Answering No clears the unknown data from both dapcfg and XDS, so it is not
                    // written on the next save.
                    dapcfg.RemoveUnknownData();
                    dapcfg.Xds.RemoveUnknownData();
                }
            }
        }
        #endregion
    }
}
