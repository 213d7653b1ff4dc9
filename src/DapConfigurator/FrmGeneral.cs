using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Text.RegularExpressions;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using static IPDect.DataLibrary.SipConfig;
using static IPDect.CommonLibrary.Dect;
using static IPDect.CommonLibrary.DCAppConfig;

namespace DapConfigurator
{
  /// <summary>
  /// This class contains the implementation for the general settings of the DAP Configurator.
  /// </summary>
  public class FrmGeneral : FrmMain
  {
    #region Constants

    private const string Ap200Id = "1";      // Access Point 200 IPS ID
    private const int ApFwIndex = 4;         // Access Point FW id index
    private const int ApTypeIndex = 2;       // Access Point id index
    private const string DapName = "DAP";    // Name of DAP in port option

    // Firmware ID
    private const string FwFor2000Ips = "A"; // 4910A4xxx.dwl FW
    private const string FwForIs3000 = "C";  // 4910C4xxx.dwl FW
    private const string FwForSip = "B";     // 4910B4xxx.dwl FW for SIP
    private const string FwForSv7000 = "D";  // 4910D4xxx.dwl FW

    private const int MaxPbxDropDownItems = 32;
    private const int NameIndex = 2;         // Name idx in *.cmd file
    private const int PartFileNameLength = 5;
    private const int PbxIdx = 0;
    private const int PbxIndex = 0;
    private const string SectionSipServers = "[SIP_SERVERS]";     // Section name in dc_config.ini
    private const int SipServerIdx = 3;      // SipServer idx in *.CMD file
    private const int SipServerIndex = 1;

    #endregion

    #region Construction and Destruction

    /// <summary>
    /// This method implements the construction of the General form with the 
    /// parameter TAG being set to the form's ID.
    /// </summary>
    public FrmGeneral()
    {
      // This call is required by the Windows Form Designer.
      InitializeComponent();

      // Store the FormId
      Tag = FormIDs.General;
    } // FrmGeneral

    /// <summary>
    /// This method implements the destruction of the form.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    } // Dispose

    #endregion

    #region Properties

    #endregion

    #region Methods

    /// <summary>
    /// This method applies the changes done in the general settings page to
    /// the project data. 
    /// </summary>
    public bool ApplyChanges()
    {
      bool result = false;
      Diag.TraceProgramFlow();

      try
      {
        if (CheckAllDataPresent())
        {
          // This must run before PrjData.SystemName is overwritten below, because it compares the
          // old name with the text box to detect a rename.
          CheckDataDirFolder();
          // Dropping the snapshot commits the changes; RestoreConfiguration and IgnoreChanges can
          // no longer roll back to it.
          tempPrjData = null;
          PrjData.PbxType = pbxType;
          LabelName.Text = PrjData.SystemName = TextBoxSystemName.Text;
          if (PrjData.NewSystem)
          {
            PrjData.Dhcp.SystemName = PrjData.SystemName;
          }
          PrjData.Settings.SipServer = initSipServer = sipServer;
          PrjData.Dapcfg.Dap.DapPackage = dapPackage;
          // The full path is known only after Browse; typing a name clears it in
          // TextBoxDapPackage_TextChanged.
          if (dapPackageFullPath.Length > 0)
          {
            // The paths are compared after qualifying, ignoring case, so the same folder written
            // differently is not imported again.
            if (!General.QualifyPath(DataDir).Equals(General.QualifyPath(
              Path.GetDirectoryName(dapPackageFullPath)),
              StringComparison.InvariantCultureIgnoreCase))
            {
              // Different dir than DC data so copy it
              PrjData.Import.DapFirmwareFullPath = dapPackageFullPath;
            }
          }

          PrjData.DS.SetParamListEntry(ParamList.OemCode, oemCode);
          // PBX type 0x02 is stored as is; every other type gets 0x80 added, e.g. 0x06 is stored
          // as 0x86. CurrentConfigurationPbxAndSipServer subtracts 0x80 again when reading.
          PrjData.DS.SetParamListEntry(ParamList.PbxType, (pbxType == 0x02) ? pbxType : pbxType + 0x80);
          // distributed is false only when CurrentConfiguration found bit 4 set, so applying
          // always clears the centralized bit.
          if (!distributed)
          {
            // Set not centralized if it was not
            PrjData.DS.ResetBitInEntry(ParamList.Centralized, 4);
          }
          // If every item is still checked, nothing was removed and the list is left alone.
          if (CheckedListBoxUnknownData.CheckedIndices.Count !=
            CheckedListBoxUnknownData.Items.Count)
          {
            // Walk backwards so RemoveAt(i) never shifts the items still to be visited.
            for (int i = CheckedListBoxUnknownData.Items.Count - 1; i >= 0; i--)
            {
              // Unchecked items are the ones the user chose to remove. DisplayUnknownData checks
              // every item on load.
              if (!CheckedListBoxUnknownData.CheckedIndices.Contains(i))
              {
                if (!PrjData.Dapcfg.RemoveUnknownData(
                  CheckedListBoxUnknownData.Items[i].ToString()))
                {
                  // If the main list does not hold the item, it is an XDS item shown as
                  // "[XDS],<item>". Index 1 after splitting at the first comma is the whole text
                  // after that prefix.
                  if (!PrjData.Dapcfg.Xds.RemoveUnknownData(
                    CheckedListBoxUnknownData.Items[i].ToString().Split(new char[] { ',' }, 2)[1]))
                  {
                    Diag.Except(General.Format("Error removing {0} from unrecognized data",
                      CheckedListBoxUnknownData.Items[i]));
                  }
                }
                // The item leaves the list even when removal failed, so the list matches what
                // ApplyChanges attempted.
                CheckedListBoxUnknownData.Items.RemoveAt(i);
              }
            }
            CheckedListBoxUnknownData.TopIndex = 0;
          }
          if (LeftMenuButton == LeftMenuButtons.New)
          {
            LeftMenuButton = LeftMenuButtons.Modify;
          }

          // Enable or disable the required top and left menu buttons
          if (PrjData.IsPCLessMode())
          {
            EnableOrDisableTopMenuButtons(PrjData.PbxType, true, true);
            if (PrjData.NewSystem)
            {
              PrjData.Dhcp.TftpServerIPAddress = PrjData.Dapcfg.DC.IPAddress;
              PrjData.Settings.TftpFolder =
                General.QualifyPath(Path.Combine(SystemFolder, PrjData.SystemName));
            }
          }

          // To force download and/or upload
          RebootDap = true;
          // In PC-less mode only the reboot is forced.
          RestartDds = !PrjData.IsPCLessMode();
          // This makes the next Activated event reload the page from the applied data.
          firstTime = true;
          result = true;
        }
      }
      catch (Exception ex)
      {
        Diag.Except(ex);
      }
      return result;
    } // ApplyChanges

    /// <summary>
    /// This method checks if the configuration has changed.
    /// </summary>
    public bool ConfigurationChanged()
    {
      bool result = false;
      Diag.TraceProgramFlow();

      if (!ignoreChanges)
      {
        // GetChanges reads this builder, so ConfigurationChanged must run first; otherwise changes
        // is still null.
        changes = new StringBuilder("ConfigurationChanged: ");
        changes.AppendLine(LabelHeader.Text);
        if (pbxType != PrjData.PbxType)
        {
          result = true;
          changes.AppendFormat("\nPBX type    : N={0} O={1}",
            Dccfg.PbxNames(pbxType), Dccfg.PbxNames(PrjData.PbxType));
        }
        if (sipServer != initSipServer)
        {
          result = true;
          changes.AppendFormat("\nSIP server  : N={0} O={1}",
            GetServerName(sipServer), GetServerName(initSipServer));
        }
        if (oemCode != PrjData.DS.ParamListEntry(ParamList.OemCode))
        {
          result = true;
          changes.AppendFormat("\nOEM code    : N={0} O={1}",
            (OemCodes)oemCode, (OemCodes)PrjData.DS.ParamListEntry(ParamList.OemCode));
        }
        if (string.Compare(systemName, PrjData.SystemName, false,
          CultureInfo.InvariantCulture) != 0)
        {
          result = true;
          changes.AppendFormat("\nSystem name : N={0} O={1}",
            systemName, PrjData.SystemName);
        }
        if (string.Compare(dapPackage, PrjData.Dapcfg.Dap.DapPackage, true,
          CultureInfo.InvariantCulture) != 0)
        {
          result = true;
          changes.AppendFormat("\nPackage     : N={0} O={1}",
            dapPackage, PrjData.Dapcfg.Dap.DapPackage);
        }
        // A set bit 4 always reports a change, because applying will clear it. int.MinValue means
        // the entry is absent.
        if ((PrjData.DS.ParamListEntry(ParamList.Centralized) !=
          int.MinValue) &&
          General.TestBitSet(
          PrjData.DS.ParamListEntry(ParamList.Centralized), 4))
        {
          result = true;
          changes.Append("\nCentralized : N=False O=True");
        }
        // Only unchecked items are listed, matching what ApplyChanges will remove.
        if (CheckedListBoxUnknownData.CheckedIndices.Count !=
          CheckedListBoxUnknownData.Items.Count)
        {
          result = true;
          for (int i = 0; i < CheckedListBoxUnknownData.Items.Count; i++)
          {
            if (!CheckedListBoxUnknownData.CheckedIndices.Contains(i))
            {
              changes.AppendFormat("\nRemoved unrecognized item : {0}",
                CheckedListBoxUnknownData.Items[i]);
            }
          }
        }
        // A rename is detected by CheckDataDirFolder; it runs only when nothing else changed.
        if (!result)
        {
          CheckDataDirFolder();
        }
      }
      // If nothing changed, the next activation reloads the page; if something changed, the edited
      // values stay on screen.
      firstTime = !result;
      if (!result && (tempPrjData != null))
      {
        tempPrjData = null;
      }
      return result;
    } // ConfigurationChanged

