/*
 * Lets the user keep a table of up to 255 MAC-address-to-IP-address pairs and write it back to a
 * Dhcp object. Two parallel string arrays hold the pairs, and the list box shows one formatted row
 * per array slot, so row index and slot index must stay equal. The first activation loads the
 * pairs from Dhcp, Add and Delete edit the arrays and rows together, and Apply validates every row
 * before copying all 255 slots back. Cancel, Close and closing the window compare the arrays with
 * the Dhcp contents and ask before throwing away or keeping edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;

namespace DapConfigurator
{

/// <summary>
/// Summary description for FrmMoreDhcp.
/// </summary>
public class FrmMoreDhcp : IPDect.CommonLibrary.MyForm
{
    #region Constants
        /// <summary>
        /// Longest dotted IPv4 text, such as 255.255.255.255. It also sets the IP column width in
        /// each list row, so the RPN column lines up.
        /// </summary>
        private const int IpLength    = 15;
        /// <summary>
        /// Length of a MAC written as six hex pairs with five separators, as in AA-BB-CC-DD-EE-FF.
        /// </summary>
        private const int MacLength     = 17;
        /// <summary>
        /// Length of a MAC written as twelve hex digits with no separators.
        /// </summary>
        private const int MacLengthNoSep = 12;
    #endregion

    #region Member Variables
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    /// 
    private ListBox ListBoxMac;
    private Button ButtonAdd;
    private Button ButtonDelete;
    private Button ButtonEdit;
    private TextBox TextBoxIp;
    private TextBox TextBoxMac;
    private Button ButtonClose;
    private TextBox TextBoxRpn;
    private TextBox TextBoxMacCount;
    private Label LabelMacCount;
    private Label LabelMac;
    private Label LabelIp;
    private Label LabelRpn;
    private System.ComponentModel.Container components=null;
    private Button ButtonCancel;
    private Button ButtonApply;
    private Label LabelHeader;
    private ToolTip ToolTipMoreDhcp;
    #endregion

    #region General Entries
    /// <summary>
    /// Holds the committed configuration. It must be set through the Dhcp property before the form
    /// is first activated, because that activation reads from it.
    /// </summary>
    private IPDect.DataLibrary.Dhcp dhcp;
    /// <summary>
    /// Set just before a message box is shown. When the box closes, the form is activated again,
    /// and this flag stops that activation from reloading data and moving focus; the Activated
    /// handler then clears it.
    /// </summary>
    private bool ignoreActivateEvent = false;
    /// <summary>
    /// When true, ConfigurationChanged reports no change and the Activated handler skips the
    /// reload. Both CurrentConfiguration and the Activated handler set it back to false.
    /// </summary>
    private bool ignoreChanges = false;
    #endregion

    #region Local Constants
    /// <summary>
    /// True means the next activation reloads the arrays and list from dhcp. ApplyChanges and
    /// ConfigurationChanged set it back to true, so edits that are saved or unchanged get refreshed
    /// on the next activation.
    /// </summary>
    private bool firstTime = true;
    /// <summary>
    /// Slot ix holds the IP for list row ix. Unused slots hold empty strings, never null, so
    /// comparisons and write-back work on all 255 slots.
    /// </summary>
    private string[] ipAddress = new string[255];
    private string[] macAddress = new string[255];
    #endregion

    #region Constructor

    /// <summary>
    /// Builds the controls, then sets every slot to an empty string. HasChanged and ApplyChanges
    /// walk all 255 slots even before any data is loaded.
    /// </summary>
    public FrmMoreDhcp()
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();

      for (int ix = 0; ix < 255 ; ++ix )
      {
        this.ipAddress[ix] = string.Empty;
        this.macAddress[ix] = string.Empty;
      }
    }
    #endregion

    #region Dispose

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// 
    protected override void Dispose( bool disposing )
    {
      if( disposing ) 
      {
        if (components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Windows Form Designer Generated Code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent ()
    {
      this.components = new System.ComponentModel.Container();
      this.ListBoxMac = new System.Windows.Forms.ListBox();
      this.ButtonAdd = new System.Windows.Forms.Button();
      this.ButtonDelete = new System.Windows.Forms.Button();
      this.ButtonEdit = new System.Windows.Forms.Button();
      this.TextBoxIp = new System.Windows.Forms.TextBox();
      this.TextBoxMac = new System.Windows.Forms.TextBox();
      this.ButtonClose = new System.Windows.Forms.Button();
      this.TextBoxRpn = new System.Windows.Forms.TextBox();
      this.TextBoxMacCount = new System.Windows.Forms.TextBox();
      this.LabelMacCount = new System.Windows.Forms.Label();
      this.LabelMac = new System.Windows.Forms.Label();
      this.LabelIp = new System.Windows.Forms.Label();
      this.LabelRpn = new System.Windows.Forms.Label();
      this.ButtonCancel = new System.Windows.Forms.Button();
      this.ButtonApply = new System.Windows.Forms.Button();
      this.LabelHeader = new System.Windows.Forms.Label();
      this.ToolTipMoreDhcp = new System.Windows.Forms.ToolTip(this.components);
      this.SuspendLayout();
      // 
      // ListBoxMac
      // 
      this.ListBoxMac.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ListBoxMac.ItemHeight = 14;
      this.ListBoxMac.Location = new System.Drawing.Point(8, 32);
      this.ListBoxMac.Name = "ListBoxMac";
      this.ListBoxMac.Size = new System.Drawing.Size(353, 116);
      this.ListBoxMac.TabIndex = 0;
      this.ToolTipMoreDhcp.SetToolTip(this.ListBoxMac, "Overview MAC address IP address relations");
      // Double-clicking a row does the same as pressing Edit.
      this.ListBoxMac.DoubleClick += new System.EventHandler(this.ListBoxMac_DoubleClick);
      // 
      // ButtonAdd
      // 
      this.ButtonAdd.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonAdd.Location = new System.Drawing.Point(128, 216);
      this.ButtonAdd.Name = "ButtonAdd";
      this.ButtonAdd.Size = new System.Drawing.Size(73, 25);
      this.ButtonAdd.TabIndex = 5;
      this.ButtonAdd.Text = "Add";
      this.ToolTipMoreDhcp.SetToolTip(this.ButtonAdd, "Add MAC address IP address relation");
      this.ButtonAdd.Click += new System.EventHandler(this.ButtonAdd_Click);
      // 
      // ButtonDelete
      // 
      this.ButtonDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonDelete.Location = new System.Drawing.Point(288, 216);
      this.ButtonDelete.Name = "ButtonDelete";
      this.ButtonDelete.Size = new System.Drawing.Size(73, 25);
      this.ButtonDelete.TabIndex = 7;
      this.ButtonDelete.Text = "Delete";
      this.ToolTipMoreDhcp.SetToolTip(this.ButtonDelete, "Delete the selected MAC address IP address relation");
      this.ButtonDelete.Click += new System.EventHandler(this.ButtonDelete_Click);
      // 
      // ButtonEdit
      // 
      this.ButtonEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonEdit.Location = new System.Drawing.Point(208, 216);
      this.ButtonEdit.Name = "ButtonEdit";
      this.ButtonEdit.Size = new System.Drawing.Size(73, 25);
      this.ButtonEdit.TabIndex = 6;
      this.ButtonEdit.Text = "Edit";
      this.ToolTipMoreDhcp.SetToolTip(this.ButtonEdit, "Edit the selected MAC address IP address relation");
      this.ButtonEdit.Click += new System.EventHandler(this.ButtonEdit_Click);
      // 
      // TextBoxIp
      // 
      this.TextBoxIp.Location = new System.Drawing.Point(152, 184);
      // Stops typing past the longest dotted IPv4 form. The text is still checked by
      // Network.ValidIPAddress when Add is pressed.
      this.TextBoxIp.MaxLength = IpLength;
      this.TextBoxIp.Name = "TextBoxIp";
      this.TextBoxIp.Size = new System.Drawing.Size(145, 20);
      this.TextBoxIp.TabIndex = 2;
      this.TextBoxIp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipMoreDhcp.SetToolTip(this.TextBoxIp, "Enter or modify IP address");
      // 
      // TextBoxMac
      // 
      this.TextBoxMac.Location = new System.Drawing.Point(8, 184);
      // Allows the separated MAC form. Add then normalizes the separators before checking it.
      this.TextBoxMac.MaxLength = MacLength;
      this.TextBoxMac.Name = "TextBoxMac";
      this.TextBoxMac.Size = new System.Drawing.Size(137, 20);
      this.TextBoxMac.TabIndex = 1;
      this.TextBoxMac.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipMoreDhcp.SetToolTip(this.TextBoxMac, "Enter or modify MAC address");
      // 
      // ButtonClose
      // 
      this.ButtonClose.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.ButtonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonClose.Location = new System.Drawing.Point(288, 248);
      this.ButtonClose.Name = "ButtonClose";
      this.ButtonClose.Size = new System.Drawing.Size(73, 25);
      this.ButtonClose.TabIndex = 10;
      this.ButtonClose.Text = "Close";
      this.ToolTipMoreDhcp.SetToolTip(this.ButtonClose, "Close window");
      this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
      // 
      // TextBoxRpn
      // 
      this.TextBoxRpn.Location = new System.Drawing.Point(304, 184);
      this.TextBoxRpn.MaxLength = 3;
      this.TextBoxRpn.Name = "TextBoxRpn";
      // The user cannot type an RPN here. Edit fills it from RpnAdm, and Add copies it into the
      // row text only for display.
      this.TextBoxRpn.ReadOnly = true;
      this.TextBoxRpn.Size = new System.Drawing.Size(57, 20);
      this.TextBoxRpn.TabIndex = 3;
      this.TextBoxRpn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipMoreDhcp.SetToolTip(this.TextBoxRpn, "RPN number");
      // Runs the RPN range check when focus leaves this box.
      this.TextBoxRpn.Validated += new System.EventHandler(this.TextBoxRpn_Validated);
      // 
      // TextBoxMacCount
      // 
      this.TextBoxMacCount.Location = new System.Drawing.Point(48, 218);
      this.TextBoxMacCount.Name = "TextBoxMacCount";
      this.TextBoxMacCount.ReadOnly = true;
      this.TextBoxMacCount.Size = new System.Drawing.Size(49, 20);
      this.TextBoxMacCount.TabIndex = 4;
      this.TextBoxMacCount.TabStop = false;
      this.TextBoxMacCount.Text = "0";
      this.TextBoxMacCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.ToolTipMoreDhcp.SetToolTip(this.TextBoxMacCount, "Number of MAC address IP address relations");
      // 
      // LabelMacCount
      // 
      this.LabelMacCount.AutoSize = true;
      this.LabelMacCount.Location = new System.Drawing.Point(8, 222);
      this.LabelMacCount.Name = "LabelMacCount";
      this.LabelMacCount.Size = new System.Drawing.Size(41, 13);
      this.LabelMacCount.TabIndex = 9;
      this.LabelMacCount.Text = "Count :";
      // 
      // LabelMac
      // 
      this.LabelMac.AutoSize = true;
      this.LabelMac.Location = new System.Drawing.Point(10, 168);
      this.LabelMac.Name = "LabelMac";
      this.LabelMac.Size = new System.Drawing.Size(76, 13);
      this.LabelMac.TabIndex = 10;
      this.LabelMac.Text = "MAC address :";
      // 
      // LabelIp
      // 
      this.LabelIp.AutoSize = true;
      this.LabelIp.Location = new System.Drawing.Point(154, 168);
      this.LabelIp.Name = "LabelIp";
      this.LabelIp.Size = new System.Drawing.Size(63, 13);
      this.LabelIp.TabIndex = 11;
      this.LabelIp.Text = "IP address :";
      // 
      // LabelRpn
      // 
      this.LabelRpn.AutoSize = true;
      this.LabelRpn.Location = new System.Drawing.Point(306, 168);
      this.LabelRpn.Name = "LabelRpn";
      this.LabelRpn.Size = new System.Drawing.Size(36, 13);
      this.LabelRpn.TabIndex = 12;
      this.LabelRpn.Text = "RPN :";
      // 
      // ButtonCancel
      // 
      this.ButtonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonCancel.Location = new System.Drawing.Point(208, 248);
      this.ButtonCancel.Name = "ButtonCancel";
      this.ButtonCancel.Size = new System.Drawing.Size(73, 25);
      this.ButtonCancel.TabIndex = 9;
      this.ButtonCancel.Text = "Cancel";
      this.ToolTipMoreDhcp.SetToolTip(this.ButtonCancel, "Cancel all changes");
      this.ButtonCancel.UseVisualStyleBackColor = true;
      this.ButtonCancel.Click += new System.EventHandler(this.ButtonCancel_Click);
      // 
      // ButtonApply
      // 
      this.ButtonApply.FlatStyle = System.Windows.Forms.FlatStyle.System;
      this.ButtonApply.Location = new System.Drawing.Point(128, 248);
      this.ButtonApply.Name = "ButtonApply";
      this.ButtonApply.Size = new System.Drawing.Size(73, 25);
      this.ButtonApply.TabIndex = 8;
      this.ButtonApply.Text = "Apply";
      this.ToolTipMoreDhcp.SetToolTip(this.ButtonApply, "Apply all changes");
      this.ButtonApply.UseVisualStyleBackColor = true;
      this.ButtonApply.Click += new System.EventHandler(this.ButtonApply_Click);
      // 
      // LabelHeader
      // 
      this.LabelHeader.AutoSize = true;
      this.LabelHeader.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.LabelHeader.Location = new System.Drawing.Point(10, 14);
      this.LabelHeader.Name = "LabelHeader";
      this.LabelHeader.Size = new System.Drawing.Size(322, 14);
      this.LabelHeader.TabIndex = 15;
      this.LabelHeader.Text = "MAC address            IP address         RPN";
      // 
      // FrmMoreDhcp
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(370, 280);
      this.Controls.Add(this.LabelHeader);
      this.Controls.Add(this.ButtonApply);
      this.Controls.Add(this.ButtonCancel);
      this.Controls.Add(this.ListBoxMac);
      this.Controls.Add(this.ButtonAdd);
      this.Controls.Add(this.ButtonDelete);
      this.Controls.Add(this.ButtonEdit);
      this.Controls.Add(this.TextBoxIp);
      this.Controls.Add(this.TextBoxMac);
      this.Controls.Add(this.ButtonClose);
      this.Controls.Add(this.TextBoxRpn);
      this.Controls.Add(this.TextBoxMacCount);
      this.Controls.Add(this.LabelMacCount);
      this.Controls.Add(this.LabelMac);
      this.Controls.Add(this.LabelIp);
      this.Controls.Add(this.LabelRpn);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.Name = "FrmMoreDhcp";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "FrmMoreDhcp";
      // Load sets the title, Activated loads the data, and FormClosing guards against losing
      // unsaved edits.
      this.Load += new System.EventHandler(this.FrmMoreDhcp_Load);
      this.Activated += new System.EventHandler(this.FrmMoreDhcp_Activated);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMoreDhcp_FormClosing);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
  #endregion Windows Form Designer Generated Code

    #region General Methods
    
    /// <summary>
    /// Gives the form the Dhcp object it edits. This must be assigned before the form is shown.
    /// </summary>
    public Dhcp  Dhcp
    {
      get
      {
        return this.dhcp;
      }
      set
      {
        this.dhcp = value;
      }
    }

    //---------------------------------------------------------------
    // ApplyChanges
    //---------------------------------------------------------------

    private bool ApplyChanges()
    {
      // Stays false if any row fails validation, so FormClosing can keep the form open.
      bool retVal= false;

      Diag.TraceProgramFlow ();

      // Validates every row first. If any row fails, nothing is written to dhcp.
      if (CheckAllDataIsPresent())
      {
        retVal = true;
        // Makes the next activation rebuild the list from the values just saved.
        this.firstTime = true;
        this.dhcp.NbrOfDhcpEntries = this.ListBoxMac.Items.Count;

        // Writes all 255 slots, including empty ones. A pair removed here is therefore also
        // cleared in dhcp, not left behind.
        for (int ix=0; ix<255; ++ix)
        {
          this.dhcp.SetLeasedIPAddress(ix, ipAddress[ix]);
          this.dhcp.SetMacAddress(ix, macAddress[ix]);
        }
      }
      return retVal;
    }
    #endregion

    #region Events
    //---------------------------------------------------------------
    // Button Events
    //---------------------------------------------------------------

    private void ButtonAdd_Click(object sender, System.EventArgs e)
    {
      // int.MinValue marks that no existing row has this MAC, so a new row must be appended.
      int pos= int.MinValue;
      StringBuilder str;
      string mac;
      // Upper case makes the MAC match the case-insensitive search below and gives one stored
      // form.
      mac= TextBoxMac.Text.ToUpper(CultureInfo.InvariantCulture);

      Diag.TraceProgramFlow ();

      // Only a MAC with no dash is rewritten: colons and dots become dashes, so 00:1a:2b:3c:4d:5e
      // becomes 00-1A-2B-3C-4D-5E. Mixed separators that already contain a dash are passed on as
      // typed.
      if (mac.IndexOf("-", StringComparison.InvariantCultureIgnoreCase) == -1)
      {
        mac= Regex.Replace(mac, "[:.]","-");
      }
      // IsValidMac returns an empty string for a MAC it rejects, and a non-empty one otherwise.
      if (Network.IsValidMac(mac).Length > 0)
      {
        if (TextBoxIp.Text.Length ==0)
        {
          // Set before the message box so closing the box does not cause a reload that would wipe
          // the typed values.
          this.ignoreActivateEvent= true;
          MsgBox.Show(this, "Please enter an IP address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          TextBoxIp.Focus();
          return;
        }
        if (!Network.ValidIPAddress(TextBoxIp.Text))
        {
          this.ignoreActivateEvent= true;
          MsgBox.Show(this, General.Format("Invalid IP address ({0}) entered!",TextBoxIp.Text), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
          TextBoxIp.Focus();
          return;
        }
        str = new StringBuilder (mac);

        // Searches only the slots in use, which are the first Count slots. A MAC already in the
        // table has its row and IP replaced instead of being added twice.
        if (ListBoxMac.Items.Count>0) // items are already present.
        {
          for (int ix=0; ix < ListBoxMac.Items.Count; ++ix) // check for existing mac's
          {
            if (string.Compare(this.macAddress[ix], mac, true, CultureInfo.InvariantCulture)==0)
            {
              pos = ix;
              break;
            }
          }
        }
        str.Append ("     ");
        str.Append (TextBoxIp.Text.PadRight(IpLength, ' ').Substring(0, IpLength));
        str.Append (TextBoxRpn.Text.Length > 0 ? "    " + TextBoxRpn.Text : string.Empty);
        if (pos == int.MinValue)
        {
          // Items.Add returns the new row index, which is equal to the old Count. That makes it
          // the next free array slot, so rows and slots stay aligned.
          pos = ListBoxMac.Items.Add(str.ToString() );
        }
        else
        {
          ListBoxMac.Items[pos]= str.ToString();
        }
        // The arrays store the normalized MAC and the unpadded IP. Only the list row carries the
        // padding.
        this.macAddress[pos] = mac;
        this.ipAddress[pos] = TextBoxIp.Text;
        TextBoxIp.Text = string.Empty;
        TextBoxMac.Text = string.Empty;
        // The count box follows the list size after either an append or a replace.
        TextBoxMacCount.Text = ListBoxMac.Items.Count.ToString(CultureInfo.InvariantCulture);
        TextBoxRpn.Text = string.Empty;
      }
      else
      {
        this.ignoreActivateEvent= true;
        MsgBox.Show( this, General.Format("Invalid MAC address ({0}) entered!", mac), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
    //---------------------------------------------------------------

    private void ButtonApply_Click(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow ();

      // The result is not used here. On failure, CheckAllDataIsPresent has already shown the
      // message and selected the bad row.
      this.ApplyChanges();
    }
    //---------------------------------------------------------------

    private void ButtonCancel_Click(object sender, System.EventArgs e)
    {
      bool restore= false;

      Diag.TraceProgramFlow ();

      // Prompts only when the arrays differ from dhcp.
      if (this.ConfigurationChanged ())
      {
        this.ignoreActivateEvent= true;
        // YesNoCancel is shown, but only Yes reloads from dhcp. No and Cancel both keep the
        // current edits.
        if  (MsgBox.Show (this, "Configuration has been changed!\n\nAre you sure you want to restore the original values?", General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
        {
          restore = true;
        }

        if (restore)
        {
          this.CurrentConfiguration ();
        }
      }
    }
    //---------------------------------------------------------------

    private void ButtonClose_Click(object sender, System.EventArgs e)
    {
      bool closeForm= true;

      Diag.TraceProgramFlow ();

      if (this.ConfigurationChanged())
      {
        this.ignoreActivateEvent= true;

        // Yes saves through the Apply path, No closes without saving, and Cancel or closing the
        // box keeps the form open.
        switch (MsgBox.Show(this, General.Format("{0}\n\n{1}", FrmMain.GetString ("configChanged"), FrmMain.GetString ("keepChanges")), General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
        {
          case DialogResult.No:
            break;

          case DialogResult.Yes:
            // The Apply result is not checked here. When validation fails, the later FormClosing
            // check finds the configuration still changed and asks again.
            ButtonApply_Click(this, null) ;
            break;

          default:
            closeForm = false;
            break;
        }
      }
      if (closeForm)
      {
        // Close raises FormClosing, which runs its own change check. After a successful Yes,
        // nothing differs any more, so it lets the close go ahead.
        this.Close();
      }
    }
    //---------------------------------------------------------------

    private void ButtonDelete_Click(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow ();

      if (this.ListBoxMac.SelectedIndex != -1)
      {
        int index = ListBoxMac.SelectedIndex;
        this.ListBoxMac.Items.RemoveAt(index);

        // Moves each later slot down by one so the arrays follow the list rows, which shifted up
        // after RemoveAt. For example, deleting row 2 copies slot 3 to 2, slot 4 to 3, and so on
        // up to 254.
        for (int ix= index; ix<254; ++ix)
        {
          this.ipAddress[ix] = this.ipAddress[ix + 1];
          this.macAddress[ix] = this.macAddress[ix + 1];
        }
        // Slot 254 has nothing after it to copy, so it is cleared by hand to keep the last slot
        // empty.
        this.ipAddress[254] = string.Empty;
        this.macAddress[254] = string.Empty;
        this.TextBoxMacCount.Text = this.ListBoxMac.Items.Count.ToString(CultureInfo.InvariantCulture);
      }
      else
      {
        this.ignoreActivateEvent= true;
        MsgBox.Show(this, FrmMain.GetString ("nothingSelected"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
    //---------------------------------------------------------------

    private void ButtonEdit_Click(object sender, System.EventArgs e)
    {

      Diag.TraceProgramFlow();

      if (this.ListBoxMac.SelectedIndex != -1)
      {
        int rpn= int.MinValue;

        // Loads the selected pair into the entry boxes. Pressing Add afterwards with the same MAC
        // replaces that row; if the MAC is changed, a new row is added and the old one stays.
        this.TextBoxMac.Text = this.macAddress[ListBoxMac.SelectedIndex];
        this.TextBoxIp.Text = this.ipAddress[ListBoxMac.SelectedIndex];
        // IsDap returns int.MinValue when the MAC has no RPN. Any other value is shown as three
        // upper-case hex digits, so 26 becomes 01A.
        rpn= FrmMain.PrjData.RpnAdm.IsDap(this.TextBoxMac.Text);
        if (rpn != int.MinValue)
        {
          TextBoxRpn.Text= rpn.ToString("X3", CultureInfo.InvariantCulture);
        }
        else
        {
          this.TextBoxRpn.Text= string.Empty;
        }
      }
      else
      {
        this.ignoreActivateEvent= true;
        MsgBox.Show(this, FrmMain.GetString ("nothingSelected"), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
    }
    //---------------------------------------------------------------
    // CheckAllDataIsPresent
    //---------------------------------------------------------------

    private bool CheckAllDataIsPresent()
    {
      Diag.TraceProgramFlow ();

      if  (this.ListBoxMac.Items.Count>0)
      {
        // Clears the selection first, because the return value uses the selection as the pass or
        // fail flag.
        this.ListBoxMac.SelectedIndex = -1;

        // Stops at the first bad row. It shows the error, selects that row and leaves the
        // remaining rows unchecked.
        for (int ix=0; ix<this.ListBoxMac.Items.Count; ++ix)
        {
          if (Network.IsValidMac (this.macAddress[ix]).Length==0)
          {
            this.ignoreActivateEvent= true;
            MsgBox.Show(this, General.Format("Invalid MAC address ({0}) entered!", this.macAddress[ix]), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.ListBoxMac.SelectedIndex = ix;
            this.ListBoxMac.Focus();

            break;
          } 
          // check ip.
          if (!Network.ValidIPAddress(this.ipAddress[ix]))
          {
            this.ignoreActivateEvent= true;
            MsgBox.Show(this, General.Format("Invalid IP address ({0}) entered!", this.ipAddress[ix]), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            this.ListBoxMac.SelectedIndex = ix;
            this.ListBoxMac.Focus();

            break;
          } 
        }
      }
      // True when no row was selected by a failure. An empty list also returns true, so applying
      // an empty table is allowed.
      return this.ListBoxMac.SelectedIndex == -1;    // all Mac and Ip addresses are correct. The last check.
    }
    //---------------------------------------------------------------
    // ConfigurationChanged
    //---------------------------------------------------------------

    private bool ConfigurationChanged ()
    {
      bool retVal= false;

      Diag.TraceProgramFlow ();

      // When ignoreChanges is set, this reports no change without comparing anything.
      if (!this.ignoreChanges)
      {
        retVal = this.HasChanged ();
      }
      // If nothing changed, firstTime is set so the next activation reloads from dhcp. If edits
      // are pending, the flag is cleared so the reload does not overwrite them.
      this.firstTime = !retVal;

      return retVal;
    }
    //---------------------------------------------------------------
    // CurrentConfiguration
    //---------------------------------------------------------------

    private void CurrentConfiguration ()
    {
      Diag.TraceProgramFlow ();

      // Clearing this flag lets later ConfigurationChanged calls compare the data again.
      this.ignoreChanges = false;
      // With zero entries in dhcp, the list and arrays are emptied and the count shows zero.
      if (this.dhcp.NbrOfDhcpEntries > 0)
      {
        int rpn= int.MinValue;

        // Rebuilds the list from scratch. Rows are added only for slots with a MAC, while the
        // arrays get all 255 slots copied. Rows and slots match only when the stored MACs fill
        // slots from 0 upward with no gaps, which is how ApplyChanges writes them.
        this.ListBoxMac.Items.Clear();
        for (int ix=0; ix<255; ++ix)
        {
          if (this.dhcp.GetMacAddress(ix).Length>0)
          {
            StringBuilder str= new StringBuilder (dhcp.GetMacAddress(ix));

            str.Append ("     ");
            str.Append (this.dhcp.GetLeasedIPAddress(ix).PadRight(IpLength, ' ').Substring(0, IpLength));
            // The RPN column comes from RpnAdm for each MAC, not from dhcp, and is left out when
            // IsDap returns int.MinValue.
            rpn = FrmMain.PrjData.RpnAdm.IsDap(this.dhcp.GetMacAddress(ix));
            if (rpn != int.MinValue)
            {
              str.AppendFormat ("    {0:X3}", rpn);
            }

            this.ListBoxMac.Items.Add (str.ToString());
          }
          this.ipAddress[ix]  = this.dhcp.GetLeasedIPAddress (ix);
          this.macAddress[ix] = this.dhcp.GetMacAddress (ix);
        }
        // The count box shows the entry count stored in dhcp, not the number of rows added.
        this.TextBoxMacCount.Text = this.dhcp.NbrOfDhcpEntries.ToString(CultureInfo.InvariantCulture);
      }
      else
      {
        // With zero entries in dhcp, the list and arrays are emptied and the count box shows zero.
        this.ListBoxMac.Items.Clear();
        for (int ix=0; ix<255; ++ix)
        {
          this.ipAddress[ix]  = string.Empty;
          this.macAddress[ix] = string.Empty;
        }
        this.TextBoxMacCount.Text = "0";
      }
    }
    //---------------------------------------------------------------
    // FormEvents
    //---------------------------------------------------------------

    private void FrmMoreDhcp_Activated(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow ();

      // Skips the reload and the focus move for an activation caused by closing a message box or
      // while changes are being ignored. Both flags are cleared afterwards so the next activation
      // runs normally.
      if (!this.ignoreActivateEvent && !this.ignoreChanges)
      {
        if (this.firstTime) // only run the first time this form is being activated.
        {
          // The flag is cleared before loading so later activations keep the user's edits.
          // ApplyChanges and ConfigurationChanged decide when it becomes true again.
          this.firstTime= false;
          this.CurrentConfiguration ();
        }
        this.TextBoxMac.Focus();
      }
      this.ignoreActivateEvent= false;
      this.ignoreChanges= false;
    }
    //---------------------------------------------------------------

    private void FrmMoreDhcp_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
    {
      Diag.TraceProgramFlow ();

      switch (e.CloseReason)
      {
        // Closes started by the system or by application exit skip the unsaved-changes prompt, and
        // any edits are lost.
        case CloseReason.ApplicationExitCall:
        case CloseReason.TaskManagerClosing:
        case CloseReason.WindowsShutDown:
          break;

        default:
          if (this.ConfigurationChanged ())
          {
            this.ignoreActivateEvent= true;

            switch (MsgBox.Show(this, General.Format("{0}\n\n{1}", FrmMain.GetString ("configChanged"), FrmMain.GetString ("keepChanges")), General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
            {
              // Cancel keeps the form open. Yes keeps it open only when validation fails. No and a
              // failed-free Yes fall through and let the close continue.
              case DialogResult.Cancel:
                e.Cancel = true;

                break;

              case DialogResult.Yes:
                if  (!this.ApplyChanges())
                {
                  e.Cancel = true;

                  return;
                }
                break;
            }
          }
          break;
      }
    }
    //---------------------------------------------------------------

    private void FrmMoreDhcp_Load(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow ();

      this.Text = General.AppTitle;
      // Passes the form's controls to CustomizeForm from the base form.
      CustomizeForm (base.Controls);
    }
    #endregion

    #region Utils
    //---------------------------------------------------------------
    // HasChanged
    //---------------------------------------------------------------

    private bool HasChanged ()
    {
      bool retVal= false;

      // A different row count is a change without needing any slot comparison. Equal counts of
      // zero count as unchanged even if slot contents differ.
      if (this.ListBoxMac.Items.Count != this.dhcp.NbrOfDhcpEntries)
      {
        retVal = true;
      }
      else if (this.ListBoxMac.Items.Count > 0)
      {
        // Compares every slot, empty ones included, ignoring case. The first mismatch in IP or MAC
        // ends the loop.
        for (int ix=0; ix<255; ++ix)
        {
          if ((string.Compare (this.ipAddress[ix], this.dhcp.GetLeasedIPAddress(ix), true, CultureInfo.InvariantCulture)!=0) ||
            (string.Compare (this.macAddress[ix], this.dhcp.GetMacAddress(ix), true, CultureInfo.InvariantCulture)!= 0))
          {
            retVal = true;
            break;
          }
        }
      }
      return retVal;
    }
    #endregion

    #region Misc.
    private void ListBoxMac_DoubleClick(object sender, System.EventArgs e)
    {
      Diag.TraceProgramFlow ();

      this.ButtonEdit_Click (sender, e);
    }
    //---------------------------------------------------------------

    private void TextBoxRpn_Validated(object sender, System.EventArgs e)
    {
      // Checks the RPN text against the range 0 to 1022 and puts focus back in the box when the
      // check fails.
      if (!RpnAdm.ValidRpnNumber (TextBoxRpn.Text, 0, 1022, true))
      {
        TextBoxRpn.Focus ();
      }
    }
    #endregion
  }
}
