/*
 * Shows a fixed, built-in history of program changes in a dialog. When the form loads, it applies
 * the shared form customization and fills a collection of ReleaseNote objects in code, from the
 * newest version down. It then hands that collection, with the running product version, to
 * ReleaseNote.MakeReleaseNotes, which returns a single block of text. That text is split on '\n',
 * and each piece becomes one row of an owner-drawn list box whose DrawItem handler picks colour
 * and weight per row. FrmMain.LabMode decides whether the older group of notes is added and sets
 * the flag passed to MakeReleaseNotes; the OK button closes and disposes the dialog.
 */
namespace DapConfigurator;

using IPDect.CommonLibrary;

using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Drawing;
using System;
using System.Windows.Forms;

/// <summary>
/// Derives from MyForm, whose CustomizeForm is applied in Load. All note data lives in the
/// releaseNotes field, so it exists only for the lifetime of one form instance and is rebuilt for
/// each new instance.
/// </summary>
public class FrmReleaseNotes : MyForm
{
  /// <summary>
  /// Container for designer components, released in Dispose(bool); the null check there lets
  /// disposal proceed when no container was created.
  /// </summary>
  private IContainer components;
  /// <summary>
  /// Also set as the form's AcceptButton in InitializeComponent, so pressing Enter runs
  /// ButtonOk_Click just like a click does.
  /// </summary>
  private Button ButtonOk;
  /// <summary>
  /// Uses DrawMode.OwnerDrawFixed, so a row shows nothing unless ListBoxReleaseNotes_DrawItem
  /// paints it. It has a monospaced font and a horizontal scrollbar for long lines, and it is
  /// anchored on all four sides so it grows with the form.
  /// </summary>
  private ListBox ListBoxReleaseNotes;
        /// <summary>
        /// Starts empty and is filled during Load by InitReleaseNotes. Its order, newest version
        /// first with any lab-only notes at the end, is exactly the order handed to
        /// MakeReleaseNotes. Running InitReleaseNotes twice on one instance would add every note a
        /// second time, because nothing here clears the collection.
        /// </summary>
        private Collection<ReleaseNote> releaseNotes = [];

  /// <summary>
  /// Only builds the controls. The notes are created in the Load event, so a form that is
  /// constructed but never shown does no note work and never reads FrmMain.
  /// </summary>
  public FrmReleaseNotes()
  {
    InitializeComponent();
  }

  /// <summary>
  /// Runs for a click on OK and, through AcceptButton, for the Enter key.
  /// </summary>
  private void ButtonOk_Click(object sender, EventArgs e)
  {
    // Each event handler in this form begins with a Diag.TraceProgramFlow call that records entry
    // into it.
    Diag.TraceProgramFlow();
    Close();
    // Dispose after Close releases the form and its child controls at once. After this the
    // instance must not be shown again, so each display of the release notes needs a new
    // FrmReleaseNotes.
    Dispose();
  }

  /// <summary>
  /// The order of steps matters. Customization comes first, the collection must be filled before
  /// MakeReleaseNotes reads it, and the list box is filled last, so DrawItem only ever sees the
  /// finished rows.
  /// </summary>
  private void FrmReleaseNotes_Load(object sender, EventArgs e)
  {
    Diag.TraceProgramFlow();

    // CustomizeForm comes from MyForm and receives this form's Controls collection, which holds
    // the list box and the OK button added in InitializeComponent.
    CustomizeForm(Controls);

    // Must run before the next line, because releaseNotes is empty until it returns, and
    // MakeReleaseNotes would otherwise receive an empty collection.
    InitReleaseNotes();

    // The third argument is the inverse of FrmMain.LabMode, the same flag that decided whether the
    // older notes were added. It is false when they were added and true when they were not.
    // Application.ProductVersion is the version string of the running program, passed along with
    // the notes.
    string releaseNote = ReleaseNote.MakeReleaseNotes(releaseNotes, Application.ProductVersion, !FrmMain.LabMode);

    // Every '\n'-separated piece becomes one list row, and the first piece becomes row 0, which
    // DrawItem gives the heading style. Split always returns at least one element, so an empty
    // result still yields one empty row, and text that ends in '\n' adds a trailing empty row.
    ListBoxReleaseNotes.Items.AddRange(releaseNote.Split('\n'));
  }