    /// <summary>
    /// This method returns the changes done.
    /// </summary>
    public string GetChanges()
    {
      return changes.ToString();
    } // GetChanges

    /// <summary>
    /// This method allows to set whether or not the system is new.
    /// </summary>
    public void IgnoreChanges(bool ignore)
    {
      ignoreChanges = ignore;
      firstTime = true;
      if (ignore && (tempPrjData != null))
      {
        // Rolls back a PBX re-initialization that was started in
        // ComboBoxPbxType_SelectedIndexChanged but never applied. InitProjectData is reset to
        // match, so no change is reported afterwards.
        PrjData = (ProjectData)tempPrjData.Clone();
        InitProjectData = (ProjectData)PrjData.Clone();
      }
    } // IgnoreChanges

    /// <summary>
    /// This method restores the configuration to the last applied one.
    /// </summary>
    public void RestoreConfiguration()
    {
      Diag.TraceProgramFlow();

      if (tempPrjData != null)
      {
        // Both copies are clones, so later edits to PrjData do not touch the snapshot.
        PrjData = (ProjectData)tempPrjData.Clone();
        InitProjectData = (ProjectData)PrjData.Clone();
      }
      CurrentConfiguration();
    } // RestoreConfiguration

    /// <summary>
    /// This method restores the general settings to the default configuration.
    /// </summary>
    public bool RestoreDefaultConfiguration()
    {
      Diag.TraceProgramFlow();

      TextBoxSystemName.Text = ProjectData.CreateSystemName(SystemFolder);
      // The handlers are called directly so the backing fields systemName and dapPackage follow
      // the text boxes even when no event fires.
      TextBoxSystemName_TextChanged(this, null);
      TextBoxDapPackage.Text = string.Empty;
      TextBoxDapPackage_TextChanged(this, null);
      // With a single PBX type the combo box is hidden behind a label, so there is nothing to
      // reset.
      if (ComboBoxPbxType.Items.Count > 1)
      {
        MyForm.SetComboBoxListIndex(ComboBoxPbxType, 0);
        ComboBoxPbxType_SelectedIndexChanged(this, null);
      }
      CheckedListBoxUnknownData.Items.Clear();
      CheckedListBoxUnknownData.Enabled = CheckedListBoxUnknownData.Visible = false;
      LabelUnknownData.Visible = false;

      // Always returns false.
      return false;
    } // RestoreDefaultConfiguration

    #endregion

    #region Non-Public Methods

    /// <summary>
    /// This method determines the SIP server type using the PBX type and 
    /// OEM Code.
    /// </summary>
    private static SipServer DetermineSipServerType(int pbxType,
      OemCodes oemCode)
    {
      SipServer result = SipServer.NoSipServer;

      // PBX types 0x08, 0x09 and 0x0A fix the server type. For any other type the OEM code
      // decides, and NoSipServer is returned when neither matches.
      switch (pbxType)
      {
        case 0x08:
        case 0x09:
          result = SipServer.OcmGenericProxy;
          break;
        case 0x0A:
          result = SipServer.Class4;
          break;
        default:
          switch (oemCode)
          {
            case OemCodes.ExpectaTbc:
              result = SipServer.NortelMcs;
              break;
            case OemCodes.Siemens:
              result = SipServer.OpenScapeMcs;
              break;
          }
          break;
      } // switch (pbxType)
      return result;
    } // DetermineSipServerType

    /// <summary>
    /// This method adds a PBX type to the combo box.
    /// </summary>
    private void AddPbxType(int pbx, string pbxName, SipServer ss)
    {
      // Tag holds one comma-separated entry per combo box item, in the same order: two hex digits
      // for the PBX type, optionally followed by "|" and two hex digits for the SIP server, e.g.
      // "02,06|09,08|0B".
      StringBuilder sb = new StringBuilder();

      sb.Append(ComboBoxPbxType.Tag.ToString());
      ComboBoxPbxType.Items.Add(pbxName);
      if (sb.Length > 0)
      {
        sb.Append(",");
      }
      sb.AppendFormat("{0:X02}", pbx);
      // int.MinValue marks "no SIP server", which leaves the entry without a "|" part. NoSipServer
      // is still written with one.
      if ((int)ss != int.MinValue)
      {
        sb.AppendFormat("|{0:X02}", (int)ss);
      }
      ComboBoxPbxType.Tag = sb.ToString();

    } // AddPbxType

    /// <summary>
    /// This method browses for a firmware file (*.dwl).
    /// </summary>
    private void ButtonBrowse_Click(object sender, EventArgs e)
    {
      Diag.TraceProgramFlow();

      using (OpenFileDialog ofd = new OpenFileDialog())
      {
        ofd.CheckFileExists = true;
        ofd.CheckPathExists = true;
        ofd.DefaultExt = "dwl";
        ofd.Filter = "Firmware file(s) (*.dwl)|*.dwl|All files (*.*)|*.*";
        ofd.FilterIndex = 1;
        ofd.Multiselect = false;
        ofd.Title = "Select firmware package";

        if (ofd.ShowDialog(this) == DialogResult.OK)
        {
          // Only the file name goes into the box. The full path is kept separately so ApplyChanges
          // can import the file from another folder.
          TextBoxDapPackage.Text = Path.GetFileName(ofd.FileName);
          dapPackageFullPath = ofd.FileName;
        }
      }
    } // ButtonBrowse_Click

