/*
 * Shows whether each DAP service and helper program is installed and running, starts and stops
 * them one at a time or as a checked group, and writes each step as a row in the action list.
 * Seven rows are tied to application IDs through three control-to-ID dictionaries built in the
 * constructor, and the checked rows are saved as a comma-separated ActivateAll setting. A
 * three-second timer re-reads every status, flags mismatches between the PC's network settings and
 * the project's, and starts file, log and event-log monitors on its first suitable tick; their
 * callbacks reach the list through AddText, which moves the call onto the UI thread. Activation
 * first aligns the network card, registry key and configuration files, then starts services in a
 * fixed order before any program. Long steps poll with one-second sleeps and pump messages with
 * Application.DoEvents, so a busy flag stops timer ticks from running inside one another.
 */
namespace DapConfigurator
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Diagnostics;
  using System.Drawing;
  using System.Globalization;
  using System.IO;
  using System.Net.Sockets;
  using System.Runtime.InteropServices;
  using System.Text;
  using System.Threading;
  using System.Windows.Forms;
  using IPDect.CommonLibrary;
  using IPDect.DataLibrary;

  /// <summary>
  /// Status window
  /// </summary>
  public class FrmStatus : FrmMain
  {
    /// <summary>
    /// Address the browser opens for AppIDs.Mngr outside PC-less mode; ProgramRunning and
    /// StopProgramIfRunning look for browser tabs that show this same URI.
    /// </summary>
    private const string CdsUrl = "http://localhost/cds/";
    /// <summary>
    /// Count of leading characters cut from each DHCP trace line before it is listed; lines of this
    /// length or shorter are dropped.
    /// </summary>
    private const int DchpTextIndex = 22;
    private const int IeWithTabs = 7;
    /// <summary>
    /// Poll interval in milliseconds while waiting for a service to start or stop; each poll
    /// subtracts this from the remaining budget, so a 5000 ms budget allows at most five polls.
    /// </summary>
    private const int SleepTime = 1000;
    /// <summary>
    /// Longer wait budget, used for FWU and IISADMIN: ten one-second polls, or twenty when
    /// StartServiceNow doubles it on a CPU slower than 1500.
    /// </summary>
    private const int StartServiceLongTimeOut = 10000;
    /// <summary>
    /// Default wait for a service start or stop; the one-argument StopServiceIfRunning also uses
    /// it.
    /// </summary>
    private const int StartServiceTimeOut = 5000;
    /// <summary>
    /// 120000 ms, the most RegisterAspNetWithIIS and RestartIISService wait for their external
    /// process before they report failure.
    /// </summary>
    private const int TwoMinutes = 2 * 60 * 1000;

    /// <summary>Designer required field</summary>
    private IContainer components;

    /// <summary>Button for Activate</summary>
    private Button ButtonActivate;
    /// <summary>Button for ChangeNetwork</summary>
    private Button ButtonChangeNetwork;
    /// <summary>Button for Deactivate</summary>
    private Button ButtonDeactivate;
    /// <summary>Button for Explorer</summary>
    private Button ButtonExplorer;
    /// <summary>Button for Manual</summary>
    private Button ButtonManual;
    /// <summary>Button for Reboot</summary>
    private Button ButtonReboot;
    /// <summary>Button to start application 1</summary>
    private Button ButtonStartApp1;
    /// <summary>Button to start application 2</summary>
    private Button ButtonStartApp2;
    /// <summary>Button to start application 3</summary>
    private Button ButtonStartApp3;
    /// <summary>Button to start application 4</summary>
    private Button ButtonStartApp4;
    /// <summary>Button to start application 5</summary>
    private Button ButtonStartApp5;
    /// <summary>Button to start application 6</summary>
    private Button ButtonStartApp6;
    /// <summary>Button to start application 7</summary>
    private Button ButtonStartApp7;
    /// <summary>Button to stop application 1</summary>
    private Button ButtonStopApp1;
    /// <summary>Button to stop application 2</summary>
    private Button ButtonStopApp2;
    /// <summary>Button to stop application 3</summary>
    private Button ButtonStopApp3;
    /// <summary>Button to stop application 4</summary>
    private Button ButtonStopApp4;
    /// <summary>Button to stop application 5</summary>
    private Button ButtonStopApp5;
    /// <summary>Button to stop application 6</summary>
    private Button ButtonStopApp6;
    /// <summary>Button to stop application 7</summary>
    private Button ButtonStopApp7;
    /// <summary>Checkbox ActivateApp1</summary>
    private CheckBox CheckBoxActivateApp1;
    /// <summary>Checkbox ActivateApp2</summary>
    private CheckBox CheckBoxActivateApp2;
    /// <summary>Checkbox ActivateApp3</summary>
    private CheckBox CheckBoxActivateApp3;
    /// <summary>Checkbox ActivateApp4</summary>
    private CheckBox CheckBoxActivateApp4;
    /// <summary>Checkbox ActivateApp5</summary>
    private CheckBox CheckBoxActivateApp5;
    /// <summary>Checkbox ActivateApp6</summary>
    private CheckBox CheckBoxActivateApp6;
    /// <summary>Checkbox ActivateApp7</summary>
    private CheckBox CheckBoxActivateApp7;
    /// <summary>ColumnHeader</summary>
    private ColumnHeader columnHeader1;
    /// <summary>ColumnHeader</summary>
    private ColumnHeader columnHeader2;
    /// <summary>List view</summary>
    internal ListView ListViewActions;
    /// <summary>Picture box shown while saving</summary>
    internal PictureBox PictureBoxSave;
    /// <summary>ContextMenu</summary>
    private ContextMenuStrip contextMenu1;
    /// <summary>ContextMenu</summary>
    private ContextMenuStrip contextMenu2;
    /// <summary>Label for application 5</summary>
    private Label LabelApp5;
    /// <summary>Label for application 1</summary>
    private Label LabelApp1;
    /// <summary>Label for DefGateway</summary>
    private Label LabelDefGateway;
    /// <summary>Label for application 6</summary>
    private Label LabelApp6;
    /// <summary>Label for application 7</summary>
    private Label LabelApp7;
    /// <summary>Label for application 3</summary>
    private Label LabelApp3;
    /// <summary>Label for IpAddress</summary>
    private Label LabelIpAddress;
    /// <summary>Label for NbrOfDaps</summary>
    private Label LabelNbrOfDaps;
    /// <summary>Label for application 2</summary>
    private Label LabelApp2;
    /// <summary>Label for Required</summary>
    private Label LabelRequired;
    /// <summary>Label for SubNetMask</summary>
    private Label LabelSubNetMask;
    /// <summary>Label for application 4</summary>
    private Label LabelApp4;

    /// <summary>Menu item that clears the output window</summary>
    private ToolStripMenuItem ToolStripMenuItemClearOutputWindow;
    /// <summary>Menu item that copies the contents of the output window to clipboard</summary>
    private ToolStripMenuItem ToolStripMenuItemCopyToClipBoard;
    /// <summary>Menu item that registers asp.net with IIS service</summary>
    private ToolStripMenuItem ToolStripMenuItemRegisterASPNET;
    /// <summary>Menu item that resets the IIS service</summary>
    private ToolStripMenuItem ToolStripMenuItemResetIIS;
    /// <summary>Timer that will update the program and services statuses on a regular basis</summary>
    private System.Windows.Forms.Timer TimerUpdateStatus;
    /// <summary>ToolTip</summary>
    private ToolTip ToolTipStatus;

    /// <summary>Textfield for DAP Manager</summary>
    private TextBox TextBoxApp5;
    /// <summary>Textfield for DDS</summary>
    private TextBox TextBoxApp1;
    /// <summary>Textfield for DefGateway</summary>
    private TextBox TextBoxDefGateway;
    /// <summary>Textfield for DHCP Server</summary>
    private TextBox TextBoxApp6;
    /// <summary>Textfield for DiagMonitor</summary>
    private TextBox TextBoxApp7;
    /// <summary>Textfield for FWU</summary>
    private TextBox TextBoxApp3;
    /// <summary>Textfield for IpAddress</summary>
    private TextBox TextBoxIpAddress;
    /// <summary>Textfield for NbrOfDaps</summary>
    private TextBox TextBoxNbrOfDaps;
    /// <summary>Textfield for PCR</summary>
    private TextBox TextBoxApp2;
    /// <summary>Textfield for SubnetMask</summary>
    private TextBox TextBoxSubnetMask;
    /// <summary>Textfield for TFTP Server</summary>
    private TextBox TextBoxApp4;
    /// <summary>Menu item that stops the IIS service</summary>
    private ToolStripMenuItem ToolStripMenuItemStopIISService;
    /// <summary>Menu item that starts the IIS service</summary>
    private ToolStripMenuItem ToolStripMenuItemStartIISService;

    /// <summary>
    /// Maps each activate checkbox to its application; together with startButtons and stopButtons
    /// it lets one click handler serve all seven rows. Lookups from an ID back to its control scan
    /// these dictionaries.
    /// </summary>
    private Dictionary<CheckBox, AppIDs> activateCheckBoxes = new Dictionary<CheckBox, AppIDs>();
    /// <summary>
    /// Parsed once in the constructor from CdsUrl and reused by every browser-tab check.
    /// </summary>
    private readonly Uri CdsUri;
    /// <summary>
    /// Watches the Application event log for entries from the TFTP executable; null until
    /// MonitorTftp is set and a tick creates it, and set back to null by KillFileWatchersAndTimer
    /// and by form closing.
    /// </summary>
    private EventLog applicationEvents;
    /// <summary>
    /// Watches dhcpsrv.ini in the data folder once StartDhcpServer has started the server; it has
    /// no synchronizing object, so its handler runs off the UI thread.
    /// </summary>
    private FileSystemWatcher dhcpIniFile;
    /// <summary>
    /// Tails dhcptrc.txt in the data folder while MonitorDhcp is set; null until the timer creates
    /// it.
    /// </summary>
    private Tail dhcpMonitor;
    /// <summary>
    /// Set after the first incompatible-DHCP-version warning so the timer does not add the same
    /// warning every three seconds.
    /// </summary>
    private bool dhcpVersionError = false;
    /// <summary>
    /// True while CheckActivateDeActivateAllCheckBoxes sets the boxes from the saved setting, so
    /// CheckedChanged does not rebuild and save the very setting being read.
    /// </summary>
    private bool ignoreEvents = false;
    /// <summary>
    /// PID of the last browser process started here, or int.MinValue when none has started or the
    /// last start failed.
    /// </summary>
    private int iePid = int.MinValue;
    /// <summary>
    /// Held by GetServiceAndProgramStatus for the length of one status refresh.
    /// </summary>
    private object lockStatus = new object();
    private FileSystemWatcher rpnAdmWatch;
    /// <summary>
    /// Start buttons keyed to their application, looked up by ButtonStart_Click and
    /// reverse-searched by StartButton.
    /// </summary>
    private Dictionary<Button, AppIDs> startButtons = new Dictionary<Button, AppIDs>();
    /// <summary>
    /// Stop buttons keyed to their application, looked up by ButtonStop_Click and reverse-searched
    /// by StopButton.
    /// </summary>
    private Dictionary<Button, AppIDs> stopButtons = new Dictionary<Button, AppIDs>();
    /// <summary>
    /// Busy flag for the timer tick; the tick pumps messages, so another tick can fire mid-run and
    /// is skipped while this is set.
    /// </summary>
    private bool updateStatus = false;

    /// <summary>
    /// Initializes a new instance of the FrmStatus class.
    /// </summary>
    public FrmStatus()
    {
      // Required designer method
      this.InitializeComponent();

      // A constant string, so this parse cannot fail at run time unless CdsUrl is edited into
      // something Uri rejects.
      this.CdsUri = new Uri(FrmStatus.CdsUrl);

      // Start buttons 1 to 7 are bound to Dds, Pcr, Fwu, Tftp, Mngr, Dhcp and Diag; the same
      // numbering is used for the stop buttons, checkboxes, labels and status text boxes of each
      // row.
      this.startButtons.Add(this.ButtonStartApp1, AppIDs.Dds);
      this.startButtons.Add(this.ButtonStartApp2, AppIDs.Pcr);
      this.startButtons.Add(this.ButtonStartApp3, AppIDs.Fwu);
      this.startButtons.Add(this.ButtonStartApp4, AppIDs.Tftp);
      this.startButtons.Add(this.ButtonStartApp5, AppIDs.Mngr);
      this.startButtons.Add(this.ButtonStartApp6, AppIDs.Dhcp);
      this.startButtons.Add(this.ButtonStartApp7, AppIDs.Diag);

      // Stop buttons use the same numbering as the start buttons, so both buttons of a row resolve
      // to one application.
      this.stopButtons.Add(this.ButtonStopApp1, AppIDs.Dds);
      this.stopButtons.Add(this.ButtonStopApp2, AppIDs.Pcr);
      this.stopButtons.Add(this.ButtonStopApp3, AppIDs.Fwu);
      this.stopButtons.Add(this.ButtonStopApp4, AppIDs.Tftp);
      this.stopButtons.Add(this.ButtonStopApp5, AppIDs.Mngr);
      this.stopButtons.Add(this.ButtonStopApp6, AppIDs.Dhcp);
      this.stopButtons.Add(this.ButtonStopApp7, AppIDs.Diag);

      // HandleSystemMode and CheckBoxActivate_CheckedChanged walk this dictionary to stack the
      // visible rows and to build the ActivateAll text.
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp1, AppIDs.Dds);
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp2, AppIDs.Pcr);
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp3, AppIDs.Fwu);
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp4, AppIDs.Tftp);
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp5, AppIDs.Mngr);
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp6, AppIDs.Dhcp);
      this.activateCheckBoxes.Add(this.CheckBoxActivateApp7, AppIDs.Diag);
    }

    /// <summary>
    /// Activate the selected applications
    /// </summary>
    /// <param name="apps">Selected applications</param>
    /// <returns>Result of action</returns>
    public ActivationResult ActivateApplications(Dictionary<AppIDs, bool> apps)
    {
      // Passes saved as true, so ActivateSystem skips writing the FWU and DHCP files. The caller's
      // apps must hold keys Dds, Pcr, Fwu, Tftp, Dhcp and Mngr because they are indexed directly;
      // only Diag is tested with ContainsKey.
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ActivateApplications");
      return this.ActivateSystem(true, apps);
    }

    /// <summary>
    /// Add an action item to the action list view
    /// </summary>
    /// <param name="text">Text to add</param>
    /// <returns>Index of added item</returns>
    public int AddItem(string text)
    {
      // Null becomes empty so the Length test and the list add below work; an empty row serves as
      // a blank spacer, listed but not traced.
      if (string.IsNullOrEmpty(text))
      {
        text = string.Empty;
      }

      Diag.TraceProgramFlow(text);
      var item = this.ListViewActions.Items.Add(text);
      if (text.Length > 0)
      {
        Diag.Trace(Diag.TraceLevels.Normal, text);
      }

      // Scrolls to and paints the new row at once, because callers often block the message loop
      // with sleeps or waits before the next normal paint.
      this.ListViewActions.EnsureVisible(item.Index);
      this.ListViewActions.Refresh();
      // Callers keep this index and hand it to SetActionOk or SetActionFailed to append a status;
      // it stops matching the row once the list is cleared from the context menu.
      return item.Index;
    }

    /// <summary>
    /// Add an action item to the action list view
    /// </summary>
    /// <param name="format">Format string for the text</param>
    /// <param name="data">Data to add to the format</param>
    /// <returns>Index of added item</returns>
    public int AddItem(string format, params object[] data)
    {
      // General.Format applies the arguments first; for example "Send reboot to RPN-{0:X3}" with
      // 10 becomes "Send reboot to RPN-00A".
      return this.AddItem(General.Format(format, data));
    }

    /// <summary>
    /// Add text to the list view
    /// </summary>
    /// <param name="text">Text to add</param>
    /// <param name="source">Source of message</param>
    public void AddText(string text, string source)
    {
      Diag.TraceProgramFlow();
      // Watcher, tail, event-log and process-output callbacks arrive on other threads; Invoke
      // re-runs this same method on the UI thread and blocks the caller until the row is added.
      if (this.ListViewActions.InvokeRequired)
      {
        AddTextCallback del = new AddTextCallback(this.AddText);
        this.Invoke(del, new object[] { text, source });
      }
      else
      {
        var idx = this.AddItem(text);
        // The source tag (Rm, Dm, Tm or empty) lands in the second column, the one headed Status.
        this.ListViewActions.Items[idx].SubItems.Add(source);
      }
    }

    /// <summary>
    /// Deactivate the selected applications
    /// </summary>
    /// <param name="apps">Selected applications</param>
    /// <returns>True or false</returns>
    public bool DeactivateApplications(Dictionary<AppIDs, bool> apps)
    {
      // Stops only applications whose activate box is checked and that are also selected in apps;
      // because && short-circuits, apps needs a key only for applications whose box is checked.
      // DiagMonitor is not stopped here.
      bool result = true;

      Diag.TraceProgramFlow();
      // Re-applies ActivateAll to the boxes first so the Checked tests below reflect the saved
      // setting.
      this.CheckActivateDeActivateAllCheckBoxes();
      if (this.ActivateCheckBox(AppIDs.Dds).Checked && apps[AppIDs.Dds])
      {
        // Later stops fold in with &=, so one failure leaves result false while the remaining
        // services are still tried.
        result = this.StopServiceIfRunning("DAP-DDS");
      }

      if (this.ActivateCheckBox(AppIDs.Tftp).Checked && apps[AppIDs.Tftp])
      {
        result &= this.StopServiceIfRunning("3CTftpSvc");
      }

      if (this.ActivateCheckBox(AppIDs.Pcr).Checked && apps[AppIDs.Pcr])
      {
        result &= this.StopServiceIfRunning("DAP-PCR");
      }

      if (this.ActivateCheckBox(AppIDs.Fwu).Checked && apps[AppIDs.Fwu])
      {
        result &= this.StopServiceIfRunning("FWU", StartServiceLongTimeOut);
      }

      // One message box covers every service that failed to stop.
      if (!result)
      {
        MsgBox.Show(this, GetString("serviceFailedToStop"), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      // Reset so program failures get their own message; the value returned reflects only the
      // programs.
      result = true;  // Programs do not use normal stopping
      if (this.ActivateCheckBox(AppIDs.Dhcp).Checked && apps[AppIDs.Dhcp])
      {
        result &= this.StopProgramIfRunning(AppIDs.Dhcp);
        // The DHCP ini watcher goes with the server, so edits to dhcpsrv.ini after the stop are
        // not reread.
        this.KillDhcpFileWatcher();
      }

      if (this.ActivateCheckBox(AppIDs.Mngr).Checked && apps[AppIDs.Mngr])
      {
        result &= this.StopProgramIfRunning(AppIDs.Mngr);
      }

      if (!result)
      {
        MsgBox.Show(this, GetString("programFailedToStop"), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      return result;
    }

    /// <summary>
    /// Deactivate the entire system
    /// </summary>
    /// <returns>True or false</returns>
    public bool DeactivateSystem()
    {
      // Unlike DeactivateApplications it takes no selection: every application whose activate box
      // is checked is stopped, DiagMonitor included.
      bool result = true;

      Diag.TraceProgramFlow();
      this.CheckActivateDeActivateAllCheckBoxes();
      if (this.ActivateCheckBox(AppIDs.Dds).Checked)
      {
        result = this.StopServiceIfRunning("DAP-DDS");
      }

      if (this.ActivateCheckBox(AppIDs.Tftp).Checked)
      {
        result &= this.StopServiceIfRunning("3CTftpSvc");
      }

      // The TFTP box stops both TFTP service names; StopServiceIfRunning returns true without a
      // row for a service that is not installed, so the absent one does not fail the result.
      if (this.ActivateCheckBox(AppIDs.Tftp).Checked)
      {
        result &= this.StopServiceIfRunning("TFTPD");
      }

      if (this.ActivateCheckBox(AppIDs.Pcr).Checked)
      {
        result &= this.StopServiceIfRunning("DAP-PCR");
      }

      if (this.ActivateCheckBox(AppIDs.Fwu).Checked)
      {
        result &= this.StopServiceIfRunning("FWU", StartServiceLongTimeOut);
      }

      if (!result)
      {
        MsgBox.Show(this, GetString("serviceFailedToStop"), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      result = true;  // Programs do not use normal stopping
      // DHCP and the manager are programs, so they go through StopProgramIfRunning rather than the
      // service stop and poll.
      if (this.ActivateCheckBox(AppIDs.Dhcp).Checked)
      {
        result &= this.StopProgramIfRunning(AppIDs.Dhcp);
        this.KillDhcpFileWatcher();
      }

      if (this.ActivateCheckBox(AppIDs.Mngr).Checked)
      {
        result &= this.StopProgramIfRunning(AppIDs.Mngr);
      }

      if (this.ActivateCheckBox(AppIDs.Diag).Checked)
      {
        result &= this.StopProgramIfRunning(AppIDs.Diag);
      }

      if (!result)
      {
        MsgBox.Show(this, GetString("programFailedToStop"), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      return result;
    }

    /// <summary>
    /// Kill the FileWatcher for the DHCP server
    /// </summary>
    public void KillDhcpFileWatcher()
    {
      // Turning events off before Dispose stops change callbacks during teardown; null lets
      // StartDhcpServer create a fresh watcher next time.
      Diag.TraceProgramFlow();
      if (this.dhcpIniFile != null)
      {
        this.dhcpIniFile.EnableRaisingEvents = false;
        this.dhcpIniFile.Dispose();
        this.dhcpIniFile = null;
      }
    }

    /// <summary>
    /// Kill all FileWatchers and monitors
    /// </summary>
    public void KillFileWatchersAndTimer()
    {
      // Stops the timer and every monitor but keeps the timer object, so SystemStatus can start it
      // again and the next tick recreates any monitor whose field is null. ButtonActivate_Click
      // calls this before saving a renamed system.
      Diag.TraceProgramFlow();

      // Stop the timer
      if (this.TimerUpdateStatus != null)
      {
        this.TimerUpdateStatus.Stop();
        this.TimerUpdateStatus.Enabled = false;
      }

      // Kill the application events monitoring
      if (this.applicationEvents != null)
      {
        this.applicationEvents.EnableRaisingEvents = false;
        this.applicationEvents.Dispose();
        this.applicationEvents = null;
      }

      // Kill the Tail class for DHCP monitoring
      if (this.dhcpMonitor != null)
      {
        this.dhcpMonitor.Stop();
        this.dhcpMonitor.Dispose();
        this.dhcpMonitor = null;
      }

      // Kill the rpnadm.txt file watcher
      if (this.rpnAdmWatch != null)
      {
        this.rpnAdmWatch.EnableRaisingEvents = false;
        this.rpnAdmWatch.Dispose();
        this.rpnAdmWatch = null;
      }

      this.KillDhcpFileWatcher();
    }

    /// <summary>
    /// Check if selected program is running
    /// </summary>
    /// <param name="app">Program identifier</param>
    /// <returns>True or False</returns>
    public bool ProgramRunning(AppIDs app)
    {
      // For AppIDs.Mngr the answer is whether a browser tab shows the manager URL; PC-less mode
      // uses the first DAP address, and an empty address gives false. Dhcp and Diag are found by
      // process name; any other ID gives false.
      bool result = false;

      Diag.TraceProgramFlow(app.ToString());
      if (app == AppIDs.Mngr)
      {
        if (PrjData.IsPCLessMode())
        {
          string ipAddress = PrjData.RpnAdm.IPAddress[0];
          if (ipAddress.Length > 0)
          {
            result = IEHandler.UrlPresent(new Uri(General.Format("http://{0}", ipAddress)));
          }
        }
        else
        {
          result = IEHandler.UrlPresent(this.CdsUri);
        }

        // No easy way to see if IE is still running, because it may be running in other processes as well
        // That is why we check if our URL is still there
      }
      else
      {
        foreach (Process p in Process.GetProcesses())
        {
          // Under Mono the name is read when asked for, and a process that ended since the list
          // was taken throws; it is not the program looked for.
          try
          {
          switch (app)
          {
            case AppIDs.Dhcp:
              // ProcessName has no extension, so the configured executable path is cut to its bare
              // file name and compared ignoring case: a path ending in "srv.exe" matches a process
              // named "SRV".
              result = p.ProcessName.Equals(Path.GetFileNameWithoutExtension(FrmMain.DefData.Files.DhcpExe), StringComparison.InvariantCultureIgnoreCase);
              break;
            case AppIDs.Diag:
              result = p.ProcessName.Equals(Path.GetFileNameWithoutExtension(FrmMain.DefData.Files.DiagExe), StringComparison.InvariantCultureIgnoreCase);
              break;
          }
          }
          catch (InvalidOperationException)
          {
            result = false;
          }

          // Stops at the first match; a false result after the scan means no listed process
          // matched.
          if (result)
          {
            break;
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Reboot all DAPs
    /// </summary>
    public void RebootAllDaps()
    {
      // Walks the first NbrOfDaps entries of the DAP table: empty addresses are skipped silently,
      // invalid ones get a list row, and each valid one gets a single datagram.
      Diag.TraceProgramFlow();
      try
      {
        for (int i = 0; i < PrjData.RpnAdm.NbrOfDaps; i++)
        {
          if (PrjData.RpnAdm.IPAddress[i].Length > 0)
          {
            if (Network.ValidIPAddress(PrjData.RpnAdm.IPAddress[i]))
            {
              // A new socket for each DAP, opened to the DAP's address at the configured first
              // port from this PC's address; it is closed and disposed within the same pass.
              UdpSocket udpSocket = new UdpSocket();
              this.AddItem("Send reboot to RPN-{0:X3} ({1})", PrjData.RpnAdm.RpnNbr[i], PrjData.RpnAdm.IPAddress[i]);
              udpSocket.Open(PrjData.RpnAdm.IPAddress[i], PrjData.Dapcfg.Dap.FirstPort, FrmMain.MyIPAddress, 0);
              // The payload is built by Dect.CreateDicfMessage with argument 3; the same message
              // goes to every DAP.
              udpSocket.SendData(Dect.CreateDicfMessage(3));
              General.SleepNow(100);
              udpSocket.Close();
              udpSocket.Dispose();
            }
            else
            {
              this.AddItem("Skipping RPN-{0:X3}, no valid IP address ({1})", PrjData.RpnAdm.RpnNbr[i], PrjData.RpnAdm.IPAddress[i]);
            }
          }
        }

        // The pending-reboot flag is cleared only when the loop finishes; a SocketException leaves
        // it set, skips the remaining DAPs and is only traced.
        FrmMain.RebootDap = false;
      }
      catch (SocketException err)
      {
        Diag.Trace(Diag.TraceLevels.Normal, err);
      }
    }

    /// <summary>
    /// Configuration is saved
    /// </summary>
    public void SaveCompleted()
    {
      // After a save, refreshes the menus, status bar and row layout for the current mode.
      this.EnableOrDisableLeftMenuButtons(FrmMain.FormIDs.Status);
      this.EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());
      this.EnableOrDisableSomeLeftMenuButtons(false, false);
      this.UpdateStatusBar();
      this.HandleSystemMode();
    }

    /// <summary>
    /// Set the action as failed
    /// </summary>
    /// <param name="idx">Index of action item</param>
    public void SetActionFailed(int idx)
    {
      Diag.TraceProgramFlow();
      // int.MinValue marks "no row was added", as when StopServiceIfRunning meets a service that
      // is not installed; any other value must be a current list index.
      if (idx != int.MinValue)
      {
        Diag.Trace(Diag.TraceLevels.Normal, this.ListViewActions.Items[idx].Text, " FAILED");
        this.ListViewActions.Items[idx].SubItems.Add("FAILED");
      }
    }

    /// <summary>
    /// Set the action as success
    /// </summary>
    /// <param name="idx">Index of action item</param>
    public void SetActionOk(int idx)
    {
      Diag.TraceProgramFlow();
      // Same int.MinValue rule as SetActionFailed; the OK text becomes an extra sub-item of the
      // row.
      if (idx != int.MinValue)
      {
        Diag.Trace(Diag.TraceLevels.Normal, this.ListViewActions.Items[idx].Text, " OK");
        this.ListViewActions.Items[idx].SubItems.Add("OK");
      }
    }

    /// <summary>
    /// Set the action as success
    /// </summary>
    /// <param name="idx">Index of action item</param>
    /// <param name="result">True or False</param>
    /// <returns>Input result</returns>
    public bool SetActionStatus(int idx, bool result)
    {
      // Returns its input so a status update can wrap the result of the action it reports.
      if (result)
      {
        this.SetActionOk(idx);
      }
      else
      {
        this.SetActionFailed(idx);
      }

      return result;
    }

    /// <summary>
    /// Stop updating the system status
    /// </summary>
    public void StopStatusUpdate()
    {
      // SystemStatus starts the timer again because it checks Enabled before starting it.
      if (this.TimerUpdateStatus.Enabled)
      {
        this.TimerUpdateStatus.Enabled = false;
        this.TimerUpdateStatus.Stop();
      }            
    }

    /// <summary>
    /// Subscribe to the MessageHandler events
    /// </summary>
    public void SubscribeToMessageHandlerEvents()
    {
      Diag.TraceProgramFlow();
      // Each call adds the handlers again, so calling twice makes every message appear twice;
      // nothing in this class removes them.
      MessageHandler.SendMessage += this.MessageHandlerSendMessage;
      MessageHandler.ExecutionFailed += this.MessageHandlerExecutionFailed;
      MessageHandler.ExecutionSuccess += this.MessageHandlerExecutionSuccess;
    }

    /// <summary>
    /// Determine if selected system is active
    /// </summary>
    /// <returns>True or False</returns>
    public bool SystemIsActive()
    {
      Diag.TraceProgramFlow();
      // True if DDS, FWU or PCR runs; the TFTP service counts only when local and of type
      // DapTftpSvr, and DHCP only when local and running. The manager and DiagMonitor are not
      // considered.
      return
        ServiceHandler.ServiceRunning("DAP-DDS") ||
        ServiceHandler.ServiceRunning("FWU") ||
        ServiceHandler.ServiceRunning("DAP-PCR") ||
        ((PrjData.Settings.LocalTftpServer && PrjData.Settings.TftpServerType == Network.TftpServerTypes.DapTftpSvr) &&
        ServiceHandler.ServiceRunning("3CTftpSvc")) ||
         (PrjData.Settings.LocalDhcpServer && this.ProgramRunning(AppIDs.Dhcp));
    }

    /// <summary>
    /// Show selected system status
    /// </summary>
    public void SystemStatus()
    {
      Diag.TraceProgramFlow();
      // Skipped while PictureBoxSave is visible, which the field comment ties to saving, so
      // project data is not read during a save.
      if (!this.PictureBoxSave.Visible)
      {
        this.LabelName.Text = PrjData.SystemName;
        this.TextBoxIpAddress.Text = PrjData.Dapcfg.DC.IPAddress;

        // With a local DHCP server the mask and gateway shown are those the system requires;
        // otherwise the PC's own values are shown.
        if (PrjData.Settings.LocalDhcpServer)
        {
          this.TextBoxSubnetMask.Text = PrjData.Dhcp.SubnetMask;
          this.TextBoxDefGateway.Text = PrjData.Dhcp.DefaultGateway;
        }
        else
        {
          this.TextBoxSubnetMask.Text = FrmMain.MySubnetMask;
          this.TextBoxDefGateway.Text = FrmMain.MyDefaultGateway;
        }

        // int.MinValue means the DAP count is unknown and is shown as "0"; Reboot is enabled only
        // for a positive count.
        this.TextBoxNbrOfDaps.Text = PrjData.RpnAdm.NbrOfDaps != int.MinValue ?
                                     PrjData.RpnAdm.NbrOfDaps.ToString(CultureInfo.InvariantCulture) :
                                     "0";

        this.ButtonReboot.Enabled = PrjData.RpnAdm.NbrOfDaps > 0;

        this.CheckActivateDeActivateAllCheckBoxes();
        Application.DoEvents();

        // Runs one tick directly so statuses appear at once instead of after the 3000 ms interval,
        // then starts the timer; the tick ignores its arguments, so null is fine.
        if (!this.TimerUpdateStatus.Enabled)
        {
          this.TimerUpdateStatus_Tick(this, null);
          this.TimerUpdateStatus.Enabled = true;
          this.TimerUpdateStatus.Start();
        }
        
        // Scrolls back to the newest row, since the tick above may have added several.
        if (this.ListViewActions.Items.Count > 0)
        {
          this.ListViewActions.EnsureVisible(this.ListViewActions.Items[this.ListViewActions.Items.Count - 1].Index);
          this.ListViewActions.Refresh();
        }
      }
    }

    /// <summary>
    /// Dispose unmanaged resources
    /// </summary>
    /// <param name="disposing">True to dispose any managed objects</param>
    protected override void Dispose(bool disposing)
    {
      // components owns the timer, tooltip and both context menus created with it; base.Dispose
      // then disposes the controls.
      if (disposing)
      {
        if (this.components != null)
        {
          this.components.Dispose();
        }
      }

      base.Dispose(disposing);
    }

    /// <summary>
    /// Set the startup type of the specified service
    /// </summary>
    /// <param name="service">Service name</param>
    private static void SetServiceStartupType(string service)
    {
      Diag.TraceProgramFlow();
      // A service that is not installed is skipped; with MultipleSystems set the service start
      // mode becomes manual, otherwise automatic.
      if (ServiceHandler.ServicePresent(service))
      {
        if (MultipleSystems)
        {
          ServiceHandler.SetStartModeManual(service);
        }
        else
        {
          ServiceHandler.SetStartModeAutomatic(service);
        }
      }
    }

    /// <summary>
    /// Set startup type of services
    /// </summary>
    /// <param name="stateInfo">Mandatory unused parameter</param>
    private static void StartupTask(Object stateInfo)
    {
      // Runs on a thread-pool thread queued by FrmStatus_Load, so it touches no controls;
      // stateInfo is null.
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "Start task");
      SetServiceStartupType("DAP-DDS");
      SetServiceStartupType("DAP-PCR");
      SetServiceStartupType("FWU");
      SetServiceStartupType("3CTftpSvc");
      Diag.Trace(Diag.TraceLevels.Normal, "End task");
    }

    /// <summary>
    /// Find the activate checkbox for the selected application
    /// </summary>
    /// <param name="app">Application to search for</param>
    /// <returns>Checkbox if found, otherwise null</returns>
    private CheckBox ActivateCheckBox(AppIDs app)
    {
      // Linear reverse lookup. Every AppIDs value this class passes is registered in the
      // constructor, so callers use the result without a null test; an unregistered ID would give
      // null.
      foreach (KeyValuePair<CheckBox, AppIDs> entry in this.activateCheckBoxes)
      {
        if (entry.Value == app)
        { 
          return entry.Key;
        }
      }

      return null;
    }

    /// <summary>
    /// Activate the DDS service
    /// </summary>
    /// <returns>True or false</returns>
    private bool ActivateDdsService()
    {
      // A running DDS service is stopped first when RestartDds is set. The flag is cleared only
      // after a successful stop, and a failed stop skips the start and returns false, so the next
      // activation tries the restart again.
      bool result = true;

      if (ServiceHandler.ServiceRunning("DAP-DDS") && FrmMain.RestartDds)
      {
        if (this.StopServiceIfRunning("DAP-DDS"))
        {
          FrmMain.RestartDds = false;
        }
        else
        {
          result = false;
        }
      }

      if (result)
      {
        // StartServiceNow returns true at once when the service is already running, so a DDS that
        // was not restarted still succeeds.
        result = this.StartServiceNow("DAP-DDS", FrmStatus.StartServiceTimeOut);
      }

      return result;
    }

    /// <summary>
    /// Activate the selected program(s)
    /// </summary>
    /// <param name="apps">Selected programs</param>
    /// <returns>True or false</returns>
    private bool ActivatePrograms(Dictionary<AppIDs, bool> apps)
    {
      // Returns true when a program failed, the opposite sense of most methods here;
      // ActivateServicesAndPrograms stores it as programFailed.
      bool programFailed = false;

      if (apps[AppIDs.Dhcp])
      {
        programFailed |= !this.StartDhcpServer();
      }

      if (apps[AppIDs.Mngr])
      {
        if (PrjData.IsPCLessMode())
        {
          // In PC-less mode the manager is the first DAP's web page; with no address nothing is
          // started and nothing counts as failed.
          if (PrjData.RpnAdm.IPAddress[0].Length > 0)
          {
            programFailed |= !this.StartInternetExplorer(PrjData.RpnAdm.IPAddress[0]);
          }
        }
        else
        {
          programFailed |= !this.StartInternetExplorer(FrmStatus.CdsUrl);
        }
      }

      if (programFailed)
      {
        MsgBox.Show(this, "One or more program(s) failed to start (see output)!\nPlease start the program(s) yourself.", General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      return programFailed;
    }

    /// <summary>
    /// Activate the selected services and program
    /// </summary>
    /// <param name="oldIP">Old IP address</param>
    /// <param name="apps">Selected applications</param>
    /// <returns>Result of activation</returns>
    private ActivationResult ActivateServicesAndPrograms(string oldIP, Dictionary<AppIDs, bool> apps)
    {
      // activateOk gates every later service step, while programFailed collects start failures
      // that do not stop the sequence.
      bool activateOk = true;
      bool programFailed = false;

      // DiagMonitor starts in expert mode even when not selected; its key is tested with
      // ContainsKey because callers may leave Diag out.
      if (FrmMain.ExpertMode || (apps.ContainsKey(AppIDs.Diag) && apps[AppIDs.Diag]))
      {
        programFailed = !FrmMain.StartDiagMonitor();
      }

      // A failed DDS start turns activateOk false, which skips PCR, FWU, TFTP, IIS and all
      // programs.
      if (apps[AppIDs.Dds])
      {
        activateOk = this.ActivateDdsService();
      }

      // Start the PCR service
      if (activateOk && apps[AppIDs.Pcr])
      {
        // Restart the IISAdmin service if its running and IP address has changed
        if (!FrmMain.MyIPAddress.Equals(oldIP, StringComparison.InvariantCultureIgnoreCase))
        {
          // oldIP is moved forward so the IIS block below sees equal addresses and does not reset
          // IIS a second time. With oldIP A and MyIPAddress B: this branch resets IIS and sets
          // oldIP to B, then the later block calls StartServiceNow for IISADMIN, which reports OK
          // because it is already running.
          oldIP = FrmMain.MyIPAddress;
          if (ServiceHandler.ServiceRunning("IISADMIN"))
          {
            activateOk = this.RestartIISService();
          }
        }

        // A PCR start failure marks programFailed but leaves activateOk, so FWU and TFTP are still
        // started.
        programFailed |= !this.StartServiceNow("DAP-PCR", FrmStatus.StartServiceTimeOut);
      }

      // Start the FWU Service
      if (activateOk && apps[AppIDs.Fwu])
      {
        programFailed |= !this.StartServiceNow("FWU", FrmStatus.StartServiceLongTimeOut);
      }

      if (activateOk && apps[AppIDs.Tftp])
      {
        programFailed |= !this.StartServiceNow("3CTftpSvc", FrmStatus.StartServiceTimeOut);
      }

      // Outside PC-less mode: with a changed address a running IISADMIN is reset; with an
      // unchanged address IISADMIN is started. If the address changed and IISADMIN is stopped,
      // neither happens and activateOk keeps its value.
      if (activateOk && !PrjData.IsPCLessMode())
      {
        // Start the IISAdmin Service
        // Restart the IISAdmin service if its running and IP address has changed
        if (!FrmMain.MyIPAddress.Equals(oldIP, StringComparison.InvariantCultureIgnoreCase))
        {
          if (ServiceHandler.ServiceRunning("IISADMIN"))
          {
            activateOk = this.RestartIISService();
          }
        }
        else
        {
          activateOk = this.StartServiceNow("IISADMIN", FrmStatus.StartServiceLongTimeOut);
        }
      }

      // One combined message for any failure so far; programFailed is then cleared so that from
      // here on it reports only ActivatePrograms.
      if (!activateOk || programFailed)
      {
        programFailed = false;
        MsgBox.Show(this, General.Format("{0}!\n{1}.", GetString("servicesFailedToStart"), GetString("startServiceSelf")), General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }

      // Programs start only when every service step succeeded.
      if (activateOk)
      {
        programFailed = this.ActivatePrograms(apps);
      }

      this.Focus();

      // With activateOk false, programFailed was cleared above, so the result is Failed; with
      // activateOk true the result is Success whatever ActivatePrograms returned, its failures
      // having been shown in its own message box.
      if (!activateOk)
      {
        return programFailed ? ActivationResult.Warning : ActivationResult.Failed;
      }
      else
      {
        return ActivationResult.Success;
      }
    }

    /// <summary>
    /// Activate the selected applications
    /// </summary>
    /// <param name="saved">Saved configuration status</param>
    /// <param name="apps">Selected applications</param>
    /// <returns>True or false</returns>
    private ActivationResult ActivateSystem(bool saved, Dictionary<AppIDs, bool> apps)
    {
      // Starts as Failed, so an exception or a cancelled network check returns Failed.
      var activateResult = ActivationResult.Failed;
      Diag.TraceProgramFlow();
      try
      {
        string tftpFolder = string.Empty;
        int idx = int.MinValue;
        // Taken before ChangeIpAddressIfRequired can overwrite MyIPAddress, so
        // ActivateServicesAndPrograms can tell that the address changed and reset IIS.
        string oldIP = FrmMain.MyIPAddress;

        this.Cursor = Cursors.WaitCursor;

        // Start with changing the IP address of the NIC (if required), possibly with a gateway and subnetmask as well
        string networkMismatch = this.ChangeIpAddressIfRequired(false);
        // Network.ExistingIPAddress weighs the PC's address, the controller address and the
        // mismatch text; false cancels the whole activation with a list row.
        if (Network.ExistingIPAddress(this, FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress, networkMismatch))
        {
          // The registry key, configuration reminders and web.config are brought up to date before
          // any service starts.
          this.ChangeRegistryKeyIfRequired();
          this.CheckConfiguration();

          // The web.config file should only be copied over, if the file has been updated of if the file is not there.
          this.CheckIfWebConfigFileMustBeCopied();

          // saved is false when the configuration was unchanged or the user chose not to save, and
          // then the FWU settings, FWU service config and dhcpsrv.ini are written here from
          // project data; each file is written only if it already exists or, for DHCP, only with a
          // local server.
          if (!saved)
          {
            if (!PrjData.IsPCLessMode() && File.Exists(Path.Combine(Application.StartupPath, "FWUSettings.config")))
            {
              idx = AddItem("Saving {0} file", "FWUSettings.config");
              this.SetActionStatus(idx, PrjData.SaveFwuConfigFile(Path.Combine(Application.StartupPath, "FWUSettings.config")));
            }

            if (!PrjData.IsPCLessMode() && File.Exists(Path.Combine(Application.StartupPath, "FWU.Service.exe.config")))
            {
              idx = AddItem("Saving {0} file", "FWU.Service.exe.config");
              this.SetActionStatus(idx, ProjectData.SaveFwuSrvConfigFile(Path.Combine(Application.StartupPath, "FWU.Service.exe.config"), FrmMain.DataDir));
            }

            if (PrjData.Settings.LocalDhcpServer)
            {
              idx = AddItem("Updating file {0} in {1}", "dhcpsrv.ini", Path.GetDirectoryName(FrmMain.DefData.Files.DhcpIni));
              this.SetActionStatus(idx, Dhcp.SaveFile(FrmMain.DefData.Files.DhcpIni, FrmMain.DataDir));
            }
          }

          // DapTftpSvr refreshes its ini file; External does nothing, since CheckConfiguration
          // already told the user to copy files; any other type gets dapcfg.txt copied into its
          // folder.
          switch (PrjData.Settings.TftpServerType)
          {
            case Network.TftpServerTypes.DapTftpSvr:
              this.CheckIfTftpServerIniFileMustBeUpdated();
              break;

            case Network.TftpServerTypes.External: // Do nothing
              break;

            default:
              tftpFolder = PrjData.GetTftpFolder(PrjData.Settings.TftpServerType);
              idx = AddItem("Copying {0} file to {1}", "dapcfg.txt", tftpFolder);
              this.SetActionStatus(idx, PrjData.CopyFileToTftpFolder(Path.Combine(FrmMain.DataDir, "dapcfg.txt")));
              break;
          }

          // tftpFolder is set only by the default branch above, so the firmware-package check runs
          // only for those server types; the imported firmware is copied with overwrite, and
          // without an import path only a warning is listed.
          if (tftpFolder.Length > 0 && PrjData.Dapcfg.Dap.DapPackage.Length > 0 && !File.Exists(Path.Combine(tftpFolder, PrjData.Dapcfg.Dap.DapPackage)))
          {
            if (!string.IsNullOrEmpty(PrjData.Import.DapFirmwareFullPath))
            {
              File.Copy(PrjData.Import.DapFirmwareFullPath, Path.Combine(tftpFolder, PrjData.Dapcfg.Dap.DapPackage), true);
            }
            else
            {
              this.AddItem("WARNING: {0} not present in TFTP folder", PrjData.Dapcfg.Dap.DapPackage);
            }
          }

          activateResult = this.ActivateServicesAndPrograms(oldIP, apps);
        }
        else
        {
          this.AddItem("Activate system cancelled due to network settings mismatch!");
        }
      }
      catch (Exception err)
      {
        // Changes made before the exception stay in place; the error is logged, listed, and the
        // result stays Failed.
        Diag.Except(err);
        this.AddItem("Activate system cancelled due to an exception ({0})!", err.Message);
      }
      finally
      {
        // Runs on every path, including cancel and exception, so the wait cursor never sticks.
        Application.DoEvents();
        this.Cursor = Cursors.Default;
      }

      return activateResult;
    }

    /// <summary>
    /// Called when the system log file has changed, to show TFTP activity
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EntryWrittenEventArgs object that holds eventinformation</param>
    private void ApplicationEvents_EntryWritten(object sender, EntryWrittenEventArgs err)
    {
      Diag.TraceProgramFlow();
      // The Application log carries entries from every source; only those whose source equals the
      // TFTP executable's bare file name are listed, tagged Tm. The event comes off the UI thread
      // and AddText marshals it.
      if (err.Entry.Source.Equals(Path.GetFileNameWithoutExtension(FrmMain.DefData.Files.TftpExe), StringComparison.InvariantCultureIgnoreCase))
      {
        this.AddText(err.Entry.Message, "Tm");
      }
    }

    /// <summary>
    /// Activate button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonActivate_Click(object sender, EventArgs err)
    {
      // Tells ActivateSystem whether the files were just written, so they are not written twice.
      bool saved = false;
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonActivate_Click");
      // A non-zero CompareTo means the project in memory differs from the snapshot kept in
      // InitProjectData.
      if (!PrjData.CompareTo(FrmMain.InitProjectData).Equals(0))
      {
        bool saveOk = false;

        switch (MsgBox.Show(this, "Configuration has been changed!\nDo you want to save the configuration first?", General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
        {
          case DialogResult.Yes:
            this.Cursor = Cursors.WaitCursor;
            // A renamed system stops the timer and every monitor before saving; SystemStatus later
            // restarts the timer and the next tick recreates the monitors.
            if (PrjData.SystemRenamed)
            {
              this.KillFileWatchersAndTimer();
            }

            if (PrjData.IsPCLessMode())
            {
              saveOk = PrjData.SaveConfigurationFilesPCLess(FrmMain.DataDir);
            }
            else
            {
              saveOk = PrjData.SaveConfigurationFiles(FrmMain.InitProjectData, FrmMain.SystemFolder, FrmMain.DataDir, FrmMain.LabMode);
            }

            if (saveOk)
            {
              saved = true;
              // The snapshot is replaced with a clone so later comparisons treat the saved state
              // as unchanged.
              FrmMain.InitProjectData = (ProjectData)PrjData.Clone();
            }
            else
            {
              this.Cursor = Cursors.Default;
              MsgBox.Show(this, "Saving system is completed with errors!\nActivate all cancelled.", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              return;
            }

            break;

          case DialogResult.No:
            break;

          // Cancel or closing the dialog returns without activating anything.
          default:
            return;
        }

        // Refreshes the page after Yes or No so the fields show the current data.
        this.SystemStatus();
      }

      // All seven keys are filled because the activation code indexes apps directly; a row counts
      // only when its box is both enabled and checked, so rows disabled as not installed are never
      // started.
      Dictionary<AppIDs, bool> apps = new Dictionary<AppIDs, bool>();

      // PC-less mode forces the four PC-hosted applications off.
      if (PrjData.IsPCLessMode())
      {
        apps.Add(AppIDs.Dds, false);
        apps.Add(AppIDs.Diag, false);
        apps.Add(AppIDs.Fwu, false);
        apps.Add(AppIDs.Pcr, false);
      }
      else
      {
        apps.Add(AppIDs.Dds, this.ActivateCheckBox(AppIDs.Dds).Enabled && this.ActivateCheckBox(AppIDs.Dds).Checked);
        apps.Add(AppIDs.Diag, this.ActivateCheckBox(AppIDs.Diag).Enabled && this.ActivateCheckBox(AppIDs.Diag).Checked);
        apps.Add(AppIDs.Fwu, this.ActivateCheckBox(AppIDs.Fwu).Enabled && this.ActivateCheckBox(AppIDs.Fwu).Checked);
        apps.Add(AppIDs.Pcr, this.ActivateCheckBox(AppIDs.Pcr).Enabled && this.ActivateCheckBox(AppIDs.Pcr).Checked);
      }

      apps.Add(AppIDs.Dhcp, this.ActivateCheckBox(AppIDs.Dhcp).Enabled && this.ActivateCheckBox(AppIDs.Dhcp).Checked);
      apps.Add(AppIDs.Mngr, this.ActivateCheckBox(AppIDs.Mngr).Enabled && this.ActivateCheckBox(AppIDs.Mngr).Checked);
      apps.Add(AppIDs.Tftp, this.ActivateCheckBox(AppIDs.Tftp).Enabled && this.ActivateCheckBox(AppIDs.Tftp).Checked);

      this.Cursor = Cursors.Default;

      // With nothing selected, activation is refused with a list row instead of running the
      // network and file steps.
      if (apps.ContainsValue(true))
      {
        this.AddItem("Activating system {0}", PrjData.SystemName);
        var result = this.ActivateSystem(saved, apps);
        // A Failed result suppresses the success rows and the reboot offer.
        if (result != ActivationResult.Failed)
        {
          this.AddItem("System is activated now{0}", result == ActivationResult.Warning ? " with warnings" : string.Empty);
          this.AddItem(string.Empty);
          // Two-second pause after activation before any reboot prompt.
          General.SleepNow(2000);
          // Offered only when a reboot is pending and DAPs are known; the dialog defaults to No
          // and only Yes sends the reboot.
          if (FrmMain.RebootDap && PrjData.RpnAdm.NbrOfDaps > 0)
          {
            // The using block disposes the dialog whichever button closes it.
            using (var frm = new FormMsgBox())
            {
              // Change the buttons on the dialog box
              frm.ButtonList[FormMsgBox.Buttons.No] = "No";
              frm.ButtonList[FormMsgBox.Buttons.Yes] = "Reboot";

              // Set the caption and the default button
              frm.Caption = General.AppTitle;
              frm.ButtonDefault = FormMsgBox.Buttons.No;
              frm.FormIcon = SystemIcons.Question;
              frm.Prompt = General.Format(GetString("rebootDaps"), PrjData.RpnAdm.NbrOfDaps > 0 ? "s" : string.Empty);
              switch (frm.ShowDialog())
              {
                case FormMsgBox.Buttons.Yes:
                  this.RebootAllDaps();
                  break;

                case FormMsgBox.Buttons.No:
                  break;
              }
            }
          }
        }
      }
      else
      {
        this.AddItem("No items checked to activate! Activate system aborted");
      }
    }

    /// <summary>
    /// Network change button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonChangeIp_Click(object sender, EventArgs err)
    {
      // overruleCheck true makes ChangeIpAddressIfRequired attempt the change whatever the
      // automatic-change setting is; any error or instruction text is shown.
      string mismatch = string.Empty;
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonChangeIp_Click");
      mismatch = this.ChangeIpAddressIfRequired(true);
      if (mismatch.Length > 0)
      {
        MsgBox.Show(this, mismatch, General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Deactivate button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonDeactivate_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonDeactivate_Click");
      // "System deactivated" is listed only when the program stops succeed; service failures have
      // already shown their own message box.
      this.Cursor = Cursors.WaitCursor;
      this.AddItem("Deactivate System {0}", PrjData.SystemName);
      if (this.DeactivateSystem())
      {
        this.AddItem("System deactivated");
      }

      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Explore button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonExplorer_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonExplorer_Click");
      // StartWindowsExplorer opens the folder with the configuration files, per the button's
      // tooltip.
      if (!FrmMain.StartWindowsExplorer())
      {
        this.AddItem("Error starting explorer.exe");
      }
    }

    /// <summary>
    /// Manual (Network Connections) button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonManual_Click(object sender, EventArgs err)
    {
      // Opens the Windows Network Connections window through rundll32 and the ncpa.cpl
      // control-panel applet; a false from Start adds an error row.
      Process myProcess = new Process();
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonManual_Click");
      myProcess.EnableRaisingEvents = false;
      myProcess.StartInfo.Arguments = "shell32.dll,Control_RunDLL ncpa.cpl,,3";
      myProcess.StartInfo.FileName = "rundll32.exe";
      if (!myProcess.Start())
      {
        this.AddItem("Error opening Network Connections");
      }
    }

    /// <summary>
    /// Reboot button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonReboot_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonReboot_Click");
      // Rebooting ends all active calls, so it needs an explicit Yes.
      if (MsgBox.Show(this, "Are you sure you want to reboot all DAPs?\n\nAll active calls will be terminated.", General.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
      {
        this.RebootAllDaps();
      }
    }

    /// <summary>
    /// Start button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonStart_Click(object sender, EventArgs err)
    {
      string txt;

      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonStart_Click");
      try
      {
        // An invalid PC address clears MyIPAddress and returns without starting anything; the
        // finally block still restores the cursor.
        if (!Network.CheckIfIPAddressIsValid(FrmMain.MyIPAddress))
        {
          FrmMain.MyIPAddress = string.Empty;
          return;
        }

        // Check who called us
        var senderButton = (Button)sender;
        // Buttons not in the map are ignored.
        if (this.startButtons.ContainsKey(senderButton))
        {
          this.Cursor = Cursors.WaitCursor;
          switch (this.startButtons[senderButton])
          {
            case AppIDs.Dds:
              // DDS, PCR and FWU start only when this PC has the controller address; DDS updates
              // the data-folder registry key first.
              this.ChangeRegistryKeyIfRequired();
              if (PrjData.Dapcfg.DC.IPAddress.Equals(FrmMain.MyIPAddress, StringComparison.InvariantCultureIgnoreCase))
              {
                this.StartServiceNow("DAP-DDS", FrmStatus.StartServiceTimeOut);
                // A 500 ms pause before reading the status into the row, so the row updates
                // without waiting for the next tick.
                General.SleepNow(500);
                this.TextBoxApp1.Text = ServiceHandler.ServiceStatus("DAP-DDS");
              }
              else
              {
                txt = "IP address of this PC ({0}) does not match the IP address for the DAP Controller ({1})!\n\nService not started.";
                MsgBox.Show(this, General.Format(txt, FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }

              break;

            case AppIDs.Pcr:
              if (PrjData.Dapcfg.DC.IPAddress.Equals(FrmMain.MyIPAddress, StringComparison.InvariantCultureIgnoreCase))
              {
                this.StartServiceNow("DAP-PCR", FrmStatus.StartServiceTimeOut);
                General.SleepNow(500);
                this.TextBoxApp2.Text = ServiceHandler.ServiceStatus("DAP-PCR");
              }
              else
              {
                txt = "IP address of this PC ({0}) does not match the IP address for the DAP Controller ({1})!\n\nService not started.";
                MsgBox.Show(this, General.Format(txt, FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }

              break;

            case AppIDs.Fwu:
              if (PrjData.Dapcfg.DC.IPAddress.Equals(FrmMain.MyIPAddress, StringComparison.InvariantCultureIgnoreCase))
              {
                this.StartServiceNow("FWU", FrmStatus.StartServiceLongTimeOut);
                General.SleepNow(500);
                this.TextBoxApp3.Text = ServiceHandler.ServiceStatus("FWU");
              }
              else
              {
                txt = "IP address of this PC ({0}) does not match the IP address for the DAP Controller ({1})!\n\nService not started.";
                MsgBox.Show(this, General.Format(txt, FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }

              break;

            case AppIDs.Tftp:
              // Only the two local TFTP service types act on this button; for other types the
              // row's buttons are disabled by GetServiceAndProgramStatus.
              switch (PrjData.Settings.TftpServerType)
              {
                case Network.TftpServerTypes.DapTftpSvr:
                  this.CheckIfTftpServerIniFileMustBeUpdated();
                  this.StartServiceNow("3CTftpSvc", FrmStatus.StartServiceTimeOut);
                  General.SleepNow(500);
                  this.TextBoxApp4.Text = ServiceHandler.ServiceStatus("3CTftpSvc");
                  break;

                case Network.TftpServerTypes.WindowsTftpSrv:
                  this.StartServiceNow("TFTPD", FrmStatus.StartServiceTimeOut);
                  General.SleepNow(500);
                  this.TextBoxApp4.Text = ServiceHandler.ServiceStatus("TFTPD");
                  break;
              }

              break;

            case AppIDs.Mngr:
              // Outside PC-less mode the manager needs DDS and then IISADMIN running; they are
              // checked in that order, so only the first missing one is reported.
              if (!PrjData.IsPCLessMode() && !ServiceHandler.ServiceRunning("DAP-DDS"))
              {
                MsgBox.Show(this, "Please start the DDS service first!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
              else if (!PrjData.IsPCLessMode() && !ServiceHandler.ServiceRunning("IISADMIN"))
              {
                MsgBox.Show(this, "Please start the IIS service first!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
              }
              else
              {
                if (PrjData.IsPCLessMode())
                {
                  if (PrjData.RpnAdm.IPAddress[0].Length > 0)
                  {
                    this.StartInternetExplorer(PrjData.RpnAdm.IPAddress[0]);
                  }
                }
                else
                {
                  this.StartInternetExplorer(FrmStatus.CdsUrl);
                }

                General.SleepNow(100);
              }

              break;

            case AppIDs.Dhcp:
              this.StartDhcpServer();
              General.SleepNow(100);
              break;

            case AppIDs.Diag:
              FrmMain.StartDiagMonitor();
              General.SleepNow(100);
              break;
          }
        }
      }
      finally
      {
        this.Cursor = Cursors.Default;
        Application.DoEvents();
      }
    }

    /// <summary>
    /// Stop button is clicked
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void ButtonStop_Click(object sender, EventArgs err)
    {
      // The text box is refreshed only when the stop reports success; otherwise the next tick
      // shows the state.
      var senderButton = (Button)sender;
      Diag.TraceProgramFlow();
      Diag.Trace(Diag.TraceLevels.Normal, "ButtonStop_Click");

      // Check who called us
      if (this.stopButtons.ContainsKey(senderButton))
      {
        this.Cursor = Cursors.WaitCursor;
        switch (this.stopButtons[senderButton])
        {
          case AppIDs.Dds:
            if (this.StopServiceIfRunning("DAP-DDS"))
            {
              this.TextBoxApp1.Text = this.ServiceStatus("DAP-DDS", AppIDs.Dds);
            }

            break;

          case AppIDs.Pcr:
            if (this.StopServiceIfRunning("DAP-PCR"))
            {
              this.TextBoxApp2.Text = this.ServiceStatus("DAP-PCR", AppIDs.Pcr);
            }

            break;

          case AppIDs.Fwu:
            if (this.StopServiceIfRunning("FWU", FrmStatus.StartServiceLongTimeOut))
            {
              this.TextBoxApp3.Text = this.ServiceStatus("FWU", AppIDs.Fwu);
            }

            break;

          case AppIDs.Tftp:
            switch (PrjData.Settings.TftpServerType)
            {
              case Network.TftpServerTypes.DapTftpSvr:
                if (this.StopServiceIfRunning("3CTftpSvc"))
                {
                  this.TextBoxApp4.Text = this.ServiceStatus("3CTftpSvc", AppIDs.Tftp);
                }

                break;

              case Network.TftpServerTypes.WindowsTftpSrv:
                if (this.StopServiceIfRunning("TFTPD"))
                {
                  this.TextBoxApp4.Text = this.ServiceStatus("TFTPD", AppIDs.Tftp);
                }

                break;
            }

            break;

          case AppIDs.Mngr:
            // For AppIDs.Mngr this closes the browser tabs showing the manager URL rather than
            // killing a process.
            if (this.StopProgramIfRunning(AppIDs.Mngr))
            {
              this.TextBoxApp5.Text = this.ProgramStatus(AppIDs.Mngr);
            }

            break;

          case AppIDs.Dhcp:
            if (this.StopProgramIfRunning(AppIDs.Dhcp))
            {
              this.TextBoxApp6.Text = this.ProgramStatus(AppIDs.Dhcp);
            }

            break;

          case AppIDs.Diag:
            if (this.StopProgramIfRunning(AppIDs.Diag))
            {
              this.TextBoxApp7.Text = this.ProgramStatus(AppIDs.Diag);
            }

            break;
        }
      }

      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Change the IP address of the NIC if required
    /// </summary>
    /// <param name="overruleCheck">True to overrule auto IP change check</param>
    /// <returns>Empty string is ok, otherwise a message with info in it</returns>
    private string ChangeIpAddressIfRequired(bool overruleCheck)
    {
      // Returns empty when there is nothing to report. With no controller address only an error
      // text comes back; otherwise a mismatch in the address, or with local DHCP in the gateway or
      // mask, leads either to an automatic change or to an instruction text.
      int idx = int.MinValue;
      bool match = true;
      StringBuilder items = new StringBuilder();

      Diag.TraceProgramFlow();
      if (PrjData.Dapcfg.DC.IPAddress.Length > 0)
      {
        // Gateway and mask count only with a local DHCP server, because only then does the project
        // define them.
        if (!PrjData.Dapcfg.DC.IPAddress.Equals(FrmMain.MyIPAddress, StringComparison.InvariantCultureIgnoreCase) ||
            (PrjData.Settings.LocalDhcpServer &&
             (!PrjData.Dhcp.DefaultGateway.Equals(FrmMain.MyDefaultGateway, StringComparison.InvariantCultureIgnoreCase) ||
              !PrjData.Dhcp.SubnetMask.Equals(FrmMain.MySubnetMask, StringComparison.InvariantCultureIgnoreCase))))
        {
          // Check existing subnet and gateway with what has been read from the XML file or the PC

          if (PrjData.Dhcp.DefaultGateway.Length == 0)
          {
            // Empty project values are filled from the PC so ChangeIPAddress receives a complete
            // set and those values are no longer seen as different.
            PrjData.Dhcp.DefaultGateway = FrmMain.MyDefaultGateway;
          }

          if (PrjData.Dhcp.SubnetMask.Length == 0)
          {
            PrjData.Dhcp.SubnetMask = FrmMain.MySubnetMask;
          }

          // Offer to change the IP address for the NIC if needed
          if ((FrmMain.MultipleSystems && DapConfUserSettings.AutoIPChange) || overruleCheck)
          {
            // The automatic change runs only with multiple systems and the AutoIPChange user
            // setting, or when the Change network button overrules the check.
            string errorText = string.Empty;

            // match false marks that a change was attempted, so the instruction list below is
            // skipped and ChangeIPAddress's error text, empty on success, is returned instead.
            match = false;
            if (!PrjData.Dapcfg.DC.IPAddress.Equals(FrmMain.MyIPAddress, StringComparison.InvariantCultureIgnoreCase))
            {
              // One row names the first difference, in priority address, gateway, mask; the single
              // ChangeIPAddress call applies all three together.
              idx = this.AddItem(GetString("changeIpFromInto"), FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress);
            }
            else if (!PrjData.Dhcp.DefaultGateway.Equals(FrmMain.MyDefaultGateway, StringComparison.InvariantCultureIgnoreCase))
            {
              idx = this.AddItem(GetString("changeDefGwFromInto"), FrmMain.MyDefaultGateway, PrjData.Dhcp.DefaultGateway);
            }
            else if (!PrjData.Dhcp.SubnetMask.Equals(FrmMain.MySubnetMask, StringComparison.InvariantCultureIgnoreCase))
            {
              idx = this.AddItem(GetString("changeSubnetMaskFromInto"), FrmMain.MySubnetMask, PrjData.Dhcp.SubnetMask);
            }

            if (Network.ChangeIPAddress(FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress, PrjData.Dhcp.SubnetMask, PrjData.Dhcp.DefaultGateway, out errorText))
            {
              // On success the cached PC values are updated so the timer and later comparisons see
              // the new settings.
              this.SetActionOk(idx);

              // Update the global values if the IP address was changed successfully
              FrmMain.MyIPAddress = PrjData.Dapcfg.DC.IPAddress;
              FrmMain.MyDefaultGateway = PrjData.Dhcp.DefaultGateway;
              FrmMain.MySubnetMask = PrjData.Dhcp.SubnetMask;
            }
            else
            {
              this.SetActionFailed(idx);
            }

            items.Append(errorText);
          }
        }
      }
      else
      {
        items.Append(GetString("noDcIpDefined"));
        return items.ToString();
      }

      // match is still true when no change was attempted, either because all values agree or
      // because changing was not allowed. The header, one line per differing value and the trailer
      // are returned; if only the mask differs the text reads "Please change the following network
      // settings:\n\nSubnet mask from X into Y\n\nand restart program!". The header and trailer
      // appear even when nothing differs.
      if (match)
      {
        // List the differences and tell user to restart program
        items.Append("Please change the following network settings:\n");
        if (!FrmMain.MyIPAddress.Equals(PrjData.Dapcfg.DC.IPAddress, StringComparison.InvariantCultureIgnoreCase))
        {
          items.AppendFormat("\nIP address from {0} into {1}", FrmMain.MyIPAddress, PrjData.Dapcfg.DC.IPAddress);
        }

        if (!FrmMain.MySubnetMask.Equals(PrjData.Dhcp.SubnetMask, StringComparison.InvariantCultureIgnoreCase))
        {
          items.AppendFormat("\nSubnet mask from {0} into {1}", FrmMain.MySubnetMask, PrjData.Dhcp.SubnetMask);
        }

        if (!FrmMain.MyDefaultGateway.Equals(PrjData.Dhcp.DefaultGateway, StringComparison.InvariantCultureIgnoreCase))
        {
          items.AppendFormat("\nDefault gateway from {0} into {1}", FrmMain.MyDefaultGateway, PrjData.Dhcp.DefaultGateway);
        }

        items.Append("\n\nand restart program!");
      }

      return items.ToString();
    }

    /// <summary>
    /// Change the data directory registry key if required
    /// </summary>
    private void ChangeRegistryKeyIfRequired()
    {
      Diag.TraceProgramFlow();
      // The comparison is case-sensitive, so a difference only in letter case also rewrites the
      // key. Success is judged by reading the key back and checking that DataDir contains it.
      if (!FrmMain.DataDirRegKey.Equals(General.UnqualifyPath(FrmMain.DataDir), StringComparison.InvariantCulture))
      {
        int idx = this.AddItem("Changing DataDir registry key from {0} into {1}", Path.GetFileName(FrmMain.DataDirRegKey), Path.GetFileName(General.UnqualifyPath(FrmMain.DataDir)));
        RegKeys.SetDataDirRegKey(General.UnqualifyPath(FrmMain.DataDir));
        FrmMain.DataDirRegKey = General.UnqualifyPath(FrmMain.DataDir);
        if (FrmMain.DataDir.Contains(RegKeys.GetDataDir))
        {
          this.SetActionOk(idx);
        }
        else
        {
          this.SetActionFailed(idx);
        }
      }
    }

    /// <summary>
    /// Check the activate/deactivate all checboxes
    /// </summary>
    private void CheckActivateDeActivateAllCheckBoxes()
    {
      // Enabled boxes are checked when their numeric ID appears as text in ActivateAll; disabled
      // boxes are always unchecked. With ActivateAll "0,3", the box for ID 3 is checked and the
      // box for ID 1 is not.
      string activateAll = PrjData.Settings.ActivateAll;

      Diag.TraceProgramFlow();
      if (PrjData.Settings.ActivateAll.Length > 0)
      {
        this.ignoreEvents = true;
        foreach (KeyValuePair<CheckBox, AppIDs> entry in this.activateCheckBoxes)
        {
          if (entry.Key.Enabled)
          {
            entry.Key.Checked = activateAll.IndexOf(((int)entry.Value).ToString(CultureInfo.InvariantCulture), StringComparison.InvariantCultureIgnoreCase) != -1;
          }
          else
          {
            entry.Key.Checked = false;
          }
        }

        this.ignoreEvents = false;
      }

      // Activate and Deactivate are usable only when some application is saved as selected.
      this.ButtonActivate.Enabled = this.ButtonDeactivate.Enabled = activateAll.Length > 0;
    }

    /// <summary>
    /// Control number 1 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate1_LocationChanged(object sender, EventArgs err)
    {
      // The row follows its checkbox: label 1 pixel higher, text box 4, buttons 6. A checkbox
      // moved to top 104 puts the label at 103, the text box at 100 and both buttons at 98, which
      // is how HandleSystemMode moves whole rows.
      this.LabelApp1.Top = this.CheckBoxActivateApp1.Top - 1;
      this.TextBoxApp1.Top = this.CheckBoxActivateApp1.Top - 4;
      this.ButtonStartApp1.Top = this.ButtonStopApp1.Top = this.CheckBoxActivateApp1.Top - 6;
    }

    /// <summary>
    /// Control number 1 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate1_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // Hiding the checkbox hides the whole row, so HandleSystemMode only needs to set the
      // checkbox's visibility.
      this.LabelApp1.Visible = this.TextBoxApp1.Visible = this.ButtonStartApp1.Visible = this.ButtonStopApp1.Visible = this.CheckBoxActivateApp1.Visible;
    }

    /// <summary>
    /// Control number 2 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate2_LocationChanged(object sender, EventArgs err)
    {
      // Same offsets as row 1, for row 2.
      this.LabelApp2.Top = this.CheckBoxActivateApp2.Top - 1;
      this.TextBoxApp2.Top = this.CheckBoxActivateApp2.Top - 4;
      this.ButtonStartApp2.Top = this.ButtonStopApp2.Top = this.CheckBoxActivateApp2.Top - 6;
    }

    /// <summary>
    /// Control number 2 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate2_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.LabelApp2.Visible = this.TextBoxApp2.Visible = this.ButtonStartApp2.Visible = this.ButtonStopApp2.Visible = this.CheckBoxActivateApp2.Visible;
    }

    /// <summary>
    /// Control number 3 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate3_LocationChanged(object sender, EventArgs err)
    {
      this.LabelApp3.Top = this.CheckBoxActivateApp3.Top - 1;
      this.TextBoxApp3.Top = this.CheckBoxActivateApp3.Top - 4;
      this.ButtonStartApp3.Top = this.ButtonStopApp3.Top = this.CheckBoxActivateApp3.Top - 6;
    }

    /// <summary>
    /// Control number 3 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate3_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.LabelApp3.Visible = this.TextBoxApp3.Visible = this.ButtonStartApp3.Visible = this.ButtonStopApp3.Visible = this.CheckBoxActivateApp3.Visible;
    }

    /// <summary>
    /// Control number 4 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate4_LocationChanged(object sender, EventArgs err)
    {
      this.LabelApp4.Top = this.CheckBoxActivateApp4.Top - 1;
      this.TextBoxApp4.Top = this.CheckBoxActivateApp4.Top - 4;
      this.ButtonStartApp4.Top = this.ButtonStopApp4.Top = this.CheckBoxActivateApp4.Top - 6;
    }

    /// <summary>
    /// Control number 4 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate4_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.LabelApp4.Visible = this.TextBoxApp4.Visible = this.ButtonStartApp4.Visible = this.ButtonStopApp4.Visible = this.CheckBoxActivateApp4.Visible;
    }

    /// <summary>
    /// Control number 5 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate5_LocationChanged(object sender, EventArgs err)
    {
      this.LabelApp5.Top = this.CheckBoxActivateApp5.Top - 1;
      this.TextBoxApp5.Top = this.CheckBoxActivateApp5.Top - 4;
      this.ButtonStartApp5.Top = this.ButtonStopApp5.Top = this.CheckBoxActivateApp5.Top - 6;
    }

    /// <summary>
    /// Control number 5 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate5_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.LabelApp5.Visible = this.TextBoxApp5.Visible = this.ButtonStartApp5.Visible = this.ButtonStopApp5.Visible = this.CheckBoxActivateApp5.Visible;
    }

    /// <summary>
    /// Control number 6 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate6_LocationChanged(object sender, EventArgs err)
    {
      this.LabelApp6.Top = this.CheckBoxActivateApp6.Top - 1;
      this.TextBoxApp6.Top = this.CheckBoxActivateApp6.Top - 4;
      this.ButtonStartApp6.Top = this.ButtonStopApp6.Top = this.CheckBoxActivateApp6.Top - 6;
    }

    /// <summary>
    /// Control number 6 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate6_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.LabelApp6.Visible = this.TextBoxApp6.Visible = this.ButtonStartApp6.Visible = this.ButtonStopApp6.Visible = this.CheckBoxActivateApp6.Visible;
    }

    /// <summary>
    /// Control number 7 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate7_LocationChanged(object sender, EventArgs err)
    {
      this.LabelApp7.Top = this.CheckBoxActivateApp7.Top - 1;
      this.TextBoxApp7.Top = this.CheckBoxActivateApp7.Top - 4;
      this.ButtonStartApp7.Top = this.ButtonStopApp7.Top = this.CheckBoxActivateApp7.Top - 6;
    }

    /// <summary>
    /// Control number 7 has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate7_VisibleChanged(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.LabelApp7.Visible = this.TextBoxApp7.Visible = this.ButtonStartApp7.Visible = this.ButtonStopApp7.Visible = this.CheckBoxActivateApp7.Visible;
    }

    /// <summary>
    /// CheckedChanged event of the activate checkboxes
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void CheckBoxActivate_CheckedChanged(object sender, EventArgs err)
    {
      // Skipped while the boxes are being set from the setting, which would otherwise save on
      // every programmatic change.
      if (!this.ignoreEvents)
      {
        StringBuilder temp = new StringBuilder();

        Diag.TraceProgramFlow();
        
        // Generate ActivateAll string
        foreach (KeyValuePair<CheckBox, AppIDs> entry in this.activateCheckBoxes)
        {
          if (entry.Key.Checked)
          {
            if (temp.Length > 0)
            {
              temp.Append(",");
            }

            // The numeric value of the ID is written; boxes whose IDs are 0 and 5 give "0,5".
            temp.Append((int)entry.Value);
          }
        }

        FrmMain.PrjData.Settings.ActivateAll = temp.ToString();

        // Save if the settings has changed.
        if (!FrmMain.PrjData.Settings.CompareTo(FrmMain.InitProjectData.Settings).Equals(0))
        {
          // Only ActivateAll is copied into the snapshot, so this immediate write of settings.xml
          // does not mark other unsaved edits as saved.
          FrmMain.InitProjectData.Settings.ActivateAll = temp.ToString();
          FrmMain.PrjData.Settings.SaveFile(Path.Combine(FrmMain.DataDir, "settings.xml"), FrmMain.PrjData.SystemName, FrmMain.Dccfg.MultiBand);
        }

        // Same rule as the load path: the group buttons are usable only when at least one box is
        // checked.
        this.ButtonActivate.Enabled = this.ButtonDeactivate.Enabled = temp.Length > 0;
      }
    }

    /// <summary>
    /// Check the settings in the configuration
    /// </summary>
    private void CheckConfiguration()
    {
      Diag.TraceProgramFlow();
      // Only adds reminder rows; nothing is changed. With a local DHCP server, PBX types 8 and 10
      // get the verifyDhcpNotActive text with the PBX name; without one, the verifyDhcpConfigured
      // text is listed.
      if (PrjData.Settings.LocalDhcpServer)
      {
        switch (PrjData.PbxType)
        {
          case 8:
          case 10:
            this.AddItem(FrmMain.GetString("verifyDhcpNotActive"), FrmMain.Dccfg.PbxNames(PrjData.PbxType));
            break;
        }
      }
      else
      {
        this.AddItem(FrmMain.GetString("verifyDhcpConfigured"));
      }

      if (PrjData.Settings.TftpServerType == Network.TftpServerTypes.External)
      {
        this.AddItem("WARNING: Please copy the {0} and {1} to the TFTP server yourself", "dapcfg.txt", PrjData.Dapcfg.Dap.DapPackage);
      }
    }

    /// <summary>
    /// Check if the 3CTftpSvc.ini file must be updated
    /// </summary>
    private void CheckIfTftpServerIniFileMustBeUpdated()
    {
      // The copy in the data folder is the source. With it present, the installed ini is replaced
      // when it is missing, has no DLDir value, or has a DLDir other than the data folder
      // (compared ignoring case).
      var bkup = Path.Combine(FrmMain.DataDir, "3CTftpSvc.ini");
      bool update = false;
      if (File.Exists(bkup))
      {
        var foundIni = new InputFile();
        update = true;
        foundIni.FullPath = FrmMain.DefData.Files.TftpIni;
        if (foundIni.FileExists)
        {
          var dlDir = foundIni.ReadIniSettings("[3CTftpSvc]", "DLDir");
          if (!string.IsNullOrEmpty(dlDir))
          {
            update = !dlDir.Equals(FrmMain.DataDir, StringComparison.InvariantCultureIgnoreCase);
          }
        }

        if (update)
        {
          int idx = this.AddItem("Updating file {0} in {1}", "3CTftpSvc.ini", Path.GetDirectoryName(FrmMain.DefData.Files.TftpIni));
          // The installed file is renamed aside first; the copy happens only if its folder exists,
          // and the status is whether a file exists at the target afterwards.
          FileHandler.RenameCurrentFileToOld(FrmMain.DefData.Files.TftpIni);
          if (Directory.Exists(Path.GetDirectoryName(FrmMain.DefData.Files.TftpIni)))
          {
            File.Copy(bkup, FrmMain.DefData.Files.TftpIni, true);
          }

          this.SetActionStatus(idx, File.Exists(FrmMain.DefData.Files.TftpIni));
        }
      }
    }

    /// <summary>
    /// Check if the web.config file must be copied
    /// </summary>
    private void CheckIfWebConfigFileMustBeCopied()
    {
      // Outside PC-less mode the data-folder web.config is copied over the installed one when the
      // installed file is missing or its last write time differs in either direction.
      bool update = false;
      Diag.TraceProgramFlow();
      if (!PrjData.IsPCLessMode())
      {
        if (File.Exists(Path.Combine(FrmMain.DataDir, "web.config")))
        {
          if (File.Exists(FrmMain.DefData.Files.WebConfig))
          {
            if (File.GetLastWriteTime(Path.Combine(FrmMain.DataDir, "web.config")) != File.GetLastWriteTime(FrmMain.DefData.Files.WebConfig))
            {
              update = true;
              // The installed file is renamed aside before it is overwritten.
              FileHandler.RenameCurrentFileToOld(FrmMain.DefData.Files.WebConfig);
            }
          }
          else
          {
            update = true;
          }
        }

        if (update)
        {
          // Copy with overwrite; the status is whether the target exists afterwards.
          update = false;
          int idx = this.AddItem("Copying {0} file to {1}", "web.config", Path.GetDirectoryName(FrmMain.DefData.Files.WebConfig));
          File.Copy(Path.Combine(FrmMain.DataDir, "web.config"), FrmMain.DefData.Files.WebConfig, true);
          this.SetActionStatus(idx, File.Exists(FrmMain.DefData.Files.WebConfig));
        }
      }
    }

    /// <summary>
    /// Called when the DHCP log file has changed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">TailEventArgs object that holds eventinformation</param>
    private void DhcpMonitor_MoreData(object sender, TailEventArgs err)
    {
      Diag.TraceProgramFlow();
      // Splitting on each character of NewLine leaves empty pieces between CR and LF, which fail
      // the length test. Each kept line loses its first 22 characters, so a 30-character line
      // shows its last 8.
      if (!string.IsNullOrEmpty(err.Message))
      {
        var txt = err.Message.Split(System.Environment.NewLine.ToCharArray());
        for (int i = 0; i <= txt.GetUpperBound(0); i++)
        {
          if (txt[i].Length > DchpTextIndex)
          {
            this.AddText(txt[i].Substring(DchpTextIndex), "Dm");
          }
        }
      }
    }

    /// <summary>
    /// Form is activated
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void FrmStatus_Activated(object sender, EventArgs err)
    {
      // The name label is always refreshed; the rest is skipped during a save or while
      // IgnoreActivateEvent is set. The DHCP and TFTP boxes are enabled from the local-server
      // settings before SystemStatus re-applies ActivateAll to them.
      Diag.TraceProgramFlow();
      this.LabelName.Text = PrjData.SystemName;
      if (!this.PictureBoxSave.Visible)
      {
        this.ToolStripMenuItemRegisterASPNET.Visible = FrmMain.ExpertMode;

        if (!FrmMain.IgnoreActivateEvent)
        {
          this.EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());
          this.EnableOrDisableSomeLeftMenuButtons(false, false);
          this.HandleSystemMode();
          this.UpdateStatusBar();
          this.ActivateCheckBox(AppIDs.Dhcp).Enabled = PrjData.Settings.LocalDhcpServer;
          this.ActivateCheckBox(AppIDs.Tftp).Enabled = PrjData.Settings.LocalTftpServer;
          Application.DoEvents();
          this.SystemStatus();
        }
      }
    }

    /// <summary>
    /// Form is closed
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void FrmStatus_FormClosing(object sender, FormClosingEventArgs err)
    {
      Diag.TraceProgramFlow();
      // The timer is disposed here, not only stopped; the rest of the teardown matches
      // KillFileWatchersAndTimer.
      this.TimerUpdateStatus.Stop();
      this.TimerUpdateStatus.Dispose();

      // Dispose the application events monitoring
      if (this.applicationEvents != null)
      {
        this.applicationEvents.EnableRaisingEvents = false;
        this.applicationEvents.Dispose();
        this.applicationEvents = null;
      }

      // Dispose the DHCP log monitoring
      if (this.dhcpMonitor != null)
      {
        this.dhcpMonitor.Stop();
        this.dhcpMonitor.Dispose();
        this.dhcpMonitor = null;
      }

      // Dispose the rpnadm.txt file watcher
      if (this.rpnAdmWatch != null)
      {
        this.rpnAdmWatch.EnableRaisingEvents = false;
        this.rpnAdmWatch.Dispose();
        this.rpnAdmWatch = null;
      }

      this.KillDhcpFileWatcher();
    }

    /// <summary>
    /// Called when the form is loading
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">EventArgs object that holds eventinformation</param>
    private void FrmStatus_Load(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // The status page has no apply, cancel, default or more actions, so those base-form buttons
      // are hidden.
      this.LabelHeader.Text = "System Status";
      this.LabelHeader.Visible = true;
      this.LabelName.Visible = true;
      this.ButtonApply.Visible = false;
      this.ButtonCancel.Visible = false;
      this.ButtonDefault.Visible = false;
      this.ButtonMore.Visible = false;
      this.CustomizeForm(this.Controls);
      this.EnableOrDisableLeftMenuButtons(FrmMain.FormIDs.Status);

      // Set the startup type of the services in the background
      ThreadPool.QueueUserWorkItem(new WaitCallback(StartupTask));
    }

    /// <summary>
    /// Called when the form has to be repainted
    /// </summary>
    /// <param name="sender">object that send the event</param>
    /// <param name="err">PaintEventArgs object that holds eventinformation</param>
    private void FrmStatus_Paint(object sender, PaintEventArgs err)
    {
      // Draws two frames, one around the activate column and group buttons and one around the
      // network-settings block. With the designer positions, the DDS box at left 496 and
      // ButtonActivate at 517 with width 40 give x 491 and width 517 + 40 + 9 - 496 = 70, so the
      // frame ends 4 pixels past the button.
      Pen pen = new Pen(this.LineColor, 1f);

      Diag.TraceProgramFlow();
      err.Graphics.DrawRectangle(pen, this.ActivateCheckBox(AppIDs.Dds).Left - 5, this.ActivateCheckBox(AppIDs.Dds).Top - 5, this.ButtonActivate.Left + this.ButtonActivate.Width + 9 - this.ActivateCheckBox(AppIDs.Dds).Left, this.ActivateCheckBox(AppIDs.Diag).Top + this.ActivateCheckBox(AppIDs.Diag).Height + 14 - this.ActivateCheckBox(AppIDs.Dds).Top);
      err.Graphics.DrawRectangle(pen, this.LabelRequired.Left - 5, this.LabelRequired.Top - 5, this.ButtonChangeNetwork.Left + this.ButtonChangeNetwork.Width + 9 - this.LabelRequired.Left, this.TextBoxDefGateway.Top + this.TextBoxDefGateway.Height + 14 - this.LabelRequired.Top);
      // The pen is disposed after both frames are drawn.
      pen.Dispose();
    }

    /// <summary>
    /// Get the status of services and programs
    /// </summary>
    private void GetServiceAndProgramStatus()
    {
      Diag.TraceProgramFlow();
      // Monitor locks are re-entrant, so a nested refresh on the UI thread through DoEvents is not
      // blocked by this lock; re-entry from the timer is stopped by updateStatus instead.
      lock (this.lockStatus)
      {
        // Services
        if (!PrjData.IsPCLessMode())
        {
          // PC-less mode hides the DDS, PCR, FWU and DiagMonitor rows, so they are not queried.
          // DoEvents between queries keeps the window responsive while each check runs.
          this.TextBoxApp1.Text = this.ServiceStatus("DAP-DDS", AppIDs.Dds);
          Application.DoEvents();
          this.TextBoxApp2.Text = this.ServiceStatus("DAP-PCR", AppIDs.Pcr);
          Application.DoEvents();
          this.TextBoxApp3.Text = this.ServiceStatus("FWU", AppIDs.Fwu);
          Application.DoEvents();
          this.TextBoxApp7.Text = this.ProgramStatus(AppIDs.Diag);
          Application.DoEvents();
        }

        switch (PrjData.Settings.TftpServerType)
        {
          case Network.TftpServerTypes.DapTftpSvr:
            this.TextBoxApp4.Text = this.ServiceStatus("3CTftpSvc", AppIDs.Tftp);
            Application.DoEvents();
            break;

          case Network.TftpServerTypes.WindowsTftpSrv:
            this.TextBoxApp4.Text = this.ServiceStatus("TFTPD", AppIDs.Tftp);
            Application.DoEvents();
            break;

          default:
            // Other TFTP types show a description and disable the row's box and buttons;
            // ServiceStatus is not called for TFTP in this case, so nothing turns them back on.
            this.TextBoxApp4.Text = PrjData.Settings.TftpServerType == Network.TftpServerTypes.OtherTftpSrv ? "Other TFTP server on this PC" : GetString("providedByNetwork");
            this.ActivateCheckBox(AppIDs.Tftp).Enabled = false;
            this.StartButton(AppIDs.Tftp).Enabled = false;
            this.StopButton(AppIDs.Tftp).Enabled = false;
            break;
        }

        // Programs
        this.TextBoxApp5.Text = this.ProgramStatus(AppIDs.Mngr);
        Application.DoEvents();
        this.TextBoxApp6.Text = this.ProgramStatus(AppIDs.Dhcp);
        Application.DoEvents();
      }
    }

    /// <summary>
    /// Handle the system mode: normal, lab or PC-less.
    /// </summary>
    private void HandleSystemMode()
    {
      // Shows or hides rows for the current mode. In PC-less mode the manager row is labelled with
      // the first DAP's RPN number in two hex digits, so 26 gives "Web RPN-1A :".
      bool isPcLessMode = PrjData.IsPCLessMode();

      this.CheckBoxActivateApp1.Visible = !isPcLessMode;
      this.CheckBoxActivateApp2.Visible = !isPcLessMode;
      this.CheckBoxActivateApp3.Visible = !isPcLessMode;
      this.CheckBoxActivateApp4.Visible = true;
      this.CheckBoxActivateApp5.Visible = true;
      if (isPcLessMode)
      {
        this.LabelApp5.Text = General.Format("Web RPN-{0:X2} :", PrjData.RpnAdm.RpnNbr[0]);
      }
      else
      {
        this.LabelApp5.Text = "DAP Manager :";
      }

      this.CheckBoxActivateApp6.Visible = true;
      this.CheckBoxActivateApp7.Visible = !isPcLessMode;

      // Reposition the checkboxes
      int top = this.LabelRequired.Top;
      // Visible checkboxes are stacked 28 pixels apart from the top of LabelRequired, and each
      // move fires LocationChanged to drag its row along. With LabelRequired at 104 and only the
      // TFTP, manager and DHCP rows visible, those land at 104, 132 and 160.
      foreach (KeyValuePair<CheckBox, AppIDs> entry in this.activateCheckBoxes)
      {
        if (entry.Key.Visible)
        {
          entry.Key.Top = top;
          top += 28;
        }
      }

      // The IIS menu items have no use in PC-less mode, so they are disabled.
      this.ToolStripMenuItemRegisterASPNET.Enabled = this.ToolStripMenuItemResetIIS.Enabled = this.ToolStripMenuItemStartIISService.Enabled = this.ToolStripMenuItemStopIISService.Enabled = !isPcLessMode;
    }

    /// <summary>
    /// Required method for Designer support
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.ButtonStartApp1 = new System.Windows.Forms.Button();
      this.ButtonStartApp2 = new System.Windows.Forms.Button();
      this.ButtonStartApp3 = new System.Windows.Forms.Button();
      this.ButtonStartApp4 = new System.Windows.Forms.Button();
      this.ButtonStartApp5 = new System.Windows.Forms.Button();
      this.ButtonStartApp6 = new System.Windows.Forms.Button();
      this.ButtonStartApp7 = new System.Windows.Forms.Button();
      this.ButtonStopApp1 = new System.Windows.Forms.Button();
      this.ButtonStopApp2 = new System.Windows.Forms.Button();
      this.ButtonStopApp3 = new System.Windows.Forms.Button();
      this.ButtonStopApp4 = new System.Windows.Forms.Button();
      this.ButtonStopApp5 = new System.Windows.Forms.Button();
      this.ButtonStopApp6 = new System.Windows.Forms.Button();
      this.ButtonStopApp7 = new System.Windows.Forms.Button();
      this.TextBoxApp3 = new System.Windows.Forms.TextBox();
      this.ButtonExplorer = new System.Windows.Forms.Button();
      this.ButtonManual = new System.Windows.Forms.Button();
      this.TextBoxDefGateway = new System.Windows.Forms.TextBox();
      this.TextBoxSubnetMask = new System.Windows.Forms.TextBox();
      this.TextBoxIpAddress = new System.Windows.Forms.TextBox();
      this.ButtonChangeNetwork = new System.Windows.Forms.Button();
      this.TextBoxNbrOfDaps = new System.Windows.Forms.TextBox();
      this.ButtonDeactivate = new System.Windows.Forms.Button();
      this.ButtonReboot = new System.Windows.Forms.Button();
      this.ButtonActivate = new System.Windows.Forms.Button();
      this.TextBoxApp4 = new System.Windows.Forms.TextBox();
      this.TextBoxApp5 = new System.Windows.Forms.TextBox();
      this.contextMenu2 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItemResetIIS = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemRegisterASPNET = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemStopIISService = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemStartIISService = new System.Windows.Forms.ToolStripMenuItem();
      this.TextBoxApp6 = new System.Windows.Forms.TextBox();
      this.TextBoxApp2 = new System.Windows.Forms.TextBox();
      this.TextBoxApp1 = new System.Windows.Forms.TextBox();
      this.TextBoxApp7 = new System.Windows.Forms.TextBox();
      this.LabelApp3 = new System.Windows.Forms.Label();
      this.LabelRequired = new System.Windows.Forms.Label();
      this.LabelNbrOfDaps = new System.Windows.Forms.Label();
      this.LabelApp1 = new System.Windows.Forms.Label();
      this.LabelApp6 = new System.Windows.Forms.Label();
      this.LabelApp2 = new System.Windows.Forms.Label();
      this.LabelApp4 = new System.Windows.Forms.Label();
      this.LabelApp5 = new System.Windows.Forms.Label();
      this.LabelIpAddress = new System.Windows.Forms.Label();
      this.LabelSubNetMask = new System.Windows.Forms.Label();
      this.LabelApp7 = new System.Windows.Forms.Label();
      this.LabelDefGateway = new System.Windows.Forms.Label();
      this.TimerUpdateStatus = new System.Windows.Forms.Timer(this.components);
      this.ToolTipStatus = new System.Windows.Forms.ToolTip(this.components);
      this.CheckBoxActivateApp2 = new System.Windows.Forms.CheckBox();
      this.CheckBoxActivateApp3 = new System.Windows.Forms.CheckBox();
      this.CheckBoxActivateApp4 = new System.Windows.Forms.CheckBox();
      this.CheckBoxActivateApp5 = new System.Windows.Forms.CheckBox();
      this.CheckBoxActivateApp6 = new System.Windows.Forms.CheckBox();
      this.CheckBoxActivateApp7 = new System.Windows.Forms.CheckBox();
      this.CheckBoxActivateApp1 = new System.Windows.Forms.CheckBox();
      this.ListViewActions = new System.Windows.Forms.ListView();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.contextMenu1 = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.ToolStripMenuItemClearOutputWindow = new System.Windows.Forms.ToolStripMenuItem();
      this.ToolStripMenuItemCopyToClipBoard = new System.Windows.Forms.ToolStripMenuItem();
      this.PictureBoxSave = new System.Windows.Forms.PictureBox();
      this.contextMenu2.SuspendLayout();
      this.contextMenu1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSave)).BeginInit();
      this.SuspendLayout();

      // ButtonStartApp1
      this.ButtonStartApp1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp1.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp1.Location = new System.Drawing.Point(459, 98);
      this.ButtonStartApp1.Name = "ButtonStartApp1";
      this.ButtonStartApp1.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp1.TabIndex = 36;
      this.ButtonStartApp1.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp1, "Start the service");
      this.ButtonStartApp1.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStartApp2
      this.ButtonStartApp2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp2.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp2.Location = new System.Drawing.Point(459, 126);
      this.ButtonStartApp2.Name = "ButtonStartApp2";
      this.ButtonStartApp2.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp2.TabIndex = 40;
      this.ButtonStartApp2.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp2, "Start the service");
      this.ButtonStartApp2.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStartApp3
      this.ButtonStartApp3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp3.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp3.Location = new System.Drawing.Point(459, 154);
      this.ButtonStartApp3.Name = "ButtonStartApp3";
      this.ButtonStartApp3.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp3.TabIndex = 44;
      this.ButtonStartApp3.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp3, "Start the service");
      this.ButtonStartApp3.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStartApp4
      this.ButtonStartApp4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp4.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp4.Location = new System.Drawing.Point(459, 182);
      this.ButtonStartApp4.Name = "ButtonStartApp4";
      this.ButtonStartApp4.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp4.TabIndex = 48;
      this.ButtonStartApp4.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp4, "Start the service");
      this.ButtonStartApp4.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStartApp5
      this.ButtonStartApp5.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp5.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp5.Location = new System.Drawing.Point(459, 210);
      this.ButtonStartApp5.Name = "ButtonStartApp5";
      this.ButtonStartApp5.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp5.TabIndex = 52;
      this.ButtonStartApp5.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp5, "Start the program");
      this.ButtonStartApp5.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStartApp6
      this.ButtonStartApp6.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp6.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp6.Location = new System.Drawing.Point(459, 238);
      this.ButtonStartApp6.Name = "ButtonStartApp6";
      this.ButtonStartApp6.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp6.TabIndex = 56;
      this.ButtonStartApp6.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp6, "Start the program");
      this.ButtonStartApp6.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStartApp7
      this.ButtonStartApp7.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStartApp7.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStartApp7.Location = new System.Drawing.Point(459, 266);
      this.ButtonStartApp7.Name = "ButtonStartApp7";
      this.ButtonStartApp7.Size = new System.Drawing.Size(25, 25);
      this.ButtonStartApp7.TabIndex = 60;
      this.ButtonStartApp7.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonStartApp7, "Start the program");
      this.ButtonStartApp7.Click += new System.EventHandler(this.ButtonStart_Click);

      // ButtonStopApp1
      this.ButtonStopApp1.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp1.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp1.Location = new System.Drawing.Point(428, 98);
      this.ButtonStopApp1.Name = "ButtonStopApp1";
      this.ButtonStopApp1.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp1.TabIndex = 35;
      this.ButtonStopApp1.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp1, "Stop the service");
      this.ButtonStopApp1.Click += new System.EventHandler(this.ButtonStop_Click);

      // ButtonStopApp2
      this.ButtonStopApp2.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp2.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp2.Location = new System.Drawing.Point(428, 126);
      this.ButtonStopApp2.Name = "ButtonStopApp2";
      this.ButtonStopApp2.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp2.TabIndex = 39;
      this.ButtonStopApp2.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp2, "Stop the service");
      this.ButtonStopApp2.Click += new System.EventHandler(this.ButtonStop_Click);

      // ButtonStopApp3
      this.ButtonStopApp3.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp3.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp3.Location = new System.Drawing.Point(428, 154);
      this.ButtonStopApp3.Name = "ButtonStopApp3";
      this.ButtonStopApp3.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp3.TabIndex = 43;
      this.ButtonStopApp3.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp3, "Stop the service");
      this.ButtonStopApp3.Click += new System.EventHandler(this.ButtonStop_Click);

      // ButtonStopApp4
      this.ButtonStopApp4.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp4.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp4.Location = new System.Drawing.Point(428, 182);
      this.ButtonStopApp4.Name = "ButtonStopApp4";
      this.ButtonStopApp4.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp4.TabIndex = 47;
      this.ButtonStopApp4.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp4, "Stop the service");
      this.ButtonStopApp4.Click += new System.EventHandler(this.ButtonStop_Click);

      // ButtonStopApp5
      this.ButtonStopApp5.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp5.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp5.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
      this.ButtonStopApp5.Location = new System.Drawing.Point(428, 210);
      this.ButtonStopApp5.Name = "ButtonStopApp5";
      this.ButtonStopApp5.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp5.TabIndex = 51;
      this.ButtonStopApp5.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp5, "Stop the program");
      this.ButtonStopApp5.Click += new System.EventHandler(this.ButtonStop_Click);

      // ButtonStopApp6
      this.ButtonStopApp6.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp6.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp6.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
      this.ButtonStopApp6.Location = new System.Drawing.Point(428, 238);
      this.ButtonStopApp6.Name = "ButtonStopApp6";
      this.ButtonStopApp6.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp6.TabIndex = 55;
      this.ButtonStopApp6.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp6, "Stop the program");
      this.ButtonStopApp6.Click += new System.EventHandler(this.ButtonStop_Click);

      // ButtonStopApp7
      this.ButtonStopApp7.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonStopApp7.Font = new System.Drawing.Font("Webdings", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonStopApp7.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
      this.ButtonStopApp7.Location = new System.Drawing.Point(428, 266);
      this.ButtonStopApp7.Name = "ButtonStopApp7";
      this.ButtonStopApp7.Size = new System.Drawing.Size(25, 25);
      this.ButtonStopApp7.TabIndex = 59;
      this.ButtonStopApp7.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonStopApp7, "Stop the program");
      this.ButtonStopApp7.Click += new System.EventHandler(this.ButtonStop_Click);

      // TextBoxApp3
      this.TextBoxApp3.Location = new System.Drawing.Point(190, 156);
      this.TextBoxApp3.Name = "TextBoxApp3";
      this.TextBoxApp3.ReadOnly = true;
      this.TextBoxApp3.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp3.TabIndex = 42;
      this.TextBoxApp3.TabStop = false;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp3, "The current service status");

      // ButtonExplorer
      this.ButtonExplorer.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonExplorer.Location = new System.Drawing.Point(804, 266);
      this.ButtonExplorer.Name = "ButtonExplorer";
      this.ButtonExplorer.Size = new System.Drawing.Size(73, 25);
      this.ButtonExplorer.TabIndex = 66;
      this.ButtonExplorer.Text = "Explore";
      this.ToolTipStatus.SetToolTip(this.ButtonExplorer, "Explore folder with configuration files");
      this.ButtonExplorer.Click += new System.EventHandler(this.ButtonExplorer_Click);

      // ButtonManual
      this.ButtonManual.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonManual.Location = new System.Drawing.Point(804, 169);
      this.ButtonManual.Name = "ButtonManual";
      this.ButtonManual.Size = new System.Drawing.Size(73, 35);
      this.ButtonManual.TabIndex = 62;
      this.ButtonManual.Text = "Network Connections";
      this.ToolTipStatus.SetToolTip(this.ButtonManual, "Open the Network Connections window");
      this.ButtonManual.Click += new System.EventHandler(this.ButtonManual_Click);

      // TextBoxDefGateway
      this.TextBoxDefGateway.Location = new System.Drawing.Point(696, 184);
      this.TextBoxDefGateway.MaxLength = 15;
      this.TextBoxDefGateway.Name = "TextBoxDefGateway";
      this.TextBoxDefGateway.ReadOnly = true;
      this.TextBoxDefGateway.Size = new System.Drawing.Size(97, 20);
      this.TextBoxDefGateway.TabIndex = 33;
      this.TextBoxDefGateway.TabStop = false;
      this.TextBoxDefGateway.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipStatus.SetToolTip(this.TextBoxDefGateway, "Current default gateway of this PC");

      // TextBoxSubnetMask
      this.TextBoxSubnetMask.Location = new System.Drawing.Point(696, 156);
      this.TextBoxSubnetMask.MaxLength = 15;
      this.TextBoxSubnetMask.Name = "TextBoxSubnetMask";
      this.TextBoxSubnetMask.ReadOnly = true;
      this.TextBoxSubnetMask.Size = new System.Drawing.Size(97, 20);
      this.TextBoxSubnetMask.TabIndex = 32;
      this.TextBoxSubnetMask.TabStop = false;
      this.TextBoxSubnetMask.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipStatus.SetToolTip(this.TextBoxSubnetMask, "Current subnet mask of this PC");

      // TextBoxIpAddress
      this.TextBoxIpAddress.Location = new System.Drawing.Point(696, 128);
      this.TextBoxIpAddress.MaxLength = 15;
      this.TextBoxIpAddress.Name = "TextBoxIpAddress";
      this.TextBoxIpAddress.ReadOnly = true;
      this.TextBoxIpAddress.Size = new System.Drawing.Size(97, 20);
      this.TextBoxIpAddress.TabIndex = 31;
      this.TextBoxIpAddress.TabStop = false;
      this.TextBoxIpAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipStatus.SetToolTip(this.TextBoxIpAddress, "Current IP address of this PC");

      // ButtonChangeNetwork
      this.ButtonChangeNetwork.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonChangeNetwork.Location = new System.Drawing.Point(804, 128);
      this.ButtonChangeNetwork.Name = "ButtonChangeNetwork";
      this.ButtonChangeNetwork.Size = new System.Drawing.Size(73, 35);
      this.ButtonChangeNetwork.TabIndex = 63;
      this.ButtonChangeNetwork.Text = "Change network";
      this.ToolTipStatus.SetToolTip(this.ButtonChangeNetwork, "Change the network settings automatically");
      this.ButtonChangeNetwork.Click += new System.EventHandler(this.ButtonChangeIp_Click);

      // TextBoxNbrOfDaps
      this.TextBoxNbrOfDaps.Location = new System.Drawing.Point(696, 240);
      this.TextBoxNbrOfDaps.Name = "TextBoxNbrOfDaps";
      this.TextBoxNbrOfDaps.ReadOnly = true;
      this.TextBoxNbrOfDaps.Size = new System.Drawing.Size(49, 20);
      this.TextBoxNbrOfDaps.TabIndex = 64;
      this.TextBoxNbrOfDaps.TabStop = false;
      this.TextBoxNbrOfDaps.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipStatus.SetToolTip(this.TextBoxNbrOfDaps, "The current number of DAPs");

      // ButtonDeactivate
      this.ButtonDeactivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonDeactivate.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonDeactivate.Location = new System.Drawing.Point(517, 210);
      this.ButtonDeactivate.Name = "ButtonDeactivate";
      this.ButtonDeactivate.Size = new System.Drawing.Size(40, 40);
      this.ButtonDeactivate.TabIndex = 68;
      this.ButtonDeactivate.Text = "<";
      this.ToolTipStatus.SetToolTip(this.ButtonDeactivate, "Stop all enabled services and programs");
      this.ButtonDeactivate.UseVisualStyleBackColor = true;
      this.ButtonDeactivate.Click += new System.EventHandler(this.ButtonDeactivate_Click);

      // ButtonReboot
      this.ButtonReboot.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonReboot.Location = new System.Drawing.Point(804, 238);
      this.ButtonReboot.Name = "ButtonReboot";
      this.ButtonReboot.Size = new System.Drawing.Size(73, 25);
      this.ButtonReboot.TabIndex = 65;
      this.ButtonReboot.Text = "Reboot";
      this.ToolTipStatus.SetToolTip(this.ButtonReboot, "Reboot all DAPs");
      this.ButtonReboot.Click += new System.EventHandler(this.ButtonReboot_Click);

      // ButtonActivate
      this.ButtonActivate.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonActivate.Font = new System.Drawing.Font("Webdings", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
      this.ButtonActivate.Location = new System.Drawing.Point(517, 251);
      this.ButtonActivate.Name = "ButtonActivate";
      this.ButtonActivate.Size = new System.Drawing.Size(40, 40);
      this.ButtonActivate.TabIndex = 67;
      this.ButtonActivate.Text = "4";
      this.ToolTipStatus.SetToolTip(this.ButtonActivate, "Start all enabled services and programs");
      this.ButtonActivate.Click += new System.EventHandler(this.ButtonActivate_Click);

      // TextBoxApp4
      this.TextBoxApp4.Location = new System.Drawing.Point(190, 184);
      this.TextBoxApp4.Name = "TextBoxApp4";
      this.TextBoxApp4.ReadOnly = true;
      this.TextBoxApp4.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp4.TabIndex = 46;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp4, "The current service status");

      // TextBoxApp5
      this.TextBoxApp5.ContextMenuStrip = this.contextMenu2;
      this.TextBoxApp5.Location = new System.Drawing.Point(190, 212);
      this.TextBoxApp5.Name = "TextBoxApp5";
      this.TextBoxApp5.ReadOnly = true;
      this.TextBoxApp5.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp5.TabIndex = 50;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp5, "The current program status");

      // contextMenu2
      this.contextMenu2.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
      {
        this.ToolStripMenuItemResetIIS,
        this.ToolStripMenuItemRegisterASPNET,
        this.ToolStripMenuItemStopIISService,
        this.ToolStripMenuItemStartIISService
      });
      this.contextMenu2.Name = "contextMenu2";
      this.contextMenu2.ShowImageMargin = false;
      this.contextMenu2.Size = new System.Drawing.Size(227, 92);

      // ToolStripMenuItemResetIIS
      this.ToolStripMenuItemResetIIS.Name = "ToolStripMenuItemResetIIS";
      this.ToolStripMenuItemResetIIS.Size = new System.Drawing.Size(226, 22);
      this.ToolStripMenuItemResetIIS.Text = "Reset IIS Service";
      this.ToolStripMenuItemResetIIS.Click += new System.EventHandler(this.ToolStripMenuItemResetIIS_Click);

      // ToolStripMenuItemRegisterASPNET
      this.ToolStripMenuItemRegisterASPNET.Name = "ToolStripMenuItemRegisterASPNET";
      this.ToolStripMenuItemRegisterASPNET.Size = new System.Drawing.Size(226, 22);
      this.ToolStripMenuItemRegisterASPNET.Text = "Register ASP.NET with  IIS Service";
      this.ToolStripMenuItemRegisterASPNET.Click += new System.EventHandler(this.ToolStripMenuItemRegisterASPNET_Click);

      // ToolStripMenuItemStopIISService
      this.ToolStripMenuItemStopIISService.Name = "ToolStripMenuItemStopIISService";
      this.ToolStripMenuItemStopIISService.Size = new System.Drawing.Size(226, 22);
      this.ToolStripMenuItemStopIISService.Text = "Stop IIS Service";
      this.ToolStripMenuItemStopIISService.Click += new System.EventHandler(this.ToolStripMenuItemStopIISService_Click);

      // ToolStripMenuItemStartIISService
      this.ToolStripMenuItemStartIISService.Name = "ToolStripMenuItemStartIISService";
      this.ToolStripMenuItemStartIISService.Size = new System.Drawing.Size(226, 22);
      this.ToolStripMenuItemStartIISService.Text = "Start IIS Service";
      this.ToolStripMenuItemStartIISService.Click += new System.EventHandler(this.ToolStripMenuItemStartIISService_Click);

      // TextBoxApp6
      this.TextBoxApp6.Location = new System.Drawing.Point(190, 240);
      this.TextBoxApp6.Name = "TextBoxApp6";
      this.TextBoxApp6.ReadOnly = true;
      this.TextBoxApp6.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp6.TabIndex = 54;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp6, "The current program status");

      // TextBoxApp2
      this.TextBoxApp2.Location = new System.Drawing.Point(190, 128);
      this.TextBoxApp2.Name = "TextBoxApp2";
      this.TextBoxApp2.ReadOnly = true;
      this.TextBoxApp2.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp2.TabIndex = 38;
      this.TextBoxApp2.TabStop = false;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp2, "The current service status");

      // TextBoxApp1
      this.TextBoxApp1.Location = new System.Drawing.Point(190, 100);
      this.TextBoxApp1.Name = "TextBoxApp1";
      this.TextBoxApp1.ReadOnly = true;
      this.TextBoxApp1.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp1.TabIndex = 34;
      this.TextBoxApp1.TabStop = false;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp1, "The current service status");

      // TextBoxApp7
      this.TextBoxApp7.Location = new System.Drawing.Point(190, 268);
      this.TextBoxApp7.Name = "TextBoxApp7";
      this.TextBoxApp7.ReadOnly = true;
      this.TextBoxApp7.Size = new System.Drawing.Size(232, 20);
      this.TextBoxApp7.TabIndex = 58;
      this.ToolTipStatus.SetToolTip(this.TextBoxApp7, "The current program status");

      // LabelApp3
      this.LabelApp3.AutoSize = true;
      this.LabelApp3.Location = new System.Drawing.Point(108, 158);
      this.LabelApp3.Name = "LabelApp3";
      this.LabelApp3.Size = new System.Drawing.Size(38, 13);
      this.LabelApp3.TabIndex = 71;
      this.LabelApp3.Text = "FWU :";

      // LabelRequired
      this.LabelRequired.AutoSize = true;
      this.LabelRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.LabelRequired.Location = new System.Drawing.Point(600, 104);
      this.LabelRequired.Name = "LabelRequired";
      this.LabelRequired.Size = new System.Drawing.Size(198, 16);
      this.LabelRequired.TabIndex = 72;
      this.LabelRequired.Text = "Required network card settings :";
      this.LabelRequired.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // LabelNbrOfDaps
      this.LabelNbrOfDaps.AutoSize = true;
      this.LabelNbrOfDaps.Location = new System.Drawing.Point(600, 243);
      this.LabelNbrOfDaps.Name = "LabelNbrOfDaps";
      this.LabelNbrOfDaps.Size = new System.Drawing.Size(92, 13);
      this.LabelNbrOfDaps.TabIndex = 73;
      this.LabelNbrOfDaps.Text = "Number of DAPs :";
      this.LabelNbrOfDaps.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // LabelApp1
      this.LabelApp1.AutoSize = true;
      this.LabelApp1.Location = new System.Drawing.Point(108, 102);
      this.LabelApp1.Name = "LabelApp1";
      this.LabelApp1.Size = new System.Drawing.Size(36, 13);
      this.LabelApp1.TabIndex = 74;
      this.LabelApp1.Text = "DDS :";

      // LabelApp6
      this.LabelApp6.AutoSize = true;
      this.LabelApp6.Location = new System.Drawing.Point(108, 242);
      this.LabelApp6.Name = "LabelApp6";
      this.LabelApp6.Size = new System.Drawing.Size(77, 13);
      this.LabelApp6.TabIndex = 75;
      this.LabelApp6.Text = "DHCP Server :";

      // LabelApp2
      this.LabelApp2.AutoSize = true;
      this.LabelApp2.Location = new System.Drawing.Point(108, 130);
      this.LabelApp2.Name = "LabelApp2";
      this.LabelApp2.Size = new System.Drawing.Size(35, 13);
      this.LabelApp2.TabIndex = 76;
      this.LabelApp2.Text = "PCR :";

      // LabelApp4
      this.LabelApp4.AutoSize = true;
      this.LabelApp4.Location = new System.Drawing.Point(108, 186);
      this.LabelApp4.Name = "LabelApp4";
      this.LabelApp4.Size = new System.Drawing.Size(74, 13);
      this.LabelApp4.TabIndex = 77;
      this.LabelApp4.Text = "TFTP Server :";

      // LabelApp5
      this.LabelApp5.AutoSize = true;
      this.LabelApp5.Location = new System.Drawing.Point(108, 214);
      this.LabelApp5.Name = "LabelApp5";
      this.LabelApp5.Size = new System.Drawing.Size(80, 13);
      this.LabelApp5.TabIndex = 79;
      this.LabelApp5.Text = "DAP Manager :";

      // LabelIpAddress
      this.LabelIpAddress.AutoSize = true;
      this.LabelIpAddress.Location = new System.Drawing.Point(600, 131);
      this.LabelIpAddress.Name = "LabelIpAddress";
      this.LabelIpAddress.Size = new System.Drawing.Size(80, 13);
      this.LabelIpAddress.TabIndex = 80;
      this.LabelIpAddress.Text = "IP address PC :";
      this.LabelIpAddress.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // LabelSubNetMask
      this.LabelSubNetMask.AutoSize = true;
      this.LabelSubNetMask.Location = new System.Drawing.Point(600, 159);
      this.LabelSubNetMask.Name = "LabelSubNetMask";
      this.LabelSubNetMask.Size = new System.Drawing.Size(75, 13);
      this.LabelSubNetMask.TabIndex = 81;
      this.LabelSubNetMask.Text = "Subnet mask :";
      this.LabelSubNetMask.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // LabelApp7
      this.LabelApp7.AutoSize = true;
      this.LabelApp7.Location = new System.Drawing.Point(108, 270);
      this.LabelApp7.Name = "LabelApp7";
      this.LabelApp7.Size = new System.Drawing.Size(70, 13);
      this.LabelApp7.TabIndex = 82;
      this.LabelApp7.Text = "DiagMonitor :";

      // LabelDefGateway
      this.LabelDefGateway.AutoSize = true;
      this.LabelDefGateway.Location = new System.Drawing.Point(600, 187);
      this.LabelDefGateway.Name = "LabelDefGateway";
      this.LabelDefGateway.Size = new System.Drawing.Size(90, 13);
      this.LabelDefGateway.TabIndex = 83;
      this.LabelDefGateway.Text = "Default gateway :";
      this.LabelDefGateway.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // TimerUpdateStatus
      this.TimerUpdateStatus.Interval = 3000;
      this.TimerUpdateStatus.Tick += new System.EventHandler(this.TimerUpdateStatus_Tick);

      // CheckBoxActivateApp2
      this.CheckBoxActivateApp2.AutoSize = true;
      this.CheckBoxActivateApp2.Location = new System.Drawing.Point(496, 131);
      this.CheckBoxActivateApp2.Name = "CheckBoxActivateApp2";
      this.CheckBoxActivateApp2.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp2.TabIndex = 41;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp2, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp2.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp2.LocationChanged += new System.EventHandler(this.CheckBoxActivate2_LocationChanged);
      this.CheckBoxActivateApp2.VisibleChanged += new System.EventHandler(this.CheckBoxActivate2_VisibleChanged);
      this.CheckBoxActivateApp2.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // CheckBoxActivateApp3
      this.CheckBoxActivateApp3.AutoSize = true;
      this.CheckBoxActivateApp3.Location = new System.Drawing.Point(496, 159);
      this.CheckBoxActivateApp3.Name = "CheckBoxActivateApp3";
      this.CheckBoxActivateApp3.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp3.TabIndex = 45;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp3, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp3.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp3.LocationChanged += new System.EventHandler(this.CheckBoxActivate3_LocationChanged);
      this.CheckBoxActivateApp3.VisibleChanged += new System.EventHandler(this.CheckBoxActivate3_VisibleChanged);
      this.CheckBoxActivateApp3.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // CheckBoxActivateApp4
      this.CheckBoxActivateApp4.AutoSize = true;
      this.CheckBoxActivateApp4.Location = new System.Drawing.Point(496, 187);
      this.CheckBoxActivateApp4.Name = "CheckBoxActivateApp4";
      this.CheckBoxActivateApp4.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp4.TabIndex = 49;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp4, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp4.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp4.LocationChanged += new System.EventHandler(this.CheckBoxActivate4_LocationChanged);
      this.CheckBoxActivateApp4.VisibleChanged += new System.EventHandler(this.CheckBoxActivate4_VisibleChanged);
      this.CheckBoxActivateApp4.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // CheckBoxActivateApp5
      this.CheckBoxActivateApp5.AutoSize = true;
      this.CheckBoxActivateApp5.Location = new System.Drawing.Point(496, 215);
      this.CheckBoxActivateApp5.Name = "CheckBoxActivateApp5";
      this.CheckBoxActivateApp5.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp5.TabIndex = 53;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp5, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp5.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp5.LocationChanged += new System.EventHandler(this.CheckBoxActivate5_LocationChanged);
      this.CheckBoxActivateApp5.VisibleChanged += new System.EventHandler(this.CheckBoxActivate5_VisibleChanged);
      this.CheckBoxActivateApp5.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // CheckBoxActivateApp6
      this.CheckBoxActivateApp6.AutoSize = true;
      this.CheckBoxActivateApp6.Location = new System.Drawing.Point(496, 243);
      this.CheckBoxActivateApp6.Name = "CheckBoxActivateApp6";
      this.CheckBoxActivateApp6.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp6.TabIndex = 57;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp6, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp6.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp6.LocationChanged += new System.EventHandler(this.CheckBoxActivate6_LocationChanged);
      this.CheckBoxActivateApp6.VisibleChanged += new System.EventHandler(this.CheckBoxActivate6_VisibleChanged);
      this.CheckBoxActivateApp6.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // CheckBoxActivateApp7
      this.CheckBoxActivateApp7.AutoSize = true;
      this.CheckBoxActivateApp7.Location = new System.Drawing.Point(496, 271);
      this.CheckBoxActivateApp7.Name = "CheckBoxActivateApp7";
      this.CheckBoxActivateApp7.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp7.TabIndex = 61;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp7, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp7.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp7.LocationChanged += new System.EventHandler(this.CheckBoxActivate7_LocationChanged);
      this.CheckBoxActivateApp7.VisibleChanged += new System.EventHandler(this.CheckBoxActivate7_VisibleChanged);
      this.CheckBoxActivateApp7.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // CheckBoxActivateApp1
      this.CheckBoxActivateApp1.AutoSize = true;
      this.CheckBoxActivateApp1.Location = new System.Drawing.Point(496, 103);
      this.CheckBoxActivateApp1.Name = "CheckBoxActivateApp1";
      this.CheckBoxActivateApp1.Size = new System.Drawing.Size(15, 14);
      this.CheckBoxActivateApp1.TabIndex = 37;
      this.ToolTipStatus.SetToolTip(this.CheckBoxActivateApp1, "Include this service in the Activale/Deactivate all commands");
      this.CheckBoxActivateApp1.UseVisualStyleBackColor = true;
      this.CheckBoxActivateApp1.LocationChanged += new System.EventHandler(this.CheckBoxActivate1_LocationChanged);
      this.CheckBoxActivateApp1.VisibleChanged += new System.EventHandler(this.CheckBoxActivate1_VisibleChanged);
      this.CheckBoxActivateApp1.CheckedChanged += new System.EventHandler(this.CheckBoxActivate_CheckedChanged);

      // ListViewActions
      this.ListViewActions.AutoArrange = false;
      this.ListViewActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[]
      {
        this.columnHeader1,
        this.columnHeader2
      });
      this.ListViewActions.ContextMenuStrip = this.contextMenu1;
      this.ListViewActions.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.ListViewActions.Location = new System.Drawing.Point(111, 297);
      this.ListViewActions.MultiSelect = false;
      this.ListViewActions.Name = "ListViewActions";
      this.ListViewActions.Size = new System.Drawing.Size(766, 202);
      this.ListViewActions.TabIndex = 84;
      this.ListViewActions.UseCompatibleStateImageBehavior = false;
      this.ListViewActions.View = System.Windows.Forms.View.Details;
      this.ListViewActions.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListViewActions_MouseDown);

      // columnHeader1
      this.columnHeader1.Text = "Action";
      this.columnHeader1.Width = 683;

      // columnHeader2
      this.columnHeader2.Text = "Status";
      this.columnHeader2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;

      // contextMenu1
      this.contextMenu1.Items.AddRange(new System.Windows.Forms.ToolStripItem[]
      {
        this.ToolStripMenuItemClearOutputWindow,
        this.ToolStripMenuItemCopyToClipBoard
      });
      this.contextMenu1.Name = "ContextMenu";
      this.contextMenu1.ShowImageMargin = false;
      this.contextMenu1.Size = new System.Drawing.Size(160, 48);
      this.contextMenu1.Text = "Output window";

      // ToolStripMenuItemClearOutputWindow
      this.ToolStripMenuItemClearOutputWindow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.ToolStripMenuItemClearOutputWindow.Name = "ToolStripMenuItemClearOutputWindow";
      this.ToolStripMenuItemClearOutputWindow.Size = new System.Drawing.Size(159, 22);
      this.ToolStripMenuItemClearOutputWindow.Text = "Clear &output window";
      this.ToolStripMenuItemClearOutputWindow.Click += new System.EventHandler(this.ToolStripMenuItemClearOutputWindow_Click);

      // ToolStripMenuItemCopyToClipBoard
      this.ToolStripMenuItemCopyToClipBoard.Name = "ToolStripMenuItemCopyToClipBoard";
      this.ToolStripMenuItemCopyToClipBoard.Size = new System.Drawing.Size(159, 22);
      this.ToolStripMenuItemCopyToClipBoard.Text = "&Copy to clipboard";
      this.ToolStripMenuItemCopyToClipBoard.Click += new System.EventHandler(this.ToolStripMenuItemCopyToClipBoard_Click);

      // PictureBoxSave
      this.PictureBoxSave.Location = new System.Drawing.Point(101, 92);
      this.PictureBoxSave.Name = "PictureBoxSave";
      this.PictureBoxSave.Size = new System.Drawing.Size(784, 213);
      this.PictureBoxSave.TabIndex = 85;
      this.PictureBoxSave.TabStop = false;
      this.PictureBoxSave.Visible = false;

      // FrmStatus
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(896, 606);
      this.Controls.Add(this.ListViewActions);
      this.Controls.Add(this.CheckBoxActivateApp7);
      this.Controls.Add(this.CheckBoxActivateApp6);
      this.Controls.Add(this.CheckBoxActivateApp5);
      this.Controls.Add(this.CheckBoxActivateApp4);
      this.Controls.Add(this.CheckBoxActivateApp3);
      this.Controls.Add(this.CheckBoxActivateApp2);
      this.Controls.Add(this.CheckBoxActivateApp1);
      this.Controls.Add(this.ButtonStartApp1);
      this.Controls.Add(this.ButtonStopApp1);
      this.Controls.Add(this.TextBoxApp3);
      this.Controls.Add(this.ButtonExplorer);
      this.Controls.Add(this.ButtonManual);
      this.Controls.Add(this.TextBoxDefGateway);
      this.Controls.Add(this.TextBoxSubnetMask);
      this.Controls.Add(this.TextBoxIpAddress);
      this.Controls.Add(this.ButtonChangeNetwork);
      this.Controls.Add(this.TextBoxNbrOfDaps);
      this.Controls.Add(this.ButtonDeactivate);
      this.Controls.Add(this.ButtonReboot);
      this.Controls.Add(this.ButtonActivate);
      this.Controls.Add(this.TextBoxApp4);
      this.Controls.Add(this.TextBoxApp5);
      this.Controls.Add(this.TextBoxApp6);
      this.Controls.Add(this.ButtonStartApp2);
      this.Controls.Add(this.ButtonStopApp2);
      this.Controls.Add(this.TextBoxApp2);
      this.Controls.Add(this.ButtonStartApp3);
      this.Controls.Add(this.ButtonStopApp3);
      this.Controls.Add(this.ButtonStartApp4);
      this.Controls.Add(this.ButtonStopApp4);
      this.Controls.Add(this.TextBoxApp1);
      this.Controls.Add(this.ButtonStopApp5);
      this.Controls.Add(this.ButtonStartApp5);
      this.Controls.Add(this.ButtonStartApp6);
      this.Controls.Add(this.ButtonStopApp6);
      this.Controls.Add(this.ButtonStopApp7);
      this.Controls.Add(this.ButtonStartApp7);
      this.Controls.Add(this.TextBoxApp7);
      this.Controls.Add(this.LabelApp3);
      this.Controls.Add(this.LabelRequired);
      this.Controls.Add(this.LabelNbrOfDaps);
      this.Controls.Add(this.LabelApp1);
      this.Controls.Add(this.LabelApp6);
      this.Controls.Add(this.LabelApp2);
      this.Controls.Add(this.LabelApp4);
      this.Controls.Add(this.LabelApp5);
      this.Controls.Add(this.LabelIpAddress);
      this.Controls.Add(this.LabelSubNetMask);
      this.Controls.Add(this.LabelApp7);
      this.Controls.Add(this.LabelDefGateway);
      this.Controls.Add(this.PictureBoxSave);
      this.Name = "FrmStatus";
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "IP-DECT Configurator";
      this.Load += new System.EventHandler(this.FrmStatus_Load);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmStatus_Paint);
      this.Activated += new System.EventHandler(this.FrmStatus_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmStatus_FormClosing);
      this.Controls.SetChildIndex(this.PictureBoxSave, 0);
      this.Controls.SetChildIndex(this.LabelDefGateway, 0);
      this.Controls.SetChildIndex(this.LabelApp7, 0);
      this.Controls.SetChildIndex(this.LabelSubNetMask, 0);
      this.Controls.SetChildIndex(this.LabelIpAddress, 0);
      this.Controls.SetChildIndex(this.LabelApp5, 0);
      this.Controls.SetChildIndex(this.LabelApp4, 0);
      this.Controls.SetChildIndex(this.LabelApp2, 0);
      this.Controls.SetChildIndex(this.LabelApp6, 0);
      this.Controls.SetChildIndex(this.LabelApp1, 0);
      this.Controls.SetChildIndex(this.LabelNbrOfDaps, 0);
      this.Controls.SetChildIndex(this.LabelRequired, 0);
      this.Controls.SetChildIndex(this.LabelApp3, 0);
      this.Controls.SetChildIndex(this.TextBoxApp7, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp7, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp7, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp6, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp6, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp5, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp5, 0);
      this.Controls.SetChildIndex(this.TextBoxApp1, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp4, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp4, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp3, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp3, 0);
      this.Controls.SetChildIndex(this.TextBoxApp2, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp2, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp2, 0);
      this.Controls.SetChildIndex(this.TextBoxApp6, 0);
      this.Controls.SetChildIndex(this.TextBoxApp5, 0);
      this.Controls.SetChildIndex(this.TextBoxApp4, 0);
      this.Controls.SetChildIndex(this.ButtonActivate, 0);
      this.Controls.SetChildIndex(this.ButtonReboot, 0);
      this.Controls.SetChildIndex(this.ButtonDeactivate, 0);
      this.Controls.SetChildIndex(this.TextBoxNbrOfDaps, 0);
      this.Controls.SetChildIndex(this.ButtonChangeNetwork, 0);
      this.Controls.SetChildIndex(this.TextBoxIpAddress, 0);
      this.Controls.SetChildIndex(this.TextBoxSubnetMask, 0);
      this.Controls.SetChildIndex(this.TextBoxDefGateway, 0);
      this.Controls.SetChildIndex(this.ButtonManual, 0);
      this.Controls.SetChildIndex(this.ButtonExplorer, 0);
      this.Controls.SetChildIndex(this.TextBoxApp3, 0);
      this.Controls.SetChildIndex(this.ButtonStopApp1, 0);
      this.Controls.SetChildIndex(this.ButtonStartApp1, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp1, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp2, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp3, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp4, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp5, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp6, 0);
      this.Controls.SetChildIndex(this.CheckBoxActivateApp7, 0);
      this.Controls.SetChildIndex(this.ListViewActions, 0);
      this.contextMenu2.ResumeLayout(false);
      this.contextMenu1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.PictureBoxSave)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// Mouse down event for the list view. Used to show the context menu
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="e">Empty event arguments</param>
    private void ListViewActions_MouseDown(object sender, MouseEventArgs e)
    {
      Diag.TraceProgramFlow();
      // A right click opens the output-window menu with clear and copy.
      if (e.Button == MouseButtons.Right)
      {
        this.contextMenu1.Show();
      }
    }

    /// <summary>
    /// Message handler execution has failed
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Message event arguments</param>
    private void MessageHandlerExecutionFailed(object sender, MessageEventArgs e)
    {
      // GetOwner maps the message handler's index to the row claimed in MessageHandlerSendMessage;
      // int.MinValue means no row claimed it. Optional failures release the entry without marking
      // the row.
      int idx = MessageHandler.GetOwner(e.Index);
      Diag.TraceProgramFlow();
      if (idx != int.MinValue)
      {
        if (!e.Optional)
        {
          this.SetActionFailed(idx);
        }

        MessageHandler.ReleaseEntry(e.Index, idx);
      }
    }

    /// <summary>
    /// Message handler execution was a success
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Message event arguments</param>
    private void MessageHandlerExecutionSuccess(object sender, MessageEventArgs e)
    {
      // The row is marked OK, then the index-to-row claim is released so the entry can be reused.
      int idx = MessageHandler.GetOwner(e.Index);
      Diag.TraceProgramFlow();
      if (idx != int.MinValue)
      {
        this.SetActionOk(idx);
        MessageHandler.ReleaseEntry(e.Index, idx);
      }
    }

    /// <summary>
    /// Send message by message handler
    /// </summary>
    /// <param name="sender">Sender</param>
    /// <param name="e">Message event arguments</param>
    private void MessageHandlerSendMessage(object sender, MessageEventArgs e)
    {
      Diag.TraceProgramFlow();
      // The new row's index is recorded as the owner, so the later success or failure event marks
      // the same row.
      MessageHandler.ClaimEntry(e.Index, this.AddItem(e.Message));
    }

    /// <summary>
    /// Called when the DHCP INI file has changed
    /// </summary>
    /// <param name="source">Event source</param>
    /// <param name="change">Event change</param>
    private void OnDhcpIniFileChanged(object source, FileSystemEventArgs change)
    {
      Diag.TraceProgramFlow();
      // Reacts only to content changes and only with a local DHCP server; a copy of the DHCP data
      // is kept so a failed read can be undone.
      if (PrjData.Settings.LocalDhcpServer && change.ChangeType == WatcherChangeTypes.Changed)
      {
        Dhcp myBackupDhcp = (Dhcp)PrjData.Dhcp.Clone();
        bool done = false;
        FileHandler.FileResult readResult = FileHandler.FileResult.OtherError;

        // An IOException, as when the file is still held open, is retried up to four times with
        // 100 ms between tries.
        int retries = 4;
        Diag.Trace(Diag.TraceLevels.Normal, "File dhcpsrv.ini has changed");
        while (!done && retries > 0)
        {
          try
          {
            readResult = PrjData.Dhcp.ReadFile(Path.Combine(FrmMain.DataDir, "dhcpsrv.ini"), PrjData.SystemName);
            done = true;
          }
          catch (System.IO.IOException)
          {
            retries--;

            // File might not be accessable yet
            if (retries > 0)
            {
              General.SleepNow(100);
            }
            else
            {
              Diag.Except(General.Format("Cannot access file {0}", "dhcpsrv.ini"));
            }

            // Continue in the loop for retries
          }
          catch (Exception err)
          {
            // Any other exception ends the loop at once; readResult stays OtherError, so the
            // backup is restored below.
            done = true;
            Diag.Except(err);

            // Just get out because there was an unknown exception
          }
        }

        // A good read replaces the snapshot so the reread data is not seen as an unsaved edit.
        if (readResult == FileHandler.FileResult.Ok)
        {
          this.AddText(General.Format("File {0} updated", "dhcpsrv.ini"), "Dm");
          FrmMain.InitProjectData = (ProjectData)PrjData.Clone();
        }
        else
        {
          // A warning or error restores the copy taken before the read; the row says which kind
          // was found.
          PrjData.Dhcp = (Dhcp)myBackupDhcp.Clone();
          this.AddText(General.Format("{0} detected while reading file!", readResult == FileHandler.FileResult.Warning ? "Warning(s)" : "Error(s)"), "Dm");
        }
      }
    }

    /// <summary>
    /// Called when the rpnadm.txt file has changed
    /// </summary>
    /// <param name="source">Event source</param>
    /// <param name="change">Event change</param>
    private void OnRpnAdmCreatedChangedOrDeleted(object source, FileSystemEventArgs change)
    {
      // Runs on the UI thread through the watcher's SynchronizingObject. The file is reread; a
      // failed read, as after a deletion, shows "0", and Reboot follows the count.
      // InvalidOperationException is only traced.
      Diag.TraceProgramFlow(change.FullPath);
      try
      {
        this.AddText("File rpnadm.txt is modified", "Rm");
        if (PrjData.RpnAdm.ReadFile(change.FullPath))
        {
          this.TextBoxNbrOfDaps.Text = PrjData.RpnAdm.NbrOfDaps != int.MinValue ?
                                       PrjData.RpnAdm.NbrOfDaps.ToString(CultureInfo.InvariantCulture) :
                                       "0";
        }
        else
        {
          this.TextBoxNbrOfDaps.Text = "0";
        }

        this.ButtonReboot.Enabled = PrjData.RpnAdm.NbrOfDaps > 0;
      }
      catch (InvalidOperationException err)
      {
        Diag.Trace(Diag.TraceLevels.Normal, err);
      }
    }

    /// <summary>
    /// Called when the rpnadm.txt file has changed
    /// </summary>
    /// <param name="source">Event source</param>
    /// <param name="change">Event change</param>
    private void OnRpnAdmWatchRenamed(object source, RenamedEventArgs change)
    {
      Diag.TraceProgramFlow();

      // If a filename is renamed into rpnadm.txt, we should update rpnadm.
      // If the file is renamed into another file name, we should do nothing.
      if (Path.GetExtension(change.Name).Equals(".txt", StringComparison.InvariantCultureIgnoreCase))
      {
        // A rename to a .txt name is handled as creation of that name; any other rename rereads
        // the old path in the data folder.
        this.OnRpnAdmCreatedChangedOrDeleted(source, new FileSystemEventArgs(WatcherChangeTypes.Created, FrmMain.DataDir, change.Name));
      }
      else
      {
        this.OnRpnAdmCreatedChangedOrDeleted(source, new FileSystemEventArgs(change.ChangeType, FrmMain.DataDir, change.OldName));
      }
    }

    /// <summary>
    /// Event handler for standard output and standard error of a process
    /// </summary>
    /// <param name="sender">Calling object</param>
    /// <param name="e">Event arguments</param>
    private void ProcessOutputDataReceived(object sender, DataReceivedEventArgs e)
    {
      // Prevent null values form coming in
      if (!string.IsNullOrEmpty(e.Data))
      {
        // The tag is empty because output lines come from the external tool, not from a monitor;
        // these events arrive on reader threads and AddText marshals them.
        this.AddText(e.Data, string.Empty);
      }
    }

    /// <summary>
    /// Get the selected program status
    /// </summary>
    /// <param name="app">Application to query</param>
    /// <returns>Program status in a text string</returns>
    private string ProgramStatus(AppIDs app)
    {
      // First works out the wanted states from whether the program is installed, its version and
      // whether it runs, then writes each control only where it differs.
      bool installed = false;
      string result = string.Empty;
      string ver = string.Empty;

      Diag.TraceProgramFlow(app.ToString());
      switch (app)
      {
        case AppIDs.Dhcp:
          if (File.Exists(FrmMain.DefData.Files.DhcpExe))
          {
            installed = true;
            ver = General.GetFileVersionInfo(FrmMain.DefData.Files.DhcpExe);
          }
          break;

        case AppIDs.Diag:
          if (File.Exists(FrmMain.DefData.Files.DiagExe))
          {
            installed = true;
            ver = General.GetFileVersionInfo(FrmMain.DefData.Files.DiagExe);
          }
          break;

        case AppIDs.Mngr:
          if (PrjData.IsPCLessMode())
          {
            installed = true;
          }
          else if (File.Exists(FrmMain.DefData.Files.CdsDll))
          {
            installed = true;
            ver = General.GetFileVersionInfo(FrmMain.DefData.Files.CdsDll);
          }
          break;

        // An unknown ID logs an error and returns empty without touching any control.
        default:
          Diag.Except("Not existing program");
          return result;
      }

      // Initialize the enabled states
      bool chkBoxEnabled = this.ActivateCheckBox(app).Enabled;
      bool startButEnabled = this.StartButton(app).Enabled;
      bool stopButEnabled = this.StopButton(app).Enabled;

      // Check installed programs
      if (installed)
      {
        chkBoxEnabled = true;
        // A DHCP version other than the required one is warned about once per form and marked
        // INCOMPATIBLE in the status text.
        if (app == AppIDs.Dhcp && (ver.Length > 0 && !ver.Equals(FrmMain.DefData.Files.DhcpVersion)))
        {
          if (!this.dhcpVersionError)
          {
            this.dhcpVersionError = true;
            this.AddItem("ERROR: Old version ({0}) DHCP Server installed. Required version is {1}", ver, FrmMain.DefData.Files.DhcpVersion);
          }

          ver = General.Format(", INCOMPATIBLE version ({0})", ver);
        }

        // A running program allows only Stop, and its status text carries the version when one was
        // read.
        if (this.ProgramRunning(app))
        {
          startButEnabled = false;
          stopButEnabled = true;
          result = "Program running" + (ver.Length > 0 ? " (" + ver + ")" : string.Empty);
        }
        else if (app == AppIDs.Dhcp)
        {
          // A stopped DHCP server may be started only with a local server; without one the row is
          // disabled and reads as provided by the network.
          startButEnabled = PrjData.Settings.LocalDhcpServer;
          stopButEnabled = false;
          if (PrjData.Settings.LocalDhcpServer)
          {
            result = GetString("programNotRunning");
          }
          else
          {
            chkBoxEnabled = false;
            result = GetString("providedByNetwork");
          }
        }
        else
        {
          startButEnabled = true;
          stopButEnabled = false;
          result = GetString("programNotRunning");
        }
      }
      else
      {
        // Not installed disables the whole row; DHCP without a local server still reads as
        // provided by the network.
        chkBoxEnabled = false;
        startButEnabled = false;
        stopButEnabled = false;
        if (app == AppIDs.Dhcp && !PrjData.Settings.LocalDhcpServer)
        {
          result = GetString("providedByNetwork");
        }
        else
        {
          result = GetString("programNotInstalled");
        }
      }

      // Set button statuses
      if (this.StartButton(app).Enabled != startButEnabled)
      {
        // Enabled is written only when the wanted value differs.
        this.StartButton(app).Enabled = startButEnabled;
      }

      if (this.StopButton(app).Enabled != stopButEnabled)
      {
        this.StopButton(app).Enabled = stopButEnabled;
      }

      if (this.ActivateCheckBox(app).Enabled != chkBoxEnabled)
      {
        this.ActivateCheckBox(app).Enabled = chkBoxEnabled;
      }

      return result;
    }

    /// <summary>
    /// Register ASP.NET with IIS service
    /// </summary>
    /// <returns>True or False</returns>
    private bool RegisterAspNetWithIIS()
    {
      // Runs aspnet_regiis from the current runtime folder with -i; its output and error lines
      // reach the list through ProcessOutputDataReceived, and standard input is redirected but
      // never written.
      int idx = this.AddItem("Register asp.net with IIS service");
      bool startOk = false;
      var procStartInfo = new ProcessStartInfo();
      Diag.TraceProgramFlow();
      this.Cursor = Cursors.WaitCursor;
      Application.DoEvents();

      // Start the Windows process that performs the registration.
      procStartInfo.FileName = Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "aspnet_regiis.exe");

      // -i  Installs this version of ASP.NET and updates scriptmaps at the metabase
      procStartInfo.Arguments = "-i";
      procStartInfo.UseShellExecute = false;
      procStartInfo.RedirectStandardOutput = true;
      procStartInfo.RedirectStandardInput = true;
      procStartInfo.RedirectStandardError = true;
      procStartInfo.CreateNoWindow = true;
      procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
      using (var proc = new Process())
      {
        proc.StartInfo = procStartInfo;
        proc.EnableRaisingEvents = true;

        // Attach handlers for standard output and standard error streams.
        proc.ErrorDataReceived += this.ProcessOutputDataReceived;
        proc.OutputDataReceived += this.ProcessOutputDataReceived;
        try
        {
          // startOk ends true only when Start succeeded and the process exited within 120000 ms;
          // an exception from Start leaves it false.
          startOk = proc.Start();
          proc.BeginErrorReadLine();
          proc.BeginOutputReadLine();
          if (!proc.WaitForExit(TwoMinutes))
          {
            startOk = false;
            Diag.Except(General.Format("Timeout for {0}", Path.GetFileName(procStartInfo.FileName)));
          }
        }
        catch (Exception err)
        {
          Diag.Trace(Diag.TraceLevels.Normal, err);
          this.AddItem(err.Message);
        }
        finally
        {
          // The handlers are detached before the process object is disposed at the end of the
          // using block.
          Application.DoEvents();

          // Detach the progress handlers
          proc.ErrorDataReceived -= this.ProcessOutputDataReceived;
          proc.OutputDataReceived -= this.ProcessOutputDataReceived;
        }
      }

      // Provide output that we are done. Process is done now, since timeout or comleted
      if (startOk)
      {
        this.SetActionOk(idx);
      }
      else
      {
        this.SetActionFailed(idx);
      }

      this.Cursor = Cursors.Default;
      return startOk;
    }

    /// <summary>
    /// Restart the IIS service, so we can change IP address
    /// </summary>
    /// <returns>True if all went well</returns>
    private bool RestartIISService()
    {
      // Same pattern as RegisterAspNetWithIIS, running iisreset; with no folder given it is found
      // through the PATH search.
      int idx = this.AddItem("Resetting IIS service");
      bool startOk = false;
      var procStartInfo = new ProcessStartInfo();
      Diag.TraceProgramFlow();
      this.Cursor = Cursors.WaitCursor;
      Application.DoEvents();

      // Start the Windows process that performs the reset
      procStartInfo.FileName = "iisreset";
      procStartInfo.Arguments = string.Empty;
      procStartInfo.UseShellExecute = false;
      procStartInfo.RedirectStandardOutput = true;
      procStartInfo.RedirectStandardInput = true;
      procStartInfo.RedirectStandardError = true;
      procStartInfo.CreateNoWindow = true;
      procStartInfo.WindowStyle = ProcessWindowStyle.Hidden;
      using (var proc = new Process())
      {
        proc.StartInfo = procStartInfo;
        proc.EnableRaisingEvents = true;

        // Attach handlers for standard output and standard error streams.
        proc.ErrorDataReceived += this.ProcessOutputDataReceived;
        proc.OutputDataReceived += this.ProcessOutputDataReceived;
        try
        {
          startOk = proc.Start();
          proc.BeginErrorReadLine();
          proc.BeginOutputReadLine();
          if (!proc.WaitForExit(TwoMinutes))
          {
            startOk = false;
            Diag.Except(General.Format("Timeout for {0}", procStartInfo.FileName));
          }
        }
        catch (Exception err)
        {
          Diag.Trace(Diag.TraceLevels.Normal, err);
          this.AddItem(err.Message);
        }
        finally
        {
          Application.DoEvents();

          // Detach the progress handlers
          proc.ErrorDataReceived -= this.ProcessOutputDataReceived;
          proc.OutputDataReceived -= this.ProcessOutputDataReceived;
        }
      }

      // Provide output that we are done. Process is done now, since timeout or comleted
      if (startOk)
      {
        this.SetActionOk(idx);
      }
      else
      {
        this.SetActionFailed(idx);
      }

      this.Cursor = Cursors.Default;
      return startOk;
    }

    /// <summary>
    /// Show the service status
    /// </summary>
    /// <param name="service">Service to query</param>
    /// <param name="app">Application</param>
    /// <returns>Service status in a text string</returns>
    private string ServiceStatus(string service, AppIDs app)
    {
      // An installed service enables its checkbox, and Stop is always the opposite of Start; the
      // version comes from the service's executable file.
      string result = string.Empty;

      // Check if the service is there
      Diag.TraceProgramFlow(service.ToString());
      if (ServiceHandler.ServicePresent(service))
      {
        string ver = General.GetFileVersionInfo(ServiceHandler.ServiceFullPath(service)).Trim();
        this.ActivateCheckBox(app).Enabled = true;
        if (ServiceHandler.ServiceRunning(service))
        {
          this.StartButton(app).Enabled = false;
          result = General.Format("Service running ({0})", ver.Length > 0 ? ver : string.Empty);
        }
        else
        {
          this.StartButton(app).Enabled = true;
          result = GetString("serviceNotRunning");
        }

        this.StopButton(app).Enabled = !this.StartButton(app).Enabled;
      }
      else
      {
        this.ActivateCheckBox(app).Enabled = false;
        this.StartButton(app).Enabled = false;
        this.StopButton(app).Enabled = false;
        // A service that is not installed disables the whole row.
        result = GetString("serviceNotInstalled");
      }

      return result;
    }

    /// <summary>
    /// Find the start button for the selected application
    /// </summary>
    /// <param name="app">Application to search for</param>
    /// <returns>Start button if found, otherwise null</returns>
    private Button StartButton(AppIDs app)
    {
      // Linear reverse lookup over startButtons; null for an ID not registered in the constructor.
      foreach (KeyValuePair<Button, AppIDs> entry in this.startButtons)
      {
        if (entry.Value == app)
        {
          return entry.Key;
        }
      }

      return null;
    }

    /// <summary>
    /// Start the DHCP server
    /// </summary>
    /// <returns>True or false</returns>
    private bool StartDhcpServer()
    {
      // Returns true when the server is already running. A declined confirmation returns false; a
      // missing dhcpsrv.ini in either place shows a message but leaves true.
      bool result = true;
      Diag.TraceProgramFlow();
      if (!this.ProgramRunning(AppIDs.Dhcp))
      {
        if (PrjData.Settings.DhcpStartConfirmation)
        {
          result = MsgBox.Show(this, "Are you sure you want to start the DHCP server on this PC?", General.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        if (result)
        {
          if (File.Exists(Path.Combine(FrmMain.DataDir, "dhcpsrv.ini")))
          {
            if (File.Exists(FrmMain.DefData.Files.DhcpIni))
            {
              int idx = this.AddItem("Starting DHCP server");
              Process proc = new Process();
              proc.EnableRaisingEvents = false;
              proc.StartInfo.Arguments = string.Empty;
              proc.StartInfo.FileName = FrmMain.DefData.Files.DhcpExe;
              if (proc.Start())
              {
                this.SetActionOk(idx);
                Diag.Trace(Diag.TraceLevels.Normal, General.Format("Started dhcp, PID = {0}", proc.Id));
                // The watcher is created only once and stays until KillDhcpFileWatcher removes it.
                if (this.dhcpIniFile == null)
                {
                  this.dhcpIniFile = new FileSystemWatcher(FrmMain.DataDir);
                  this.dhcpIniFile.Filter = "dhcpsrv.ini";
                  this.dhcpIniFile.Changed += this.OnDhcpIniFileChanged;
                  this.dhcpIniFile.EnableRaisingEvents = true;
                  idx = this.AddItem("Start dhcpsrv.ini file monitoring");
                  // The tag Dm groups this row with the DHCP trace lines.
                  this.ListViewActions.Items[idx].SubItems.Add("Dm");
                }
              }
              else
              {
                result = false;
                this.SetActionFailed(idx);
              }
            }
            else
            {
              string txt = General.Format("No {0} file present in {1}!\n\nCannot start the DHCP server.", "dhcpsrv.ini", Path.GetDirectoryName(FrmMain.DefData.Files.DhcpIni));
              MsgBox.Show(this, txt, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
          }
          else
          {
            MsgBox.Show(this, General.Format("No {0} file present in {1}!\n\nCannot start the DHCP server.", "dhcpsrv.ini", FrmMain.DataDir), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Start Internet Explorer with the CDS site
    /// </summary>
    /// <param name="url">Startup site for the browser</param>
    /// <returns>True if it started well, false if it does not start well</returns>
    private bool StartInternetExplorer(string url)
    {
      // Does nothing and returns true when the URL is already open; otherwise starts the
      // configured browser minimized on the URL and records its PID.
      bool result = true;
      Diag.TraceProgramFlow();

      // Only start the Internet Explorer, if its isn't running already.
      if (!this.ProgramRunning(AppIDs.Mngr))
      {
        int idx = int.MinValue;
        Process proc = new Process();
        if (PrjData.IsPCLessMode())
        {
          idx = this.AddItem("Open DAP web page at {0}", url);
        }
        else
        {
          idx = this.AddItem("Starting {0}", FrmMain.Dccfg.ProductName);
        }

        proc.EnableRaisingEvents = false;
        proc.StartInfo.Arguments = url;
        proc.StartInfo.FileName = FrmMain.DefData.Files.InternetExplorer;
        proc.StartInfo.WindowStyle = ProcessWindowStyle.Minimized;
        if (proc.Start())
        {
          this.iePid = proc.Id;
          Diag.Trace(Diag.TraceLevels.Normal, General.Format("Started IE, PID = {0}", this.iePid));
          this.SetActionOk(idx);
        }
        else
        {
          result = false;
          this.SetActionFailed(idx);
          this.iePid = int.MinValue;
        }
      }

      return result;
    }

    /// <summary>
    /// Start the specified service now
    /// </summary>
    /// <param name="service">Service to start</param>
    /// <param name="timeOut">Timeout value in msec for the service to finish starting</param>
    /// <returns>True or false</returns>
    private bool StartServiceNow(string service, int timeOut)
    {
      // A service that is not installed returns true without a row. FWU needs FWUSettings.config
      // in the startup folder, and each TFTP service only starts for its matching server type; a
      // start refused by these checks also leaves result true.
      bool result = true;

      Diag.TraceProgramFlow(service);
      this.Cursor = Cursors.WaitCursor;
      if (ServiceHandler.ServicePresent(service))
      {
        // Check the startup condition for the FWU and TFTP service if the service should start
        bool serviceStartOk = true;
        int idx = int.MinValue;

        switch (service)
        {
          case "FWU":
            serviceStartOk = File.Exists(Path.Combine(Application.StartupPath, "FWUSettings.config"));
            if (!serviceStartOk)
            {
              var txt = General.Format("Cannot start {0} service, file {1} is missing in {2}", service, "FWUSettings.config", Application.StartupPath);
              this.AddItem(txt);
              Diag.Except(txt);
            }

            break;

          case "3CTftpSvc":
            serviceStartOk = PrjData.Settings.TftpServerType == Network.TftpServerTypes.DapTftpSvr;
            break;

          case "TFTPD":
            serviceStartOk = PrjData.Settings.TftpServerType == Network.TftpServerTypes.WindowsTftpSrv;
            break;
        }

        if (serviceStartOk)
        {
          result = false;

          // Check CPU speed
          if (FrmMain.CpuSpeed < 1500)
          {
            // A slow CPU doubles the wait: 5000 becomes 10000, or ten polls.
            timeOut *= 2;
          }

          idx = this.AddItem("Starting {0} service", service);

          // Check if the service is already running
          if (ServiceHandler.ServiceRunning(service))
          {
            // An already running service counts as started without a start request.
            result = true;
            this.SetActionOk(idx);
          }
          else if (ServiceHandler.StartService(service, true))
          {
            result = false;
            // Each pass subtracts 1000, sleeps one second and checks again; a 5000 ms budget ends
            // after five polls at 0 unless the service comes up sooner.
            while (timeOut > 0 && !result)
            {
              timeOut -= SleepTime;
              General.SleepNow(SleepTime);
              result = ServiceHandler.ServiceRunning(service);
            }

            // The final check decides. The timeout row is added only when the whole budget is
            // spent; with the multiples of 1000 used here a full wait always ends at exactly 0.
            if (ServiceHandler.ServiceRunning(service))
            {
              result = true;
              this.SetActionOk(idx);
            }
            else
            {
              result = false;
              this.SetActionFailed(idx);
              if (timeOut == 0)
              {
                this.AddItem(General.Format("{0} service failed to start (timeout)", service));
              }
            }
          }
          else
          {
            // StartService refused the request, so the row fails without any wait.
            result = false;
            this.SetActionFailed(idx);
          }
        }

        // else service could not be started
      }

      this.Cursor = Cursors.Default;
      return result;
    }

    /// <summary>
    /// Find the stop button for the selected application
    /// </summary>
    /// <param name="app">Application to search for</param>
    /// <returns>Stop button if found, otherwise null</returns>
    private Button StopButton(AppIDs app)
    {
      // Linear reverse lookup over stopButtons; null for an ID not registered in the constructor.
      foreach (KeyValuePair<Button, AppIDs> entry in this.stopButtons)
      {
        if (entry.Value == app)
        {
          return entry.Key;
        }
      }

      return null;
    }

    /// <summary>
    /// Stop the specified program if its running
    /// </summary>
    /// <param name="app">Programto stop</param>
    /// <returns>True if all went well, false if something was wrong</returns>
    private bool StopProgramIfRunning(AppIDs app)
    {
      // For Dhcp and Diag this bounds the kill loop to 100 passes; the manager case never uses it,
      // so it reports success.
      int retries = 100;
      int idx = int.MinValue;

      Diag.TraceProgramFlow(app.ToString());
      if (app == AppIDs.Mngr)
      {
        // The manager is stopped by counting and closing every browser tab showing its URL; with
        // none open no row is added, and SetActionOk then ignores the int.MinValue index.
        int nbrOfUrls = 0;
        string statusText = PrjData.IsPCLessMode() ? FrmMain.Dccfg.ProductName : "IE";
        Uri url = this.CdsUri;
        if (PrjData.IsPCLessMode())
        {
          string ipAddress = PrjData.RpnAdm.IPAddress[0];
          if (ipAddress.Length > 0)
          {
            url = new Uri(General.Format("http://{0}", ipAddress));
            nbrOfUrls = IEHandler.UrlPresentCount(url);
          }
        }
        else
        {
          nbrOfUrls = IEHandler.UrlPresentCount(this.CdsUri);
        }

        if (nbrOfUrls > 0)
        {
          if (nbrOfUrls == 1)
          {
            idx = this.AddItem("Closing {0}", statusText);
          }
          else
          {
            idx = this.AddItem("Closing {0} instances of {1}", nbrOfUrls, statusText);
          }

          IEHandler.CloseTabsShowingUrl(url);
          Application.DoEvents();
        }
      }
      else
      {
        bool found = false;
        // Each pass scans the process list, kills the first process whose main-module path
        // contains the configured executable, waits 100 ms and checks again; the loop ends when
        // ProgramRunning turns false or 100 passes are spent.
        while (this.ProgramRunning(app) && retries > 0)
        {
          retries--;
          foreach (Process proc in Process.GetProcesses()) 
          {
            try
            {
              switch (app)
              {
                case AppIDs.Dhcp:
                  // Reading MainModule throws Win32Exception for processes this account cannot
                  // inspect; those are skipped by the first catch.
                  if (proc.MainModule.FileName.Contains(FrmMain.DefData.Files.DhcpExe))
                  {
                    idx = this.AddItem("Stopping DHCP server");
                    found = true;
                  }

                  break;

                case AppIDs.Diag:
                  if (proc.MainModule.FileName.Contains(FrmMain.DefData.Files.DiagExe))
                  {
                    idx = this.AddItem("Stopping DiagMonitor");
                    found = true;
                  }

                  break;
              }

              if (found)
              {
                found = false;
                // After a kill the scan breaks out so ProgramRunning is checked again before
                // another scan.
                proc.Kill();
                General.SleepNow(100);
                Application.DoEvents();
                break;
              }
            }
            catch (Win32Exception)
            {
              // Ok, not our process
            }
            catch (Exception err)
            {
              Diag.Trace(Diag.TraceLevels.Normal, err);
            }
          }
        }
      }

      // retries reaches 0 only when 100 passes ran and the program was still seen; that is the
      // failure case.
      if (retries > 0)
      {
        this.SetActionOk(idx);
      }
      else
      {
        this.SetActionFailed(idx);
      }

      return retries > 0;
    }

    /// <summary>
    /// Stop the specified service if its running
    /// </summary>
    /// <param name="service">Service to stop</param>
    /// <returns>True if all went well, false if something was wrong</returns>
    private bool StopServiceIfRunning(string service)
    {
      Diag.TraceProgramFlow(service);
      // The default stop wait is StartServiceTimeOut, five one-second polls.
      return this.StopServiceIfRunning(service, StartServiceTimeOut);
    }
    
    /// <summary>
    /// Stop the specified service if its running
    /// </summary>
    /// <param name="service">Service to stop</param>
    /// <param name="timeOut">Timeout value in msec for the service to finish stopping</param>
    /// <returns>True if all went well, false if something was wrong</returns>
    private bool StopServiceIfRunning(string service, int timeOut)
    {
      // A service that is not installed returns true without a row; one already stopped gets an OK
      // row at once.
      int idx = int.MinValue;
      bool result = true;

      Diag.TraceProgramFlow(service);
      if (ServiceHandler.ServicePresent(service))
      {
        idx = this.AddItem("Stopping {0} service", service);

        // Check if the service is already running
        if (!ServiceHandler.ServiceRunning(service))
        {
          this.SetActionOk(idx);
        }
        else if (ServiceHandler.StopService(service, true))
        {
          result = false;
          // Polls like StartServiceNow but without the slow-CPU doubling; a 10000 ms budget allows
          // up to ten polls.
          while (timeOut > 0 && !result)
          {
            timeOut -= SleepTime;
            General.SleepNow(SleepTime);
            result = !ServiceHandler.ServiceRunning(service);
          }

          if (!ServiceHandler.ServiceRunning(service))
          {
            result = true;
            this.SetActionOk(idx);
          }
          else
          {
            result = false;
            this.SetActionFailed(idx);
            // Added only when the whole budget was spent, which with multiples of 1000 means
            // exactly 0.
            if (timeOut == 0)
            {
              this.AddItem(General.Format("{0} service failed to stop (timeout)", service));
            }
          }
        }
        else
        {
          result = false;
          this.SetActionFailed(idx);
        }
      }

      return result;
    }

    /// <summary>
    /// Timer tick
    /// </summary>
    /// <param name="sender">Object that send the event</param>
    /// <param name="err">EventArgs object that holds event information</param>
    private void TimerUpdateStatus_Tick(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // Skipped while a previous tick is still running, which DoEvents inside it can cause.
      if (!this.updateStatus)
      {
        int idx = int.MinValue;
        string mismatch = string.Empty;

        this.updateStatus = true;
        // The Change network button stays disabled unless one of the three checks below finds a
        // mismatch.
        this.ButtonChangeNetwork.Enabled = false;

        // Check for IP change
        if (!PrjData.Dapcfg.DC.IPAddress.Equals(FrmMain.MyIPAddress, StringComparison.InvariantCultureIgnoreCase))
        {
          this.ButtonChangeNetwork.Enabled = true;
          // The text colour doubles as state: the warning row and tooltip are added only on the
          // change from match to mismatch, so a lasting mismatch is listed once, and a return to a
          // match restores the colour and tooltip.
          if (this.TextBoxIpAddress.ForeColor == InputOk)
          {
            this.TextBoxIpAddress.ForeColor = InputNotOk;
            mismatch = "IP address of this PC (" + FrmMain.MyIPAddress + FrmMain.GetString("doesNotMatch") + " IP address for the DAP Controller (" + PrjData.Dapcfg.DC.IPAddress + ")";
            this.ToolTipStatus.SetToolTip(this.TextBoxIpAddress, mismatch);
            this.AddItem("WARNING: {0}", mismatch);
          }
        }
        else if (this.TextBoxIpAddress.ForeColor == InputNotOk)
        {
          this.TextBoxIpAddress.ForeColor = InputOk;
          this.ToolTipStatus.SetToolTip(this.TextBoxIpAddress, FrmMain.GetString("currentIP"));
        }

        // Check for subnet change
        if (PrjData.Settings.LocalDhcpServer && 
            PrjData.Dhcp.SubnetMask.Length > 0 &&
            !PrjData.Dhcp.SubnetMask.Equals(FrmMain.MySubnetMask, StringComparison.InvariantCultureIgnoreCase))
        {
          // Mask and gateway are compared only with a local DHCP server and a non-empty project
          // value.
          this.ButtonChangeNetwork.Enabled = true;
          if (this.TextBoxSubnetMask.ForeColor == InputOk)
          {
            this.TextBoxSubnetMask.ForeColor = InputNotOk;
            mismatch = "Subnet mask of this PC (" + FrmMain.MySubnetMask + FrmMain.GetString("doesNotMatch") + " subnet mask for this system (" + PrjData.Dhcp.SubnetMask + ")";
            this.ToolTipStatus.SetToolTip(this.TextBoxSubnetMask, mismatch);
            this.AddItem("WARNING: {0}", mismatch);
          }
        }
        else if (this.TextBoxSubnetMask.ForeColor == InputNotOk)
        {
          this.TextBoxSubnetMask.ForeColor = InputOk;
          this.ToolTipStatus.SetToolTip(this.TextBoxSubnetMask, FrmMain.GetString("currentSubnetmask"));
        }

        // Check for default gateway change
        if (PrjData.Settings.LocalDhcpServer &&
            PrjData.Dhcp.DefaultGateway.Length > 0 &&
            !PrjData.Dhcp.DefaultGateway.Equals(FrmMain.MyDefaultGateway, StringComparison.InvariantCultureIgnoreCase))
        {
          this.ButtonChangeNetwork.Enabled = true;
          if (this.TextBoxDefGateway.ForeColor == InputOk)
          {
            this.TextBoxDefGateway.ForeColor = InputNotOk;
            mismatch = "Default gateway of this PC (" + FrmMain.MyDefaultGateway + FrmMain.GetString("doesNotMatch") + " default gateway for this system (" + PrjData.Dhcp.DefaultGateway + ")";
            this.ToolTipStatus.SetToolTip(this.TextBoxDefGateway, mismatch);
            this.AddItem("WARNING: {0}", mismatch);
          }
        }
        else if (this.TextBoxDefGateway.ForeColor == InputNotOk)
        {
          this.TextBoxDefGateway.ForeColor = InputOk;
          this.ToolTipStatus.SetToolTip(this.TextBoxDefGateway, FrmMain.GetString("currentDefaultGateway"));
        }

        // Update status of services and programs
        this.GetServiceAndProgramStatus();

        // Start monitoring if the folders and files are available
        if (Directory.Exists(FrmMain.DataDir))
        {
          // Start monitoring the rpnadm.txt file if is not set and its necessary.
          if (!PrjData.IsPCLessMode() && this.rpnAdmWatch == null)
          {
            // The rpnadm.txt watcher is created on the first tick after the data folder exists,
            // outside PC-less mode, and stays until KillFileWatchersAndTimer or form closing.
            idx = this.AddItem("Start rpnadm file monitoring");
            this.ListViewActions.Items[idx].SubItems.Add("Rm");

            // Start monitoring the rpnadm.txt file
            this.rpnAdmWatch = new FileSystemWatcher(FrmMain.DataDir);
            // Only rpnadm.txt in the data folder raises events.
            this.rpnAdmWatch.Filter = "rpnadm.txt";
            // The handlers set controls of this form, so the events are raised on its thread.
            this.rpnAdmWatch.SynchronizingObject = this;
            this.rpnAdmWatch.Changed += this.OnRpnAdmCreatedChangedOrDeleted;
            this.rpnAdmWatch.Created += this.OnRpnAdmCreatedChangedOrDeleted;
            this.rpnAdmWatch.Deleted += this.OnRpnAdmCreatedChangedOrDeleted;
            this.rpnAdmWatch.Renamed += this.OnRpnAdmWatchRenamed;
            this.rpnAdmWatch.EnableRaisingEvents = true;
          }

          // Start monitoring the DHCP log if the DHCP server is running for this system, and its set.
          if (PrjData.Settings.MonitorDhcp && this.dhcpMonitor == null)
          {
            // The DHCP trace tail starts once MonitorDhcp is set, whether or not the server runs
            // yet.
            idx = this.AddItem("Start DHCP monitoring");
            this.ListViewActions.Items[idx].SubItems.Add("Dm");

            // Start showing lastlog output
            this.dhcpMonitor = new Tail(Path.Combine(FrmMain.DataDir, "dhcptrc.txt"));
            this.dhcpMonitor.MoreData += this.DhcpMonitor_MoreData;
            this.dhcpMonitor.Start();
          }

          // Start monitoring the system logging for TFTP messages if the TFTP server is running for this system, and its set.
          if (PrjData.Settings.MonitorTftp && this.applicationEvents == null)
          {
            // Watches the local machine's Application log, with the TFTP executable's bare file
            // name as the source.
            idx = this.AddItem("Start TFTP monitoring");
            this.ListViewActions.Items[idx].SubItems.Add("Tm");

            // Start watching the system logging
            this.applicationEvents = new EventLog("Application", ".", Path.GetFileNameWithoutExtension(FrmMain.DefData.Files.TftpExe));
            this.applicationEvents.EntryWritten += this.ApplicationEvents_EntryWritten;
            this.applicationEvents.EnableRaisingEvents = true;
          }
        }

        // Refreshes the left menu buttons, then clears the busy flag for the next tick.
        this.EnableOrDisableSomeLeftMenuButtons(false, false);
        this.updateStatus = false;
      }
      else
      {
        Diag.Trace(Diag.TraceLevels.Normal, "Previous update status still running");
      }
    }

    /// <summary>
    /// Clear output window menu item clicked
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="err">Empty event arguments</param>
    private void ToolStripMenuItemClearOutputWindow_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // Indexes handed out earlier by AddItem no longer refer to these rows after clearing.
      this.ListViewActions.Items.Clear();
    }

    /// <summary>
    /// Copy output window text to clipboard menu item clicked
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="err">Empty event arguments</param>
    private void ToolStripMenuItemCopyToClipBoard_Click(object sender, EventArgs err)
    {
      // Copies the first column only; the status column is left out.
      StringBuilder clipboardText = new StringBuilder();
      Diag.TraceProgramFlow();
      for (int i = 0; i < this.ListViewActions.Items.Count; i++)
      {
        clipboardText.AppendLine(this.ListViewActions.Items[i].Text);
      }

      // Clipboard.SetText throws on an empty string, hence the length test.
      if (clipboardText.Length > 0)
      {
        Clipboard.SetText(clipboardText.ToString());
      }
    }

    /// <summary>
    /// Register ASP.NET with IIS service menu item clicked
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="err">Empty event arguments</param>
    private void ToolStripMenuItemRegisterASPNET_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // Registration runs only while the manager URL is not open in the browser.
      if (!this.ProgramRunning(AppIDs.Mngr))
      {
        this.RegisterAspNetWithIIS();
      }
      else
      {
        MsgBox.Show(General.Format("Please stop the {0} first!", FrmMain.Dccfg.ProductName), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Reset IIS menu item clicked
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="err">Empty event arguments</param>
    private void ToolStripMenuItemResetIIS_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // The IIS reset likewise runs only while the manager URL is not open.
      if (!this.ProgramRunning(AppIDs.Mngr))
      {
        this.RestartIISService();
      }
      else
      {
        MsgBox.Show(General.Format("Please stop the {0} first!", FrmMain.Dccfg.ProductName), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Start IIS service
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="err">Empty event arguments</param>
    private void ToolStripMenuItemStartIISService_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      // Repaints before StartServiceNow blocks the UI thread during its wait.
      this.Refresh();

      if (this.StartServiceNow("IISADMIN", FrmStatus.StartServiceLongTimeOut))
      {
        MsgBox.Show(this, "IIS server started.", General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        MsgBox.Show(this, "IIS server failed to start!", General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Stop IIS service
    /// </summary>
    /// <param name="sender">Caller</param>
    /// <param name="err">Empty event arguments</param>
    private void ToolStripMenuItemStopIISService_Click(object sender, EventArgs err)
    {
      Diag.TraceProgramFlow();
      this.Refresh();

      // Uses the long timeout, as the start does.
      if (this.StopServiceIfRunning("IISADMIN", FrmStatus.StartServiceLongTimeOut))
      {
        MsgBox.Show(this, "IIS server stopped.", General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      else
      {
        MsgBox.Show(this, "IIS server failed to stop!", General.AppError, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }

    /// <summary>
    /// Action result of activation
    /// </summary>
    public enum ActivationResult
    {
      /// <summary>Action was success</summary>
      Success,
      /// <summary>Action was success, but with warnings</summary>
      Warning,
      /// <summary>Action has failed</summary>
      Failed, 
    }

    /// <summary>
    /// Delegate for the add text method
    /// </summary>
    /// <param name="text">Text to add</param>
    /// <param name="source">Source of message</param>
    private delegate void AddTextCallback(string text, string source);
  }
}