  /// <summary>
  /// Builds the notes entirely in code. For each version, a fresh ReleaseNote gets its change lines
  /// through Changes, then a Date and a Version string, and is then added to releaseNotes. Notes
  /// are added from the newest version down. The second group is added only in lab mode and after
  /// all the others, so when present it always sits at the end of the collection.
  /// </summary>
  private void InitReleaseNotes()
  {
    Diag.TraceProgramFlow();

    // The same local variable is reused for every note. Assigning a new instance before each block
    // keeps one note's Changes from also receiving the next note's lines.
    ReleaseNote releaseNote = new();
    // Each change is a two-letter prefix, a colon and the text. In every note here, each change
    // except the last ends with '|', and this note has a single change, so it has none. Keep that
    // pattern when adding lines, because MakeReleaseNotes receives all of a note's changes as one
    // run of text in Changes.
    releaseNote.Changes.Append("BE:Multiple open window fix");
    releaseNote.Date = new DateTime(2010, 3, 9);
    // Version is a plain string. The order in which notes appear comes only from the order of the
    // Add calls below, because nothing in this method sorts them.
    releaseNote.Version = "5.0.1.7";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BE:Delete button disappered in System Configuration|");
    releaseNote.Changes.Append("BI:Fatal error when leaving System Configuration window without applying new subnet(s)|");
    // AppendFormat puts General.AppTitle where {0} stands, so the shown text follows the program's
    // title as it is when InitReleaseNotes runs. This line is the last change of its note, so it
    // has no trailing '|'.
    releaseNote.Changes.AppendFormat("BI:{0} disappears after System Configuration button is clicked twice", General.AppTitle);
    releaseNote.Date = new DateTime(2010, 3, 4);
    releaseNote.Version = "5.0.1.6";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("AI:CALTETIX System Status and IP-DECT Status event log added to events.txt|");
    releaseNote.Changes.Append("BE:Username and password not saved or read if realm is not filled in");
    releaseNote.Date = new DateTime(2010, 2, 18);
    releaseNote.Version = "5.0.1.5";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    // The \" escapes put literal double quotes around the config item name in the displayed row.
    releaseNote.Changes.Append("AE:New SIP config item \"unattended_transfer_method\" added");
    releaseNote.Date = new DateTime(2010, 1, 20);
    releaseNote.Version = "5.0.1.4";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("AE:New SIP config items added|");
    releaseNote.Changes.Append("BE:ITE-28003: Wrong order of Gatekeepers in IP-DECT Configurator|");
    // A formatted change in the middle of a note, so the '|' goes inside the format string after
    // the placeholder text.
    releaseNote.Changes.AppendFormat("BI:Two {0} windows if New button is clicked in Home window|", General.AppTitle);
    releaseNote.Changes.Append("BI:ArgumentOutOfRangeException in SIP config items listbox when selected index is -1");
    releaseNote.Date = new DateTime(2010, 1, 19);
    releaseNote.Version = "5.0.1.3";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BE:Saving web.config fails if file is imported|");
    releaseNote.Changes.Append("BI:Status bar not updated after save system|");
    releaseNote.Changes.Append("CI:Changing system name improved|");
    releaseNote.Changes.Append("CI:Added *.dwl filter when browsing for firmware package file");
    releaseNote.Date = new DateTime(2009, 12, 11);
    releaseNote.Version = "5.0.1.2";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.AppendFormat("BI:{0} terminates after opening system|", General.AppTitle);
    releaseNote.Changes.Append("BE:FWU IP address in web.config file not always correct");
    releaseNote.Date = new DateTime(2009, 12, 4);
    releaseNote.Version = "5.0.1.1";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BI:DapConfSettings.xml not saved anymore|");
    releaseNote.Changes.Append("CE:GUI text and tooltip updates|");
    releaseNote.Changes.Append("CE:DLL's updated");
    releaseNote.Date = new DateTime(2009, 12, 3);
    releaseNote.Version = "5.0.1.0";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    // The escaped quotes and the colon inside the message are plain text. Only the first colon,
    // after the prefix, follows the prefix pattern.
    releaseNote.Changes.Append("BE:Erroneous popup message \"Cannot save system because:\"|");
    releaseNote.Changes.Append("CI:PC-Less mode in renamed into DAP Lite mode");
    releaseNote.Date = new DateTime(2009, 11, 20);
    releaseNote.Version = "5.0.0.9";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BI:Handle access denied exception when moving DataDir folder|");
    releaseNote.Changes.Append("CE:DAP port range updated");
    releaseNote.Date = new DateTime(2009, 11, 19);
    releaseNote.Version = "5.0.0.8";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BI:SIP on IPC500/IPC must not be shown under the SIP servers|");
    releaseNote.Changes.Append("BI:Null reference exception after download invalid configuration|");
    releaseNote.Changes.Append("BI:Exception when DataDir folder is deleted or moved|");
    releaseNote.Changes.Append("CE:Handle mixed branding installations");
    releaseNote.Date = new DateTime(2009, 11, 9);
    releaseNote.Version = "5.0.0.7";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BE:Invalid cast exception after save system|");
    releaseNote.Changes.Append("CI:iTMP is only allowed as licensed system");
    releaseNote.Date = new DateTime(2009, 10, 30);
    releaseNote.Version = "5.0.0.6";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("AE:DAP Lite implementation part II|");
    releaseNote.Changes.Append("BI:Import doesn't read the rpnadm.txt and sm.xml file (it just copies them)");
    releaseNote.Date = new DateTime(2009, 10, 20);
    releaseNote.Version = "5.0.0.5";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("AI:OEM code Ixdalin added|");
    releaseNote.Changes.Append("AE:DAP Lite implementation|");
    releaseNote.Changes.Append("CI:Max. number of branch offices increased to 750");
    releaseNote.Date = new DateTime(2009, 10, 14);
    releaseNote.Version = "5.0.0.4";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BE:PARI mismatch warning in case of multisite subscription|");
    releaseNote.Changes.Append("BI:Old settings used when leaving the General Settings form|");
    releaseNote.Changes.Append("BI:Always changes detected in ds.txt due to license/unlicensed PBX type|");
    releaseNote.Changes.Append("BI:Error when displaying message DC port range updated|");
    releaseNote.Changes.Append("CI:Display of Handset name controls fields configurable|");
    releaseNote.Changes.Append("CI:Only ask for reboot DAPs when DDS service is running");
    releaseNote.Date = new DateTime(2009, 9, 15);
    releaseNote.Version = "5.0.0.3";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("BI:Save web.config always if versions are different");
    releaseNote.Date = new DateTime(2009, 9, 3);
    releaseNote.Version = "5.0.0.2";
    releaseNotes.Add(releaseNote);

    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("AI:Write CDS alarms to event log|");
    releaseNote.Changes.Append("CI:Distinquis between Minotra R5 and Minotra R6|");
    releaseNote.Changes.Append("CI:Only change SIP setting when selecting other SIP server|");
    releaseNote.Changes.Append("CE:Release 5 beta");
    releaseNote.Date = new DateTime(2009, 8, 31);
    releaseNote.Version = "5.0.0.1";
    releaseNotes.Add(releaseNote);

    // The last note that is added in every mode. With LabMode off, the collection ends here, and
    // MakeReleaseNotes gets these notes only.
    releaseNote = new ReleaseNote();
    releaseNote.Changes.Append("CE:Release 5 alpha");
    releaseNote.Date = new DateTime(2009, 8, 25);
    releaseNote.Version = "5.0.0.0";
    releaseNotes.Add(releaseNote);

    // The older notes below are added only in lab mode. Because they are appended after all the
    // others, they also come after them in the order passed to MakeReleaseNotes, which keeps the
    // newest-first order of the whole collection.
    if (FrmMain.LabMode)
    {
      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:OEM code Lormevan added|");
      releaseNote.Changes.Append("AI:Set bit SendHInfo in SystemType3 for OEM code Lormevan|");
      releaseNote.Changes.Append("BE:Test email to multiple recipients not working|");
      releaseNote.Changes.Append("BE:PBX type set to old value after return to General Settings window|");
      releaseNote.Changes.Append("BI:New DAP firmware package possibly overwrites already existing firmware package|");
      releaseNote.Changes.Append("CE:Highest RPN number allowed in a branch office is 0x2FF|");
      releaseNote.Changes.Append("CI:Update Internet Explorer handling for IE7 and higher");
      releaseNote.Date = new DateTime(2009, 8, 7);
      releaseNote.Version = "4.20.1.14";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Country code not saved when set to default and default country code is not NL|");
      releaseNote.Changes.Append("CI:PBX type always displayed in Gatekeepers overview");
      releaseNote.Date = new DateTime(2009, 6, 30);
      releaseNote.Version = "4.20.1.13";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Cannot modify system after upgrade|");
      // Another formatted change that closes its note, so the format string carries no trailing
      // '|'.
      releaseNote.Changes.AppendFormat("BE:Cannot start {0} on W2003 Server 64-Bit", General.AppTitle);
      releaseNote.Date = new DateTime(2009, 6, 3);
      releaseNote.Version = "4.20.1.12";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:File not found error when settings file is not present in user scope");
      releaseNote.Date = new DateTime(2009, 5, 8);
      releaseNote.Version = "4.20.1.11";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      // The doubled backslash is a C# escape, so the row shows a single backslash in the folder
      // path.
      releaseNote.Changes.Append("BI:Always save the dpcpsrv.ini in the Program Files\\Dhcp folder|");
      releaseNote.Changes.Append("BI:After an import all files must be saved|");
      releaseNote.Changes.Append("CE:User settings file moved from user to machine scope");
      releaseNote.Date = new DateTime(2009, 5, 6);
      releaseNote.Version = "4.20.1.10";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:CDS error after saving system|");
      releaseNote.Changes.Append("CI:Only save the files that are modified");
      releaseNote.Date = new DateTime(2009, 4, 21);
      releaseNote.Version = "4.20.1.9";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Erroneous Registry key modified message|");
      releaseNote.Changes.AppendFormat("BE:Sometimes two {0} windows open|", General.AppTitle);
      releaseNote.Changes.Append("BI:Import of multiple file instances not correct if character case is different");
      releaseNote.Date = new DateTime(2009, 4, 14);
      releaseNote.Version = "4.20.1.8";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:Ping IP address with right click in textbox|");
      releaseNote.Changes.Append("AE:SIP Settings: return to primary gatekeeper timer|");
      releaseNote.Changes.Append("BI:Possibly the Main window can become invisible after switching system mode|");
      releaseNote.Changes.Append("BI:DiagMonitor exe not found in mixed brand installation|");
      releaseNote.Changes.Append("BI:File dhcpsrv.ini skipped after creating copy of a system|");
      releaseNote.Changes.Append("BE:Zip file made with Export cannot be opened|");
      releaseNote.Changes.Append("BE:Exception occurs if sending test email is not successful");
      releaseNote.Date = new DateTime(2009, 3, 10);
      releaseNote.Version = "4.20.1.7";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:About form: Create archive button|");
      releaseNote.Changes.Append("BE:Import does not work due to wrong dll|");
      releaseNote.Changes.Append("BE:Erroneous error message after changing from multiple to single system mode|");
      releaseNote.Changes.Append("BE:After new installation (multiple system) only the Home and Exit button are enabled|");
      releaseNote.Changes.Append("BI:Flexible frequency bit not written to ds.txt file|");
      releaseNote.Changes.Append("BI:Exception occurs when MAC address is not present anymore");
      releaseNote.Date = new DateTime(2009, 2, 23);
      releaseNote.Version = "4.20.1.6";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      // The angle brackets are ordinary characters in the string, and the list box draws them as
      // plain text.
      releaseNote.Changes.Append("BI:Email addresses like Someone <someone@mail.example> not validated correctly|");
      releaseNote.Changes.Append("BI:Import fails when zip file contains path info|");
      releaseNote.Changes.Append("BI:Manual added MAC/IP address relations are not saved|");
      releaseNote.Changes.Append("BE:System Status button not enabled after saving a new system|");
      releaseNote.Changes.Append("CI:Disable import and new button when system is active|");
      releaseNote.Changes.Append("CI:Allow \": . -\" as seperator in MAC address|");
      releaseNote.Changes.Append("CI:Save file dialog for Export system");
      releaseNote.Date = new DateTime(2009, 2, 9);
      releaseNote.Version = "4.20.1.5";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:TFTP server selection disabled in Single system mode|");
      releaseNote.Changes.Append("BI:Windows TFTP server cannot be started|");
      releaseNote.Changes.Append("BE:Apply button not working in some situations|");
      releaseNote.Changes.Append("BE:System Status button sometimes disabled|");
      releaseNote.Changes.Append("BE:Reboot DAP dialog sometimes not visible|");
      releaseNote.Changes.Append("CI:Password can be reset to its default value");
      releaseNote.Date = new DateTime(2009, 1, 16);
      releaseNote.Version = "4.20.1.4";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Buttons possibly disabled after save");
      releaseNote.Date = new DateTime(2009, 1, 9);
      releaseNote.Version = "4.20.1.3";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AE:SIP Settings: payload size of 10ms|");
      releaseNote.Changes.Append("AE:SIP Settings: DTMF payload size|");
      releaseNote.Changes.Append("AI:Check if 3CTftpSvc.ini must be updated in windows folder|");
      releaseNote.Changes.Append("BI:Europe frequency not written to ds.txt file|");
      releaseNote.Changes.Append("BI:Warning message default GK port not correct i.c.o. TLS protocol|");
      releaseNote.Changes.Append("BE:New button sometimes not enabled|");
      releaseNote.Changes.Append("BE:Fatal error on import system (assembly could not be loaded)|");
      releaseNote.Changes.Append("CI:Handling of unknown data updated|");
      releaseNote.Changes.Append("CI:New icon for systems with multiband definition|");
      releaseNote.Changes.Append("CE:SIP Settings: updated tooltips config items|");
      // The formatted title is placed mid-sentence here. This is the last change of its note, so
      // it has no '|'.
      releaseNote.Changes.AppendFormat("CI:For CALTETIX the {0} can be protected with a password", General.AppTitle);
      releaseNote.Date = new DateTime(2009, 1, 8);
      releaseNote.Version = "4.20.1.2";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Error in IP address validation; double dot ignored e.g. 10..1.4.18|");
      releaseNote.Changes.Append("BE:Reboot fails due to incorrect input string|");
      releaseNote.Changes.Append("BI:Remove registrar IP address i.c.o. multiple gatekeepers|");
      releaseNote.Changes.Append("BI:Registrar IP address not updated when set to proxy IP address|");
      releaseNote.Changes.Append("BI:Sometimes wrong mode (normal/advanced) displayed in Status Bar|");
      releaseNote.Changes.Append("CI:Nbr. of gatekeepers increased to 40|");
      releaseNote.Changes.Append("CI:Set multiline mode for SV7000 if not yet present|");
      releaseNote.Changes.Append("CE:Absence threshold changed into more meaningful values|");
      releaseNote.Changes.Append("CE:Prohibit to modify a system when another system is active");
      releaseNote.Date = new DateTime(2008, 12, 4);
      releaseNote.Version = "4.20.1.1";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:DECT Settings: PCAP file size|");
      releaseNote.Changes.Append("AI:DECT Settings: UTF8 mode|");
      releaseNote.Changes.Append("AI:Check length of SIP config item DNR prefix|");
      releaseNote.Changes.Append("AE:PBX Settings: H.245 option|");
      releaseNote.Changes.Append("AE:Country code for Norway|");
      releaseNote.Changes.Append("AE:Multiband|");
      releaseNote.Changes.Append("BI:Exception after multiple imports|");
      releaseNote.Changes.Append("BI:No config items present for new SIP system|");
      releaseNote.Changes.Append("CI:Only the effected applications needs to be deactivated on save system|");
      releaseNote.Changes.Append("CI:Max. number of DAPs changed into 0x3ff");
      releaseNote.Date = new DateTime(2008, 11, 21);
      releaseNote.Version = "4.20.1.0";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Test email still not working, mail message object disposed to early|");
      releaseNote.Changes.Append("BE:Date and time to handset must be on per default");
      releaseNote.Date = new DateTime(2008, 10, 16);
      releaseNote.Version = "4.20.0.14";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Creating a new system with an already existing name overwrites old system|");
      releaseNote.Changes.Append("BE:Fatal error when deleting a subnet|");
      releaseNote.Changes.Append("BE:Cannot change an existing subnet IP address|");
      releaseNote.Changes.Append("BI:Erroneous file not found warning for sm.xml file|");
      releaseNote.Changes.Append("BI:Changing GK IP address also enables the multi gate keeper fields|");
      releaseNote.Changes.Append("BI:Use the correct SIP Server names|");
      releaseNote.Changes.Append("BI:Date and time to handset must be inverted|");
      releaseNote.Changes.Append("BI:Disable the DHCP/TFTP activate checkbox when no local DHCP and/or TFTP server|");
      releaseNote.Changes.Append("CE:Default gateway and subnetmask can be changed when auto IP change is checked|");
      releaseNote.Changes.Append("CI:Give warning when multiple files present during import and no selection made");
      releaseNote.Date = new DateTime(2008, 9, 29);
      releaseNote.Version = "4.20.0.13";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:FormatException when archive max size textbox is cleared with backspace|");
      releaseNote.Changes.Append("BI:Use default credentials for sending test email|");
      releaseNote.Changes.Append("BI:Conference IP address cannot be left empty in case of SIP system|");
      releaseNote.Changes.Append("CE:Do not ask to update the dhcpsrv.ini file|");
      releaseNote.Changes.Append("CI:Disable absence controls for IPC100, IPC500 and SV8100");
      releaseNote.Date = new DateTime(2008, 9, 8);
      releaseNote.Version = "4.20.0.12";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:G729 controls still visible for specific OEM");
      releaseNote.Date = new DateTime(2008, 9, 2);
      releaseNote.Version = "4.20.0.11";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Format exception when reading bo_adm.txt");
      releaseNote.Date = new DateTime(2008, 9, 2);
      releaseNote.Version = "4.20.0.10";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Import does not detect multiple instances of files|");
      releaseNote.Changes.Append("BI:Changes detected in SIP settings, shows no changes|");
      releaseNote.Changes.Append("BE:Retrieve network card(s) sometimes gives an exception|");
      releaseNote.Changes.Append("BI:Absence threshold not saved|");
      releaseNote.Changes.AppendFormat("CE:Only one instance of the {0} allowed|", General.AppTitle);
      releaseNote.Changes.Append("CE:Zero is also allowed for the Alarm reaction time");
      releaseNote.Date = new DateTime(2008, 9, 1);
      releaseNote.Version = "4.20.0.9";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BE:Fatal error due to corrupted bo_adm file|");
      releaseNote.Changes.Append("BI:Fatal error due to corrupted DapConfSettings.xml file|");
      releaseNote.Changes.Append("BI:Activate -> Modify -> Activate, DHCP/TFTP monitoring not active|");
      releaseNote.Changes.Append("BI:Stop status updates when other form is activated|");
      releaseNote.Changes.Append("CI:Output of iisreset shown in Status form|");
      releaseNote.Changes.Append("CE:Default maximum archive size is set to 2Mb|");
      releaseNote.Changes.Append("CE:Status form is shown on start up when a system is active");
      releaseNote.Date = new DateTime(2008, 8, 25);
      releaseNote.Version = "4.20.0.8";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:After de-install/install single system, system is not found|");
      releaseNote.Changes.Append("BI:Process not always terminated|");
      releaseNote.Changes.Append("BE:G729 label still visible for specific OEM|");
      releaseNote.Changes.Append("BI:Max tone duration field is diplayed when value = 0|");
      releaseNote.Changes.Append("BI:DHCP CompareTo not correct|");
      releaseNote.Changes.Append("BE:SIP config item contains - iso. =|");
      releaseNote.Changes.Append("BE:Fatal error due to invalid SIP config item|");
      releaseNote.Changes.Append("CI:All RPN numbers must be entered in hex|");
      releaseNote.Changes.Append("CE:Form close button is disabled");
      releaseNote.Date = new DateTime(2008, 8, 20);
      releaseNote.Version = "4.20.0.7";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:System configuration button not enabled|");
      releaseNote.Changes.Append("BI:SystemType2 in param list is reset after save system|");
      releaseNote.Changes.Append("CI:Default SIP settings not set when creating a new system|");
      releaseNote.Changes.Append("CE:DapConfigurator converted to C# 2.0");
      releaseNote.Date = new DateTime(2008, 8, 13);
      releaseNote.Version = "4.20.0.6";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:MWI mode|");
      releaseNote.Changes.Append("BI:Application error applying realm data without pari filled in|");
      releaseNote.Changes.Append("BI:Imported data is not shown on General Settings form|");
      releaseNote.Changes.Append("BI:Archive end date always changed|");
      releaseNote.Changes.Append("CI:Hide SMS presence if OEM code is Minotra|");
      releaseNote.Changes.Append("CI:Nortels SIP Server selected by default for OEM code Minotra");
      releaseNote.Date = new DateTime(2008, 8, 12);
      releaseNote.Version = "4.20.0.5";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:SMS presence|");
      releaseNote.Changes.Append("BI:Cannot save system if another type DHCP Server is running|");
      releaseNote.Changes.Append("BI:DHCP/TFTP monitor not set correctly");
      releaseNote.Date = new DateTime(2008, 8, 4);
      releaseNote.Version = "4.20.0.4";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Imported files are written in the previous active system folder|");
      releaseNote.Changes.Append("BI:Application error due to locked dhcpsrv.ini|");
      releaseNote.Changes.Append("BI:DHCP/TFTP monitor options not saved on apply changes|");
      releaseNote.Changes.Append("BI:DHCP entries not shown in DHCP form|");
      releaseNote.Changes.Append("BI:Time offset problem in bo_adm.txt file|");
      releaseNote.Changes.Append("BI:FormatException when creating a new SIP system");
      releaseNote.Date = new DateTime(2008, 7, 31);
      releaseNote.Version = "4.20.0.3";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:2177 DAPconf: port problems|");
      releaseNote.Changes.Append("BI:2176 DAPconf: realm disappears|");
      releaseNote.Changes.Append("BI:2175 DAPconf: Password in SIP settings is not encrypted|");
      releaseNote.Changes.Append("BI:2174 DAPconf: problem with adding branch office");
      releaseNote.Date = new DateTime(2008, 7, 23);
      releaseNote.Version = "4.20.0.2";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Bug in ProjectData.CompareTo|");
      releaseNote.Changes.Append("CI:DDS does not start when changing from Dualband into International");
      releaseNote.Date = new DateTime(2008, 6, 25);
      releaseNote.Version = "4.20.0.1";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Exception when accessing Windows firewall on W2003 Server|");
      releaseNote.Changes.Append("BI:Allow multiple gatekeepers without dnr prefix|");
      releaseNote.Changes.Append("BI:Single system mode: Error exit program and system not activated yet|");
      releaseNote.Changes.Append("CI:Ignore PDS/TDS services");
      releaseNote.Date = new DateTime(2008, 6, 24);
      releaseNote.Version = "4.19.9";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      // Unlike the other formatted lines, this one reads FrmMain.Dccfg.ProductName instead of
      // General.AppTitle. In lab mode, FrmMain.Dccfg must therefore be set and usable by the time
      // this form loads, because this line runs during Load.
      releaseNote.Changes.AppendFormat("AI:Possible the reset IIS Server with right click in {0} textbox|", FrmMain.Dccfg.ProductName);
      releaseNote.Changes.Append("BI:Cannot stop the DECT Performance Manager|");
      releaseNote.Changes.Append("BI:Only import the used DAP firmware package|");
      releaseNote.Changes.Append("BI:Create IniFilesDir registry key if key does not exists|");
      releaseNote.Changes.Append("CI:Time out starting services on slower pc increased|");
      releaseNote.Changes.Append("CI:Diag clients not enabled by default|");
      releaseNote.Changes.Append("CI:Do not start Diag@Net Monitor on Activate All|");
      releaseNote.Changes.Append("CI:Save button also applies the current changes");
      releaseNote.Date = new DateTime(2008, 6, 13);
      releaseNote.Version = "4.19.9";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:File watcher not triggered when rpnadm.txt is created|");
      // General.AppTitle is read once per Load, like every other formatted change here, so a later
      // title change does not affect rows already in the list.
      releaseNote.Changes.AppendFormat("CI:{0} stays on top when executing Activate all command|", General.AppTitle);
      releaseNote.Changes.Append("CI:Message box with instructions added after import zip file|");
      releaseNote.Changes.Append("CI:IIS service is reset after IP address change");
      releaseNote.Date = new DateTime(2008, 5, 28);
      releaseNote.Version = "4.19.8";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:CDSData.xml not imported|");
      releaseNote.Changes.Append("BI:GPS fields not visible in DualBand mode|");
      releaseNote.Changes.Append("CI:Warning given when GK port not equals default GK port");
      releaseNote.Date = new DateTime(2008, 5, 23);
      releaseNote.Version = "4.19.7";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Several bug fixes");
      releaseNote.Date = new DateTime(2008, 5, 19);
      releaseNote.Version = "4.19.6";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Predefined SIP Server setting not saved");
      releaseNote.Date = new DateTime(2008, 5, 9);
      releaseNote.Version = "4.19.5";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Branding issue");
      releaseNote.Date = new DateTime(2008, 5, 8);
      releaseNote.Version = "4.19.4";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("BI:Imported system not saved");
      releaseNote.Date = new DateTime(2008, 4, 29);
      releaseNote.Version = "4.19.3";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("CI:Second Beta release");
      releaseNote.Date = new DateTime(2008, 4, 28);
      releaseNote.Version = "4.19.2";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("AI:g729 mode|");
      releaseNote.Changes.Append("BI:User settings not saved|");
      releaseNote.Changes.Append("BI:Starttype services not set correctly");
      releaseNote.Date = new DateTime(2008, 4, 22);
      releaseNote.Version = "4.19.1";
      releaseNotes.Add(releaseNote);

      releaseNote = new ReleaseNote();
      releaseNote.Changes.Append("CI:DapConfigurator converted to C# 2.0|");
      releaseNote.Changes.Append("CI:First Beta release");
      releaseNote.Date = new DateTime(2008, 4, 10);
      releaseNote.Version = "4.19.0";
      // The final and oldest note in lab mode, so it lands at the very end of the collection and
      // of the order handed to MakeReleaseNotes.
      releaseNotes.Add(releaseNote);

    }
  }