    /// <summary>
    /// This method checks if all needed fields are filled in correctly.
    /// </summary>
    private bool CheckAllDataPresent()
    {
      bool result = false;

      Diag.TraceProgramFlow();
      // Checks run in order and stop at the first failure, which gets focus. IgnoreActivateEvent
      // stops the message box from triggering a page reload through Activated.
      if (TextBoxSystemName.Text.Length == 0)
      {
        FrmMain.IgnoreActivateEvent = true;
        MsgBox.Show(this, "Please enter a system name!", General.AppWarning,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        if (TextBoxSystemName.Visible)
        {
          TextBoxSystemName.Focus();
        }
      }
      else if (!ValidSystemName(TextBoxSystemName.Text))
      {
        if (TextBoxSystemName.Visible)
        {
          TextBoxSystemName.Focus();
        }
      }
      else if (ComboBoxPbxType.SelectedIndex == -1)
      {
        FrmMain.IgnoreActivateEvent = true;
        MsgBox.Show(this, "Please select PBX type!", General.AppWarning,
          MessageBoxButtons.OK, MessageBoxIcon.Warning);
        if (ComboBoxPbxType.Visible)
        {
          ComboBoxPbxType.Focus();
        }
      }
      else
      {
        if (TextBoxDapPackage.Text.Length == 0)
        {
          FrmMain.IgnoreActivateEvent = true;
          MsgBox.Show(this, General.Format("Please enter an {0} file name!", dapName),
            General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          if (TextBoxDapPackage.Visible)
          {
            TextBoxDapPackage.Focus();
          }
        }
        else if (TextBoxDapPackage.Text.Length == PartFileNameLength)
        {
          FrmMain.IgnoreActivateEvent = true;
          MsgBox.Show(this, General.Format("Please enter the full {0} file name!", dapName),
            General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          if (TextBoxDapPackage.Visible)
          {
            TextBoxDapPackage.Focus();
          }
        }
        else
        {
          string msg;

          msg = ValidateFilename(TextBoxDapPackage.Text, Ap200Id,
            pbxType, false);
          if (msg.Length > 0)
          {
            FrmMain.IgnoreActivateEvent = true;
            MsgBox.Show(this, msg, General.AppWarning,
              MessageBoxButtons.OK, MessageBoxIcon.Warning);
            if (TextBoxDapPackage.Visible)
            {
              TextBoxDapPackage.Focus();
            }
          }
          else
          {
            result = true;
          }
        }
      }
      return result;
    } // CheckAllDataPresent

    /// <summary>
    /// This method sets the DataDir and if needed creates a folder with the 
    /// system name as its name.
    /// </summary>
    private void CheckDataDirFolder()
    {
      if (PrjData.NewSystem)
      {
        // Check if new folder needs to be created
        if (TextBoxSystemName.Text.Length > 0)
        {
          // A new system's folder comes from the typed name, or else from the stored name. If both
          // are empty, DataDir keeps its earlier value.
          DataDir = General.QualifyPath(Path.Combine(SystemFolder,
            TextBoxSystemName.Text));
        }
        else if (PrjData.SystemName.Length > 0)
        {
          DataDir = General.QualifyPath(Path.Combine(SystemFolder, PrjData.SystemName));
        }
        if (!Directory.Exists(DataDir))
        {
          int index = MessageHandler.OnSendMessage(this,
            General.Format("Creating folder {0}", DataDir));
          Directory.CreateDirectory(DataDir);
          // Creation is checked again so the status message reports the actual outcome.
          if (Directory.Exists(DataDir))
          {
            MessageHandler.OnExecutionSuccess(this, index);
          }
          else
          {
            MessageHandler.OnExecutionFailed(this, index);
          }
        }
      }
      else
      {
        DataDir = General.QualifyPath(Path.Combine(SystemFolder, TextBoxSystemName.Text));
        // Check if old system folder needs to be deleted
        if (!PrjData.SystemName.Equals(TextBoxSystemName.Text,
          StringComparison.InvariantCultureIgnoreCase))
        {
          PrjData.SystemRenamed = true;
          PrjData.OldSystemName = PrjData.SystemName;
        }
      }
    } // CheckDataDirFolder

    /// <summary>
    /// This method handles the event when the PBX type combo box gets the 
    /// focus.
    /// </summary>
    private void ComboBoxPbxType_Enter(object sender, EventArgs e)
    {
      // pbxChange marks a change made by the user, as opposed to one made in code. pbxIdx
      // remembers the selection so Cancel can restore it.
      pbxChange = true;
      pbxIdx = ComboBoxPbxType.SelectedIndex;
    } // ComboBoxPbxType_Enter

    /// <summary>
    /// This method handles the event when the PBX type combo box loses the 
    /// focus.
    /// </summary>
    private void ComboBoxPbxType_Leave(object sender, EventArgs e)
    {
      pbxChange = false;
      pbxIdx = -1;
    } // ComboBoxPbxType_Leave

    /// <summary>
    /// This method shows the FW3.x or FW2.x capabilities
    /// </summary>
    private void ComboBoxPbxType_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool init = false;
      int oldPbxType = pbxType;
      SipServer oldSipServer = sipServer;
      string[] splitList;
      Diag.TraceProgramFlow();

      // Determine new PBX type
      pbxType = int.MinValue;
      if (ComboBoxPbxType.SelectedIndex != -1)
      {
        // The selected index is used directly as an index into the Tag entries, which relies on
        // Tag and Items staying in the same order.
        splitList = ComboBoxPbxType.Tag.ToString().Split(',');
        pbxType = int.Parse(splitList[ComboBoxPbxType.SelectedIndex].Substring(0, 2),
          NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        // The position must be greater than 0 because the "|" follows the two PBX digits;
        // Substring(3) then takes the server's hex digits.
        if (splitList[ComboBoxPbxType.SelectedIndex].IndexOf("|",
          StringComparison.InvariantCultureIgnoreCase) > 0)
        {
          sipServer = (SipServer)int.Parse(splitList[ComboBoxPbxType.SelectedIndex].Substring(3),
            NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }
      } // if

      // A new project always initializes. An existing one asks first, but only for user changes;
      // changes made in code go straight on.
      if (LeftMenuButton == LeftMenuButtons.New)
      {
        init = true;
      }
      else if (pbxChange)
      {
        string msg;
        // Ask user what to change
        msg = General.Format("Do you want to initialize all other {0} related settings too?",
          (pbxType != oldPbxType) ? "PBX" : "SIP server");

        FrmMain.IgnoreActivateEvent = true;
        switch (MsgBox.Show(this, msg, General.AppWarning,
          MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
        {
          case DialogResult.Yes:
            init = true;
            break;
          case DialogResult.No:
            // Do not initialize the rest, so just continue
            break;
          // Cancel or closing the dialog restores the values. Setting the index fires this handler
          // again, and pbxChange is already false, so no second question is asked.
          default:
            // Restore to previous values
            pbxType = oldPbxType;
            pbxChange = false;
            sipServer = oldSipServer;
            MyForm.SetComboBoxListIndex(ComboBoxPbxType, pbxIdx);
            pbxIdx = -1;
            return;
        }
      }
      if (init)
      {
        if (LeftMenuButton == LeftMenuButtons.New)
        {
          PrjData.InitializeWithDefaultConfiguration(SystemFolder,
            pbxType, sipServer, Dccfg);
        }
        else
        {
          // The snapshot taken before re-initializing lets IgnoreChanges or RestoreConfiguration
          // roll back.
          tempPrjData = (ProjectData)PrjData.Clone();
          if (PrjData.IsPCLessMode())
          {
            PrjData.InitializePCLessRelatedConfiguration(pbxType, sipServer);
          }
          else
          {
            PrjData.InitializePbxRelatedConfiguration(pbxType, sipServer);
          }
        }
      }
      // Only when the user made the change does an incompatible package name get replaced by the
      // default prefix.
      if (pbxChange &&
        (ValidateFilename(dapPackage, Ap200Id, pbxType, false).Length > 0))
      {
        // Could not set via initialization
        SetDefaultPackageId(init);
      }

      // Enable or disable the required top menu buttons
      EnableOrDisableTopMenuButtons(pbxType, true,
        PrjData.IsPCLessMode());
      EnableOrDisableSomeLeftMenuButtons(false, false);
    } // ComboBoxPbxType_SelectedIndexChanged

    /// <summary>
    /// This method allows to set the current configuration on the page.
    /// </summary>
    private void CurrentConfiguration()
    {
      StringBuilder sb = new StringBuilder();

      Diag.TraceProgramFlow();

      // Current config 
      ignoreChanges = false;
      // A name typed but not yet applied takes priority over the stored name.
      if (systemName.Length > 0)
      {
        LabelName.Text = TextBoxSystemName.Text = systemName;
      }
      else
      {
        LabelName.Text = TextBoxSystemName.Text = PrjData.SystemName;
      }
      TextBoxSystemName_TextChanged(this, null);
      TextBoxDapPackage.Text = PrjData.Dapcfg.Dap.DapPackage;
      TextBoxDapPackage_TextChanged(this, null);

      // Determine setting for OEM code
      oemCode = PrjData.DS.ParamListEntry(ParamList.OemCode);
      // Both values are loaded before CurrentConfigurationPbxAndSipServer, which may adjust
      // sipServer.
      initSipServer = sipServer = PrjData.Settings.SipServer;
      CurrentConfigurationOemCode(sb);

      // First look in the ds.txt file for the PBX type, otherwise the 
      // first PBX type in the combobox is used.
      if (PrjData.DS.ParamListEntry(ParamList.PbxType) != int.MinValue)
      {
        CurrentConfigurationPbxAndSipServer(sb);
      }
      else
      {
        // Default first PBX type in the combobox for the current PBX type
        MyForm.SetComboBoxListIndex(ComboBoxPbxType, 0);
        SetDefaultPackageId(false);
      }
      // Perform the combobox change event
      ComboBoxPbxType_SelectedIndexChanged(this, null);

      // A 5-character prefix is still incomplete, so it is not validated or reported here.
      if (TextBoxDapPackage.Text.Length > PartFileNameLength)
      {
        string message = ValidateFilename(TextBoxDapPackage.Text,
          Ap200Id, pbxType, true);
        if (message.Length > 0)
        {
          if (sb.Length > 0)
          {
            sb.Append("\n\n");
          }
          sb.Append(message);
        }
      }

      // Detect whether not centralized, otherwise display warning
      if (PrjData.DS.ParamListEntry(ParamList.Centralized) != int.MinValue)
      {
        if (General.TestBitSet(
          PrjData.DS.ParamListEntry(ParamList.Centralized), 4))
        {
          distributed = false;
          if (sb.Length > 0)
          {
            sb.Append("\n\n");
          }
          sb.Append("WARNING: Centralized mode is not supported anymore!");
        }
        else if (General.TestBitSet(
          PrjData.DS.ParamListEntry(ParamList.Centralized), 5))
        {
          // Setting this text makes the "Mode :" label visible through its TextChanged handler.
          LabelMorethan255DAPs.Text = ">> 255 DAPs";
        }
      }

      if (PrjData.IsPCLessMode() && (PrjData.SystemName.Length == 0))
      {
        TextBoxSystemName.Text = ProjectData.CreateSystemName(SystemFolder);
      }

      // All warnings collected while loading are shown together in one message box.
      if (sb.Length > 0)
      {
        sb.Append("\n\n");
        sb.Append("Configuration modified.");
        FrmMain.IgnoreActivateEvent = true;
        MsgBox.Show(this, sb.ToString(), General.AppWarning, MessageBoxButtons.OK,
          MessageBoxIcon.Warning);
        if (WindowState == FormWindowState.Minimized)
        {
          WindowState = FormWindowState.Normal;
        }
      }
      DisplayUnknownData();

      // Status bar
      ToolStripStatusLabelStatus.Text = GetString("ready");
    } // CurrentConfiguration

    /// <summary>
    /// This method checks the OEM code from the ds.txt config file and 
    /// places the correct message in the output variable.
    /// </summary>
    private void CurrentConfigurationOemCode(StringBuilder output)
    {
      if (oemCode != int.MinValue)
      {
        bool mismatch = false;

        // An Ascom configuration also accepts data files carrying the two other OEM codes listed.
        if (Dccfg.OemCode == OemCodes.Ascom)
        {
          switch ((OemCodes)oemCode)
          {
            case OemCodes.Ascom:
            case OemCodes.HicomInternational:
            case OemCodes.MarconiEricsson:
              break;
            default:
              mismatch = true;
              break;
          } // switch 
        }
        else if (oemCode != (int)Dccfg.OemCode)
        {
          mismatch = true;
        }

        if (mismatch)
        {
          output.AppendFormat("OEM code ({0}) in ds.txt file does not match with the defined OEM code ({1})!",
            oemCode, Dccfg.OemCode);
        }
      } 

      // Set the default OEM code and SIP server type, which should match 
      // the product (PBX type can change ...)
      oemCode = (int)Dccfg.OemCode;
    } // CurrentConfigurationOemCode

    /// <summary>
    /// This method retrieves the PBX type and SIP Server from the 
    /// ds.txt config file and places the correct message in the output 
    /// variable.
    /// </summary>
    private void CurrentConfigurationPbxAndSipServer(StringBuilder output)
    {
      string[] splitList;
      int found = -1;
      int pbx = PrjData.DS.ParamListEntry(ParamList.PbxType);

      // This undoes the 0x80 offset added in ApplyChanges, e.g. a stored 0x88 becomes 0x08. A
      // stored 0x80 is left unchanged.
      if (pbx > 0x80)
      {
        pbx = pbx - 0x80;
      }
      // Type 0x09 is converted to 0x08 before the combo box lookup, because the list has no 0x09
      // entry.
      if (pbx == 0x09)
      {
        // Combined SIP PBX type, covert to SIP PBX type
        pbx = 0x08;
        if (output.Length > 0)
        {
          output.Append("\n\n");
        }
        output.AppendFormat("PBX type {0} is changed into the combined PBX type {1}!",
          Dccfg.PbxNames(0x09), Dccfg.PbxNames(pbx));
        // Change to PCS3
        if (sipServer == SipServer.GenericProxyAndRegistrar)
        {
          sipServer = SipServer.OcmGenericProxy;
        }
      } // if (pbx == 0x09)

      splitList = ComboBoxPbxType.Tag.ToString().Split(',');

      // Is a SIP PBX type
      if (General.IsSipPbx(pbx))
      {
        // int.MinValue means no stored server; one is then derived from the PBX type and OEM code.
        if ((int)sipServer == int.MinValue)
        {
          // This should never occur because SipServer is always persisted 
          // in PrjData.Settings.cs
          sipServer = DetermineSipServerType(pbx, Dccfg.OemCode);
        }

        // For some OEM configuration files this trick is needed as 
        // there is no "SIP server" or rather different versions of SIP
        // for specific environments.
        DetermineNortelSipServerType();

      } // if (IsSipPbx(pbx))

      // Look in the list to determine the index
      for (int i = 0; i < splitList.GetLength(0); i++)
      {
        // The Tag entries hold the type as two hex digits, so they match on the hex form of pbx.
        if (splitList[i].StartsWith(string.Format(CultureInfo.CurrentCulture, "{0:X02}", pbx),
          StringComparison.InvariantCultureIgnoreCase))
        {
          if (!General.IsSipPbx(pbx))
          {
            // Found for No SIP
            found = i;
            break;
          }
          // A SIP entry is chosen provisionally and kept if no later entry also matches the
          // server, so the last SIP entry for that PBX type is the fallback.
          if (((int)sipServer != int.MinValue) &&
            (splitList[i].IndexOf("|", StringComparison.InvariantCultureIgnoreCase) > 0))
          {
            // Found for SIP, stop when the SIP server matches too
            found = i;
            if (splitList[i].EndsWith(
              string.Format(CultureInfo.CurrentCulture, "{0:X02}", (int)sipServer),
              StringComparison.InvariantCultureIgnoreCase))
            {
              break;
            }
          }
        } // if
      } // for i

      // found must also be a valid combo box index; otherwise the first item is selected and a
      // warning is added.
      if (found >= 0 && (found < ComboBoxPbxType.Items.Count))
      {
        MyForm.SetComboBoxListIndex(ComboBoxPbxType, found);
      }
      else
      {
        // Set the first one and output a messagebox
        MyForm.SetComboBoxListIndex(ComboBoxPbxType, 0);
        if (output.Length > 0)
        {
          output.Append("\n\n");
        }
        output.AppendFormat("PBX type {0} in ds.txt file does not match with " +
          "the PBX types ({1}) defined for {2}!", pbx, Dccfg.PbxTypes,
          Dccfg.OemCodeName);
      } // if

      // Determine the defaults for a new system
      if (PrjData.NewSystem)
      {
        oemCode = (int)Dccfg.OemCode;
        SetDefaultPackageId(false);
      }
      else
      {
        if (General.IsSipPbx(pbx))
        {
          // A TerminalsOnly configuration locks the PBX choice. Any mismatch between this and
          // PC-less mode produces a warning.
          ComboBoxPbxType.Enabled = !(sipServer == SipServer.TerminalsOnly);
          if (PrjData.IsPCLessMode() != (sipServer == SipServer.TerminalsOnly))
          {
            if (output.Length > 0)
            {
              output.Append("\n\n");
            }
            output.AppendFormat("DAP Lite mode not supported on this version of the {0}!",
              Dccfg.ProductName);
          } // if (PrjData.IsPCLessMode() != TerminalsOnly)
        } // if (IsSipPbx(pbx))
      }
    } // CurrentConfigurationPbxAndSipServer

    /// <summary>
    /// This method determines the SIP server type with the help of the 
    /// pcsconfig settings "redirect,no"
    /// </summary>
    private void DetermineNortelSipServerType()
    {
      if ((Dccfg.OemCode == OemCodes.ExpectaTbc) &&
        (sipServer == SipServer.NortelMcs))
      {
        // Check for "redirect,no" in any config item
        if (PrjData.Dapcfg.Sip.ConfigItemsPresent)
        {
          // Only the first 100 configuration items are searched; empty slots are skipped.
          for (int i = 0; i < 100; i++)
          {
            string item = PrjData.Dapcfg.Sip.GetConfigItem(i);
            if (!string.IsNullOrEmpty(item))
            {
              // Any item that starts with "redirect" and ends with "no" selects OxoOxeSipExElan.
              if (item.StartsWith("redirect",
                StringComparison.InvariantCultureIgnoreCase) &&
                item.EndsWith("no",
                StringComparison.InvariantCultureIgnoreCase))
              {
                sipServer = SipServer.OxoOxeSipExElan;
                break;
              }
            }
          } // for index to 100 config items
        } // if
      } // if
    } // DetermineNortelSipServerType

    /// <summary>
    /// This method displays unknown data visible and shows it items in a 
    /// scrollable list box allowing the user to select items for deletion.
    /// </summary>
    private void DisplayUnknownData()
    {
      bool visible = false;

      Diag.TraceProgramFlow();

      CheckedListBoxUnknownData.Items.Clear();
      if ((PrjData.Dapcfg.UnknownData.Count > 0) ||
        (PrjData.Dapcfg.Xds.UnknownData.Count > 0))
      {
        visible = true;
        if (PrjData.Dapcfg.UnknownData.Count > 0)
        {
          foreach (string item in PrjData.Dapcfg.UnknownData)
          {
            CheckedListBoxUnknownData.Items.Add(item);
          }
        }
        if (PrjData.Dapcfg.Xds.UnknownData.Count > 0)
        {
          foreach (string item in PrjData.Dapcfg.Xds.UnknownData)
          {
            // Special care needed
            CheckedListBoxUnknownData.Items.Add("[XDS]" +
              "," + item);
          }
        }
        // Every item starts checked, so the user unchecks the ones to delete.
        for (int i = 0; i < CheckedListBoxUnknownData.Items.Count; i++)
        {
          CheckedListBoxUnknownData.SetItemChecked(i, true);
        }
      }
      CheckedListBoxUnknownData.Enabled = CheckedListBoxUnknownData.Visible = visible;
      LabelUnknownData.Visible = visible;
    } // DisplayUnknownData

    /// <summary>
    /// This method handles the event when clicking on the general settings 
    /// button from another form.
    /// </summary>
    private void FrmGeneral_Activated(object sender, EventArgs e)
    {
      Diag.TraceProgramFlow();

      // IgnoreActivateEvent is set before every message box on this page, so closing one does not
      // reload the page. Both flags are cleared whatever the outcome.
      if (!FrmMain.IgnoreActivateEvent && !ignoreChanges)
      {
        UpdateStatusBar();
        pbxChange = false;
        // After an import, the data just loaded becomes the baseline for change detection.
        if (LeftMenuButton == LeftMenuButtons.Import)
        {
          firstTime = true;
          CheckDataDirFolder();
          InitProjectData = (ProjectData)PrjData.Clone();
        }
        if (firstTime)
        {
          firstTime = false;
          CurrentConfiguration();

          // Check for previous installed SipServer terminals only 
          if (!PrjData.NewSystem && (sipServer != SipServer.TerminalsOnly))
          {
            // "06|09" is the Tag entry for PBX type 0x06 with server 9. It is built with the same
            // format as AddPbxType so the text matches.
            string to03x = string.Format(CultureInfo.CurrentCulture, "{0:X02}|{1:X02}", 6, 9);
            if (ComboBoxPbxType.Tag.ToString().IndexOf(to03x,
              StringComparison.InvariantCultureIgnoreCase) != -1)
            {
              // Remove option as it is no longer valid
              int removeIndex = -1;
              string[] splitList = ComboBoxPbxType.Tag.ToString().Split(',');

              for (int i = 0; i < splitList.GetLength(0); i++)
              {
                // An exact match is needed, because IndexOf above can also match inside a longer
                // entry.
                if (splitList[i].Equals(to03x, StringComparison.InvariantCultureIgnoreCase))
                {
                  removeIndex = i;
                  break;
                }
              }
              if (removeIndex != -1)
              {
                // The item and its Tag entry are removed together so the indexes stay aligned.
                ComboBoxPbxType.Items.RemoveAt(removeIndex);
                List<string> tagList = new List<string>(splitList);
                tagList.RemoveAt(removeIndex);
                ComboBoxPbxType.Tag = string.Join(",", tagList.ToArray());
              }
            }
          }
        }
        // Enable or disable the required top menu buttons
        EnableOrDisableTopMenuButtons(pbxType, true,
          PrjData.IsPCLessMode());
        EnableOrDisableSomeLeftMenuButtons(false, false);
        // Set the transient focus
        TextBoxSystemName.Focus();
      } // if
      FrmMain.IgnoreActivateEvent = false;
      ignoreChanges = false;
    } // FrmGeneral_Activated

    /// <summary>
    /// This method verifies that there are no unsaved changes before leaving 
    /// this page.
    /// </summary>
    private void FrmGeneral_FormClosing(object sender, FormClosingEventArgs e)
    {
      Diag.TraceProgramFlow();

      switch (e.CloseReason)
      {
        // When Windows or the application is shutting down, closing is never blocked.
        case CloseReason.WindowsShutDown:
        // Application is closing so do not block
        case CloseReason.TaskManagerClosing:
        // Application is closing so do not block
        case CloseReason.ApplicationExitCall:
          // Application is closing so do not block
          break;
        default:
          if (ConfigurationChanged())
          {
            DialogResult result;

            FrmMain.IgnoreActivateEvent = true;
            result = MsgBox.Show(this, General.Format("{0}\n\n{1}",
              GetString("configChanged"), GetString("keepChanges")),
              General.AppWarning, MessageBoxButtons.YesNoCancel,
              MessageBoxIcon.Warning);

            switch (result)
            {
              case DialogResult.Yes:
                // A failed apply, such as invalid input, keeps the form open.
                if (!ApplyChanges())
                {
                  e.Cancel = true;
                }
                break;
              case DialogResult.Cancel:
                e.Cancel = true;
                break;
                // Otherwise don't save the changes
            } // switch
          }
          break;
      } // switch
    } // FrmGeneral_FormClosing

    /// <summary>
    /// This method loads the general settings page.
    /// </summary>
    private void FrmGeneral_Load(object sender, EventArgs e)
    {
      // Define local variables
      string[] splitList;
      int pbxValue, indx, newPbxSel, defPbxSel;
      string tabControlPbxTypes;

      // Dccfg.PbxTypes is a comma-separated list of decimal values, while Tag stores them in hex.
      // Empty entries are skipped.
      tabControlPbxTypes = Dccfg.PbxTypes;
      splitList = tabControlPbxTypes.Split(',');
      defPbxSel = int.MinValue;
      Diag.TraceProgramFlow();

      // Only initialize once
      LabelHeader.Text = "General Settings";
      LabelHeader.Visible = true;
      LabelName.Visible = true;
      ButtonApply.Visible = true;
      ButtonCancel.Visible = true;
      ButtonDefault.Visible = true;
      ButtonMore.Visible = false;

      dapPackage = string.Empty;
      systemName = string.Empty;
      // AddPbxType appends to Tag, so it must start empty.
      ComboBoxPbxType.Tag = string.Empty;

      if (Dccfg.PCLessOnlyMode)
      {
        ReadSipServerData();
        // In PC-less-only mode, no usable server means the program cannot continue.
        if (ComboBoxPbxType.Items.Count == 0)
        {
          MsgBox.Show(this, "No valid SIP servers found!\n\nProgram aborted.", General.AppError, MessageBoxButtons.OK,
            MessageBoxIcon.Error);
          FrmMain.TerminateProgram();
        }
      }
      else
      {
        // Add the PBX types and the related SIP servers
        for (indx = 0; indx <= splitList.GetUpperBound(0); indx++)
        {
          if (splitList[indx].Length > 0)
          {
            pbxValue = int.Parse(splitList[indx], NumberStyles.Integer,
              CultureInfo.InvariantCulture);
            switch (pbxValue)
            {
              case 0x06:
                // For type 0x06 the SIP server entries from dc_config.ini come first, then the
                // plain type 0x06 entry.
                ReadSipServerData(); // TO 0.3x
                AddPbxType(pbxValue, Dccfg.PbxNames(pbxValue), SipServer.NoSipServer);
                break;
              case 0x08:
                AddPbxType(pbxValue, // OCMPCS3  
                  Dccfg.PbxNames(pbxValue), SipServer.OcmGenericProxy);
                break;
              default:
                AddPbxType(pbxValue, Dccfg.PbxNames(pbxValue), (SipServer)int.MinValue);
                break;
            }
          }
        } // for
      } // else

      // Set drop list box select count
      if (ComboBoxPbxType.Items.Count == 1)
      {
        // No need for combobox, label will do
        ComboBoxPbxType.Visible = false;
        LabelOnePbxType.Text = ComboBoxPbxType.Items[0].ToString();
      }
      else if ((ComboBoxPbxType.Items.Count > 8) &&
        (ComboBoxPbxType.Items.Count <= MaxPbxDropDownItems))
      {
        ComboBoxPbxType.MaxDropDownItems = ComboBoxPbxType.Items.Count;
      }
      else
      {
        ComboBoxPbxType.MaxDropDownItems = MaxPbxDropDownItems;
      }
      LabelOnePbxType.Visible = !ComboBoxPbxType.Visible;

      if (LeftMenuButton == LeftMenuButtons.New)
      {
        if (Dccfg.PCLessOnlyMode)
        {
          // Set first index in new configuration pages
          MyForm.SetComboBoxListIndex(ComboBoxPbxType, 0);
        }
        else if (splitList[0].Length > 0)
        {
          // Set PBX type for new installation only, otherwise use the 
          // persisted value
          pbxValue = int.Parse(splitList[0], NumberStyles.Integer,
            CultureInfo.InvariantCulture);
          // The first configured PBX type is selected for a new system. Its decimal value is
          // matched against the hex Tag entries.
          splitList = ComboBoxPbxType.Tag.ToString().Split(',');
          newPbxSel = -1;
          for (indx = 0; indx < splitList.GetLength(0); indx++)
          {
            if (splitList[indx].StartsWith(
              string.Format(CultureInfo.CurrentCulture, "{0:X02}", pbxValue),
              StringComparison.InvariantCultureIgnoreCase))
            {
              newPbxSel = indx;
              break;
            }
          } // for
          if (newPbxSel != -1)
          {
            MyForm.SetComboBoxListIndex(ComboBoxPbxType, newPbxSel);
          }
        } // else

        // Set the "InitProjectData" after activating the form, otherwise 
        // the first update will change the PrjData.SystemName !
        InitProjectData = (ProjectData)PrjData.Clone();
      } // if

      // Call form specific Customization routine
      CustomizeForm(Controls);
      // Enable or disable the required left menu buttons
      EnableOrDisableLeftMenuButtons(FormIDs.General);

      // Check if the OEM code has a specific name for the DAP
      if (Dccfg.OemDapName.Length > 0)
      {
        // The OEM DAP name is used only for the ExpectaTbc OEM code.
        if (Dccfg.OemCode == OemCodes.ExpectaTbc)
        {
          dapName = Dccfg.OemDapName;
        }
        else
        {
          dapName = DapName;
        }
      }
      else
      {
        dapName = DapName;
      }
      LabelDapPackage.Text = General.Format("{0} package :", dapName);
      ToolTipGeneral.SetToolTip(ButtonBrowse,
        General.Format("Browse for {0} download package", dapName));
      ToolTipGeneral.SetToolTip(TextBoxDapPackage, General.Format("Enter or modify "
        + "the {0} download package filename", dapName));
    } // FrmGeneral_Load

    /// <summary>
    /// This method shows the "Mode :" label only when the mode label 
    /// contains text.
    /// </summary>
    private void LabelMorethan255DAPs_TextChanged(object sender, EventArgs e)
    {
      LabelMode.Visible = LabelMorethan255DAPs.Text.Length > 0;
    } // LabelMorethan255DAPs_TextChanged

    /// <summary>
    /// This method reads the SIP server data from the ini file.
    /// </summary>
    private void ReadSipServerData()
    {
      InputFile inFile = new InputFile();
      Diag.TraceProgramFlow();

      inFile.FullPath = Path.Combine(Application.StartupPath, "dc_config.ini");

      if (inFile.FileExists)
      {
        // Keys run from NAME_01 to NAME_<COUNT>. Each value is "<pbx type>,<server>[,<name>]" in
        // decimal.
        int count = InputFile.ToInt(inFile.ReadIniSettings(SectionSipServers,
          "COUNT"));
        string sip = string.Empty;

        for (int i = 1; i <= count; i++)
        {
          sip = inFile.ReadIniSettings(SectionSipServers,
            General.Format("NAME_{0:00}", i));
          if (sip.Length > 0)
          {
            SipServer ss = (SipServer)int.MinValue;
            bool ok = true;
            // Get the variables
            string[] siplist = sip.Split(',');
            int pbxType = int.Parse(siplist[0], CultureInfo.InvariantCulture);
            if (General.IsSipPbx(pbxType))
            {
              ss = (SipServer)int.Parse(siplist[SipServerIndex],
                NumberStyles.Integer, CultureInfo.InvariantCulture);
              // In PC-less-only mode only TerminalsOnly is accepted. Otherwise TerminalsOnly needs
              // PC-less mode, and other servers need PBX type 0x06.
              if (Dccfg.PCLessOnlyMode)
              {
                ok = ss == SipServer.TerminalsOnly;
              }
              else if (ss == SipServer.TerminalsOnly)
              {
                ok = Dccfg.PCLessMode;
              }
              else
              {
                ok = (pbxType == 0x06);
              }
              if (ok)
              {
                if ((siplist.GetUpperBound(0) >= NameIndex) && (siplist[NameIndex].Length > 0))
                {
                  // The name from the ini file is remembered for this server type, so
                  // GetServerName returns it later.
                  AddPbxType(0x06, General.Format("SIP on {0}", siplist[NameIndex].Trim()), ss);
                  SetServerName(ss, siplist[NameIndex].Trim());
                }
                else
                {
                  AddPbxType(0x06, General.Format("SIP on {0}", GetServerName(ss)), ss);
                }
              }
              // The port is read even for rejected servers. Section "[SIP_SERVER_09]" is used for
              // server 9 unless USE_SIP_SERVER names another section.
              string server = General.Format("[SIP_SERVER_{0:D2}]",
                int.Parse(siplist[SipServerIndex], CultureInfo.InvariantCulture));
              string switchServer = inFile.ReadIniSettings(server, "USE_SIP_SERVER");
              if (switchServer.Length > 0)
              {
                server = General.Format("[{0}]", switchServer);
              }
              int port = InputFile.ToInt(inFile.ReadIniSettings(server, "PROXY_PORT"),
                int.MinValue);
              // A missing or unreadable PROXY_PORT falls back to the default SIP port.
              if (port == int.MinValue)
              {
                port = DefData.GK.SipPort;
              }
              SetServerPort(ss, port);
            }
          }
        }
      }
    } // ReadSipServerData

    /// <summary>
    /// This method sets the default DAP package ID.
    /// </summary>
    private void SetDefaultPackageId(bool init)
    {
      Diag.TraceProgramFlow();

      // The prefix is written only when forced or when the box holds nothing or just a prefix, so
      // a full name the user typed is kept.
      if (init || (TextBoxDapPackage.Text.Length == 0) ||
        (TextBoxDapPackage.Text.Length == PartFileNameLength))
      {
        if ((pbxType == 3) || (pbxType == 0x0B))
        {
          TextBoxDapPackage.Text = "4910a";
        }
        else if ((pbxType == 5) || (pbxType == 0x0C))
        {
          TextBoxDapPackage.Text = "4910d";
        }
        else if (pbxType == 2)
        {
          TextBoxDapPackage.Text = "4910c";
        }
        else
        {
          TextBoxDapPackage.Text = "4910b";
        }
      }
    } // SetDefaultPackageId

    /// <summary>
    /// This method handles the event when the DAP package text box is 
    /// changed.
    /// </summary>
    private void TextBoxDapPackage_TextChanged(object sender, EventArgs e)
    {
      Diag.TraceProgramFlow();

      // A full path no longer matching the typed name is dropped, so a stale file is not imported.
      if ((!string.IsNullOrEmpty(dapPackageFullPath)) && (!Path.GetFileName(
        dapPackageFullPath).Equals(TextBoxDapPackage.Text, StringComparison.InvariantCultureIgnoreCase)))
      {
        dapPackageFullPath = string.Empty;
      }
      dapPackage = TextBoxDapPackage.Text;
    } // TextBoxDapPackage_TextChanged

    /// <summary>
    /// This method handles the event when the system name text box loses his 
    /// focus.
    /// </summary>
    private void TextBoxSystemName_Leave(object sender, EventArgs e)
    {
      // Leaving toward the Exit button skips the check, so exiting is not held up by a dialog.
      if (!ActiveControl.Name.Equals("ButtonExit",
        StringComparison.InvariantCultureIgnoreCase))
      {
        if (!PrjData.SystemName.Equals(TextBoxSystemName.Text,
          StringComparison.InvariantCultureIgnoreCase))
        {
          if (TextBoxSystemName.Text.Length > 0)
          {
            // Check if the new system name is already in use ...
            string name = Path.Combine(SystemFolder, TextBoxSystemName.Text);
            // A folder counts as in use only when it contains files; answering No returns focus to
            // the name box.
            if (Directory.Exists(name) && Directory.GetFiles(name).GetLength(0) > 0)
            {
              FrmMain.IgnoreActivateEvent = true;
              if (MsgBox.Show(General.Format("System {0} is already present!\n\nDo you want to continue?",
                TextBoxSystemName.Text),
                General.AppWarning, MessageBoxButtons.YesNo,
                MessageBoxIcon.Warning) == DialogResult.No)
              {
                TextBoxSystemName.Focus();
              }
            }
          }
        }
      }
    } // TextBoxSystemName_Leave

    /// <summary>
    /// This method handles the event when the system name text box is changed.
    /// </summary>
    private void TextBoxSystemName_TextChanged(object sender, EventArgs e)
    {
      Diag.TraceProgramFlow();

      systemName = TextBoxSystemName.Text;
    } // TextBoxSystemName_TextChanged

    /// <summary>
    /// This method validates the filename given.
    /// </summary>
    private string ValidateFilename(string fileName, string apType, int pbx, bool update)
    {
      bool showExamples = true;
      StringBuilder result = new StringBuilder();
      bool found = false;
      Diag.TraceProgramFlow();

      // The expected layout is a fixed 12 characters: "4910a425.dwl" is 8 characters of name plus
      // ".dwl".
      if (fileName.Length == 12)
      {
        if (fileName.EndsWith(".dwl",
          StringComparison.InvariantCultureIgnoreCase))
        {
          // The first 8 characters must be "49" followed by six word characters; the extension was
          // checked above.
          if (Regex.Match(fileName.Substring(0, 8),
            "49\\w{6}", RegexOptions.IgnoreCase).Success)
          {
            // The third character (index 2) identifies the access point type; callers pass
            // Ap200Id.
            if (fileName.Substring(2, 1) == apType)
            {
              // The fifth character (index 4) is the firmware letter and must match the PBX type.
              // PBX types not listed leave found false, so they always give a mismatch message.
              switch (pbx)
              {
                case 0x03:
                case 0x0B:
                  found = (string.Compare(fileName.Substring(4, 1), FwFor2000Ips,
                    true, CultureInfo.InvariantCulture) == 0);
                  break;
                case 0x02:
                  found = (string.Compare(fileName.Substring(4, 1), FwForIs3000,
                    true, CultureInfo.InvariantCulture) == 0);
                  break;
                case 0x05:
                case 0x0C:
                  found = (string.Compare(fileName.Substring(4, 1), FwForSv7000,
                    true, CultureInfo.InvariantCulture) == 0);
                  break;
                case 0x06:
                case 0x08:
                case 0x09:
                case 0x0A:
                  found = (string.Compare(fileName.Substring(4, 1), FwForSip,
                    true, CultureInfo.InvariantCulture) == 0);
                  break;
              }
              // showExamples is cleared because this message already names the exact file name
              // expected.
              if (!found)
              {
                StringBuilder builder = new StringBuilder(fileName.Substring(0, 4));
                showExamples = false;
                result.AppendFormat("Filename does not match with PBX type!\n\nFor the {0}",
                  Dccfg.PbxNames(pbx));
                result.Append(" the filename must be ");

                // The string is indexed by pbx - 1, so pbx must lie between 1 and 12 (the string
                // length); each value gets its own letter, which replaces the fifth character of
                // the typed name.
                builder.Append("XcaXdbXbbbad".Substring(pbx - 1, 1));
                // Keeps everything after the fifth character, so only the firmware letter changes:
                // for pbx 0x06, "4910a425.dwl" becomes "4910" + the letter at index 5 + "425.dwl".
                builder.Append(fileName.Substring(5));
                // The text box is rewritten only when called from CurrentConfiguration; the other
                // callers use just the returned message.
                if (update)
                {
                  TextBoxDapPackage.Text = builder.ToString();
                }
                result.Append(builder.ToString());
                result.Append(".");
              }
            }
            else
            {
              result.AppendFormat("Third character of the filename must be {0}!", apType);
            }
          }
          else
          {
            result.AppendFormat("Invalid filename {0}", fileName);
          }
        }
        else
        {
          result.Append("Filename extension must be .dwl!");
        }
      }
      else
      {
        result.Append("Filename must be 12 characters!");
      }
      // An empty return means valid. Any non-empty text is shown to the user as is, so each branch
      // builds a complete message.
      if (!found)
      {
        if (showExamples)
        {
          result.AppendFormat("\n\n(E.g. example {0} filename 4910a425.dwl)", dapName);
        }
      }
      return result.ToString();
    } // ValidateFilename

    /// <summary>
    /// This method checks if the system name entered does not contains illegal 
    /// characters. If this is the case then an error message is issued.
    /// Additionally when the name contains "more than 2 underscore chars" the 
    /// user is asked to confirm the name.
    /// </summary>
    private bool ValidSystemName(string name)
    {
      bool result = true;
      Diag.TraceProgramFlow(name);

      // The characters \ * ? < > | : [ ] are rejected.
      result = !Regex.IsMatch(name,
        "[\\\\\\*\\?<>|:\\[\\]]", RegexOptions.IgnoreCase);
      if (!result)
      {
        FrmMain.IgnoreActivateEvent = true;
        MsgBox.Show(this, "A system name cannot contain any of the following characters:\n\\*?<>|:[]",
          General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
      {
        // Are 'sufix' chars present?
        if (name.Split('_').GetLength(0) > 3)
        {
          FrmMain.IgnoreActivateEvent = true;
          result = (MsgBox.Show(this, General.Format("Are you sure you want to keep this name ({0}) ?", name),
            General.AppTitle, MessageBoxButtons.YesNo,
            MessageBoxIcon.Question) == DialogResult.Yes);
        }
      }
      return result;
    } // ValidSystemName

    #endregion

    #region Implementation

    #region Declarations

    // Local variables
    private bool ignoreChanges = false;
    private StringBuilder changes;

    /// <summary>
    /// This variable contains the name of the DAP: DAP or the OEM specific 
    /// name.
    /// </summary>
    private string dapName = DapName;
    private string dapPackage = string.Empty;
    private string dapPackageFullPath = string.Empty;
    private bool distributed = true;
    private bool firstTime = true;
    private SipServer initSipServer = (SipServer)int.MinValue;
    private int oemCode = int.MinValue;
    private int pbxIdx = -1;

    /// <summary>
    /// This variable contains the full selected PBX type for example 0x12.
    /// </summary>
    private int pbxType = int.MinValue;
    // Local variables
    private bool pbxChange = false;

    // Local variables
    private SipServer sipServer = (SipServer)int.MinValue;
    private string systemName = string.Empty;
    private ProjectData tempPrjData;
    #endregion

    /// <summary>
    /// This method initializes the variables of the general settings page.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.TextBoxSystemName = new System.Windows.Forms.TextBox();
      this.ComboBoxPbxType = new System.Windows.Forms.ComboBox();
      this.TextBoxDapPackage = new System.Windows.Forms.TextBox();
      this.LabelSystemName = new System.Windows.Forms.Label();
      this.LabelPbxType = new System.Windows.Forms.Label();
      this.LabelDapPackage = new System.Windows.Forms.Label();
      this.ButtonBrowse = new System.Windows.Forms.Button();
      this.ToolTipGeneral = new System.Windows.Forms.ToolTip(this.components);
      this.CheckedListBoxUnknownData = new System.Windows.Forms.CheckedListBox();
      this.LabelOnePbxType = new System.Windows.Forms.Label();
      this.LabelUnknownData = new System.Windows.Forms.Label();
      this.LabelMorethan255DAPs = new System.Windows.Forms.Label();
      this.LabelMode = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // TextBoxSystemName
      // 
      this.TextBoxSystemName.Location = new System.Drawing.Point(231, 100);
      this.TextBoxSystemName.MaxLength = 50;
      this.TextBoxSystemName.Name = "TextBoxSystemName";
      this.TextBoxSystemName.Size = new System.Drawing.Size(289, 20);
      this.TextBoxSystemName.TabIndex = 30;
      this.ToolTipGeneral.SetToolTip(this.TextBoxSystemName, "Enter or modify the name of the system");
      this.TextBoxSystemName.TextChanged += new System.EventHandler(this.TextBoxSystemName_TextChanged);
      this.TextBoxSystemName.Leave += new System.EventHandler(this.TextBoxSystemName_Leave);
      // 
      // ComboBoxPbxType
      // 
      this.ComboBoxPbxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.ComboBoxPbxType.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ComboBoxPbxType.Location = new System.Drawing.Point(232, 140);
      this.ComboBoxPbxType.Name = "ComboBoxPbxType";
      this.ComboBoxPbxType.Size = new System.Drawing.Size(288, 21);
      this.ComboBoxPbxType.TabIndex = 31;
      this.ToolTipGeneral.SetToolTip(this.ComboBoxPbxType, "Select or change the PBX type");
      this.ComboBoxPbxType.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPbxType_SelectedIndexChanged);
      this.ComboBoxPbxType.Leave += new System.EventHandler(this.ComboBoxPbxType_Leave);
      this.ComboBoxPbxType.Enter += new System.EventHandler(this.ComboBoxPbxType_Enter);
      // 
      // TextBoxDapPackage
      // 
      this.TextBoxDapPackage.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
      this.TextBoxDapPackage.Location = new System.Drawing.Point(232, 180);
      this.TextBoxDapPackage.Name = "TextBoxDapPackage";
      this.TextBoxDapPackage.Size = new System.Drawing.Size(288, 20);
      this.TextBoxDapPackage.TabIndex = 33;
      this.TextBoxDapPackage.TextChanged += new System.EventHandler(this.TextBoxDapPackage_TextChanged);
      // 
      // LabelSystemName
      // 
      this.LabelSystemName.AutoSize = true;
      this.LabelSystemName.Location = new System.Drawing.Point(120, 104);
      this.LabelSystemName.Name = "LabelSystemName";
      this.LabelSystemName.Size = new System.Drawing.Size(76, 13);
      this.LabelSystemName.TabIndex = 26;
      this.LabelSystemName.Text = "System name :";
      this.LabelSystemName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // LabelPbxType
      // 
      this.LabelPbxType.AutoSize = true;
      this.LabelPbxType.Location = new System.Drawing.Point(120, 143);
      this.LabelPbxType.Name = "LabelPbxType";
      this.LabelPbxType.Size = new System.Drawing.Size(57, 13);
      this.LabelPbxType.TabIndex = 27;
      this.LabelPbxType.Text = "PBX type :";
      this.LabelPbxType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // LabelDapPackage
      // 
      this.LabelDapPackage.AutoSize = true;
      this.LabelDapPackage.Location = new System.Drawing.Point(120, 183);
      this.LabelDapPackage.Name = "LabelDapPackage";
      this.LabelDapPackage.Size = new System.Drawing.Size(86, 13);
      this.LabelDapPackage.TabIndex = 28;
      this.LabelDapPackage.Text = "XXXX package :";
      this.LabelDapPackage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ButtonBrowse
      // 
      this.ButtonBrowse.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonBrowse.Location = new System.Drawing.Point(540, 177);
      this.ButtonBrowse.Name = "ButtonBrowse";
      this.ButtonBrowse.Size = new System.Drawing.Size(73, 25);
      this.ButtonBrowse.TabIndex = 34;
      this.ButtonBrowse.Text = "Browse...";
      this.ButtonBrowse.Click += new System.EventHandler(this.ButtonBrowse_Click);
      // 
      // CheckedListBoxUnknownData
      // 
      this.CheckedListBoxUnknownData.CheckOnClick = true;
      this.CheckedListBoxUnknownData.Enabled = false;
      this.CheckedListBoxUnknownData.FormattingEnabled = true;
      this.CheckedListBoxUnknownData.Location = new System.Drawing.Point(232, 260);
      this.CheckedListBoxUnknownData.Name = "CheckedListBoxUnknownData";
      this.CheckedListBoxUnknownData.Size = new System.Drawing.Size(288, 259);
      this.CheckedListBoxUnknownData.TabIndex = 36;
      this.ToolTipGeneral.SetToolTip(this.CheckedListBoxUnknownData, "Unrecognized data found in dapcfg.txt file. Unselect items to remove.");
      this.CheckedListBoxUnknownData.Visible = false;
      // 
      // LabelOnePbxType
      // 
      this.LabelOnePbxType.AutoSize = true;
      this.LabelOnePbxType.Location = new System.Drawing.Point(232, 143);
      this.LabelOnePbxType.Name = "LabelOnePbxType";
      this.LabelOnePbxType.Size = new System.Drawing.Size(35, 13);
      this.LabelOnePbxType.TabIndex = 41;
      this.LabelOnePbxType.Text = "label2";
      this.LabelOnePbxType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // LabelUnknownData
      // 
      this.LabelUnknownData.AutoSize = true;
      this.LabelUnknownData.Location = new System.Drawing.Point(120, 263);
      this.LabelUnknownData.Name = "LabelUnknownData";
      this.LabelUnknownData.Size = new System.Drawing.Size(103, 13);
      this.LabelUnknownData.TabIndex = 45;
      this.LabelUnknownData.Text = "Unrecognized data :";
      this.LabelUnknownData.Visible = false;
      // 
      // LabelMorethan255DAPs
      // 
      this.LabelMorethan255DAPs.AutoSize = true;
      this.LabelMorethan255DAPs.Location = new System.Drawing.Point(232, 223);
      this.LabelMorethan255DAPs.Name = "LabelMorethan255DAPs";
      this.LabelMorethan255DAPs.Size = new System.Drawing.Size(0, 13);
      this.LabelMorethan255DAPs.TabIndex = 46;
      this.LabelMorethan255DAPs.TextChanged += new System.EventHandler(this.LabelMorethan255DAPs_TextChanged);
      // 
      // LabelMode
      // 
      this.LabelMode.AutoSize = true;
      this.LabelMode.Location = new System.Drawing.Point(120, 223);
      this.LabelMode.Name = "LabelMode";
      this.LabelMode.Size = new System.Drawing.Size(40, 13);
      this.LabelMode.TabIndex = 47;
      this.LabelMode.Text = "Mode :";
      this.LabelMode.Visible = false;
      // 
      // FrmGeneral
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(896, 606);
      this.Controls.Add(this.LabelMode);
      this.Controls.Add(this.LabelMorethan255DAPs);
      this.Controls.Add(this.LabelUnknownData);
      this.Controls.Add(this.CheckedListBoxUnknownData);
      this.Controls.Add(this.ButtonBrowse);
      this.Controls.Add(this.LabelDapPackage);
      this.Controls.Add(this.LabelPbxType);
      this.Controls.Add(this.LabelSystemName);
      this.Controls.Add(this.TextBoxDapPackage);
      this.Controls.Add(this.ComboBoxPbxType);
      this.Controls.Add(this.TextBoxSystemName);
      this.Controls.Add(this.LabelOnePbxType);
      this.Name = "FrmGeneral";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "IP-DECT Configurator";
      this.Load += new System.EventHandler(this.FrmGeneral_Load);
      this.Activated += new System.EventHandler(this.FrmGeneral_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGeneral_FormClosing);
      this.Controls.SetChildIndex(this.LabelOnePbxType, 0);
      this.Controls.SetChildIndex(this.TextBoxSystemName, 0);
      this.Controls.SetChildIndex(this.ComboBoxPbxType, 0);
      this.Controls.SetChildIndex(this.TextBoxDapPackage, 0);
      this.Controls.SetChildIndex(this.LabelSystemName, 0);
      this.Controls.SetChildIndex(this.LabelPbxType, 0);
      this.Controls.SetChildIndex(this.LabelDapPackage, 0);
      this.Controls.SetChildIndex(this.ButtonBrowse, 0);
      this.Controls.SetChildIndex(this.CheckedListBoxUnknownData, 0);
      this.Controls.SetChildIndex(this.LabelUnknownData, 0);
      this.Controls.SetChildIndex(this.LabelMorethan255DAPs, 0);
      this.Controls.SetChildIndex(this.LabelMode, 0);
      this.ResumeLayout(false);
      this.PerformLayout();

    } // InitializeComponent

    private Button ButtonBrowse;
    private ComboBox ComboBoxPbxType;
    private Label LabelDapPackage;
    private Label LabelOnePbxType;
    private Label LabelPbxType;
    private Label LabelSystemName;
    private ToolTip ToolTipGeneral;
    private TextBox TextBoxDapPackage;
    private TextBox TextBoxSystemName;
    private CheckedListBox CheckedListBoxUnknownData;
    private Label LabelUnknownData;
    private Label LabelMorethan255DAPs;
    private Label LabelMode;
    private IContainer components;

    #endregion

  } // class FrmGeneral
} // namespace DapConfigurator
