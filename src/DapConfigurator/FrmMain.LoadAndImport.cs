/*
 * Startup and import logic for the main configurator window. On load it reads command-line
 * switches, prepares data and encryption support, reads the application configuration, asks for a
 * login password, picks a network adapter and lays out the side buttons. The shared `dccfg`,
 * `defData` and `prjData` objects built there are what the import path later fills. Imports sort a
 * list of file paths and route each file by name or extension into a section of `prjData`, logging
 * every step to `frmStatus`. For zip archives, the user can choose between entries that share a
 * file name in different folders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using IPDect.EncryptionLibrary;

namespace DapConfigurator
{
    public partial class FrmMain : MyForm
    {
        #region GUI Procedures and Events

        /// <summary>
        /// Runs the whole startup sequence. `terminate` is raised as soon as diagnostics start and
        /// is cleared only after the defaults file reads. So a failed config read, a refused login
        /// or an unreadable defaults file ends the program at the bottom of this method. If
        /// `Diag.Start()` returns false, `terminate` stays false and only the button layout runs.
        /// </summary>
        private void FrmMain_Load(object sender, EventArgs e)
        {
            bool terminate = false;

            General.SetApplicationTitle(GetString("title"), Path.GetFileName(Application.ExecutablePath));
            Text = General.AppTitle;
            PictureBoxAbout.BackColor = BackColor;

            try
            {
                if (!DesignMode)
                {
                    if (Diag.Start())
                    {
                        Diag.TraceProgramFlow();
                        Diag.Trace(Diag.TraceLevels.Diag, General.Format("{0} version {1} started", General.AppTitle, Application.ProductVersion));

                        // Assume failure from here on. Only the successful read of the defaults
                        // file below clears this flag.
                        terminate = true;
                        // Each switch is compared case-insensitively with "true". A missing switch
                        // makes `String.Compare` against null return nonzero, so debug, expert and
                        // lab mode stay off while `memCheck` stays on.
                        if (commandLine != null)
                        {
                            debugMode = String.Compare(commandLine["DebugMode"], "true", true, CultureInfo.InvariantCulture) == 0;
                            expertMode = String.Compare(commandLine["ExpertMode"], "true", true, CultureInfo.InvariantCulture) == 0;
                            LabMode = String.Compare(commandLine["WirelessLabMode"], "true", true, CultureInfo.InvariantCulture) == 0;
                            memCheck = String.Compare(commandLine["NoMemCheck"], "true", true, CultureInfo.InvariantCulture) != 0;

                            // With ShowReg the registry keys are shown and an exit is requested,
                            // and ResetArea takes precedence only when ShowReg is not true.
                            if (String.Compare(commandLine["ShowReg"], "true", true, CultureInfo.InvariantCulture) == 0)
                            {
                                ShowRegistryKeys(this);
                                Application.Exit();
                            }
							else
							if ( String.Compare(commandLine["ResetArea"], "true", true, CultureInfo.InvariantCulture) == 0 )
							{
								Diag.Except("Commandline switch ResetArea");
								RegKeys.SetMultiBandRegKey(String.Empty);		// Reset the multiband for now
								DapConfUserSettings.SetUserSettingsFilename("DapConfSettings.xml");
								DapConfUserSettings.Multiband = String.Empty;
								UserSettings.Save();
								Diag.Trace(Diag.TraceLevels.Diag , "Saving user settings");
								Diag.ExceptAndThrow("Multiband settings reset!\n\nProgram must be restarted now");
							}
                        }

                        // The data files and the encryption handler are set up before the
                        // mandatory-file check and the config read, since the lab-mode check below
                        // decrypts a config value through `EncryptionHandler`.
                        DataFiles.Initialize();
                        EncryptionHandler.Initialize(debugMode);

                        CheckMandatoryFilesPresent();

                        if (dccfg.ReadFile(9))
                        {
							// The result of the registry check is passed into the user
							// configuration read. Then the password from the user settings
							// replaces `dccfg.Password`, which is the value `HandleUserLogin`
							// compares the typed password against.
							ReadUserConfiguration( CheckRegistryKeys() );
                            dccfg.Password = DapConfUserSettings.Password;
                            if (HandleUserLogin())
                            {
                                HandleMultiBandData();
                                // Lab mode stays on if it was already on, and is also turned on
                                // when the decrypted `RunningInLabMode` value from the config
                                // equals a fixed string. `multipleSystems` is likewise only ever
                                // turned on here, never off.
                                LabMode = labMode | EncryptionHandler.DecryptPassword(dccfg.RunningInLabMode).Equals("IpDectRuleZ");
                                multipleSystems |= dccfg.PCLessOnlyMode;
                                // The defaults are keyed by the name of the folder that contains
                                // the ini files directory. For example, an ini directory of
                                // C:\App\Site\Ini gives "Site".
                                defData = new Defaults(new DirectoryInfo(RegKeys.GetIniFilesDir).Parent.Name);

                                if (defData.ReadFile(AppConfigFileVersion))
                                {
                                    terminate = false;

                                    MessageHandler.Initialize();

                                    // The project is built from the app config and the defaults. A
                                    // separate clone of this freshly built state is kept in
                                    // `initProjectData`.
                                    prjData = new ProjectData(dccfg, defData);
                                    initProjectData = (ProjectData) prjData.Clone();

                                    // `ApplicationStartup` runs on a thread-pool thread, so it
                                    // proceeds alongside the network adapter lookup and any
                                    // dialogs shown below.
                                    ThreadPool.QueueUserWorkItem(ApplicationStartup);

                                    if (!GetNetworkCardWithMacAddress(DapConfUserSettings.MacAddress))
                                    {
                                        // The answer defaults to Yes, so the warning is skipped
                                        // when no MAC address was stored before and the code goes
                                        // straight to choosing an adapter.
                                        DialogResult result = DialogResult.Yes;
                                        StringBuilder s = new StringBuilder("The network card with MAC address ({0}) is not available!\n\nDo you want to ");
                        
                                        if (Network.Nic.Count == 1)
                                            s.Append("use the other network card?");
                                        else
                                            s.Append("select an other network card?");
                        
                                        if (DapConfUserSettings.MacAddress.Length > 0)
                                            result = MsgBox.Show(ButtonHome.FindForm(), General.Format(s.ToString(), DapConfUserSettings.MacAddress), General.AppWarning, MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                        
                                        if (result == DialogResult.Yes)
                                        {
                                            // An index of -1 means no adapter was chosen. With
                                            // exactly one adapter it is taken without asking.
                                            int index = -1;
                                            if (Network.Nic.Count == 1)
                                                index = 0;
                                            else
                                            {
                                                using (FrmCustom frm = new FrmCustom())
                                                {
                                                    // The choices are added in the same order as
                                                    // `Network.Nic`, so the combo box's `SelectedIndex`
                                                    // maps directly to an adapter index. A cancelled
                                                    // dialog or an empty selection leaves the index at
                                                    // -1, and nothing changes.
                                                    for (int i = 0; i < Network.Nic.Count; i++)
                                                        frm.ComboBoxChoices.Items.Add(Network.Nic[i].Description);

                                                    string name = "DapConfigurator.Resources.nic.ico";
                                                    frm.FormIcon = new Icon(Assembly.GetExecutingAssembly().GetManifestResourceStream(name), 32, 32);
                                                    frm.LabelQuestion.Text = String.Concat("The following network cards are found:\n\n", "Please select network card connect to the IP-DECT system.");
                                                    if (frm.ShowDialog() == DialogResult.OK)
                                                        index = frm.ComboBoxChoices.SelectedIndex;
                                                }
                                            }

                                            if (index != -1)
                                            {
                                                // The chosen adapter's MAC address is stored in the
                                                // user settings, and its IP address, subnet mask and
                                                // gateway become the current network values. The
                                                // gateway is copied only when it is not null.
                                                DapConfUserSettings.MacAddress = Network.Nic[index].MacAddress;
                                                MyIPAddress = Network.Nic[index].IPAddress;
                                                MySubnetMask = Network.Nic[index].SubnetMask;

                                                if (Network.Nic[index].DefGateway != null)
                                                    MyDefaultGateway = Network.Nic[index].DefGateway;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The buttons are laid out after the try block too, as long as the form is not
                    // in design mode. If an exception was thrown before `dccfg` was read, this
                    // layout uses whatever `PCLessMode` holds at that point.
                    HandlePCLessMode();
                }
            }
            catch (DiagException ex)
            {
                // A `DiagException` carries a message already meant for the user, so it is only
                // shown. Any other exception is also passed to `Diag.Except` before being shown.
                // Both force termination.
                mustTerminate = terminate = true;
                MsgBox.Show(this, ex.Message, General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception ex)
            {
                mustTerminate = terminate = true;
                Diag.Except(ex);
                MsgBox.Show(ButtonHome.FindForm(), ex.Message, General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            // The startup splash form is closed and disposed on every path, whether loading
            // succeeded or not, before any termination.
            if (frmStartup != null)
            {
                frmStartup.Close();
                frmStartup.Dispose();
            }

            if (terminate)
            {
                mustTerminate = true;
                TerminateProgram();
            }
        }

        private void FrmMain_Paint(object sender, PaintEventArgs e)
        {
            // The border is drawn with the flag set for every sender whose string form does not
            // contain "FrmHome".
            DrawBorder(e.Graphics, !sender.ToString().Contains("FrmHome"));
        }

		
		/// <summary>
		/// Looks up the adapter whose MAC address matches `mac`, ignoring case, and copies its IP
		/// address, subnet mask and gateway into the backing fields. Returns true only on a match.
		/// An empty `mac` returns false without searching, and the three fields are left empty
		/// then.
		/// </summary>
		private bool GetNetworkCardWithMacAddress(string mac)
		{
            bool foundMac = false;
            // Adapter enumeration can throw a `COMException`. It is tried up to four times, with a
            // one-second pause before each retry. For example, four failures in a row give three
            // pauses, then the error message and termination.
            int retry = 4;

            // The fields are cleared first so that a failed lookup leaves no values from an
            // earlier adapter.
            myDefaultGateway = String.Empty;
            myIPAddress = String.Empty;
            mySubnetMask = String.Empty;

            while (retry > 0)
            {
                try
                {
                    Network.EnumerateAllNetworkAdapters();
                    // Setting `retry` to 0 after a successful enumeration ends the while loop,
                    // whatever the search below finds.
                    retry = 0;
					Diag.Trace( Diag.TraceLevels.Diag , General.Format("Number of network cards = {0}" , Network.Nic.Count) );

                    if (Network.Nic.Count > 0)
                    {
                        if (mac.Length > 0)
                        {
                            for (int i = 0; i < Network.Nic.Count; i++)
                            {
                                if (Network.Nic[i].MacAddress.Equals(mac, StringComparison.InvariantCultureIgnoreCase))
                                {
                                    foundMac = true;
                                    // A blank gateway does not overwrite the gateway, which stays
                                    // empty from the reset above.
                                    if (!String.IsNullOrEmpty(Network.Nic[i].DefGateway))
                                        myDefaultGateway = Network.Nic[i].DefGateway;
                                    myIPAddress = Network.Nic[i].IPAddress;
                                    mySubnetMask = Network.Nic[i].SubnetMask;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Having no adapter at all is fatal. Termination is requested, and the
                        // method would return false.
                        MsgBox.Show(ButtonHome.FindForm(), "No network card(s) are found!\nAt least one network card must be present for connecting to the IP-DECT system.\n\nProgram aborted.", General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        TerminateProgram();
                    }
                }
                catch (COMException ex)
                {
                    retry--;
                    if (retry > 0)
                        General.SleepNow(1000);
                    else
                    {
                        Diag.Trace(Diag.TraceLevels.Diag, ex);
                        MsgBox.Show(ButtonHome.FindForm(), "Network cards information cannot be retrieved.\n\nProgram aborted.", General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        TerminateProgram();
                     }
                }
            }
			return foundMac;
		}

        /// <summary>
        /// Returns the lowercased names of the zip entries that `MustImportFile` accepts, keyed 0,
        /// 1, 2 and so on in entry order, with exact duplicate paths left out. When entries share a
        /// file name in different folders, the user picks which ones to keep. Returns null if that
        /// choice is cancelled, so callers must handle null.
        /// </summary>
        private Dictionary<int, string> HandleMultipleInstancesOfFiles(string fullPath)
        {
            Dictionary<int, string> upNames = new Dictionary<int, string>();

            using (ZipFile zipFile = new ZipFile(fullPath))
            {
                bool multipleFound = CheckForMultipleInstances(zipFile);
                foreach (ZipEntry zipEntry in zipFile)
                {
                    // Keys are always `upNames.Count`, which keeps them contiguous from 0. That
                    // lets the loops below index the dictionary like a list.
                    if (MustImportFile(zipEntry.Name) && !upNames.ContainsValue(zipEntry.Name.ToLower(CultureInfo.InvariantCulture)))
                        upNames.Add(upNames.Count, zipEntry.Name.ToLower(CultureInfo.InvariantCulture));
                }

                if (multipleFound && upNames.Count > 0)
                {
                    using (FrmFiles frmFiles = new FrmFiles())
                    {
                        StringBuilder filesFound = new StringBuilder();
                        bool continueLoop = false;

                        // Each name is compared by its file-name part with every other name. Names
                        // without a twin are pre-checked in the list. Every duplicated file name
                        // is added once to the comma-separated `filesFound`. For example, entries
                        // a/ds.txt, b/ds.txt and settings.xml give "ds.txt", with only
                        // settings.xml pre-checked.
                        for (int i = 0; i < upNames.Count; i++)
                        {
                            bool multipleInstances = false;

                            for (int j = 0; j < upNames.Count; j++)
                            {
                                if (i == j)
                                    continue;

                                if (String.Compare(Path.GetFileName(upNames[i]), Path.GetFileName(upNames[j]), true, CultureInfo.InvariantCulture) == 0)
                                {
                                    multipleInstances = true;
                                    if (!filesFound.ToString().Contains(Path.GetFileName(upNames[j])))
                                    {
                                        if (filesFound.Length > 0)
                                            filesFound.Append(", ");
                                        filesFound.Append(Path.GetFileName(upNames[j]));
                                    }
                                    break;
                                }
                            }
                            frmFiles.CheckedListBoxFiles.Items.Add(upNames[i]);
                            if (!multipleInstances)
                                frmFiles.CheckedListBoxFiles.SetItemChecked(i, true);
                        }
                        // The dictionary is rebuilt below from the user's checked items only,
                        // again with keys starting at 0.
                        upNames.Clear();

                        frmFiles.LabelMultiple.Text = General.Format("Multiple instances found of: {0}.", filesFound.ToString());
                        CustomizeForm(frmFiles.Controls);

                        while (!continueLoop)
                        {
                            if (frmFiles.ShowDialog(ButtonImport.FindForm()) == DialogResult.OK)
                            {
                                // Each duplicated file name starts as outstanding. Splitting on
                                // commas leaves a leading space from ", ", which is why each name
                                // is trimmed before comparing.
                                List<string> fileNames = new List<string>(filesFound.ToString().Split(','));

                                for (int i = 0; i < frmFiles.CheckedListBoxFiles.CheckedIndices.Count; i++)
                                {
                                    for (int j = 0; j < fileNames.Count; j++)
                                    {
                                        // A checked item clears the first outstanding name it ends
                                        // with. The dialog is shown again until at least one copy
                                        // of every duplicated name has been checked. Following the
                                        // example, checking b/ds.txt gives {0: "b/ds.txt", 1:
                                        // "settings.xml"}, in checked-index order.
                                        if (frmFiles.CheckedListBoxFiles.Items[frmFiles.CheckedListBoxFiles.CheckedIndices[i]].ToString().EndsWith(fileNames[j].Trim(), StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            fileNames.Remove(fileNames[j]);
                                            break;
                                        }
                                    }
                                    upNames.Add(upNames.Count, frmFiles.CheckedListBoxFiles.Items[frmFiles.CheckedListBoxFiles.CheckedIndices[i]].ToString());
                                }

                                continueLoop = true;

                                if (fileNames.Count > 0)
                                {
                                    continueLoop = false;
                                    MsgBox.Show(ButtonImport.FindForm(), General.Format("Please select one of the {0} files!", fileNames[0]), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                }
                            }
                            else
                            {
                                MsgBox.Show(ButtonImport.FindForm(), "Files selection cancelled!\n\nImport aborted.", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return null;
                            }
                        }
                    }
                    Application.DoEvents();
                }
            }

            return upNames;
        }

        /// <summary>
        /// Stacks the side buttons 48 pixels apart. An extra gap of `vDiff` separates groups:
        /// `FileNameLength` pixels in PC-less mode, 24 pixels otherwise. For example, with
        /// `ButtonHome.Top` at 10 outside PC-less mode, the tops are NewSystem 82, Modify 130,
        /// Import 178, Status 250, Export 298, Delete 346, SaveSystem 418 and Exit 490.
        /// </summary>
        private void HandlePCLessMode()
        {
            int vDiff = dccfg.PCLessMode ? FileNameLength : 24;
            int vMove = 48;

            Diag.TraceProgramFlow();

            ButtonNewSystem.Top = ButtonHome.Top + vMove + vDiff;
            ButtonModify.Top = ButtonNewSystem.Top + vMove;
            ButtonImport.Top = ButtonModify.Top + vMove;

            // The Download button only exists in PC-less mode, where it sits directly below
            // Import. Status then starts the next group below it.
            if (dccfg.PCLessMode)
            {
                ButtonDownload.Visible = true;
                ButtonDownload.Top = ButtonImport.Top + vMove;
                ButtonStatus.Top = ButtonDownload.Top + vMove + vDiff;
            }
            else
            {
                ButtonDownload.Visible = false;
                ButtonStatus.Top = ButtonImport.Top + vMove + vDiff;
            }

            ButtonExport.Top = ButtonStatus.Top + vMove;
            ButtonDelete.Top = ButtonExport.Top + vMove;
            ButtonSaveSystem.Top = ButtonDelete.Top + vMove + vDiff;
            ButtonExit.Top = ButtonSaveSystem.Top + vMove + vDiff;
        }

		/// <summary>
		/// Asks for a password only when no OEM code is set and the config demands a login;
		/// otherwise it returns true at once. The typed password is encrypted and compared with
		/// `dccfg.Password`, which `FrmMain_Load` has just set from the user settings.
		/// </summary>
		private bool HandleUserLogin()
		{
            bool retVal = true;

            Diag.TraceProgramFlow();

            if (dccfg.OemCode == DCAppConfig.OemCodes.None && dccfg.UserMustLogin)
            {
                string pswd = String.Empty;
                // Every path from here returns false except a matching password. A cancelled
                // dialog and an empty answer both show the no-password message.
                retVal = false;
                using (FrmInputBox frm = new FrmInputBox())
                {
                    frm.Answer = String.Empty;
                    frm.Password = true;
                    frm.Question = GetString("enterPswd");
                    frm.Text = General.AppTitle;

                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        pswd = frm.Answer;
                        if (pswd.Length > 0)
                        {
                            // Input with invalid password characters returns false without a
                            // message from this method. `ValidPasswordCharacters` receives the
                            // form and is left to report the problem itself.
                            if (EncryptionHandler.ValidPasswordCharacters(this, pswd))
                            {
                                if (!EncryptionHandler.EncryptPassword(pswd).Equals(dccfg.Password, StringComparison.InvariantCulture))
                                    MsgBox.Show(this, General.Format("{0}\n\nProgram aborted.", GetString("invalidPswd")), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                else
                                    retVal = true;
                            }
                        }
                        else
                            MsgBox.Show(this, General.Format("{0}\n\nProgram aborted.", GetString("noPswd")), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                        MsgBox.Show(this, General.Format("{0}\n\nProgram aborted.", GetString("noPswd")), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
			
			return retVal;
		}
        
        /// <summary>
        /// Reads each recognised file into its section of `prjData` and logs one status line per
        /// file. Returns true if at least one file supplied data. Files are sorted first, so the
        /// order of handling and the outcome when two files feed the same section follow that
        /// sorted order. When `allowZip` is false, zip files are refused instead of opened.
        /// </summary>
        private bool ImportFiles(string[] files, bool allowZip)
        {
            bool dataPresent = false;
            int index = int.MinValue;
            bool dspBurst = false;
            bool prebirfpFile = false;

            QuickSort(files, 0, (files.GetLength(0) - 1));

            for (int i = 0; i < files.GetLength(0); i++)
            {
                // Most sections are initialized right before being read, so a file replaces any
                // data already in that section. `SetActionStatus` records the read result and
                // passes it back, and OR-ing it in means one successful file is enough.
                if (Path.GetFileName(files[i]).Equals("bo_adm.txt", StringComparison.InvariantCultureIgnoreCase))
                {
                    index = frmStatus.AddItem("Importing file {0}", "bo_adm.txt");
                    prjData.BOAdm.Initialize();
                    dataPresent |= frmStatus.SetActionStatus(index, prjData.BOAdm.ReadFile(files[i]));
                }
                else
                    if (Path.GetFileName(files[i]).Equals("cdsdata.xml", StringComparison.InvariantCultureIgnoreCase))
                    {
                        // cdsdata.xml is not parsed here. Only its path is stored, and it always
                        // counts as data.
                        dataPresent = true;
                        index = frmStatus.AddItem("Importing file {0}", "cdsdata.xml");
                        prjData.Import.CdsDataFullPath = files[i];
                        frmStatus.SetActionOk(index);
                    }
                    else
                        if (Path.GetFileName(files[i]).Equals("customer.xml", StringComparison.InvariantCultureIgnoreCase))
                        {
                            index = frmStatus.AddItem("Importing file {0}", "customer.xml");
                            prjData.Customer.Initialize();
                            dataPresent |= frmStatus.SetActionStatus(index, prjData.Customer.ReadFile(files[i]));
                        }
                        else
                            if (Path.GetFileName(files[i]).Equals("dapcfg.txt", StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Recording that dapcfg.txt was handled stops a prebirfp.txt that
                                // comes later in the sorted list from being read into the same
                                // Dapcfg section.
                                prebirfpFile = true;
                                index = frmStatus.AddItem("Importing file {0}", "dapcfg.txt");
                                prjData.Dapcfg.Initialize(defData);
                                dataPresent |= frmStatus.SetActionStatus(index, prjData.Dapcfg.ReadFile(files[i]));
                            }
                            else
                                if (Path.GetFileName(files[i]).Equals("dhcpsrv.ini", StringComparison.InvariantCultureIgnoreCase))
                                {
                                    index = frmStatus.AddItem("Importing file {0}", "dhcpsrv.ini");
                                    prjData.Dhcp.Initialize();
                                    // The DHCP reader returns a `FileResult`, and only `Ok` counts
                                    // as success.
                                    dataPresent |= frmStatus.SetActionStatus(index, prjData.Dhcp.ReadFile(files[i], String.Empty) == FileHandler.FileResult.Ok);
                                }
                                else
                                    if (Path.GetFileName(files[i]).Equals("ds.txt", StringComparison.InvariantCultureIgnoreCase))
                                    {
                                        // The DS reader is initialized with the app config's
                                        // multiband value. It reports the system type through the
                                        // ref argument, and that value becomes the project's PBX
                                        // type only on a successful read.
                                        int systemType = int.MinValue;
                                        index = frmStatus.AddItem("Importing file {0}", "ds.txt");
                                        prjData.DS.Initialize(dccfg.MultiBand);

                                        if (prjData.DS.ReadFile(files[i], ref systemType))
                                        {
                                            dataPresent = true;
                                            prjData.PbxType = systemType;
                                            frmStatus.SetActionOk(index);
                                        }
                                        else
                                            frmStatus.SetActionFailed(index);
                                    }
                                    else
                                        if (!prebirfpFile && Path.GetFileName(files[i]).Equals("prebirfp.txt", StringComparison.InvariantCultureIgnoreCase))
                                        {
                                            index = frmStatus.AddItem("Importing file {0}", "prebirfp.txt");
                                            prjData.Dapcfg.Initialize(defData);
                                            dataPresent |= frmStatus.SetActionStatus(index, prjData.Dapcfg.ReadFile(files[i]));
                                        }
                                        else
                                            if (Path.GetFileName(files[i]).Equals("rpnadm.txt", StringComparison.InvariantCultureIgnoreCase))
                                            {
                                                index = frmStatus.AddItem("Importing file {0}", "rpnadm.txt");
                                                // For rpnadm.txt and sm.xml, the path is stored for
                                                // later use and the file is also parsed now.
                                                prjData.Import.RpnAdmFullPath = files[i];
                                                dataPresent |= frmStatus.SetActionStatus(index, prjData.RpnAdm.ReadFile(files[i]));
                                            }
                                            else
                                                if (Path.GetFileName(files[i]).Equals("settings.xml", StringComparison.InvariantCultureIgnoreCase))
                                                {
                                                    index = frmStatus.AddItem("Importing file {0}", "settings.xml");
                                                    prjData.Settings.Initialize();
                                                    dataPresent |= frmStatus.SetActionStatus(index, prjData.Settings.ReadFile(files[i]));
                                                }
                                                else
                                                    if (Path.GetFileName(files[i]).Equals("sm.xml", StringComparison.InvariantCultureIgnoreCase))
                                                    {
                                                        index = frmStatus.AddItem("Importing file {0}", "sm.xml");
                                                        prjData.Import.SMFullPath = files[i];
                                                        dataPresent |= frmStatus.SetActionStatus(index, prjData.SM.ReadFile(files[i]));
                                                    }
                                                    else
                                                        if (Path.GetFileName(files[i]).Equals("system.ini", StringComparison.InvariantCultureIgnoreCase))
                                                        {
                                                            // system.ini is read into the same Settings section
                                                            // as settings.xml and re-initializes it first, so
                                                            // whichever of the two is handled later in the loop
                                                            // decides the settings.
                                                            if (!dspBurst)
                                                            {
                                                                index = frmStatus.AddItem("Importing file {0}", "system.ini");
                                                                prjData.Settings.Initialize();
                                                                dataPresent |= frmStatus.SetActionStatus(index, prjData.Settings.ReadFile(files[i]));
                                                            }
                                                        }
                                                        else
                                                            if (Path.GetFileName(files[i]).Equals("web.config", StringComparison.InvariantCultureIgnoreCase))
                                                            {
                                                                index = frmStatus.AddItem("Importing file {0}", "web.config");
                                                                prjData.Webcfg.Initialize(defData);
                                                                dataPresent |= frmStatus.SetActionStatus(index, prjData.Webcfg.ReadFile(files[i], defData));
                                                            }
                                                            else
                                                                if (Path.GetExtension(files[i]).Equals(".backup", StringComparison.InvariantCultureIgnoreCase))
                                                                {
                                                                    // A .backup file stands in for cdsdata.xml and is
                                                                    // logged under that name. It is used only when no
                                                                    // cdsdata path has been stored yet.
                                                                    if (String.IsNullOrEmpty(prjData.Import.CdsDataFullPath))
                                                                    {
                                                                        dataPresent = true;
                                                                        index = frmStatus.AddItem("Importing file {0}", "cdsdata.xml");
                                                                        prjData.Import.CdsDataFullPath = files[i];
                                                                        frmStatus.SetActionOk(index);
                                                                    }
                                                                }
                                                                else
                                                                    if (Path.GetExtension(files[i]).Equals(".dwl", StringComparison.InvariantCultureIgnoreCase))
                                                                    {
                                                                        // A .dwl firmware file is only taken when its name
                                                                        // matches the DAP package named in the Dapcfg
                                                                        // section. That requires dapcfg.txt or prebirfp.txt
                                                                        // to have been read earlier in this loop or already
                                                                        // present in `prjData`. Non-matching .dwl files are
                                                                        // skipped without a status line.
                                                                        if (!String.IsNullOrEmpty(prjData.Dapcfg.Dap.DapPackage) &&
                                                                            prjData.Dapcfg.Dap.DapPackage.Equals(Path.GetFileName(files[i]), StringComparison.InvariantCultureIgnoreCase))
                                                                        {
                                                                            dataPresent = true;
                                                                            index = frmStatus.AddItem("Importing file {0}", Path.GetFileName(files[i]));
                                                                            prjData.Import.DapFirmwareFullPath = files[i];
                                                                            frmStatus.SetActionOk(index);
                                                                        }
                                                                    }
                                                                    else
                                                                        if (Path.GetExtension(files[i]).Equals(".zip", StringComparison.InvariantCultureIgnoreCase))
                                                                        {
                                                                            // Zip files are unpacked through `ReadZipFile` only
                                                                            // at the top level. A load or not-found exception is
                                                                            // shown to the user and the loop goes on with the
                                                                            // next file.
                                                                            if (allowZip)
                                                                            {
                                                                                try
                                                                                {
                                                                                    index = frmStatus.AddItem("Importing files from zip file {0}", Path.GetFileName(files[i]));
                                                                                    dataPresent = frmStatus.SetActionStatus(index, ReadZipFile(files[i]));
                                                                                }
                                                                                catch (FileLoadException ex)
                                                                                {
                                                                                    MsgBox.Show(this, General.Format("{0}\n\nImport aborted.", ex.Message), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                                                }
                                                                                catch (FileNotFoundException ex)
                                                                                {
                                                                                    MsgBox.Show(this, General.Format("{0}\n\nImport aborted.", ex.Message), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                                                                }
                                                                            }
                                                                            else
                                                                                frmStatus.AddItem("Cannot import files from a zipped ZIP file");
                                                                        }
                                                                        else
                                                                            frmStatus.AddItem("File {0} not required for import", files[i]);
            }
            return dataPresent;
        }

        /// <summary>
        /// Explains on hover why the system cannot be saved. It runs only when the home form is
        /// hidden, or when the menu is enabled and the home form's download panel is visible. A
        /// message appears only if at least one reason applies.
        /// </summary>
        private void LabelSaveHelp_MouseHover(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (!frmHome.Visible || (menuEnabled && frmHome.Visible && frmHome.PanelDownload.Visible))
            {
                StringBuilder sb = new StringBuilder("Cannot save system because:\n");
                bool show = false;

                if (prjData.SystemName.Length == 0)
                {
                    show = true;
                    sb.Append("\n- No system name entered");
                }

                // The DAP package name must be exactly `FileNameLength` characters long and the
                // PARI exactly 8 characters. In PC-less mode, at least one DAP IP address must
                // also be listed.
                if (prjData.Dapcfg.Dap.DapPackage.Length != FileNameLength)
                {
                    show = true;
                    sb.Append("\n- No valid DAP name entered");
                }

                if (prjData.DS.Pari.Length != 8)
                {
                    show = true;
                    sb.Append("\n- No valid PARI entered");
                }

                if (prjData.IsPCLessMode() && prjData.RpnAdm.IPAddress.Count == 0)
                {
                    show = true;
                    sb.Append("\n- No DAP(s) entered");
                }

                if (show)
                    MsgBox.Show(this, sb.ToString(), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Opens the About dialog. If that changed expert mode, lab mode or multiple-system mode,
        /// it reopens the current view so the change takes effect.
        /// </summary>
        private void PictureBoxAbout_Click(object sender, EventArgs e)
        {
            // The three modes are saved before the modal dialog so they can be compared with the
            // values it leaves behind.
            bool expertModeSave = expertMode;
            bool labModeSave = labMode;
            bool multipleSystemSave = multipleSystems;

            Diag.TraceProgramFlow();

            // `ignoreActivateEvent` is raised only while the modal About dialog is open and
            // lowered again right after.
            ignoreActivateEvent = true;
            frmAbout.ShowDialog();
            frmAboutLoaded = true;
            ignoreActivateEvent = false;

            if (expertModeSave != expertMode || 
                labModeSave != labMode ||
                multipleSystemSave != multipleSystems)
            {
                // The status page is reopened when a system is present and active. Otherwise the
                // modify page is reopened.
                if (SystemIsPresent() && frmStatus.SystemIsActive())
                    ButtonStatus_Click(sender, e);
                else
                    ButtonModify_Click(sender, e);
            }
        }
        #endregion GUI Procedures and Events
    }
}