  /// <summary>
  /// Paints one row at a time, because the list box is owner-drawn with a fixed row height. It
  /// draws the background first and then the text, with a brush and font chosen by row. Row 0 is
  /// bold navy, any other row whose text starts with "Version" in any case is bold slate blue, and
  /// every remaining row is steel blue, bold only while selected. For example, a row "version x" at
  /// index 3 passes the case-insensitive test and is drawn bold slate blue, but at index 0 the
  /// first branch wins and it is navy.
  /// </summary>
  private void ListBoxReleaseNotes_DrawItem(object sender, DrawItemEventArgs e)
  {
    // Starts from the font the list box passes in, which is the Courier New font set on the
    // control. The branches below swap it for a bold copy of the same family and size.
    Font font = e.Font;
    Diag.TraceProgramFlow();

    // Draws the background for the row's current state, including the selection colour, before the
    // text, so the text is painted on top of it.
    e.DrawBackground();

    // Default brush. Each branch below assigns a new one, so this value is always replaced before
    // drawing.
    Brush brush = SystemBrushes.ControlText;

    // The index is tested first, so the first row always gets the navy heading style, even if its
    // text also starts with "Version".
    if (e.Index == 0)
    {
      brush = Brushes.Navy;
      font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
    }
    else if (ListBoxReleaseNotes.Items[e.Index].ToString().StartsWith("Version", StringComparison.InvariantCultureIgnoreCase))
    {
      // Reached only for rows after the first whose text starts with "Version". The comparison
      // ignores case and uses invariant culture rules, so the result does not depend on the user's
      // locale.
      brush = Brushes.SlateBlue;
      font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
    }
    else
    {
      brush = Brushes.SteelBlue;

      // State is a set of flags. Masking with Selected and comparing the result to zero tests just
      // that flag and ignores others such as Focus, so a selected row turns bold whether or not it
      // has focus.
      if ((e.State & DrawItemState.Selected) > 0)
      {
        font = new Font(font.FontFamily, font.Size, FontStyle.Bold);
      }
    }

    // Formats the item's text behind a leading space, which gives a small left margin. The text is
    // laid out inside e.Bounds, this row's rectangle, so it stays within the row being painted.
    e.Graphics.DrawString(General.Format(" {0}", ListBoxReleaseNotes.Items[e.Index]), font, brush, e.Bounds);
  }

