/*
 * Edits the SIP part of the project configuration through a working SipConfig copy kept in `sip`.
 * CurrentConfiguration rebuilds that copy from PrjData.Dapcfg.Sip, and from then on every text,
 * combo and list handler writes its control's value straight into it. ConfigurationChanged
 * compares the copy with the project data and builds a readable change log. ApplyChanges validates
 * the copy through CheckAllDataIsPresent and then writes every field back. The list of optional
 * items comes from DefData.Sip definitions, each a comma-separated record whose fields are picked
 * by the Item* constants. The flags firstTime, ignoreChanges, ignoreEvents and IgnoreActivateEvent
 * stop the form's own updates and dialogs from re-triggering reloads or handlers.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;
using System.Drawing;

using Microsoft.Win32;

using IPDect.CommonLibrary;
using IPDect.DataLibrary;
using IPDect.EncryptionLibrary;

namespace DapConfigurator
{
  /// <summary>
  /// Derives from FrmMain, which supplies PrjData, DefData, Dccfg, IgnoreActivateEvent and the
  /// shared header, status bar and menu controls used below.
  /// </summary>
  public class FrmSipSettings : FrmMain
  {
    #region Private Declarations...
    #region Constants...
    // SIP user
    private const  int  NbrOfSipUsers = 5;
    /// <summary>
    /// Row indexes into the textBoxPswd, textBoxRealm and textBoxUser arrays, so user N sits at
    /// index N-1.
    /// </summary>
    private const  int  SipUser1      = 0;
    private const  int  SipUser2      = 1;
    private const  int  SipUser3      = 2;
    private const  int  SipUser4      = 3;
    private const  int  SipUser5      = 4;

    // SIP config items
    private const  int  MaxConfigItems = 100;

    // SIP item fields
    private const  int  ItemDataType               = 0;
    /// <summary>
    /// Positions of the fields in one comma-separated DefData.Sip definition record; a custom ("C")
    /// record needs all seven fields, with the '|'-separated options last.
    /// </summary>
    private const  int  ItemExcludeIfOemIntersects = 1;
    private const  int  ItemServerOem              = 2;
    private const  int  ItemName                   = 3;
    private const  int  ItemDefaultValue           = 4;
    private const  int  ItemHelpString             = 5;
    private const  int  ItemCustomOptions          = 6;
    #endregion

    #region Variables...
    // SIP user
    private StringBuilder changes;
    /// <summary>
    /// When true, the next Activated event reloads all controls from the project data;
    /// ApplyChanges, IgnoreChanges and a no-change ConfigurationChanged set it back to true.
    /// </summary>
    private bool          firstTime         = true;
    /// <summary>
    /// While true, ConfigurationChanged reports nothing and Activated skips its refresh; Activated
    /// clears it again at its end.
    /// </summary>
    private bool          ignoreChanges     = false;
    /// <summary>
    /// Guards CheckedListBoxSipItems_SelectedIndexChanged against the events raised when code
    /// itself changes the list's selection, text or check state.
    /// </summary>
    private bool          ignoreEvents      = false;
    /// <summary>
    /// Help strings kept parallel to CheckedListBoxSipItems.Items, so tooltip N describes list row
    /// N; every Items.Add is paired with an Add here.
    /// </summary>
    private Collection<string> itemToolTip       = new Collection<string>();
    /// <summary>
    /// Comma-joined names of definitions filtered out for this OEM or server;
    /// CheckAndCopyConfigItems skips stored items whose text starts with any of these names.
    /// </summary>
    private StringBuilder notAllowed        = null;
    /// <summary>
    /// Working copy that all edits go into; null until Load and replaced by a fresh instance on
    /// each CurrentConfiguration.
    /// </summary>
    private SipConfig     sip               = null;
    /// <summary>
    /// Starts as a cast of int.MinValue and is overwritten from PrjData.Settings.SipServer by
    /// CurrentConfiguration before it is used.
    /// </summary>
    private SipConfig.SipServer sipServer   = (SipConfig.SipServer)int.MinValue;
    /// <summary>
    /// Indexed by the SipUser constants so the five rows can be handled in loops; the constructor
    /// fills all three arrays.
    /// </summary>
    private TextBox[]     textBoxPswd       = new TextBox[NbrOfSipUsers];
    private TextBox[]     textBoxRealm      = new TextBox[NbrOfSipUsers];
    private TextBox[]     textBoxUser       = new TextBox[NbrOfSipUsers];
    #endregion
    #endregion

    #region Designer generated declarations...
    private System.ComponentModel.IContainer components;

    internal System.Windows.Forms.Panel PanelMore;
    private System.Windows.Forms.Button ButtonProxyIp;
    private System.Windows.Forms.Button ButtonThisIp;
    private System.Windows.Forms.ComboBox ComboBoxTzHrs;
    private System.Windows.Forms.ComboBox ComboBoxTzMin;
    private System.Windows.Forms.Label LabelAdvanced;
    private System.Windows.Forms.Label LabelDomain;
    private System.Windows.Forms.Label LabelHr;
    private System.Windows.Forms.Label LabelItems;
    private System.Windows.Forms.Label LabelMin;
    private System.Windows.Forms.Label LabelPswd1;
    private System.Windows.Forms.Label LabelPswd2;
    private System.Windows.Forms.Label LabelPswd3;
    private System.Windows.Forms.Label LabelPswd4;
    private System.Windows.Forms.Label LabelPswd5;
    private System.Windows.Forms.Label LabelRealm1;
    private System.Windows.Forms.Label LabelRealm2;
    private System.Windows.Forms.Label LabelRealm3;
    private System.Windows.Forms.Label LabelRealm4;
    private System.Windows.Forms.Label LabelRealm5;
    private System.Windows.Forms.Label LabelRegIp;
    private System.Windows.Forms.Label LabelSipServer;
    private System.Windows.Forms.Label LabelTz;
    private System.Windows.Forms.Label LabelUser1;
    private System.Windows.Forms.Label LabelUser2;
    private System.Windows.Forms.Label LabelUser3;
    private System.Windows.Forms.Label LabelUser4;
    private System.Windows.Forms.Label LabelUser5;
    private System.Windows.Forms.CheckedListBox CheckedListBoxSipItems;
    private System.Windows.Forms.PictureBox PictureBoxAuthentication;
    private System.Windows.Forms.ToolTip ToolTipSipSettings;
    private System.Windows.Forms.TextBox TextBoxDomain;
    private System.Windows.Forms.TextBox TextBoxPswd1;
    private System.Windows.Forms.TextBox TextBoxPswd2;
    private System.Windows.Forms.TextBox TextBoxPswd3;
    private System.Windows.Forms.TextBox TextBoxPswd4;
    private System.Windows.Forms.TextBox TextBoxPswd5;
    private System.Windows.Forms.TextBox TextBoxRealm1;
    private System.Windows.Forms.TextBox TextBoxRealm2;
    private System.Windows.Forms.TextBox TextBoxRealm3;
    private System.Windows.Forms.TextBox TextBoxRealm4;
    private System.Windows.Forms.TextBox TextBoxRealm5;
    private System.Windows.Forms.TextBox TextBoxRegIp;
    private System.Windows.Forms.TextBox TextBoxUser1;
    private System.Windows.Forms.TextBox TextBoxUser2;
    private System.Windows.Forms.TextBox TextBoxUser3;
    private System.Windows.Forms.TextBox TextBoxUser4;
    private System.Windows.Forms.TextBox TextBoxUser5;
    private System.Windows.Forms.ToolTip ToolTipSipItems;
    private System.Windows.Forms.ContextMenuStrip ContextMenuStripIPAddress;
    private System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemPing;
    private System.Windows.Forms.TextBox TextBoxSipServer;
    #endregion

    #region Constructor/Destructor...
    public FrmSipSettings()
    {
      InitializeComponent();
      // Identifies this form to the shared menu logic, which also uses FormIDs.SipSettings in
      // EnableOrDisableLeftMenuButtons.
      Tag = FormIDs.SipSettings;

      // Associate the textboxes with their respective arrays...
      this.textBoxPswd[FrmSipSettings.SipUser1]  = this.TextBoxPswd1;
      this.textBoxPswd[FrmSipSettings.SipUser2]  = this.TextBoxPswd2;
      this.textBoxPswd[FrmSipSettings.SipUser3]  = this.TextBoxPswd3;
      this.textBoxPswd[FrmSipSettings.SipUser4]  = this.TextBoxPswd4;
      this.textBoxPswd[FrmSipSettings.SipUser5]  = this.TextBoxPswd5;
      this.textBoxRealm[FrmSipSettings.SipUser1] = this.TextBoxRealm1;
      this.textBoxRealm[FrmSipSettings.SipUser2] = this.TextBoxRealm2;
      this.textBoxRealm[FrmSipSettings.SipUser3] = this.TextBoxRealm3;
      this.textBoxRealm[FrmSipSettings.SipUser4] = this.TextBoxRealm4;
      this.textBoxRealm[FrmSipSettings.SipUser5] = this.TextBoxRealm5;
      this.textBoxUser[FrmSipSettings.SipUser1]  = this.TextBoxUser1;
      this.textBoxUser[FrmSipSettings.SipUser2]  = this.TextBoxUser2;
      this.textBoxUser[FrmSipSettings.SipUser3]  = this.TextBoxUser3;
      this.textBoxUser[FrmSipSettings.SipUser4]  = this.TextBoxUser4;
      this.textBoxUser[FrmSipSettings.SipUser5]  = this.TextBoxUser5;
    }
    #endregion

    #region Public methods...
    // Public methods...
    public bool ApplyChanges()
    {
      // Returns false with nothing copied when validation fails; CheckAllDataIsPresent has already
      // shown the reason and moved focus.
      bool      Success = false;

      Diag.TraceProgramFlow();

      // Only accept changes if all data has been set...
      if (CheckAllDataIsPresent())
      {
        Success = true;
        // Makes the next activation reload the controls from the data that was just written back.
        firstTime = true;

        // Copies all MaxConfigItems slots, including blank ones, so items the user unchecked are
        // also cleared in the project data.
        for (int idx = 0; idx < MaxConfigItems; idx++)
          PrjData.Dapcfg.Sip.SetConfigItem(idx, this.sip.GetConfigItem(idx));

        PrjData.Dapcfg.Sip.ConfigItemsPresent = this.sip.ConfigItemsPresent;
        PrjData.Dapcfg.Sip.Domain             = this.sip.Domain;
        PrjData.Dapcfg.Sip.LocalTimeZone      = this.sip.LocalTimeZone;
        PrjData.Dapcfg.Sip.Password1          = this.sip.Password1;
        PrjData.Dapcfg.Sip.Password2          = this.sip.Password2;
        PrjData.Dapcfg.Sip.Password3          = this.sip.Password3;
        PrjData.Dapcfg.Sip.Password4          = this.sip.Password4;
        PrjData.Dapcfg.Sip.Password5          = this.sip.Password5;
        PrjData.Dapcfg.Sip.ProxyIPAddress     = this.sip.ProxyIPAddress;
        PrjData.Dapcfg.Sip.ProxyPort          = this.sip.ProxyPort;
        PrjData.Dapcfg.Sip.Realm1             = this.sip.Realm1;
        PrjData.Dapcfg.Sip.Realm2             = this.sip.Realm2;
        PrjData.Dapcfg.Sip.Realm3             = this.sip.Realm3;
        PrjData.Dapcfg.Sip.Realm4             = this.sip.Realm4;
        PrjData.Dapcfg.Sip.Realm5             = this.sip.Realm5;
        PrjData.Dapcfg.Sip.RegistrarIPAddress = this.sip.RegistrarIPAddress;
        PrjData.Dapcfg.Sip.RegistrarPort      = this.sip.RegistrarPort;
        PrjData.Dapcfg.Sip.User1              = this.sip.User1;
        PrjData.Dapcfg.Sip.User2              = this.sip.User2;
        PrjData.Dapcfg.Sip.User3              = this.sip.User3;
        PrjData.Dapcfg.Sip.User4              = this.sip.User4;
        PrjData.Dapcfg.Sip.User5              = this.sip.User5;
        // The server choice lives in PrjData.Settings rather than in the Dapcfg SIP block, so it
        // is copied separately.
        PrjData.Settings.SipServer            = this.sipServer;
        // Any accepted SIP change marks the device for a reboot.
        RebootDap = true;
      }
      return Success;
    }
    public bool ConfigurationChanged()
    {
      // Returns true only when the working copy differs from the project data; the detail text is
      // then available through GetChanges.
      bool changed = false;

      Diag.TraceProgramFlow();

      if (this.ignoreChanges == false)
      {
        // The log is rebuilt from scratch on each call and starts with the page header, so
        // GetChanges reflects only the latest comparison.
        this.changes = new StringBuilder("ConfigurationChanged: ");
        this.changes.AppendLine(LabelHeader.Text);

        // Compensate for older data base versions which have this SIP item blank...
        if (PrjData.Dapcfg.Sip.RegistrarIPAddress.Length == 0 && this.sip.RegistrarIPAddress.Equals(this.sip.ProxyIPAddress, StringComparison.InvariantCultureIgnoreCase))
          this.sip.RegistrarIPAddress = string.Empty;

        // CompareTo decides whether anything changed at all; the field checks below only choose
        // which lines go into the log.
        if (this.sip.CompareTo(PrjData.Dapcfg.Sip) != 0)
        {
          changed = true;
          // Domain and the realm, user and password fields compare case-sensitively, while IP
          // addresses and the time zone ignore case.
          if (!this.sip.Domain.Equals(PrjData.Dapcfg.Sip.Domain, StringComparison.CurrentCulture))
            this.changes.AppendFormat("\nDomain            : N={0} O={1}", this.sip.Domain, PrjData.Dapcfg.Sip.Domain);

          if (!this.sip.LocalTimeZone.Equals(PrjData.Dapcfg.Sip.LocalTimeZone, StringComparison.InvariantCultureIgnoreCase))
            this.changes.AppendFormat("\nLocalTimeZone     : N={0} O={1}", this.sip.LocalTimeZone, PrjData.Dapcfg.Sip.LocalTimeZone);

          if (!this.sip.ProxyIPAddress.Equals(PrjData.Dapcfg.Sip.ProxyIPAddress, StringComparison.InvariantCultureIgnoreCase))
            this.changes.AppendFormat("\nProxyIpAddress    : N={0} O={1}", this.sip.ProxyIPAddress, PrjData.Dapcfg.Sip.ProxyIPAddress);

          if (!this.sip.RegistrarIPAddress.Equals(PrjData.Dapcfg.Sip.RegistrarIPAddress, StringComparison.InvariantCultureIgnoreCase))
            this.changes.AppendFormat("\nRegistrarIpAddress: N={0}  O={1}", this.sip.RegistrarIPAddress, PrjData.Dapcfg.Sip.RegistrarIPAddress);

          // If any of realm, user or password differs, all three new and old values are logged
          // together, e.g. a new password alone still prints the unchanged realm and user lines.
          if (!this.sip.Realm1.Equals(PrjData.Dapcfg.Sip.Realm1, StringComparison.CurrentCulture) ||
              !this.sip.User1.Equals(PrjData.Dapcfg.Sip.User1, StringComparison.CurrentCulture) ||
              !this.sip.Password1.Equals(PrjData.Dapcfg.Sip.Password1, StringComparison.CurrentCulture))
          {
            this.changes.Append("\nRealm1            : N=");
            this.changes.Append(this.sip.Realm1);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Realm1);
            this.changes.Append("\nUser1             : N=");
            this.changes.Append(this.sip.User1);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.User1);
            this.changes.Append("\nPassword1         : N=");
            this.changes.Append(this.sip.Password1);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Password1);
          }

          if (!this.sip.Realm2.Equals(PrjData.Dapcfg.Sip.Realm2, StringComparison.CurrentCulture) ||
              !this.sip.User2.Equals(PrjData.Dapcfg.Sip.User2, StringComparison.CurrentCulture) ||
              !this.sip.Password2.Equals(PrjData.Dapcfg.Sip.Password2, StringComparison.CurrentCulture))
          {
            this.changes.Append("\nRealm2            : N=");
            this.changes.Append(this.sip.Realm2);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Realm2);
            this.changes.Append("\nUser2             : N=");
            this.changes.Append(this.sip.User2);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.User2);
            this.changes.Append("\nPassword2         : N=");
            this.changes.Append(this.sip.Password2);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Password2);
          }

          if (!this.sip.Realm3.Equals(PrjData.Dapcfg.Sip.Realm3, StringComparison.CurrentCulture) ||
              !this.sip.User3.Equals(PrjData.Dapcfg.Sip.User3, StringComparison.CurrentCulture) ||
              !this.sip.Password3.Equals(PrjData.Dapcfg.Sip.Password3, StringComparison.CurrentCulture))
          {
            this.changes.Append("\nRealm3            : N=");
            this.changes.Append(this.sip.Realm3);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Realm3);
            this.changes.Append("\nUser3             : N=");
            this.changes.Append(this.sip.User3);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.User3);
            this.changes.Append("\nPassword3         : N=");
            this.changes.Append(this.sip.Password3);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Password3);
          }

          if (!this.sip.Realm4.Equals(PrjData.Dapcfg.Sip.Realm4, StringComparison.CurrentCulture) ||
              !this.sip.User4.Equals(PrjData.Dapcfg.Sip.User4, StringComparison.CurrentCulture) ||
              !this.sip.Password4.Equals(PrjData.Dapcfg.Sip.Password4, StringComparison.CurrentCulture))
          {
            this.changes.Append("\nRealm4            : N=");
            this.changes.Append(this.sip.Realm4);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Realm4);
            this.changes.Append("\nUser4             : N=");
            this.changes.Append(this.sip.User4);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.User4);
            this.changes.Append("\nPassword4         : N=");
            this.changes.Append(this.sip.Password4);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Password4);
          }

          if (!this.sip.Realm5.Equals(PrjData.Dapcfg.Sip.Realm5, StringComparison.CurrentCulture) ||
              !this.sip.User5.Equals(PrjData.Dapcfg.Sip.User5, StringComparison.CurrentCulture) ||
              !this.sip.Password5.Equals(PrjData.Dapcfg.Sip.Password5, StringComparison.CurrentCulture))
          {
            this.changes.Append("\nRealm5            : N=");
            this.changes.Append(this.sip.Realm5);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Realm5);
            this.changes.Append("\nUser5             : N=");
            this.changes.Append(this.sip.User5);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.User5);
            this.changes.Append("\nPassword5         : N=");
            this.changes.Append(this.sip.Password5);
            this.changes.Append(" O=");
            this.changes.Append(PrjData.Dapcfg.Sip.Password5);
          }

          // Compare config items…
          this.ConfigurationChangedConfigItems();
        }
      }
      // With no change the next activation reloads from project data; after a change the current
      // edits are kept on screen.
      firstTime = !changed;
      return changed;
    }
    public string GetChanges()
    {
      // Valid only after ConfigurationChanged has built the log.
      return this.changes.ToString();
    }
    /// <summary>
    /// Also forces a reload on the next activation that is not suppressed.
    /// </summary>
    public void IgnoreChanges(bool ignore)
    {
      this.ignoreChanges = ignore;
      firstTime = true;
    }
    public void RestoreConfiguration()
    {
      CurrentConfiguration();
    }
    /// <summary>
    /// Each control is set and then its handler is called directly, because TextChanged does not
    /// fire when the text already had that value and `sip` would otherwise keep the old one.
    /// </summary>
    public bool RestoreDefaultConfiguration()
    {
      TextBoxDomain.Text = string.Empty;
      TextBoxDomain_TextChanged(this, EventArgs.Empty);

      // Select the default time...
      for (int comboHrs = 0; comboHrs < this.ComboBoxTzHrs.Items.Count; comboHrs++)
        if (DefData.Sip.LocalTimeZone.StartsWith(this.ComboBoxTzHrs.Items[comboHrs].ToString()) == true)
        {
          MyForm.SetComboBoxListIndex(this.ComboBoxTzHrs, comboHrs);
          ComboBoxTzHrs_SelectedIndexChanged(this, EventArgs.Empty);
          break;
        }

      for (int comboMin = 0; comboMin < this.ComboBoxTzMin.Items.Count; comboMin++)
        if (DefData.Sip.LocalTimeZone.EndsWith(this.ComboBoxTzMin.Items[comboMin].ToString()) == true)
        {
          MyForm.SetComboBoxListIndex(this.ComboBoxTzMin, comboMin);
          ComboBoxTzMin_SelectedIndexChanged(this, EventArgs.Empty);
          break;
        }

      TextBoxRegIp.Text = string.Empty;
      TextBoxRegIp_TextChanged(this, EventArgs.Empty);

      for (int user = SipUser1; user <= SipUser5; user++)
      {
        this.textBoxPswd[user].Text  = string.Empty;
        this.textBoxRealm[user].Text = string.Empty;
        this.textBoxUser[user].Text  = string.Empty;
        TextBoxPswd_TextChanged(this.textBoxPswd[user], EventArgs.Empty);
        TextBoxRealm_TextChanged(this.textBoxRealm[user], EventArgs.Empty);
        TextBoxUser_TextChanged(this.textBoxUser[user], EventArgs.Empty);
      }

      // Show the 'Advanced' data entry section if required,...
      if (Dccfg.ShowButtonMore == PanelMore.Visible)
        ShowOrHideAdvancedSettings();

      // Returns the final panel visibility so the caller can set its button text.
      return PanelMore.Visible;
    }
    public bool ShowOrHideAdvancedSettings()
    {
      Diag.TraceProgramFlow();
      // Plain toggle; callers compare the current state first when they need a specific result.
      PanelMore.Visible = !PanelMore.Visible;

      return PanelMore.Visible;
    }
    #endregion

    #region Event handling code...
    #region Button click events...
    /// <summary>
    /// Copies the proxy address into the registrar box: it fills silently when the box is empty,
    /// asks before replacing a different address and does nothing when they already match.
    /// </summary>
    private void ButtonProxyIp_Click(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      // Set the registrar IP address...
      if (this.sip.ProxyIPAddress.Length > 0)
      {
        if (this.TextBoxRegIp.Text.Length == 0)
          this.TextBoxRegIp.Text = this.sip.ProxyIPAddress;
        else
        {
          if (this.TextBoxRegIp.Text.Equals(this.sip.ProxyIPAddress, StringComparison.InvariantCultureIgnoreCase) == false)
          {
            // Set before each modal message box so the Activated event raised when the box closes
            // does not refresh the form.
            IgnoreActivateEvent = true;
            if (MsgBox.Show(this, "Are you sure you want to replace the current registrar address (" + this.TextBoxRegIp.Text + ") with this one (" + this.sip.ProxyIPAddress + ")?", General.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
              this.TextBoxRegIp.Text = this.sip.ProxyIPAddress;
          }
        }
      }
    }
    /// <summary>
    /// Same flow as ButtonProxyIp_Click, but takes this PC's address from MyIPAddress.
    /// </summary>
    private void ButtonThisIp_Click(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      // Set the registrar IP address...
      if (MyIPAddress.Length > 0)
      {
        if (this.TextBoxRegIp.Text.Length == 0)
          this.TextBoxRegIp.Text = MyIPAddress;
        else
        {
          if (this.TextBoxRegIp.Text.Equals(MyIPAddress, StringComparison.InvariantCultureIgnoreCase) == false)
          {
            IgnoreActivateEvent = true;
            if (MsgBox.Show(this, "Are you sure you want to replace the current registrar address (" + this.TextBoxRegIp.Text + ") with this one (" + MyIPAddress + ")?", General.AppTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
              this.TextBoxRegIp.Text = MyIPAddress;
          }
        }
      }
    }
    #endregion

    #region CheckedListBox events...
    /// <summary>
    /// Works out the row under the pointer as Y / ItemHeight + TopIndex, e.g. Y 47 with ItemHeight
    /// 15 and TopIndex 3 gives row 6, and shows that row's help text.
    /// </summary>
    private void CheckedListBoxSipItems_MouseMove (object sender, MouseEventArgs e)
    {
      try
      {
        int idx = -1;

        ListBox  lb = (System.Windows.Forms.ListBox)sender;

        if (this.itemToolTip != null)
        {
          if (lb.ItemHeight != 0)
          {
            idx  = e.Y / lb.ItemHeight;
            idx += lb.TopIndex;
          }

          // Rows past the end of the tooltip list, such as empty space below the last item, hide
          // the tooltip.
          if (idx >= 0 && idx < this.itemToolTip.Count)
            this.ToolTipSipItems.SetToolTip(lb, this.itemToolTip[idx]);
          else
            this.ToolTipSipItems.Hide(lb);
        }
      }
      catch (Exception ex)
      {
        Diag.Except(ex);
      }
    }
    /// <summary>
    /// With CheckOnClick set, a click both toggles the check and raises this event; on a newly
    /// checked row it asks for a value according to the item's data type.
    /// </summary>
    private void CheckedListBoxSipItems_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      var idx   = this.CheckedListBoxSipItems.SelectedIndex;
      var input = string.Empty;

      Diag.TraceProgramFlow();

      if (this.ignoreEvents == false && idx != -1)
      {
        // Replacing the row text and changing its check state below raise this event again, so it
        // is blocked until the end.
        this.ignoreEvents = true;

        if (this.CheckedListBoxSipItems.CheckedIndices.Contains(idx))
        {
          // The row text has the form "name=value"; cutting at the first '=' gives the name used
          // to look up the definition.
          var item = this.CheckedListBoxSipItems.Items[idx].ToString();

          // Get pure item...
          var pos = item.IndexOf("=", StringComparison.InvariantCultureIgnoreCase);
          if (pos > 0)
            item = item.Substring(0, pos);

          // Process item data...
          var data = DefData.Sip.GetItem(item).Split(',');
          switch (data[ItemDataType])
          {
          // Yes stores "yes", No stores "no", and Cancel leaves input empty, which unchecks the
          // row below.
          case "B":   // Boolean
            IgnoreActivateEvent = true;
            switch (MsgBox.Show(this, General.Format("Use {0}?\n({1})\n\nDefault value is \"{2}\"", data[ItemName], data[ItemHelpString], data[ItemDefaultValue]), General.AppTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
            {
            case System.Windows.Forms.DialogResult.Yes:
              input = "yes";
              break;
            case System.Windows.Forms.DialogResult.No:
              input = "no";
              break;
            default:
              input = string.Empty;
              break;
            }
            break;
          // "V" and "S" both use the free-text input box and differ only in the wording of the
          // prompt.
          case "V":   // Variable
            using (var inputBox = new FrmInputBox())
            {
              IgnoreActivateEvent = true;
              inputBox.Question = General.Format("Please enter {0} value?\n\n({1})\n\nDefault value is \"{2}\"", data[ItemName], data[ItemHelpString], data[ItemDefaultValue]);
              if (inputBox.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                input = inputBox.Answer;
              else
                input = string.Empty;
            }
            break;
          case "S":   // String
            using (var inputBox = new FrmInputBox())
            {
              IgnoreActivateEvent = true;
              inputBox.Question = General.Format("Please enter {0} string?\n\n({1})\n\nDefault string is \"{2}\"", data[ItemName], data[ItemHelpString], data[ItemDefaultValue]);
              if (inputBox.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                input = inputBox.Answer;
              else
                input = string.Empty;
            }
            break;
          // Offers the '|'-separated options from the definition in a combo, preselecting the one
          // that equals the default value, compared without case.
          case "C":   // Custom
            using (var inputBox = new FrmCustom())
            {
              bool onlyNumbersFound = true;

              // Fill list with user option...
              var strArray = data[ItemCustomOptions].Split('|');
              for (int inputIdx = 0; inputIdx <= strArray.GetUpperBound(0); inputIdx++)
              {
                inputBox.ComboBoxChoices.Items.Add(strArray[inputIdx]);
                // The caption says "value" when every option is all digits and "method" otherwise,
                // e.g. "5|10|20" gives "value" and "udp|tcp" gives "method".
                onlyNumbersFound = onlyNumbersFound && System.Text.RegularExpressions.Regex.IsMatch(strArray[inputIdx], "^[0-9]*$");
                if (string.Compare(strArray[inputIdx], data[ItemDefaultValue], true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                  MyForm.SetComboBoxListIndex(inputBox.ComboBoxChoices, inputIdx);
              }

              // Display a meaningful caption...
              IgnoreActivateEvent = true;
              inputBox.LabelQuestion.Text = General.Format("Select {0} {1}?\n({2})\n\nDefault value is \"{3}\"", data[ItemName], onlyNumbersFound ? "value" : "method", data[ItemHelpString], data[ItemDefaultValue]);

              // If something valid was entered, replace the checkedlistbox item with the new value...
              if (inputBox.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                input = strArray[inputBox.ComboBoxChoices.SelectedIndex];
              else
                input = string.Empty;
            }
            break;
          default:
            // An unknown type letter leaves input empty, so the row is unchecked.
            Diag.Except(General.Format("Invalid SIP configuration item {0}", DefData.Sip.GetItem(idx)));
            break;
          }

          // Item - Value, Value...
          if (input.Length > 0)
            this.CheckedListBoxSipItems.Items[idx] = General.Format("{0}={1}", item, input);
          else
            this.CheckedListBoxSipItems.SetItemChecked(idx, false);

          // Select/Deselect this item...
          this.sip.ConfigItemsPresent = this.CheckedListBoxSipItems.CheckedItems.Count > 0;
          if (this.sip.ConfigItemsPresent == true)
          {
            for (int lbIdx = 0; lbIdx < this.CheckedListBoxSipItems.CheckedItems.Count; lbIdx++)
              this.sip.SetConfigItem(lbIdx, this.CheckedListBoxSipItems.Items[this.CheckedListBoxSipItems.CheckedIndices[lbIdx]].ToString());
            for (int cfIdx = this.CheckedListBoxSipItems.CheckedItems.Count; cfIdx < MaxConfigItems; cfIdx++)
              this.sip.SetConfigItem(cfIdx, string.Empty);
          }
        }
        // Unchecking a row skips the prompt but still releases the guard here.
        this.ignoreEvents = false;
      }
    }
    /// <summary>
    /// Runs the same compaction as the selection handler when focus leaves the list, so every
    /// checked row, including ones checked without a prompt, is in `sip`.
    /// </summary>
    private void CheckedListBoxSipItems_Validated(object sender, System.EventArgs e)
    {
      var copyIdx = 0;

      // Save the updated items...
      if (this.CheckedListBoxSipItems.CheckedItems.Count > 0)
      {
        for (int idx = 0; idx < this.CheckedListBoxSipItems.CheckedItems.Count; idx++)
        {
          this.sip.SetConfigItem(copyIdx, this.CheckedListBoxSipItems.Items[this.CheckedListBoxSipItems.CheckedIndices[idx]].ToString());
          copyIdx++;
        }
      }

      // ... and fill the rest with empty items...
      for (int idx = copyIdx; idx < MaxConfigItems; idx++)
        this.sip.SetConfigItem(idx, string.Empty);

      this.sip.ConfigItemsPresent = this.CheckedListBoxSipItems.CheckedItems.Count > 0;
    }
    #endregion

    #region ComboBox events...
    private void ComboBoxTzHrs_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      // Builds the zone from both combo texts, e.g. hour "GMT + 01" and minute "30" give "GMT +
      // 01:30", the form that CurrentConfiguration later matches by prefix and suffix.
      this.sip.LocalTimeZone = General.Format("{0}:{1}", this.ComboBoxTzHrs.Text, this.ComboBoxTzMin.Text);
    }
    private void ComboBoxTzMin_SelectedIndexChanged(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      // Both combos rebuild the whole string, so changing either keeps the other part.
      this.sip.LocalTimeZone = General.Format("{0}:{1}", this.ComboBoxTzHrs.Text, this.ComboBoxTzMin.Text);
    }
    #endregion

    #region Context menu events...
    private void ToolStripMenuItemPing_Click(object sender, EventArgs e)
    {
      Diag.TraceProgramFlow();

      try
      {
        // The menu text was set to "Ping <address>" by IPTextBoxAddress_MouseDown, so the second
        // space-separated word is the address.
        var ipAddress = ((ToolStripMenuItem)sender).Text.Split(' ')[1];
        SendPing(ipAddress);
      }
      catch (ArgumentOutOfRangeException ex)
      {
        Diag.Trace(IPDect.CommonLibrary.Diag.TraceLevels.Normal, ex);
      }
    }
    #endregion

    #region Form events...
    /// <summary>
    /// Refreshes the status bar, the IP buttons and their tooltips, and on the first activation
    /// reloads every control from the project data.
    /// </summary>
    private void FrmSipSettings_Activated(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      Diag.Trace(IPDect.CommonLibrary.Diag.TraceLevels.Normal, Name + ": IgnoreActivate = " + IgnoreActivateEvent);

      // IgnoreActivateEvent suppresses exactly one activation, the one that follows the form's own
      // dialog, because it is cleared again at the end.
      if (IgnoreActivateEvent == false && this.ignoreChanges == false)
      {
        UpdateStatusBar();

        // Fill & activate the 'This IP' address button if possible...
        if (MyIPAddress.Length > 0)
          ToolTipSipSettings.SetToolTip(this.ButtonThisIp, General.Format("Use IP address of this PC ({0})", MyIPAddress));

        // Fill & activate the 'Proxy IP' address button if possible...
        if (PrjData.Dapcfg.Sip.ProxyIPAddress.Length > 0)
        {
          // The proxy button depends on a stored proxy address here; CurrentConfiguration sets it
          // again from the gatekeeper count.
          this.ButtonProxyIp.Enabled = true;
          ToolTipSipSettings.SetToolTip(this.ButtonProxyIp, General.Format("Use IP address of Proxy ({0})", PrjData.Dapcfg.Sip.ProxyIPAddress));
        }
        else
          this.ButtonProxyIp.Enabled = false;

        // Get initial picture contents...
        if (this.firstTime == true)
        {
          this.firstTime = false;
          // Clears firstTime before loading, so the activations that follow do not overwrite the
          // user's edits.
          CurrentConfiguration();
        }

        // Dap mini base only allows editing of SIP items...
        EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());
        EnableOrDisableSomeLeftMenuButtons(false, false);
        this.ComboBoxTzHrs.Focus();
      }
      IgnoreActivateEvent = false;
      this.ignoreChanges = false;
    }
    /// <summary>
    /// Asks whether to keep changes on an ordinary close; shutdown, Task Manager and application
    /// exit close without asking.
    /// </summary>
    private void FrmSipSettings_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      Diag.TraceProgramFlow();

      switch (e.CloseReason)
      {
        case CloseReason.WindowsShutDown:
        case CloseReason.TaskManagerClosing:
        case CloseReason.ApplicationExitCall:
          break;
        default:
          if (ConfigurationChanged())
          {
            IgnoreActivateEvent = true;

            switch (MsgBox.Show(this, GetString("configChanged") + "\n\n" + GetString("keepChanges"), General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation))
            {
            case System.Windows.Forms.DialogResult.Yes:
              // Yes applies the changes; if validation fails the close is cancelled so the user
              // can correct the data. No discards the edits.
              if (ApplyChanges() == false)
                e.Cancel = true;
              break;
            case System.Windows.Forms.DialogResult.Cancel:
              e.Cancel = true;
              break;
            default:
              break;
            }
          }
          break;
      }
    }
    /// <summary>
    /// Runs once before the first activation: sets up the header and buttons, fills the time-zone
    /// combos and builds the first item list and the working copy.
    /// </summary>
    private void FrmSipSettings_Load(object sender, System.EventArgs e)
    {
      bool include = true;

      Diag.TraceProgramFlow();

      // Fill form caption...
      this.LabelHeader.Text  = "SIP Settings";

      this.LabelHeader.Visible = true;
      this.LabelName.Visible   = true;
      this.ButtonApply.Visible = true;
      this.ButtonCancel.Visible= true;
      this.ButtonDefault.Visible=true;
      this.ButtonMore.Visible  = true;

      // Fill the Time Zone selection combobox…
      for (int hour = -12; hour <= 13; hour++)
        this.ComboBoxTzHrs.Items.Add("GMT " + (hour >= 0 ? "+" : string.Empty) + hour.ToString(" 00", System.Globalization.CultureInfo.InvariantCulture));
      this.ComboBoxTzMin.Items.Add("00");
      this.ComboBoxTzMin.Items.Add("30");
      this.ComboBoxTzMin.Items.Add("45");

      // Fill the SIP item list...
      this.notAllowed = new StringBuilder();
      include         = true;

      // Created here so the handlers that CurrentConfiguration calls have a target;
      // CurrentConfiguration replaces it with a fresh instance.
      this.sip        = new SipConfig(DefData);
      for (int idx = 0; idx < DefData.Sip.ItemCount; idx++)
      {
        var data = DefData.Sip.GetItem(idx).Split(',');

        // A custom item must have exactly ItemCustomOptions + 1 fields, its '|' options being the
        // last one.
        if (data[ItemDataType].Equals("C", StringComparison.InvariantCultureIgnoreCase) && data.GetUpperBound(0) != ItemCustomOptions)
          Diag.Except(General.Format("SIP item not corect: {0}", DefData.Sip.GetItem(idx)));

        // Normal users can only change the first items, meaning the server-specific ones...
        if (ExpertMode || idx < DefData.Sip.AdvancedItemIdx - 1)
        {
          include = true;

          // Make sure the item match the PBX version
          if (data[ItemExcludeIfOemIntersects].Length > 0)
          {
            var oemCodeString = ((int)Dccfg.OemCode).ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (data[ItemExcludeIfOemIntersects].IndexOf(oemCodeString, StringComparison.InvariantCultureIgnoreCase) == -1)
              include = false;
          }
          // Make sure the item match the selected SIP server options
          if (include == true)
          {
            // A non-empty server field keeps the item only when the decimal server number occurs
            // in it as a substring.
            if (data[ItemServerOem].Length > 0)
              include = data[ItemServerOem].Contains(((int)PrjData.Settings.SipServer).ToString(System.Globalization.CultureInfo.InvariantCulture));
            if (include == true)
            {
              // Insert the item description as `tooltip´,...
              itemToolTip.Add(data[ItemHelpString]);
              // ... and the item itself...
              CheckedListBoxSipItems.Items.Add(General.Format("{0}={1}", data[ItemName], data[ItemDefaultValue]));
            }
          }

          // Collect a number of unsuitable items...
          if (include == false)
          {
            // Excluded names are joined with commas for the prefix checks in
            // CheckAndCopyConfigItems.
            if (this.notAllowed.Length > 0)
              this.notAllowed.Append(",");
            this.notAllowed.Append(data[ItemName]);
          }
        }
      }
      // Applies the shared form customization from FrmMain to all controls.
      base.CustomizeForm(Controls);
      EnableOrDisableLeftMenuButtons(FormIDs.SipSettings);
    }
    private void PanelMore_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      var rectanglePen = new Pen(LineColor, 1);
      e.Graphics.DrawRectangle(rectanglePen, -4, 0, (PanelMore.Width + 8), (26 + 1));
      rectanglePen.Dispose();
    }
    #endregion

    #region TextBox events...
    /// <summary>
    /// Runs on right-click before the context menu opens, enabling "Ping &lt;address&gt;" only when
    /// the box holds a valid IP address.
    /// </summary>
    private void IPTextBoxAddress_MouseDown(object sender, MouseEventArgs e)
    {
      Diag.TraceProgramFlow();

      if (e.Button == MouseButtons.Right)
      {
        var text = (TextBox)sender;

        // If the text is an IP address, make the ping menu option available…
        if (Network.ValidIPAddress(text.Text))
        {
          this.ToolStripMenuItemPing.Enabled = true;
          this.ToolStripMenuItemPing.Text = General.Format("Ping {0}", text.Text);
        }
        else
        {
          this.ToolStripMenuItemPing.Enabled = false;
          this.ToolStripMenuItemPing.Text = "Ping IP address";
        }
      }
    }
    private void TextBoxDomain_TextChanged(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      this.sip.Domain = this.TextBoxDomain.Text;
    }
    /// <summary>
    /// Finds which row changed from the digit after "TextBoxPswd" in the control name, e.g.
    /// "TextBoxPswd3" updates Password3.
    /// </summary>
    private void TextBoxPswd_TextChanged(object sender, System.EventArgs e)
    {
      var textBox = (TextBox)sender;

      int pass;

      Diag.TraceProgramFlow();

      switch (textBox.Name.Replace("TextBoxPswd", string.Empty))
      {
      case "1":
        this.sip.Password1 = textBox.Text;
        break;
      case "2":
        this.sip.Password2 = textBox.Text;
        break;
      case "3":
        this.sip.Password3 = textBox.Text;
        break;
      case "4":
        this.sip.Password4 = textBox.Text;
        break;
      case "5":
        this.sip.Password5 = textBox.Text;
        break;
      }

      // Tooltip only for permitted OEM passwords...
      if (!string.IsNullOrEmpty(textBox.Text) && !string.IsNullOrEmpty(PrjData.DS.Pari))
        if (LabMode || Dccfg.OemCode != DCAppConfig.OemCodes.hicom)
        {
          pass = int.Parse(PrjData.DS.Pari, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
          // The tooltip shows the DecryptPassword result for the text in the box.
          this.ToolTipSipSettings.SetToolTip(textBox, EncryptionHandler.DecryptPassword(pass, textBox.Text));
        }
    }
    /// <summary>
    /// Same name-suffix dispatch as TextBoxPswd_TextChanged, e.g. "TextBoxRealm2" updates Realm2.
    /// </summary>
    private void TextBoxRealm_TextChanged(object sender, System.EventArgs e)
    {
      TextBox textBox = (TextBox) sender;

      Diag.TraceProgramFlow();

      switch (textBox.Name.Replace("TextBoxRealm",string.Empty))
      {
      case "1":
        this.sip.Realm1 = textBox.Text;
        break;
      case "2":
        this.sip.Realm2 = textBox.Text;
        break;
      case "3":
        this.sip.Realm3 = textBox.Text;
        break;
      case "4":
        this.sip.Realm4 = textBox.Text;
        break;
      case "5":
        this.sip.Realm5 = textBox.Text;
        break;
      }
    }
    private void TextBoxRegIp_TextChanged(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow();

      // The box may hold the proxy address that CurrentConfiguration filled in;
      // ConfigurationChanged later clears that value when it is only the default.
      this.sip.RegistrarIPAddress = TextBoxRegIp.Text;
    }
    /// <summary>
    /// Same name-suffix dispatch, e.g. "TextBoxUser5" updates User5.
    /// </summary>
    private void TextBoxUser_TextChanged(object sender, System.EventArgs e)
    {
      TextBox textBox = (TextBox) sender;

      Diag.TraceProgramFlow();

      switch (textBox.Name.Replace("TextBoxUser",string.Empty))
      {
      case "1":
        this.sip.User1 = textBox.Text;
        break;
      case "2":
        this.sip.User2 = textBox.Text;
        break;
      case "3":
        this.sip.User3 = textBox.Text;
        break;
      case "4":
        this.sip.User4 = textBox.Text;
        break;
      case "5":
        this.sip.User5 = textBox.Text;
        break;
      }
    }
    #endregion
    #endregion

    #region Private methods...
    /// <summary>
    /// Checks run in order (time zone, each realm row, the empty-realm count, the DNR prefix
    /// length) and the first failure shows a warning, moves focus and returns false.
    /// </summary>
    private bool CheckAllDataIsPresent()
    {
      bool Success = false;

      Diag.TraceProgramFlow();

      // Time Zone...
      if (this.ComboBoxTzHrs.SelectedIndex == -1 || this.ComboBoxTzMin.SelectedIndex == -1)
      {
        IgnoreActivateEvent = true;
        MsgBox.Show(this, "Please select the local time zone!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        this.ComboBoxTzHrs.Focus();
      }

      // Realms...
      else if (ValidateRealmData(SipUser1) &&
               ValidateRealmData(SipUser2) &&
               ValidateRealmData(SipUser3) &&
               ValidateRealmData(SipUser4) &&
               ValidateRealmData(SipUser5))
      {
        if (CheckOnlyOneEmptyRealmPresent())
        {
          Success = true;

          // DNR prefix sanity checkint
          try
          {
            // Reads the value after '=' of the first "DNR_prefix_to_add" item, e.g.
            // "DNR_prefix_to_add=0049" gives length 4; a length above 20 fails.
            if (this.sip.ConfigItemsPresent)
            {
              var prefixLength = 0;
              for (int idx = 0; idx < MaxConfigItems; idx++)
              {
                if (this.sip.GetConfigItem(idx).StartsWith("DNR_prefix_to_add", StringComparison.InvariantCultureIgnoreCase))
                {
                  var configItem = this.sip.GetConfigItem(idx);
                  var parseResult = configItem.Split('=');

                  prefixLength = parseResult[1].Length;
                  break;
                }
              }
              if (prefixLength > 20)
              {
                Success = false;
                IgnoreActivateEvent = true;
                MsgBox.Show(this, "DNR prefix exceeds the maximum length of 20 digits!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                CheckedListBoxSipItems.Focus();
              }
            }
          }
          catch (Exception ex)
          {
            // An exception here is only logged, and Success keeps the value it had when the
            // exception was thrown.
            Diag.Trace(Diag.TraceLevels.Normal, ex);
          }
        }
      }

      return Success;
    }
    /// <summary>
    /// Rebuilds the item list for the current server, then reconciles the stored config items
    /// between the project data and the working copy.
    /// </summary>
    private void CheckAndCopyConfigItems()
    {
      Diag.TraceProgramFlow();

      InitializeListViewItems((int)this.sipServer);

      // Transfer config items if not present in dap but system has...
      if (PrjData.Dapcfg.Sip.ConfigItemsPresent == false && this.sip.ConfigItemsPresent == true)
      {
        // Only copy data if opening a new system...
        if (PrjData.NewSystem == true)
        {
          PrjData.Dapcfg.Sip.ConfigItemsPresent = true;
          for (int idx = 0; idx < MaxConfigItems; idx++)
            PrjData.Dapcfg.Sip.SetConfigItem(idx, this.sip.GetConfigItem(idx));
        }
      }

      // If DAP has more items than system and the system has some data..., copy info from DAP to system
      // to make cfg-file smaller...
      else if (PrjData.Dapcfg.Sip.ConfigItemsPresent)
      {
        // Otherwise the stored items become the working items, each in the same slot, except ones
        // whose text starts with a name collected in notAllowed.
        this.sip.InitializeConfigItems();
        this.sip.ConfigItemsPresent = false;      // Reset in case this is the first config item read from the DAP

        // Only transfer those config items which can be read by this screen, the others will be read by their specific screen...
        for (int configItem = 0; configItem < MaxConfigItems; configItem++)
        {
          bool include = true;

          if (this.notAllowed.Length > 0)
          {
            string[] strArray = this.notAllowed.ToString().Split(',');

            for (int notAllowedIdx = 0; notAllowedIdx <= strArray.GetUpperBound(0); notAllowedIdx++)
              if (PrjData.Dapcfg.Sip.GetConfigItem(configItem).StartsWith(strArray[notAllowedIdx], StringComparison.InvariantCultureIgnoreCase))
              {
                include = false;
                break;
              }
          }

          if (include == true)
          {
            this.sip.ConfigItemsPresent = true;
            this.sip.SetConfigItem(configItem, PrjData.Dapcfg.Sip.GetConfigItem(configItem));
          }
        }
      }
    }
    /// <summary>
    /// Walks the definitions until the first empty one, looks each name up in the working copy and
    /// the project data, and appends "added", changed (N/O) or "deleted" lines to the change log.
    /// </summary>
    private void ConfigurationChangedConfigItems()
    {
      Diag.TraceProgramFlow();
      try
      {
        if (this.sip.ConfigItemsPresent == true || PrjData.Dapcfg.Sip.ConfigItemsPresent == true)
        {
          // Compare new items and changed items…
          for (int idx = 0; idx < MaxConfigItems; idx++)
          {
            var oneDapcfgParameter = DefData.Sip.GetItem(idx);
            if (oneDapcfgParameter.Length <= 0)
              break;

            // Get item name...
            var parseResult = oneDapcfgParameter.Split(',');
            // The name field of the definition is the lookup key for both GetConfigItem calls.
            oneDapcfgParameter = parseResult[ItemName];

            var newItem = this.sip.GetConfigItem(oneDapcfgParameter);
            var oldItem = PrjData.Dapcfg.Sip.GetConfigItem(oneDapcfgParameter);

            if (!string.IsNullOrEmpty(newItem))
            {
              var pos = newItem.IndexOf("=", StringComparison.InvariantCultureIgnoreCase);
              if (pos != -1)
              {
                // Added item ?
                if (string.IsNullOrEmpty(oldItem))
                  this.changes.AppendFormat("\n{0}= {1} added", newItem.Substring(0, pos).PadRight(DefData.Sip.MaxItemSize), newItem.Substring(pos + 1));

                // Changed item ?
                else if (newItem.Equals(oldItem, StringComparison.InvariantCultureIgnoreCase) == false)
                {
                  this.changes.AppendFormat("\n{0}: N{1}", newItem.Substring(0, pos).PadRight(DefData.Sip.MaxItemSize), newItem.Substring(pos));
                  this.changes.AppendFormat(" O{0}=", oldItem.Substring(pos + 1));
                }
              }
              else
                Diag.Trace(Diag.TraceLevels.Normal, General.Format("{0}.{1}: {2}", GetType(), MethodBase.GetCurrentMethod().Name, General.Format("newItem = {0}", newItem)));
            }

            // Deleted item ?
            else if (!string.IsNullOrEmpty(oldItem))
            {
              var pos = oldItem.IndexOf("=", StringComparison.InvariantCultureIgnoreCase);
              if (pos != -1)
                this.changes.AppendFormat("\n{0}= {1} deleted", oldItem.Substring(0, pos).PadRight(DefData.Sip.MaxItemSize), oldItem.Substring(pos + 1));
              else
                Diag.Trace(Diag.TraceLevels.Normal, General.Format("{0}.{1}: {2}", GetType(), MethodBase.GetCurrentMethod().Name, General.Format("oldItem = {0}", oldItem)));
            }
          }
        }
      }
      catch (Exception ex)
      {
        // Any exception is reported through Diag.Except and ends the comparison, leaving the log
        // as built so far.
        Diag.Except(ex);
      }
    }
    /// <summary>
    /// Rebuilds the working copy and every control from the project data, then decides from
    /// anyDetailNotDefault whether the advanced panel starts open.
    /// </summary>
    private void CurrentConfiguration()
    {
      bool anyDetailNotDefault = false;

      this.ignoreChanges = false;
      // Setting SelectedIndex to -1 raises the selection event, so handling is blocked around it.
      this.ignoreEvents  = true;

      // Get the items present in the SIP Server...
      this.sip = new SipConfig(DefData);

      this.CheckedListBoxSipItems.SelectedIndex = -1;
      this.ignoreEvents = false;

      this.LabelName.Text                   = PrjData.SystemName;

      // Simple settings...
      this.sip.ProxyIPAddress     = PrjData.Dapcfg.Sip.ProxyIPAddress;
      this.sip.ProxyPort          = PrjData.Dapcfg.Sip.ProxyPort;
      this.sip.RegistrarPort      = PrjData.Dapcfg.Sip.RegistrarPort;

      this.sipServer              = PrjData.Settings.SipServer;
      this.TextBoxSipServer.Text  = GetServerName(this.sipServer);

      // Registrar editing and both IP buttons are enabled only when exactly one gatekeeper is
      // configured.
      this.ButtonProxyIp.Enabled  = PrjData.Dapcfg.GK.NbrOfGks == 1;
      this.ButtonThisIp.Enabled   = PrjData.Dapcfg.GK.NbrOfGks == 1;
      this.LabelRegIp.Enabled     = PrjData.Dapcfg.GK.NbrOfGks == 1;
      this.TextBoxRegIp.Enabled   = PrjData.Dapcfg.GK.NbrOfGks == 1;
      // Shows the stored registrar, or the proxy address when none is stored or editing is
      // disabled; only a stored registrar that differs from the proxy counts as non-default.
      if (this.TextBoxRegIp.Enabled && PrjData.Dapcfg.Sip.RegistrarIPAddress.Length > 0)
      {
        this.TextBoxRegIp.Text  = PrjData.Dapcfg.Sip.RegistrarIPAddress;
        anyDetailNotDefault = !this.sip.RegistrarIPAddress.Equals(this.sip.ProxyIPAddress, StringComparison.InvariantCultureIgnoreCase);
      }
      else
        this.TextBoxRegIp.Text  = PrjData.Dapcfg.Sip.ProxyIPAddress;
      // Called directly because assigning an unchanged Text does not raise TextChanged.
      TextBoxRegIp_TextChanged(this, EventArgs.Empty);

      // Select the Time Zone in the selection combos...
      for (int comboHrs = 0; comboHrs < this.ComboBoxTzHrs.Items.Count; comboHrs++)
        if (PrjData.Dapcfg.Sip.LocalTimeZone.StartsWith(this.ComboBoxTzHrs.Items[comboHrs].ToString(), StringComparison.InvariantCultureIgnoreCase))
        {
          MyForm.SetComboBoxListIndex(this.ComboBoxTzHrs, comboHrs);
          ComboBoxTzHrs_SelectedIndexChanged(this, EventArgs.Empty);
          break;
        }

      for (int comboMin = 0; comboMin < this.ComboBoxTzMin.Items.Count; comboMin++)
        if (PrjData.Dapcfg.Sip.LocalTimeZone.EndsWith(this.ComboBoxTzMin.Items[comboMin].ToString(), StringComparison.InvariantCultureIgnoreCase))
        {
          MyForm.SetComboBoxListIndex(this.ComboBoxTzMin, comboMin);
          ComboBoxTzMin_SelectedIndexChanged(this, EventArgs.Empty);
          break;
        }

      // Fill advanced setttings
      this.LabelDomain.Enabled                = PrjData.Dapcfg.GK.GetDomain(0).Length == 0;
      this.TextBoxDomain.Enabled              = PrjData.Dapcfg.GK.GetDomain(0).Length == 0;
      this.TextBoxDomain.Text                 = PrjData.Dapcfg.Sip.Domain;
      TextBoxDomain_TextChanged(this, EventArgs.Empty);
      // A stored domain, a first SIP user or any matched config item opens the advanced panel.
      anyDetailNotDefault |= PrjData.Dapcfg.Sip.Domain.Length > 0;

      anyDetailNotDefault |= CurrentConfigurationRealmData();
      anyDetailNotDefault |= CurrentConfigurationConfigItems();

      this.PictureBoxAuthentication.Visible = !Dccfg.EnableSipAuthentication && !ExpertMode;

      // Show the 'Advanced' data entry section in begin,...
      if (!Dccfg.ShowButtonMore)
        anyDetailNotDefault = true;

      if (anyDetailNotDefault != PanelMore.Visible)
        ShowOrHideAdvancedSettings();

      // Set correct text for 'More' button...
      SetButtonMoreText(PanelMore.Visible);

      // Hide the 'Advanced' button if required,...
      this.ButtonMore.Visible = Dccfg.ShowButtonMore;

      // Reset status bar to `Ready´...
      this.ToolStripStatusLabelStatus.Text = GetString("ready");

      // For an existing system, a difference right after loading is only traced.
      if (!PrjData.NewSystem)
        if (PrjData.Dapcfg.Sip.CompareTo(sip) != 0)
          Diag.Trace(Diag.TraceLevels.Normal, "SIP data modified");
    }
    /// <summary>
    /// Makes sure every stored config item has a row in the list, then checks each row that has a
    /// stored value and shows that value; it returns true if any row was matched.
    /// </summary>
    private bool CurrentConfigurationConfigItems()
    {
      int idx = int.MinValue;
      int lbIdx;
      bool anyDetailNotDefault = false;

      Diag.TraceProgramFlow();

      CheckAndCopyConfigItems();

      if (this.sip.ConfigItemsPresent == true)
      {
        string item = string.Empty;
        // If the dap config file has more items, add them to the listbox...
        if (this.CheckedListBoxSipItems.Items.Count < DefData.Sip.ItemCount)
        {
          // Normal users can only change the first items, meaning the server-specific ones...
          if (ExpertMode == false)
          {
            idx = -1;
            while (idx < DefData.Sip.ItemCount)
            {
              idx++;

              if (this.sip.GetConfigItem(idx).Length > 0)
              {
                // Add SIP items which are in the file but not yet in the checkedlistbox...
                var parsedItem = this.sip.GetConfigItem(idx).Split('=');
                // Outside expert mode, advanced definitions are searched for stored items not yet
                // listed, and each one found is added with its stored value and help text.
                for (int defIdx = DefData.Sip.AdvancedItemIdx - 1; defIdx < DefData.Sip.ItemCount; defIdx++)
                {
                  if (DefData.Sip.GetItem(defIdx).Contains(parsedItem[0]) == true && this.CheckedListBoxSipItems.FindString(parsedItem[0]) == -1)
                  {
                    this.itemToolTip.Add(DefData.Sip.GetItem(defIdx).Split(',')[ItemHelpString]);
                    this.CheckedListBoxSipItems.Items.Add(General.Format("{0}={1}", parsedItem[0], parsedItem[1]));
                  }
                }
              }
            }
          }
          // Expert mode...
          else if (this.CheckedListBoxSipItems.Items.Count < DefData.Sip.AdvancedItemIdx)
          {
            // List all SIP items...
            for (idx = DefData.Sip.AdvancedItemIdx; idx < DefData.Sip.ItemCount; idx++)
            {
              string[] defItem = DefData.Sip.GetItem(idx).Split(',');
              this.itemToolTip.Add(defItem[ItemHelpString]);
              this.CheckedListBoxSipItems.Items.Add(General.Format("{0}={1}", defItem[ItemName], defItem[ItemDefaultValue]));

              if (defItem[ItemDataType].StartsWith("C", StringComparison.InvariantCultureIgnoreCase) && defItem.GetUpperBound(0) != ItemCustomOptions)
                Diag.Except(General.Format("Incorrect SIP configuration item: {0}", DefData.Sip.GetItem(idx)));
            }
          }
        }

        // Select, and fill with the present values, all the items present in the system...
        for (lbIdx = 0; lbIdx < this.CheckedListBoxSipItems.Items.Count; lbIdx++)
        {
          item = this.CheckedListBoxSipItems.Items[lbIdx].ToString();
          // Get invariant part of item...
          if (item.IndexOf("=", StringComparison.InvariantCultureIgnoreCase) != -1)
            item = item.Substring(0, item.IndexOf("=", StringComparison.InvariantCultureIgnoreCase));

          // Now see if this item is present in the system...
          for (idx = 0; idx < DefData.Sip.ItemCount; idx++)
            if (this.sip.GetConfigItem(lbIdx) != null && this.sip.GetConfigItem(idx).Contains(item) == true)
            {
              anyDetailNotDefault = true;
              // Move the data from the system to the dbase so the delta between them can be computed later...
              this.sip.SetConfigItem(idx, this.sip.GetConfigItem(idx));

              // Replace item with contents of system...
              this.CheckedListBoxSipItems.Items[lbIdx] = this.sip.GetConfigItem(idx);
              // Checking the row would otherwise prompt for a value as if the user had clicked it.
              this.ignoreEvents = true;
              this.CheckedListBoxSipItems.SetItemChecked(lbIdx, true);
              this.ignoreEvents = false;
              break;
            }
        }
      }
      return anyDetailNotDefault;
    }
    private bool CurrentConfigurationRealmData()
    {
      // Stays at int.MinValue when Pari is empty; that value means no key, and passwords are then
      // shown unchanged.
      int pass = int.MinValue;

      Diag.TraceProgramFlow();

      if (!string.IsNullOrEmpty(PrjData.DS.Pari))
        pass = int.Parse(PrjData.DS.Pari, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);

      for (int idx = 0; idx <= 4; idx++)
      {
        switch (idx)
        {
        case SipUser1:
          this.textBoxRealm[idx].Text = PrjData.Dapcfg.Sip.Realm1;
          this.textBoxUser[idx].Text = PrjData.Dapcfg.Sip.User1;
          // With a key, a stored password that does not start with "~" goes through
          // EncryptPassword before display; one that starts with "~" is shown as stored.
          if (pass != int.MinValue && !PrjData.Dapcfg.Sip.Password1.StartsWith("~", StringComparison.InvariantCultureIgnoreCase))
            this.textBoxPswd[idx].Text = EncryptionHandler.EncryptPassword(pass, PrjData.Dapcfg.Sip.Password1);
          else
            this.textBoxPswd[idx].Text = PrjData.Dapcfg.Sip.Password1;
          break;
        case SipUser2:
          this.textBoxRealm[idx].Text = PrjData.Dapcfg.Sip.Realm2;
          this.textBoxUser[idx].Text = PrjData.Dapcfg.Sip.User2;
          if (pass != int.MinValue && !PrjData.Dapcfg.Sip.Password2.StartsWith("~", StringComparison.InvariantCultureIgnoreCase))
            this.textBoxPswd[idx].Text = EncryptionHandler.EncryptPassword(pass, PrjData.Dapcfg.Sip.Password2);
          else
            this.textBoxPswd[idx].Text = PrjData.Dapcfg.Sip.Password2;
          break;
        case SipUser3:
          this.textBoxRealm[idx].Text = PrjData.Dapcfg.Sip.Realm3;
          this.textBoxUser[idx].Text = PrjData.Dapcfg.Sip.User3;
          if (pass != int.MinValue && !PrjData.Dapcfg.Sip.Password3.StartsWith("~", StringComparison.InvariantCultureIgnoreCase))
            this.textBoxPswd[idx].Text = EncryptionHandler.EncryptPassword(pass, PrjData.Dapcfg.Sip.Password3);
          else
            this.textBoxPswd[idx].Text = PrjData.Dapcfg.Sip.Password3;
          break;
        case SipUser4:
          this.textBoxRealm[idx].Text = PrjData.Dapcfg.Sip.Realm4;
          this.textBoxUser[idx].Text = PrjData.Dapcfg.Sip.User4;
          if (pass != int.MinValue && !PrjData.Dapcfg.Sip.Password4.StartsWith("~", StringComparison.InvariantCultureIgnoreCase))
            this.textBoxPswd[idx].Text = EncryptionHandler.EncryptPassword(pass, PrjData.Dapcfg.Sip.Password4);
          else
            this.textBoxPswd[idx].Text = PrjData.Dapcfg.Sip.Password4;
          break;
        case SipUser5:
          this.textBoxRealm[idx].Text = PrjData.Dapcfg.Sip.Realm5;
          this.textBoxUser[idx].Text = PrjData.Dapcfg.Sip.User5;
          if (pass != int.MinValue && !PrjData.Dapcfg.Sip.Password5.StartsWith("~", StringComparison.InvariantCultureIgnoreCase))
            this.textBoxPswd[idx].Text = EncryptionHandler.EncryptPassword(pass, PrjData.Dapcfg.Sip.Password5);
          else
            this.textBoxPswd[idx].Text = PrjData.Dapcfg.Sip.Password5;
          break;
        }
        // Force re-evaluation of data for colour code...
        TextBoxRealm_TextChanged(this.textBoxRealm[idx], EventArgs.Empty);
        TextBoxUser_TextChanged(this.textBoxUser[idx], EventArgs.Empty);
        TextBoxPswd_TextChanged(this.textBoxPswd[idx], EventArgs.Empty);
      }

      // SIP settings user 1 contains data?
      return (PrjData.Dapcfg.Sip.User1.Length > 0);
    }
    /// <summary>
    /// Clears and refills the item list, its tooltips and notAllowed using the OEM and server
    /// filters, taking all definitions in expert mode and those before AdvancedItemIdx - 1
    /// otherwise.
    /// </summary>
    private void InitializeListViewItems(int serverIdx)
    {
      bool include = true;

      this.notAllowed = new StringBuilder();

      this.itemToolTip.Clear();
      this.CheckedListBoxSipItems.Items.Clear();

      for (int idx = 0; idx < (ExpertMode ? DefData.Sip.ItemCount : DefData.Sip.AdvancedItemIdx - 1); idx++)
      {
        include = true;

        // Normal users can only change the first items, meaning the server-specific ones...
        var parsedItem = DefData.Sip.GetItem(idx).Split(',');

        // Make sure the item match the PBX version
        if (parsedItem[ItemExcludeIfOemIntersects].Length > 0)
        {
          var oemCodeString = ((int)Dccfg.OemCode).ToString(System.Globalization.CultureInfo.InvariantCulture);
          if (parsedItem[ItemExcludeIfOemIntersects].IndexOf(oemCodeString, StringComparison.InvariantCultureIgnoreCase) == -1)
            include = false;
        }
        // Make sure the item match the selected SIP server options
        if (include == true)
        {
          // A serverIdx of -1 skips the server filter, so every item that passed the OEM test is
          // listed.
          if (parsedItem[ItemServerOem].Length > 0 && serverIdx != -1)
            include = parsedItem[ItemServerOem].Contains(serverIdx.ToString(System.Globalization.CultureInfo.InvariantCulture));
          if (include == true)
          {
            // Insert the item description as `tooltip´,...
            this.itemToolTip.Add(parsedItem[ItemHelpString]);
            // ... and the item itself...
            this.CheckedListBoxSipItems.Items.Add(General.Format("{0}={1}", parsedItem[ItemName], parsedItem[ItemDefaultValue]));
          }
        }

        // Collect a number of unsuitable items...
        if (include == false)
        {
          if (this.notAllowed.Length > 0)
            this.notAllowed.Append(",");
          this.notAllowed.Append(parsedItem[ItemName]);
        }
      }
    }
    /// <summary>
    /// Counts rows that have a user name but no realm; the first is allowed, and each further one
    /// shows the warning, focuses its realm box and makes the result false.
    /// </summary>
    private bool CheckOnlyOneEmptyRealmPresent()
    {
      bool emptyRealmFound = false;
      bool Success = true;

      Diag.TraceProgramFlow();

      // One empty realm is allowed for every user...
      for (int idx = SipUser1; idx < NbrOfSipUsers; idx++)
      {
        if (this.textBoxUser[idx].Text.Length > 0 && this.textBoxRealm[idx].Text.Length == 0)
        {
          if (emptyRealmFound == false)
            emptyRealmFound = true;
          else
          {
            Success = false;
            IgnoreActivateEvent = true;
            MsgBox.Show(this, "Only one empty realm is allowed!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning );
            this.textBoxRealm[idx].Focus();
          }
        }
      }
      return Success;
    }
    /// <summary>
    /// A row passes when all three boxes are empty or when user and password are both filled, with
    /// the realm optional; the message gives the 1-based row number, e.g. user 0 is realm1.
    /// </summary>
    private bool ValidateRealmData(int user)
    {
      int realmIdx = user + 1;
      bool Success = false;

      // Did the user specify an empty realm?
      if (this.textBoxRealm[user].Text.Length == 0 && this.textBoxUser[user].Text.Length == 0 && this.textBoxPswd[user].Text.Length == 0)
        Success = true;

      // If an user name is given…
      else if (this.textBoxUser[user].Text.Length > 0)
      {
        // and a password is given…
        if (this.textBoxPswd[user].Text.Length > 0)

          // everything is all right.
          Success = true;
        else
        {
          IgnoreActivateEvent = true;
          MsgBox.Show(this, General.Format("Please enter a password for realm{0}!", realmIdx), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          this.textBoxPswd[user].Focus();
        }
      }
      else
      {
        IgnoreActivateEvent = true;
        MsgBox.Show(this, General.Format("Please enter an user name for realm{0}!", realmIdx), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        this.textBoxUser[user].Focus();
      }

      return Success;
    }
    #endregion

    protected override void Dispose( bool disposing )
    {
      // Only the container of designer components is disposed here; the controls are disposed
      // through the base form.
      if( disposing )
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #region Windows Form Designer generated code
    /// <summary>
    /// Designer layout; PanelMore starts hidden, the list box toggles checks on click, and the
    /// realm and registrar boxes share the ping context menu.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.ComboBoxTzHrs = new System.Windows.Forms.ComboBox();
            this.ComboBoxTzMin = new System.Windows.Forms.ComboBox();
            this.LabelTz = new System.Windows.Forms.Label();
            this.LabelHr = new System.Windows.Forms.Label();
            this.LabelMin = new System.Windows.Forms.Label();
            this.LabelSipServer = new System.Windows.Forms.Label();
            this.ToolTipSipSettings = new System.Windows.Forms.ToolTip(this.components);
            this.TextBoxDomain = new System.Windows.Forms.TextBox();
            this.TextBoxPswd1 = new System.Windows.Forms.TextBox();
            this.TextBoxUser1 = new System.Windows.Forms.TextBox();
            this.TextBoxRealm1 = new System.Windows.Forms.TextBox();
            this.ContextMenuStripIPAddress = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ToolStripMenuItemPing = new System.Windows.Forms.ToolStripMenuItem();
            this.TextBoxRealm2 = new System.Windows.Forms.TextBox();
            this.TextBoxUser2 = new System.Windows.Forms.TextBox();
            this.TextBoxPswd3 = new System.Windows.Forms.TextBox();
            this.TextBoxPswd2 = new System.Windows.Forms.TextBox();
            this.TextBoxUser3 = new System.Windows.Forms.TextBox();
            this.TextBoxRealm3 = new System.Windows.Forms.TextBox();
            this.TextBoxRealm4 = new System.Windows.Forms.TextBox();
            this.TextBoxUser4 = new System.Windows.Forms.TextBox();
            this.TextBoxPswd4 = new System.Windows.Forms.TextBox();
            this.TextBoxRealm5 = new System.Windows.Forms.TextBox();
            this.TextBoxUser5 = new System.Windows.Forms.TextBox();
            this.TextBoxPswd5 = new System.Windows.Forms.TextBox();
            this.ButtonProxyIp = new System.Windows.Forms.Button();
            this.ButtonThisIp = new System.Windows.Forms.Button();
            this.TextBoxRegIp = new System.Windows.Forms.TextBox();
            this.CheckedListBoxSipItems = new System.Windows.Forms.CheckedListBox();
            this.PanelMore = new System.Windows.Forms.Panel();
            this.PictureBoxAuthentication = new System.Windows.Forms.PictureBox();
            this.LabelDomain = new System.Windows.Forms.Label();
            this.LabelUser5 = new System.Windows.Forms.Label();
            this.LabelUser4 = new System.Windows.Forms.Label();
            this.LabelUser3 = new System.Windows.Forms.Label();
            this.LabelUser2 = new System.Windows.Forms.Label();
            this.LabelPswd5 = new System.Windows.Forms.Label();
            this.LabelPswd4 = new System.Windows.Forms.Label();
            this.LabelPswd3 = new System.Windows.Forms.Label();
            this.LabelPswd1 = new System.Windows.Forms.Label();
            this.LabelPswd2 = new System.Windows.Forms.Label();
            this.LabelRealm5 = new System.Windows.Forms.Label();
            this.LabelRealm4 = new System.Windows.Forms.Label();
            this.LabelRealm3 = new System.Windows.Forms.Label();
            this.LabelRealm2 = new System.Windows.Forms.Label();
            this.LabelRealm1 = new System.Windows.Forms.Label();
            this.LabelUser1 = new System.Windows.Forms.Label();
            this.LabelRegIp = new System.Windows.Forms.Label();
            this.LabelItems = new System.Windows.Forms.Label();
            this.LabelAdvanced = new System.Windows.Forms.Label();
            this.ToolTipSipItems = new System.Windows.Forms.ToolTip(this.components);
            this.TextBoxSipServer = new System.Windows.Forms.TextBox();
            this.ContextMenuStripIPAddress.SuspendLayout();
            this.PanelMore.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAuthentication)).BeginInit();
            this.SuspendLayout();
            // 
            // ComboBoxTzHrs
            // 
            this.ComboBoxTzHrs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxTzHrs.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxTzHrs.Location = new System.Drawing.Point(248, 128);
            this.ComboBoxTzHrs.Name = "ComboBoxTzHrs";
            this.ComboBoxTzHrs.Size = new System.Drawing.Size(81, 21);
            this.ComboBoxTzHrs.TabIndex = 32;
            this.ToolTipSipSettings.SetToolTip(this.ComboBoxTzHrs, "Select local time zone");
            this.ComboBoxTzHrs.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTzHrs_SelectedIndexChanged);
            // 
            // ComboBoxTzMin
            // 
            this.ComboBoxTzMin.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxTzMin.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxTzMin.Location = new System.Drawing.Point(368, 128);
            this.ComboBoxTzMin.Name = "ComboBoxTzMin";
            this.ComboBoxTzMin.Size = new System.Drawing.Size(49, 21);
            this.ComboBoxTzMin.TabIndex = 33;
            this.ToolTipSipSettings.SetToolTip(this.ComboBoxTzMin, "Select local time zone");
            this.ComboBoxTzMin.SelectedIndexChanged += new System.EventHandler(this.ComboBoxTzMin_SelectedIndexChanged);
            // 
            // LabelTz
            // 
            this.LabelTz.AutoSize = true;
            this.LabelTz.Location = new System.Drawing.Point(120, 132);
            this.LabelTz.Name = "LabelTz";
            this.LabelTz.Size = new System.Drawing.Size(87, 13);
            this.LabelTz.TabIndex = 84;
            this.LabelTz.Text = "Local time zone :";
            // 
            // LabelHr
            // 
            this.LabelHr.AutoSize = true;
            this.LabelHr.Location = new System.Drawing.Point(328, 132);
            this.LabelHr.Name = "LabelHr";
            this.LabelHr.Size = new System.Drawing.Size(36, 13);
            this.LabelHr.TabIndex = 85;
            this.LabelHr.Text = " hours";
            // 
            // LabelMin
            // 
            this.LabelMin.AutoSize = true;
            this.LabelMin.Location = new System.Drawing.Point(416, 132);
            this.LabelMin.Name = "LabelMin";
            this.LabelMin.Size = new System.Drawing.Size(46, 13);
            this.LabelMin.TabIndex = 86;
            this.LabelMin.Text = " minutes";
            // 
            // LabelSipServer
            // 
            this.LabelSipServer.AutoSize = true;
            this.LabelSipServer.Location = new System.Drawing.Point(120, 100);
            this.LabelSipServer.Name = "LabelSipServer";
            this.LabelSipServer.Size = new System.Drawing.Size(64, 13);
            this.LabelSipServer.TabIndex = 87;
            this.LabelSipServer.Text = "SIP Server :";
            // 
            // TextBoxDomain
            // 
            this.TextBoxDomain.Location = new System.Drawing.Point(144, 46);
            this.TextBoxDomain.Name = "TextBoxDomain";
            this.TextBoxDomain.Size = new System.Drawing.Size(281, 20);
            this.TextBoxDomain.TabIndex = 34;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxDomain, "Enter or modify the SIP domain");
            this.TextBoxDomain.TextChanged += new System.EventHandler(this.TextBoxDomain_TextChanged);
            // 
            // TextBoxPswd1
            // 
            this.TextBoxPswd1.Location = new System.Drawing.Point(312, 142);
            this.TextBoxPswd1.Name = "TextBoxPswd1";
            this.TextBoxPswd1.Size = new System.Drawing.Size(113, 20);
            this.TextBoxPswd1.TabIndex = 40;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxPswd1, "Enter or modify the password");
            this.TextBoxPswd1.TextChanged += new System.EventHandler(this.TextBoxPswd_TextChanged);
            // 
            // TextBoxUser1
            // 
            this.TextBoxUser1.Location = new System.Drawing.Point(144, 142);
            this.TextBoxUser1.Name = "TextBoxUser1";
            this.TextBoxUser1.Size = new System.Drawing.Size(113, 20);
            this.TextBoxUser1.TabIndex = 39;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxUser1, "Enter or modify the username");
            this.TextBoxUser1.TextChanged += new System.EventHandler(this.TextBoxUser_TextChanged);
            // 
            // TextBoxRealm1
            // 
            this.TextBoxRealm1.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxRealm1.Location = new System.Drawing.Point(144, 118);
            this.TextBoxRealm1.Name = "TextBoxRealm1";
            this.TextBoxRealm1.Size = new System.Drawing.Size(281, 20);
            this.TextBoxRealm1.TabIndex = 38;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxRealm1, "Enter or modify the realm");
            this.TextBoxRealm1.TextChanged += new System.EventHandler(this.TextBoxRealm_TextChanged);
            this.TextBoxRealm1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // ContextMenuStripIPAddress
            // 
            this.ContextMenuStripIPAddress.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemPing});
            this.ContextMenuStripIPAddress.Name = "contextMenuStrip1";
            this.ContextMenuStripIPAddress.Size = new System.Drawing.Size(160, 26);
            // 
            // ToolStripMenuItemPing
            // 
            this.ToolStripMenuItemPing.Name = "ToolStripMenuItemPing";
            this.ToolStripMenuItemPing.Size = new System.Drawing.Size(159, 22);
            this.ToolStripMenuItemPing.Text = "Ping IP address";
            this.ToolStripMenuItemPing.Click += new System.EventHandler(this.ToolStripMenuItemPing_Click);
            // 
            // TextBoxRealm2
            // 
            this.TextBoxRealm2.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxRealm2.Location = new System.Drawing.Point(144, 166);
            this.TextBoxRealm2.Name = "TextBoxRealm2";
            this.TextBoxRealm2.Size = new System.Drawing.Size(281, 20);
            this.TextBoxRealm2.TabIndex = 41;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxRealm2, "Enter or modify the realm");
            this.TextBoxRealm2.TextChanged += new System.EventHandler(this.TextBoxRealm_TextChanged);
            this.TextBoxRealm2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxUser2
            // 
            this.TextBoxUser2.Location = new System.Drawing.Point(144, 190);
            this.TextBoxUser2.Name = "TextBoxUser2";
            this.TextBoxUser2.Size = new System.Drawing.Size(113, 20);
            this.TextBoxUser2.TabIndex = 42;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxUser2, "Enter or modify the username");
            this.TextBoxUser2.TextChanged += new System.EventHandler(this.TextBoxUser_TextChanged);
            // 
            // TextBoxPswd3
            // 
            this.TextBoxPswd3.Location = new System.Drawing.Point(312, 238);
            this.TextBoxPswd3.Name = "TextBoxPswd3";
            this.TextBoxPswd3.Size = new System.Drawing.Size(113, 20);
            this.TextBoxPswd3.TabIndex = 46;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxPswd3, "Enter or modify the password");
            this.TextBoxPswd3.TextChanged += new System.EventHandler(this.TextBoxPswd_TextChanged);
            // 
            // TextBoxPswd2
            // 
            this.TextBoxPswd2.Location = new System.Drawing.Point(312, 190);
            this.TextBoxPswd2.Name = "TextBoxPswd2";
            this.TextBoxPswd2.Size = new System.Drawing.Size(113, 20);
            this.TextBoxPswd2.TabIndex = 43;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxPswd2, "Enter or modify the password");
            this.TextBoxPswd2.TextChanged += new System.EventHandler(this.TextBoxPswd_TextChanged);
            // 
            // TextBoxUser3
            // 
            this.TextBoxUser3.Location = new System.Drawing.Point(144, 238);
            this.TextBoxUser3.Name = "TextBoxUser3";
            this.TextBoxUser3.Size = new System.Drawing.Size(113, 20);
            this.TextBoxUser3.TabIndex = 45;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxUser3, "Enter or modify the username");
            this.TextBoxUser3.TextChanged += new System.EventHandler(this.TextBoxUser_TextChanged);
            // 
            // TextBoxRealm3
            // 
            this.TextBoxRealm3.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxRealm3.Location = new System.Drawing.Point(144, 214);
            this.TextBoxRealm3.Name = "TextBoxRealm3";
            this.TextBoxRealm3.Size = new System.Drawing.Size(281, 20);
            this.TextBoxRealm3.TabIndex = 44;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxRealm3, "Enter or modify the realm");
            this.TextBoxRealm3.TextChanged += new System.EventHandler(this.TextBoxRealm_TextChanged);
            this.TextBoxRealm3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxRealm4
            // 
            this.TextBoxRealm4.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxRealm4.Location = new System.Drawing.Point(144, 262);
            this.TextBoxRealm4.Name = "TextBoxRealm4";
            this.TextBoxRealm4.Size = new System.Drawing.Size(281, 20);
            this.TextBoxRealm4.TabIndex = 47;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxRealm4, "Enter or modify the realm");
            this.TextBoxRealm4.TextChanged += new System.EventHandler(this.TextBoxRealm_TextChanged);
            this.TextBoxRealm4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxUser4
            // 
            this.TextBoxUser4.Location = new System.Drawing.Point(144, 286);
            this.TextBoxUser4.Name = "TextBoxUser4";
            this.TextBoxUser4.Size = new System.Drawing.Size(113, 20);
            this.TextBoxUser4.TabIndex = 48;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxUser4, "Enter or modify the username");
            this.TextBoxUser4.TextChanged += new System.EventHandler(this.TextBoxUser_TextChanged);
            // 
            // TextBoxPswd4
            // 
            this.TextBoxPswd4.Location = new System.Drawing.Point(312, 286);
            this.TextBoxPswd4.Name = "TextBoxPswd4";
            this.TextBoxPswd4.Size = new System.Drawing.Size(112, 20);
            this.TextBoxPswd4.TabIndex = 49;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxPswd4, "Enter or modify the password");
            this.TextBoxPswd4.TextChanged += new System.EventHandler(this.TextBoxPswd_TextChanged);
            // 
            // TextBoxRealm5
            // 
            this.TextBoxRealm5.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxRealm5.Location = new System.Drawing.Point(144, 310);
            this.TextBoxRealm5.Name = "TextBoxRealm5";
            this.TextBoxRealm5.Size = new System.Drawing.Size(281, 20);
            this.TextBoxRealm5.TabIndex = 50;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxRealm5, "Enter or modify the realm");
            this.TextBoxRealm5.TextChanged += new System.EventHandler(this.TextBoxRealm_TextChanged);
            this.TextBoxRealm5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // TextBoxUser5
            // 
            this.TextBoxUser5.Location = new System.Drawing.Point(144, 334);
            this.TextBoxUser5.Name = "TextBoxUser5";
            this.TextBoxUser5.Size = new System.Drawing.Size(113, 20);
            this.TextBoxUser5.TabIndex = 51;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxUser5, "Enter or modify the username");
            this.TextBoxUser5.TextChanged += new System.EventHandler(this.TextBoxUser_TextChanged);
            // 
            // TextBoxPswd5
            // 
            this.TextBoxPswd5.Location = new System.Drawing.Point(312, 334);
            this.TextBoxPswd5.Name = "TextBoxPswd5";
            this.TextBoxPswd5.Size = new System.Drawing.Size(113, 20);
            this.TextBoxPswd5.TabIndex = 52;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxPswd5, "Enter or modify the password");
            this.TextBoxPswd5.TextChanged += new System.EventHandler(this.TextBoxPswd_TextChanged);
            // 
            // ButtonProxyIp
            // 
            this.ButtonProxyIp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonProxyIp.Location = new System.Drawing.Point(264, 76);
            this.ButtonProxyIp.Name = "ButtonProxyIp";
            this.ButtonProxyIp.Size = new System.Drawing.Size(73, 25);
            this.ButtonProxyIp.TabIndex = 36;
            this.ButtonProxyIp.Text = "Proxy IP";
            this.ToolTipSipSettings.SetToolTip(this.ButtonProxyIp, "Use IP address of the Proxy");
            this.ButtonProxyIp.Click += new System.EventHandler(this.ButtonProxyIp_Click);
            // 
            // ButtonThisIp
            // 
            this.ButtonThisIp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ButtonThisIp.Location = new System.Drawing.Point(352, 76);
            this.ButtonThisIp.Name = "ButtonThisIp";
            this.ButtonThisIp.Size = new System.Drawing.Size(73, 25);
            this.ButtonThisIp.TabIndex = 37;
            this.ButtonThisIp.Text = "This PC IP";
            this.ToolTipSipSettings.SetToolTip(this.ButtonThisIp, "Use IP address of this PC");
            this.ButtonThisIp.Click += new System.EventHandler(this.ButtonThisIp_Click);
            // 
            // TextBoxRegIp
            // 
            this.TextBoxRegIp.ContextMenuStrip = this.ContextMenuStripIPAddress;
            this.TextBoxRegIp.Location = new System.Drawing.Point(144, 78);
            this.TextBoxRegIp.MaxLength = 15;
            this.TextBoxRegIp.Name = "TextBoxRegIp";
            this.TextBoxRegIp.Size = new System.Drawing.Size(105, 20);
            this.TextBoxRegIp.TabIndex = 35;
            this.TextBoxRegIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipSipSettings.SetToolTip(this.TextBoxRegIp, "Enter or modify the Registrar IP address");
            this.TextBoxRegIp.TextChanged += new System.EventHandler(this.TextBoxRegIp_TextChanged);
            this.TextBoxRegIp.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IPTextBoxAddress_MouseDown);
            // 
            // CheckedListBoxSipItems
            // 
            this.CheckedListBoxSipItems.CheckOnClick = true;
            this.CheckedListBoxSipItems.FormattingEnabled = true;
            this.CheckedListBoxSipItems.Location = new System.Drawing.Point(476, 64);
            this.CheckedListBoxSipItems.Name = "CheckedListBoxSipItems";
            this.CheckedListBoxSipItems.Size = new System.Drawing.Size(295, 289);
            this.CheckedListBoxSipItems.TabIndex = 53;
            this.CheckedListBoxSipItems.SelectedIndexChanged += new System.EventHandler(this.CheckedListBoxSipItems_SelectedIndexChanged);
            this.CheckedListBoxSipItems.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CheckedListBoxSipItems_MouseMove);
            this.CheckedListBoxSipItems.Validated += new System.EventHandler(this.CheckedListBoxSipItems_Validated);
            // 
            // PanelMore
            // 
            this.PanelMore.Controls.Add(this.PictureBoxAuthentication);
            this.PanelMore.Controls.Add(this.CheckedListBoxSipItems);
            this.PanelMore.Controls.Add(this.TextBoxDomain);
            this.PanelMore.Controls.Add(this.TextBoxPswd1);
            this.PanelMore.Controls.Add(this.TextBoxUser1);
            this.PanelMore.Controls.Add(this.TextBoxRealm1);
            this.PanelMore.Controls.Add(this.TextBoxRealm2);
            this.PanelMore.Controls.Add(this.TextBoxUser2);
            this.PanelMore.Controls.Add(this.TextBoxPswd3);
            this.PanelMore.Controls.Add(this.TextBoxPswd2);
            this.PanelMore.Controls.Add(this.TextBoxUser3);
            this.PanelMore.Controls.Add(this.TextBoxRealm3);
            this.PanelMore.Controls.Add(this.TextBoxRealm4);
            this.PanelMore.Controls.Add(this.TextBoxUser4);
            this.PanelMore.Controls.Add(this.TextBoxPswd4);
            this.PanelMore.Controls.Add(this.TextBoxRealm5);
            this.PanelMore.Controls.Add(this.TextBoxUser5);
            this.PanelMore.Controls.Add(this.TextBoxPswd5);
            this.PanelMore.Controls.Add(this.ButtonProxyIp);
            this.PanelMore.Controls.Add(this.ButtonThisIp);
            this.PanelMore.Controls.Add(this.TextBoxRegIp);
            this.PanelMore.Controls.Add(this.LabelDomain);
            this.PanelMore.Controls.Add(this.LabelUser5);
            this.PanelMore.Controls.Add(this.LabelUser4);
            this.PanelMore.Controls.Add(this.LabelUser3);
            this.PanelMore.Controls.Add(this.LabelUser2);
            this.PanelMore.Controls.Add(this.LabelPswd5);
            this.PanelMore.Controls.Add(this.LabelPswd4);
            this.PanelMore.Controls.Add(this.LabelPswd3);
            this.PanelMore.Controls.Add(this.LabelPswd1);
            this.PanelMore.Controls.Add(this.LabelPswd2);
            this.PanelMore.Controls.Add(this.LabelRealm5);
            this.PanelMore.Controls.Add(this.LabelRealm4);
            this.PanelMore.Controls.Add(this.LabelRealm3);
            this.PanelMore.Controls.Add(this.LabelRealm2);
            this.PanelMore.Controls.Add(this.LabelRealm1);
            this.PanelMore.Controls.Add(this.LabelUser1);
            this.PanelMore.Controls.Add(this.LabelRegIp);
            this.PanelMore.Controls.Add(this.LabelItems);
            this.PanelMore.Controls.Add(this.LabelAdvanced);
            this.PanelMore.Location = new System.Drawing.Point(104, 163);
            this.PanelMore.Name = "PanelMore";
            this.PanelMore.Size = new System.Drawing.Size(781, 364);
            this.PanelMore.TabIndex = 88;
            this.PanelMore.Visible = false;
            this.PanelMore.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMore_Paint);
            // 
            // PictureBoxAuthentication
            // 
            this.PictureBoxAuthentication.Location = new System.Drawing.Point(7, 105);
            this.PictureBoxAuthentication.Name = "PictureBoxAuthentication";
            this.PictureBoxAuthentication.Size = new System.Drawing.Size(463, 256);
            this.PictureBoxAuthentication.TabIndex = 123;
            this.PictureBoxAuthentication.TabStop = false;
            // 
            // LabelDomain
            // 
            this.LabelDomain.AutoSize = true;
            this.LabelDomain.Location = new System.Drawing.Point(16, 50);
            this.LabelDomain.Name = "LabelDomain";
            this.LabelDomain.Size = new System.Drawing.Size(67, 13);
            this.LabelDomain.TabIndex = 103;
            this.LabelDomain.Text = "SIP domain :";
            // 
            // LabelUser5
            // 
            this.LabelUser5.AutoSize = true;
            this.LabelUser5.Location = new System.Drawing.Point(104, 338);
            this.LabelUser5.Name = "LabelUser5";
            this.LabelUser5.Size = new System.Drawing.Size(38, 13);
            this.LabelUser5.TabIndex = 104;
            this.LabelUser5.Text = "User : ";
            // 
            // LabelUser4
            // 
            this.LabelUser4.AutoSize = true;
            this.LabelUser4.Location = new System.Drawing.Point(104, 290);
            this.LabelUser4.Name = "LabelUser4";
            this.LabelUser4.Size = new System.Drawing.Size(38, 13);
            this.LabelUser4.TabIndex = 105;
            this.LabelUser4.Text = "User : ";
            // 
            // LabelUser3
            // 
            this.LabelUser3.AutoSize = true;
            this.LabelUser3.Location = new System.Drawing.Point(104, 242);
            this.LabelUser3.Name = "LabelUser3";
            this.LabelUser3.Size = new System.Drawing.Size(38, 13);
            this.LabelUser3.TabIndex = 106;
            this.LabelUser3.Text = "User : ";
            // 
            // LabelUser2
            // 
            this.LabelUser2.AutoSize = true;
            this.LabelUser2.Location = new System.Drawing.Point(104, 194);
            this.LabelUser2.Name = "LabelUser2";
            this.LabelUser2.Size = new System.Drawing.Size(38, 13);
            this.LabelUser2.TabIndex = 107;
            this.LabelUser2.Text = "User : ";
            // 
            // LabelPswd5
            // 
            this.LabelPswd5.Location = new System.Drawing.Point(264, 336);
            this.LabelPswd5.Name = "LabelPswd5";
            this.LabelPswd5.Size = new System.Drawing.Size(41, 17);
            this.LabelPswd5.TabIndex = 108;
            this.LabelPswd5.Text = "Pswd : ";
            // 
            // LabelPswd4
            // 
            this.LabelPswd4.Location = new System.Drawing.Point(264, 288);
            this.LabelPswd4.Name = "LabelPswd4";
            this.LabelPswd4.Size = new System.Drawing.Size(41, 17);
            this.LabelPswd4.TabIndex = 109;
            this.LabelPswd4.Text = "Pswd : ";
            // 
            // LabelPswd3
            // 
            this.LabelPswd3.Location = new System.Drawing.Point(264, 240);
            this.LabelPswd3.Name = "LabelPswd3";
            this.LabelPswd3.Size = new System.Drawing.Size(41, 17);
            this.LabelPswd3.TabIndex = 110;
            this.LabelPswd3.Text = "Pswd : ";
            // 
            // LabelPswd1
            // 
            this.LabelPswd1.Location = new System.Drawing.Point(264, 144);
            this.LabelPswd1.Name = "LabelPswd1";
            this.LabelPswd1.Size = new System.Drawing.Size(41, 17);
            this.LabelPswd1.TabIndex = 111;
            this.LabelPswd1.Text = "Pswd : ";
            // 
            // LabelPswd2
            // 
            this.LabelPswd2.Location = new System.Drawing.Point(264, 192);
            this.LabelPswd2.Name = "LabelPswd2";
            this.LabelPswd2.Size = new System.Drawing.Size(41, 17);
            this.LabelPswd2.TabIndex = 112;
            this.LabelPswd2.Text = "Pswd : ";
            // 
            // LabelRealm5
            // 
            this.LabelRealm5.AutoSize = true;
            this.LabelRealm5.Location = new System.Drawing.Point(16, 314);
            this.LabelRealm5.Name = "LabelRealm5";
            this.LabelRealm5.Size = new System.Drawing.Size(123, 13);
            this.LabelRealm5.TabIndex = 113;
            this.LabelRealm5.Text = "Authentication Realm 5 :";
            // 
            // LabelRealm4
            // 
            this.LabelRealm4.AutoSize = true;
            this.LabelRealm4.Location = new System.Drawing.Point(16, 266);
            this.LabelRealm4.Name = "LabelRealm4";
            this.LabelRealm4.Size = new System.Drawing.Size(123, 13);
            this.LabelRealm4.TabIndex = 114;
            this.LabelRealm4.Text = "Authentication Realm 4 :";
            // 
            // LabelRealm3
            // 
            this.LabelRealm3.AutoSize = true;
            this.LabelRealm3.Location = new System.Drawing.Point(16, 218);
            this.LabelRealm3.Name = "LabelRealm3";
            this.LabelRealm3.Size = new System.Drawing.Size(123, 13);
            this.LabelRealm3.TabIndex = 115;
            this.LabelRealm3.Text = "Authentication Realm 3 :";
            // 
            // LabelRealm2
            // 
            this.LabelRealm2.AutoSize = true;
            this.LabelRealm2.Location = new System.Drawing.Point(16, 170);
            this.LabelRealm2.Name = "LabelRealm2";
            this.LabelRealm2.Size = new System.Drawing.Size(123, 13);
            this.LabelRealm2.TabIndex = 116;
            this.LabelRealm2.Text = "Authentication Realm 2 :";
            // 
            // LabelRealm1
            // 
            this.LabelRealm1.AutoSize = true;
            this.LabelRealm1.Location = new System.Drawing.Point(16, 122);
            this.LabelRealm1.Name = "LabelRealm1";
            this.LabelRealm1.Size = new System.Drawing.Size(123, 13);
            this.LabelRealm1.TabIndex = 117;
            this.LabelRealm1.Text = "Authentication Realm 1 :";
            // 
            // LabelUser1
            // 
            this.LabelUser1.AutoSize = true;
            this.LabelUser1.Location = new System.Drawing.Point(104, 146);
            this.LabelUser1.Name = "LabelUser1";
            this.LabelUser1.Size = new System.Drawing.Size(38, 13);
            this.LabelUser1.TabIndex = 118;
            this.LabelUser1.Text = "User : ";
            // 
            // LabelRegIp
            // 
            this.LabelRegIp.AutoSize = true;
            this.LabelRegIp.Location = new System.Drawing.Point(16, 82);
            this.LabelRegIp.Name = "LabelRegIp";
            this.LabelRegIp.Size = new System.Drawing.Size(108, 13);
            this.LabelRegIp.TabIndex = 119;
            this.LabelRegIp.Text = "Registrar IP address :";
            // 
            // LabelItems
            // 
            this.LabelItems.AutoSize = true;
            this.LabelItems.Location = new System.Drawing.Point(472, 46);
            this.LabelItems.Name = "LabelItems";
            this.LabelItems.Size = new System.Drawing.Size(105, 13);
            this.LabelItems.TabIndex = 120;
            this.LabelItems.Text = "Configuration  items :";
            // 
            // LabelAdvanced
            // 
            this.LabelAdvanced.AutoSize = true;
            this.LabelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAdvanced.Location = new System.Drawing.Point(4, 6);
            this.LabelAdvanced.Name = "LabelAdvanced";
            this.LabelAdvanced.Size = new System.Drawing.Size(151, 16);
            this.LabelAdvanced.TabIndex = 121;
            this.LabelAdvanced.Text = "Advanced SIP Settings :";
            // 
            // TextBoxSipServer
            // 
            this.TextBoxSipServer.Location = new System.Drawing.Point(247, 97);
            this.TextBoxSipServer.Name = "TextBoxSipServer";
            this.TextBoxSipServer.ReadOnly = true;
            this.TextBoxSipServer.Size = new System.Drawing.Size(170, 20);
            this.TextBoxSipServer.TabIndex = 89;
            this.TextBoxSipServer.TabStop = false;
            // 
            // FrmSipSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(896, 606);
            this.Controls.Add(this.TextBoxSipServer);
            this.Controls.Add(this.PanelMore);
            this.Controls.Add(this.ComboBoxTzHrs);
            this.Controls.Add(this.ComboBoxTzMin);
            this.Controls.Add(this.LabelTz);
            this.Controls.Add(this.LabelHr);
            this.Controls.Add(this.LabelMin);
            this.Controls.Add(this.LabelSipServer);
            this.Name = "FrmSipSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "IP-DECT Configurator";
            this.Load += new System.EventHandler(this.FrmSipSettings_Load);
            this.Activated += new System.EventHandler(this.FrmSipSettings_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSipSettings_FormClosing);
            this.Controls.SetChildIndex(this.LabelSipServer, 0);
            this.Controls.SetChildIndex(this.LabelMin, 0);
            this.Controls.SetChildIndex(this.LabelHr, 0);
            this.Controls.SetChildIndex(this.LabelTz, 0);
            this.Controls.SetChildIndex(this.ComboBoxTzMin, 0);
            this.Controls.SetChildIndex(this.ComboBoxTzHrs, 0);
            this.Controls.SetChildIndex(this.PanelMore, 0);
            this.Controls.SetChildIndex(this.TextBoxSipServer, 0);
            this.ContextMenuStripIPAddress.ResumeLayout(false);
            this.PanelMore.ResumeLayout(false);
            this.PanelMore.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBoxAuthentication)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }
    #endregion
  }
}
