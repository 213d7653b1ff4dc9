/*
 * Static helpers for the main configuration window. They build lookup tables that route operations
 * to ten settings forms by form ID. They pack the configuration data files from the data directory
 * into a zip archive. They report unhandled exceptions and close the program, and close every
 * settings form that is loaded. They compare the edited project data (prjData) with the copy taken
 * at load time (initProjectData) to decide which services and programs are affected and must be
 * stopped. They also log processor, memory, user and culture details. These members share the
 * static form fields and their loaded flags, prjData, initProjectData, dataDir, cpuSpeed and
 * totalRam with the rest of the class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.Remoting;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using IPDect.CommonLibrary;
using static IPDect.CommonLibrary.Network;
using IPDect.CommonLibrary.Serialization;
using IPDect.DataLibrary;
using IPDect.EncryptionLibrary;

namespace DapConfigurator
{
    public partial class FrmMain : MyForm
    {
        /// <summary>
        /// Fills six tables keyed by FormIDs: apply changes, configuration changed, get changes,
        /// ignore changes, restore configuration and restore defaults. Each table holds the same
        /// ten form IDs, so callers can loop over a table instead of naming each form. Each entry
        /// binds to the form instance that the field refers to when this method runs. The forms
        /// must therefore exist first, and a form created again later can only be reached after the
        /// tables are rebuilt. Each table is a new dictionary, so running this again replaces the
        /// tables and does not fail on duplicate keys.
        /// </summary>
        private static void CreateFormDelegates()
        {
            formApplyChanges = new Dictionary<FormIDs, FormApplyChanges>();
            formApplyChanges.Add(FormIDs.CustomerInfo, frmCustomer.ApplyChanges);
            formApplyChanges.Add(FormIDs.DectSettings, frmDectSettings.ApplyChanges);
            formApplyChanges.Add(FormIDs.General, frmGeneral.ApplyChanges);
            formApplyChanges.Add(FormIDs.IPSettings, frmIpSettings.ApplyChanges);
            formApplyChanges.Add(FormIDs.NetworkSettings, frmNetworkSettings.ApplyChanges);
            formApplyChanges.Add(FormIDs.NetworkPCLessSettings, frmNwkPCLessSettings.ApplyChanges);
            formApplyChanges.Add(FormIDs.PbxSettings, frmPbxSettings.ApplyChanges);
            formApplyChanges.Add(FormIDs.PerfEmailSettings, frmPerformance.ApplyChanges);
            formApplyChanges.Add(FormIDs.SipSettings, frmSipSettings.ApplyChanges);
            formApplyChanges.Add(FormIDs.SystemConfiguration, frmSystemConfiguration.ApplyChanges);
            formConfigurationChanged = new Dictionary<FormIDs, FormConfigurationChanged>();
            formConfigurationChanged.Add(FormIDs.CustomerInfo, frmCustomer.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.DectSettings, frmDectSettings.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.General, frmGeneral.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.IPSettings, frmIpSettings.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.NetworkSettings, frmNetworkSettings.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.NetworkPCLessSettings, frmNwkPCLessSettings.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.PbxSettings, frmPbxSettings.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.PerfEmailSettings, frmPerformance.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.SipSettings, frmSipSettings.ConfigurationChanged);
            formConfigurationChanged.Add(FormIDs.SystemConfiguration, frmSystemConfiguration.ConfigurationChanged);
            formGetChanges = new Dictionary<FormIDs, FormDataGetChanges>();
            formGetChanges.Add(FormIDs.CustomerInfo, frmCustomer.GetChanges);
            formGetChanges.Add(FormIDs.DectSettings, frmDectSettings.GetChanges);
            formGetChanges.Add(FormIDs.General, frmGeneral.GetChanges);
            formGetChanges.Add(FormIDs.IPSettings, frmIpSettings.GetChanges);
            formGetChanges.Add(FormIDs.NetworkSettings, frmNetworkSettings.GetChanges);
            formGetChanges.Add(FormIDs.NetworkPCLessSettings, frmNwkPCLessSettings.GetChanges);
            formGetChanges.Add(FormIDs.PbxSettings, frmPbxSettings.GetChanges);
            formGetChanges.Add(FormIDs.PerfEmailSettings, frmPerformance.GetChanges);
            formGetChanges.Add(FormIDs.SipSettings, frmSipSettings.GetChanges);
            formGetChanges.Add(FormIDs.SystemConfiguration, frmSystemConfiguration.GetChanges);
            formIgnoreChanges = new Dictionary<FormIDs, FormIgnoreChanges>();
            formIgnoreChanges.Add(FormIDs.CustomerInfo, frmCustomer.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.DectSettings, frmDectSettings.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.General, frmGeneral.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.IPSettings, frmIpSettings.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.NetworkSettings, frmNetworkSettings.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.NetworkPCLessSettings, frmNwkPCLessSettings.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.PbxSettings, frmPbxSettings.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.PerfEmailSettings, frmPerformance.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.SipSettings, frmSipSettings.IgnoreChanges);
            formIgnoreChanges.Add(FormIDs.SystemConfiguration, frmSystemConfiguration.IgnoreChanges);
            formRestoreConfiguration = new Dictionary<FormIDs, FormRestoreConfiguration>();
            formRestoreConfiguration.Add(FormIDs.CustomerInfo, frmCustomer.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.DectSettings, frmDectSettings.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.General, frmGeneral.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.IPSettings, frmIpSettings.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.NetworkSettings, frmNetworkSettings.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.NetworkPCLessSettings, frmNwkPCLessSettings.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.PbxSettings, frmPbxSettings.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.PerfEmailSettings, frmPerformance.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.SipSettings, frmSipSettings.RestoreConfiguration);
            formRestoreConfiguration.Add(FormIDs.SystemConfiguration, frmSystemConfiguration.RestoreConfiguration);
            formRestoreDefault = new Dictionary<FormIDs, FormRestoreDefaults>();
            formRestoreDefault.Add(FormIDs.CustomerInfo, frmCustomer.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.DectSettings, frmDectSettings.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.General, frmGeneral.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.IPSettings, frmIpSettings.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.NetworkSettings, frmNetworkSettings.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.NetworkPCLessSettings, frmNwkPCLessSettings.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.PbxSettings, frmPbxSettings.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.PerfEmailSettings, frmPerformance.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.SipSettings, frmSipSettings.RestoreDefaultConfiguration);
            formRestoreDefault.Add(FormIDs.SystemConfiguration, frmSystemConfiguration.RestoreDefaultConfiguration);
        }

        /// <summary>
        /// Writes a zip archive at fileName that holds only the listed configuration files found
        /// directly in dataDir; subfolders are not searched. Any IO or zip exception passes to the
        /// caller. The return value only shows that the file exists afterwards, not that every
        /// entry was written.
        /// </summary>
        private static bool CreateZipFile(string fileName)
        {
            // All file paths in the data folder are read before the archive is created. If
            // fileName lies inside dataDir, the new archive is therefore not in this list.
            string[] files = Directory.GetFiles(dataDir);
            using (ZipOutputStream stream = new ZipOutputStream(File.Create(fileName)))
            {
                int num;
                // One 4096-byte copy buffer is reused for every entry.
                byte[] buffer = new byte[0x1000];
                ZipEntry entry = null;
                // Level 9 is the highest Deflate compression that SharpZipLib offers.
                stream.SetLevel(9);
                // Zip64 extensions are turned off, so the archive is written in the classic zip
                // format.
                stream.UseZip64 = UseZip64.Off;
                // The archive comment records the application title and product version that
                // created the file.
                stream.SetComment(General.Format("Created by the {0} version {1}", General.AppTitle, Application.ProductVersion));
                foreach (string str in files)
                {
                    // Only these thirteen names are archived, compared without regard to case, so
                    // "Settings.XML" also matches. Any other file in the folder is skipped.
                    if (Path.GetFileName(str).Equals("bo_adm.txt", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("cdsdata.xml", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("customer.xml", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("dapcfg.txt", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("dhcpsrv.ini", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("ds.txt", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("FWUSettings.config", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("FWU.Service.exe.config", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("rpnadm.txt", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("settings.xml", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("sm.xml", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("3CTftpSvc.ini", StringComparison.InvariantCultureIgnoreCase) || Path.GetFileName(str).Equals("web.config", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // The entry uses the bare file name, so the archive has no folder
                        // structure and restores into a single directory.
                        entry = new ZipEntry(Path.GetFileName(str));
                        // The entry keeps the file's last write time, so the archive keeps each
                        // file's own timestamp rather than the time the archive was made.
                        entry.DateTime = File.GetLastWriteTime(str);
                        if (str.Length == 0)
                        {
                            entry.Size = 0L;
                        }
                        // PutNextEntry must come before the data is written, because it starts the
                        // local header that the following bytes belong to.
                        stream.PutNextEntry(entry);
                        using (FileStream stream2 = File.OpenRead(str))
                        {
                            // Copies the file in chunks until Read returns 0 at end of file. For
                            // example, a 10000-byte file is read as 4096, 4096, 1808 and then 0
                            // bytes.
                            while (true)
                            {
                                num = stream2.Read(buffer, 0, buffer.Length);
                                stream.Write(buffer, 0, num);
                                if (num <= 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                // Finish writes the zip central directory. Without it the archive cannot be listed
                // or extracted. Disposing the stream afterwards closes the underlying file.
                stream.Finish();
            }
            return File.Exists(fileName);
        }

        /// <summary>
        /// Handler for AppDomain unhandled exceptions. It reports the exception under a product
        /// name and then ends the program.
        /// </summary>
        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The product name defaults to the one in the configuration data and is switched to
            // the application title in PC-less mode.
            string productName = dccfg.ProductName;
            // Any failure while checking the mode is ignored, so the original exception is still
            // reported, under the default name.
            try
            {
                if (PrjData.IsPCLessMode())
                {
                    productName = General.AppTitle;
                }
            }
            catch
            {
            }
            // e.ExceptionObject is cast straight to Exception before it is passed on for
            // reporting.
            ExceptionHandler.CurrentDomainUnhandledException((Exception) e.ExceptionObject, productName);
            // TerminateProgram runs only after reporting has returned.
            TerminateProgram();
        }

        /// <summary>
        /// Closes and disposes each form whose loaded flag is set, and then clears its field. The
        /// flag is cleared before the form is closed. Forms that were never loaded are left alone,
        /// so calling this again does no harm.
        /// </summary>
        private static void DeleteLoadedForms()
        {
            // The About form is not in the delegate tables and has no pending changes, so it is
            // closed directly.
            if (frmAboutLoaded)
            {
                frmAboutLoaded = false;
                frmAbout.Close();
                frmAbout.Dispose();
                frmAbout = null;
            }
            if (frmCustomerLoaded)
            {
                frmCustomerLoaded = false;
                // IgnoreChanges(true) is called before Close, so the form closes with its unsaved
                // edits discarded rather than kept. The same order is used for each settings form
                // below.
                frmCustomer.IgnoreChanges(true);
                frmCustomer.Close();
                frmCustomer.Dispose();
                // Setting the field to null lets later code see that the form is gone and create a
                // new instance.
                frmCustomer = null;
            }
            if (frmDectSettingsLoaded)
            {
                frmDectSettingsLoaded = false;
                frmDectSettings.IgnoreChanges(true);
                frmDectSettings.Close();
                frmDectSettings.Dispose();
                frmDectSettings = null;
            }
            if (frmGeneralLoaded)
            {
                frmGeneralLoaded = false;
                frmGeneral.IgnoreChanges(true);
                frmGeneral.Close();
                frmGeneral.Dispose();
                frmGeneral = null;
            }
            if (frmIpSettingsLoaded)
            {
                frmIpSettingsLoaded = false;
                frmIpSettings.IgnoreChanges(true);
                frmIpSettings.Close();
                frmIpSettings.Dispose();
                frmIpSettings = null;
            }
            if (frmNetworkSettingsLoaded)
            {
                frmNetworkSettingsLoaded = false;
                frmNetworkSettings.IgnoreChanges(true);
                frmNetworkSettings.Close();
                frmNetworkSettings.Dispose();
                frmNetworkSettings = null;
            }
            if (frmNwkPCLessSettingsLoaded)
            {
                frmNwkPCLessSettingsLoaded = false;
                frmNwkPCLessSettings.IgnoreChanges(true);
                frmNwkPCLessSettings.Close();
                frmNwkPCLessSettings.Dispose();
                frmNwkPCLessSettings = null;
            }
            if (frmPbxSettingsLoaded)
            {
                frmPbxSettingsLoaded = false;
                frmPbxSettings.IgnoreChanges(true);
                frmPbxSettings.Close();
                frmPbxSettings.Dispose();
                frmPbxSettings = null;
            }
            if (frmPerformanceLoaded)
            {
                frmPerformanceLoaded = false;
                frmPerformance.IgnoreChanges(true);
                frmPerformance.Close();
                frmPerformance.Dispose();
                frmPerformance = null;
            }
            if (frmSipSettingsLoaded)
            {
                frmSipSettingsLoaded = false;
                frmSipSettings.IgnoreChanges(true);
                frmSipSettings.Close();
                frmSipSettings.Dispose();
                frmSipSettings = null;
            }
            if (frmSystemConfigurationLoaded)
            {
                frmSystemConfigurationLoaded = false;
                frmSystemConfiguration.IgnoreChanges(true);
                frmSystemConfiguration.Close();
                frmSystemConfiguration.Dispose();
                frmSystemConfiguration = null;
            }
        }

        /// <summary>
        /// Returns one entry for each managed program or service. An entry is true only when that
        /// program is running now and the edited settings affect it. If allAppsMustStop is set, the
        /// system was renamed, the DC IP address differs from this machine's address, or the web
        /// configuration changed, every program that is running is marked. Otherwise each group of
        /// changed settings marks only the programs that use it. If an exception occurs it is
        /// logged, and the entries filled in so far are returned.
        /// </summary>
        private static Dictionary<AppIDs, bool> DetermineApplicationsToStop(bool allAppsMustStop)
        {
            Dictionary<AppIDs, bool> dictionary = new Dictionary<AppIDs, bool>();
            Diag.TraceProgramFlow();
            try
            {
                // All six IDs start as false, so callers can index the result without checking for
                // missing keys, even when an exception cuts the checks short.
                dictionary.Add(AppIDs.Mngr, false);
                dictionary.Add(AppIDs.Dds, false);
                dictionary.Add(AppIDs.Dhcp, false);
                dictionary.Add(AppIDs.Fwu, false);
                dictionary.Add(AppIDs.Pcr, false);
                dictionary.Add(AppIDs.Tftp, false);
                // The IP address is compared without regard to case against this machine's
                // address. Any difference counts as moving the system, which touches every
                // program.
                if (allAppsMustStop || prjData.SystemRenamed || !prjData.Dapcfg.DC.IPAddress.Equals(myIPAddress, StringComparison.InvariantCultureIgnoreCase) || (prjData.Webcfg.CompareTo(initProjectData.Webcfg) != 0))
                {
                    // Mngr and DHCP are checked as programs through the status form, while DDS,
                    // FWU, PCR and TFTP are checked as Windows services by name.
                    dictionary[AppIDs.Mngr] = frmStatus.ProgramRunning(AppIDs.Mngr);
                    dictionary[AppIDs.Dds] = ServiceHandler.ServiceRunning("DAP-DDS");
                    dictionary[AppIDs.Dhcp] = frmStatus.ProgramRunning(AppIDs.Dhcp);
                    dictionary[AppIDs.Fwu] = ServiceHandler.ServiceRunning("FWU");
                    dictionary[AppIDs.Pcr] = ServiceHandler.ServiceRunning("DAP-PCR");
                    // The TFTP service is only considered when the local TFTP server is enabled
                    // and its type is TftpdSvr.
                    if ((prjData.Settings.LocalTftpServer && (prjData.Settings.TftpServerType == TftpServerTypes.TftpdSvr)))
                    {
                        dictionary[AppIDs.Tftp] = ServiceHandler.ServiceRunning("3CTftpSvc");
                    }
                }
                else
                {
                    // Changes to the BO admin data or the CDA section affect only the manager and
                    // the DDS service.
                    if ((prjData.BOAdm.CompareTo(initProjectData.BOAdm) != 0) || (prjData.Dapcfg.Cda.CompareTo(initProjectData.Dapcfg.Cda) != 0))
                    {
                        dictionary[AppIDs.Mngr] = frmStatus.ProgramRunning(AppIDs.Mngr);
                        dictionary[AppIDs.Dds] = ServiceHandler.ServiceRunning("DAP-DDS");
                    }
                    // DHCP is marked only when the local DHCP server is enabled and its settings
                    // differ.
                    if (prjData.Settings.LocalDhcpServer && (prjData.Dhcp.CompareTo(initProjectData.Dhcp) != 0))
                    {
                        dictionary[AppIDs.Dhcp] = frmStatus.ProgramRunning(AppIDs.Dhcp);
                    }
                    // Here TFTP is marked when the local TFTP server is on and either the TFTP
                    // server address in the DHCP data or the server type has changed. Unlike the
                    // full check above, the server type does not have to be TftpdSvr.
                    if (prjData.Settings.LocalTftpServer && ((!prjData.Dhcp.TftpServerIPAddress.Equals(initProjectData.Dhcp.TftpServerIPAddress, StringComparison.InvariantCultureIgnoreCase) || (prjData.Settings.TftpServerType != initProjectData.Settings.TftpServerType))))
                    {
                        dictionary[AppIDs.Tftp] = ServiceHandler.ServiceRunning("3CTftpSvc");
                    }
                    // A change to any DAP field (aggregate subnet mask, multicast address, first
                    // or last port, or TTL) marks the manager and DDS. For example, changing only
                    // LastPort from 5000 to 5010 is enough.
                    if ((((!prjData.Dapcfg.Dap.AggSubnetMask.Equals(initProjectData.Dapcfg.Dap.AggSubnetMask, StringComparison.InvariantCultureIgnoreCase) || !prjData.Dapcfg.Dap.MulticastAddress.Equals(initProjectData.Dapcfg.Dap.MulticastAddress, StringComparison.InvariantCultureIgnoreCase)) || (prjData.Dapcfg.Dap.FirstPort != initProjectData.Dapcfg.Dap.FirstPort)) || (prjData.Dapcfg.Dap.LastPort != initProjectData.Dapcfg.Dap.LastPort)) || (prjData.Dapcfg.Dap.Ttl != initProjectData.Dapcfg.Dap.Ttl))
                    {
                        dictionary[AppIDs.Mngr] = frmStatus.ProgramRunning(AppIDs.Mngr);
                        dictionary[AppIDs.Dds] = ServiceHandler.ServiceRunning("DAP-DDS");
                    }
                    // A DC section change marks FWU as well as the manager and DDS.
                    if (prjData.Dapcfg.DC.CompareTo(initProjectData.Dapcfg.DC) != 0)
                    {
                        dictionary[AppIDs.Mngr] = frmStatus.ProgramRunning(AppIDs.Mngr);
                        dictionary[AppIDs.Dds] = ServiceHandler.ServiceRunning("DAP-DDS");
                        dictionary[AppIDs.Fwu] = ServiceHandler.ServiceRunning("FWU");
                    }
                    // GPS or DS data changes affect only the DDS service.
                    if ((prjData.Dapcfg.Gps.CompareTo(initProjectData.Dapcfg.Gps) != 0) || (prjData.DS.CompareTo(initProjectData.DS) != 0))
                    {
                        dictionary[AppIDs.Dds] = ServiceHandler.ServiceRunning("DAP-DDS");
                    }
                    // Changing the PBX type affects DDS and the manager.
                    if (prjData.PbxType != initProjectData.PbxType)
                    {
                        dictionary[AppIDs.Dds] = ServiceHandler.ServiceRunning("DAP-DDS");
                        dictionary[AppIDs.Mngr] = frmStatus.ProgramRunning(AppIDs.Mngr);
                    }
                }
            }
            catch (Exception exception)
            {
                // Errors are logged rather than rethrown, so callers always get a dictionary back.
                Diag.Except(exception);
            }
            return dictionary;
        }

        /// <summary>
        /// Logs the full assembly names, including versions, of the common, data and encryption
        /// libraries by loading each one from a type it contains.
        /// </summary>
        private static void GetAssemblyInformation()
        {
            AssemblyName assemblyName = Assembly.GetAssembly(typeof(FileHandler)).GetName();
            Diag.Trace(Diag.TraceLevels.Exception, General.Format("Assembly {0}", new object[] { assemblyName }));
            assemblyName = Assembly.GetAssembly(typeof(DataFiles)).GetName();
            Diag.Trace(Diag.TraceLevels.Exception, General.Format("Assembly {0}", new object[] { assemblyName }));
            assemblyName = Assembly.GetAssembly(typeof(EncryptionHandler)).GetName();
            Diag.Trace(Diag.TraceLevels.Exception, General.Format("Assembly {0}", new object[] { assemblyName }));
        }

        /// <summary>
        /// Logs processor, memory, user, role and culture details at the Exception trace level, and
        /// stores the clock speed in cpuSpeed and the memory size in totalRam. Each WMI query has
        /// its own try block, so if one query fails the later ones still run.
        /// </summary>
        private static void GetSystemAndUserInformation()
        {
            int num;
            WindowsIdentity current;
            WindowsPrincipal principal;
            
            Diag.TraceProgramFlow();
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("Select * from Win32_Processor");
            ManagementObjectCollection managementObjectCollection = searcher.Get();
            try
            {
                try
                {
                    foreach (ManagementObject managementObject in managementObjectCollection)
                    {
                        // num is reset for each processor, and cpuSpeed is only replaced when the
                        // reported speed parses as an int. With several processors, the last one
                        // that parses wins.
                        num = 0x7fffffff;
                        // Reading a property that is missing throws, and the catch below logs it.
                        // This ends the loop for any processors that remain.
                        Diag.Trace(Diag.TraceLevels.Exception, new string[] { managementObject["Name"].ToString().Trim(), " ", managementObject["CurrentClockSpeed"].ToString().Trim() });
                        if (int.TryParse(managementObject["CurrentClockSpeed"].ToString().Trim(), out num))
                        {
                            cpuSpeed = num;
                        }
                    }
                }
                catch (Exception exception)
                {
                    Diag.Trace(Diag.TraceLevels.Exception, exception);
                }
            }
            finally
            {
                // The finally block disposes the WMI collection and searcher whether or not the
                // loop threw.
                managementObjectCollection.Dispose();
                searcher.Dispose();
            }

            // The same variables are reused for a second query, on the computer system.
            searcher = new ManagementObjectSearcher("Select * from Win32_ComputerSystem");
            managementObjectCollection = searcher.Get();
            try
            {
                try
                {
                    foreach (ManagementObject managementObject in managementObjectCollection)
                    {
                        // TotalPhysicalMemory is given in bytes. Dividing by 0x100000 (1048576)
                        // gives whole megabytes, rounded down. For example, 8589934592 bytes gives
                        // 8192.
                        totalRam = long.Parse(managementObject["TotalPhysicalMemory"].ToString(), CultureInfo.InvariantCulture) / 0x100000L;
                        Diag.Trace(Diag.TraceLevels.Exception, General.Format("Total memory = {0}Mb", new object[] { totalRam }));
                    }
                    // Available memory is logged once, after the loop, using a helper from the
                    // common library.
                    Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Available memory = ", new SystemInfo().GetAvailableRam });
                }
                catch (Exception exception)
                {
                    Diag.Trace(Diag.TraceLevels.Exception, exception);
                }
            }
            finally
            {
                managementObjectCollection.Dispose();
                searcher.Dispose();
            }
            // The current Windows account and a principal for it are used to log the user name and
            // role.
            current = WindowsIdentity.GetCurrent();
            principal = new WindowsPrincipal(current);
            Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Domain = ", AppDomain.CurrentDomain.FriendlyName });
            Diag.Trace(Diag.TraceLevels.Exception, new string[] { "User = ", current.Name });
            // Roles are checked from the strongest down, so only the first match is logged. An
            // Administrator is therefore never also logged as User, and a user in none of the
            // three roles gets no role line.
            if (principal.IsInRole(WindowsBuiltInRole.Administrator))
            {
                Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Role = ", WindowsBuiltInRole.Administrator.ToString() });
            }
            else if (principal.IsInRole(WindowsBuiltInRole.PowerUser))
            {
                Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Role = ", WindowsBuiltInRole.PowerUser.ToString() });
            }
            else if (principal.IsInRole(WindowsBuiltInRole.User))
            {
                Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Role = ", WindowsBuiltInRole.User.ToString() });
            }
            // Logs both the formatting culture and the UI culture of the current thread, since
            // they can differ.
            Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Current culture = ", Thread.CurrentThread.CurrentCulture.DisplayName });
            Diag.Trace(Diag.TraceLevels.Exception, new string[] { "Current UI culture = ", Thread.CurrentThread.CurrentUICulture.DisplayName });
        }
    }
}