  /// <summary> 
  /// Clean up any resources being used.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
    // The designer container is released only on an explicit Dispose, when disposing is true, and
    // only if it exists. During finalization, when disposing is false, it is left alone.
    if (disposing && components is not null)
    {
      components.Dispose();
    }

    // Always runs last, so MyForm and the underlying form release their own resources and child
    // controls on both the explicit and the finalizer path.
    base.Dispose(disposing);
  }

  #region Windows Form Designer generated code
  /// <summary>
  /// Required method for Designer support - do not modify
  /// the contents of this method with the code editor.
  /// </summary>
  private void InitializeComponent()
  {
    var resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReleaseNotes));
    ListBoxReleaseNotes = new System.Windows.Forms.ListBox();
    ButtonOk = new System.Windows.Forms.Button();
    SuspendLayout();
    //
    // ListBoxReleaseNotes
    //
    ListBoxReleaseNotes.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
    ListBoxReleaseNotes.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
    ListBoxReleaseNotes.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
    ListBoxReleaseNotes.HorizontalScrollbar = true;
    ListBoxReleaseNotes.IntegralHeight = false;
    ListBoxReleaseNotes.Location = new System.Drawing.Point(8, 8);
    ListBoxReleaseNotes.Name = "ListBoxReleaseNotes";
    ListBoxReleaseNotes.Size = new System.Drawing.Size(676, 199);
    ListBoxReleaseNotes.TabIndex = 0;
    ListBoxReleaseNotes.DrawItem += new System.Windows.Forms.DrawItemEventHandler(ListBoxReleaseNotes_DrawItem);
    //
    // ButtonOk
    //
    ButtonOk.Anchor = (System.Windows.Forms.AnchorStyles) (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
    ButtonOk.FlatStyle = System.Windows.Forms.FlatStyle.System;
    ButtonOk.Location = new System.Drawing.Point(612, 216);
    ButtonOk.Name = "ButtonOk";
    ButtonOk.Size = new System.Drawing.Size(72, 24);
    ButtonOk.TabIndex = 1;
    ButtonOk.Text = "OK";
    ButtonOk.Click += new System.EventHandler(ButtonOk_Click);
    //
    // FrmReleaseNotes
    //
    AcceptButton = ButtonOk;
    AutoScaleBaseSize = new System.Drawing.Size(5, 13);
    ClientSize = new System.Drawing.Size(692, 249);
    Controls.Add(ButtonOk);
    Controls.Add(ListBoxReleaseNotes);
    Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
    Name = "FrmReleaseNotes";
    ShowInTaskbar = false;
    StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
    Text = "Release Notes";
    Load += new System.EventHandler(FrmReleaseNotes_Load);
    ResumeLayout(false);
  }
  #endregion
}
