/*
 * Shows a dialog with a message and Yes, No and Cancel buttons, each of which carries a
 * DialogResult and closes the form, so the caller reads the choice from DialogResult. Changes
 * holds the change text, and the View button toggles it into or out of a hidden read-only text
 * box. Filling the box makes TextChanged grow the form, and clearing it shrinks the form back.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using IPDect.CommonLibrary;

namespace DapConfigurator
{
	public class FrmChanges : MyForm
	{
		private System.ComponentModel.IContainer components;

		public FrmChanges()
		{
			InitializeComponent();
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose(disposing);
		}
		#endregion

		private string changes = string.Empty;
		public string Changes
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return changes; }
			[System.Diagnostics.DebuggerStepThrough]
			set { if (!String.IsNullOrEmpty(value)) { changes=value.Replace("\n", Environment.NewLine); } }
		}

		public string Message
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return LabelMessage.Text; }
			[System.Diagnostics.DebuggerStepThrough]
			set { LabelMessage.Text=value; }
		}

		#region Windows controls
		private Button ButtonYes;
		private Button ButtonNo;
		private Button ButtonCancel;
		private Button ButtonView;
		private Label LabelChanged;
		private Label LabelMessage;
		private TextBox TextBoxChanges;
		private ToolTip ToolTipChanges;
		#endregion
		#region Designer generated code
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new
System.ComponentModel.ComponentResourceManager(typeof (FrmChanges));
			this.ButtonYes = new Button();
			this.ButtonNo = new Button();
			this.ButtonCancel = new Button();
			this.ButtonView = new Button();
			this.LabelChanged = new Label();
			this.LabelMessage = new Label();
			this.TextBoxChanges = new TextBox();
			this.ToolTipChanges = new ToolTip(components);
			this.SuspendLayout();
			// ButtonYes
			this.ButtonYes.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.ButtonYes.DialogResult = DialogResult.Yes;
			this.ButtonYes.FlatStyle = FlatStyle.System;
			this.ButtonYes.Location = new Point(115, 88);
			this.ButtonYes.Name = "ButtonYes";
			this.ButtonYes.Size = new Size(72, 24);
			this.ButtonYes.TabIndex = 0;
			this.ButtonYes.Text = "Yes";
			this.ToolTipChanges.SetToolTip(this.ButtonYes, "Accept the changes and close this window");
			this.ButtonYes.UseVisualStyleBackColor = true;
			this.ButtonYes.Click += ButtonYes_Click;
			// ButtonNo
			this.ButtonNo.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.ButtonNo.DialogResult = DialogResult.No;
			this.ButtonNo.FlatStyle = FlatStyle.System;
			this.ButtonNo.Location = new Point(193, 88);
			this.ButtonNo.Name = "ButtonNo";
			this.ButtonNo.Size = new Size(72, 24);
			this.ButtonNo.TabIndex = 1;
			this.ButtonNo.Text = "No";
			this.ToolTipChanges.SetToolTip(this.ButtonNo, "Do not accept the changes and close this window");
			this.ButtonNo.UseVisualStyleBackColor = true;
			this.ButtonNo.Click += ButtonNo_Click;
			// ButtonCancel
			this.ButtonCancel.Anchor = ((AnchorStyles.Bottom | AnchorStyles.Right));
			this.ButtonCancel.DialogResult = DialogResult.Cancel;
			this.ButtonCancel.FlatStyle = FlatStyle.System;
			this.ButtonCancel.Location = new Point(271, 88);
			this.ButtonCancel.Name = "ButtonCancel";
			this.ButtonCancel.Size = new Size(72, 24);
			this.ButtonCancel.TabIndex = 2;
			this.ButtonCancel.Text = "Cancel";
			this.ToolTipChanges.SetToolTip(this.ButtonCancel, "Ignore the changes and close this window");
			this.ButtonCancel.UseVisualStyleBackColor = true;
			this.ButtonCancel.Click += ButtonCancel_Click;
			// ButtonView
			this.ButtonView.Anchor = ((AnchorStyles.Top | AnchorStyles.Right));
			this.ButtonView.FlatStyle = FlatStyle.System;
			this.ButtonView.Location = new Point(271, 12);
			this.ButtonView.Name = "ButtonView";
			this.ButtonView.Size = new Size(72, 24);
			this.ButtonView.TabIndex = 3;
			this.ButtonView.Text = "View";
			this.ToolTipChanges.SetToolTip(this.ButtonView, "View the changes");
			this.ButtonView.UseVisualStyleBackColor = true;
			this.ButtonView.Click += ButtonView_Click;
			// LabelChanged
			this.LabelChanged.AutoSize = true;
			this.LabelChanged.Location = new Point(48, 12);
			this.LabelChanged.Name = "LabelChanged";
			this.LabelChanged.Size = new Size(76, 13);
			this.LabelChanged.TabIndex = 4;
			this.LabelChanged.Text = "LabelChanged";
			// LabelMessage
			this.LabelMessage.Location = new Point(48, 32);
			this.LabelMessage.Name = "LabelMessage";
			this.LabelMessage.Size = new Size(215, 26);
			this.LabelMessage.TabIndex = 6;
			this.LabelMessage.Text = "Message";
			// TextBoxChanges
			this.TextBoxChanges.Anchor = ((AnchorStyles.Top |
				(AnchorStyles.Left | AnchorStyles.Right)));
			this.TextBoxChanges.Font = new Font("Courier New", 8.25f, FontStyle.Regular, GraphicsUnit.Point,
((byte) (0)));
			this.TextBoxChanges.Location = new Point(10, 61);
			this.TextBoxChanges.Multiline = true;
			this.TextBoxChanges.Name = "TextBoxChanges";
			this.TextBoxChanges.ReadOnly = true;
			this.TextBoxChanges.ScrollBars = ScrollBars.Both;
			this.TextBoxChanges.Size = new Size(333, 16);
			this.TextBoxChanges.TabIndex = 7;
			this.TextBoxChanges.TabStop = false;
			this.ToolTipChanges.SetToolTip(this.TextBoxChanges, "Detected changes");
			this.TextBoxChanges.Visible = false;
			this.TextBoxChanges.TextChanged += TextBoxChanges_TextChanged;
			// FrmChanges
			this.AutoScaleDimensions = new SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(355, 124);
			this.Controls.Add(this.TextBoxChanges);
			this.Controls.Add(this.LabelMessage);
			this.Controls.Add(this.LabelChanged);
			this.Controls.Add(this.ButtonView);
			this.Controls.Add(this.ButtonCancel);
			this.Controls.Add(this.ButtonNo);
			this.Controls.Add(this.ButtonYes);
			this.Icon = ((Icon) (resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimumSize = new Size(363, 155);
			this.Name = "FrmChanges";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "FrmChanges";
			this.Load += FrmChanges_Load;
			this.Paint += FrmChanges_Paint;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Events
		private void ButtonCancel_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			Close();
		}

		private void ButtonNo_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			Close();
		}

		private void ButtonView_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			// An empty box means the changes are hidden, so the same button either shows them or
			// clears them.
			if (TextBoxChanges.Text.Length == 0)
			{
				ButtonView.Text="Hide";
				TextBoxChanges.Text=changes;
			}
			else
			{
				ButtonView.Text="View";
				TextBoxChanges.Text=String.Empty;
			}
		}

		private void ButtonYes_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			Close();
		}

		private void FrmChanges_Load(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.Text=General.AppTitle;
			CustomizeForm(Controls);
			TextBoxChanges.BackColor=ColorTranslator.FromOle(0xFFF8F0);
			LabelChanged.Text=FrmMain.GetString("configChanged");
		}

		private void FrmChanges_Paint(object sender, PaintEventArgs e)
		{
			// The 40×40 icon at (10,10) sits left of the labels, which start at x=48.
			e.Graphics.DrawImage(new Icon(SystemIcons.Information, 40, 40).ToBitmap(), new Point(10, 10));
		}

		private void TextBoxChanges_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			// The text only flips between empty and non-empty through View, so each grow of 84 is
			// later matched by a shrink of 84.
			if (TextBoxChanges.Text.Length > 0)
			{
				TextBoxChanges.Height=100;
				Height+=84;
			}
			else
			{
				TextBoxChanges.Height=0;
				Height-=84;
			}
			TextBoxChanges.Visible=TextBoxChanges.Height > 0;
		}
		#endregion Events
	}
}
