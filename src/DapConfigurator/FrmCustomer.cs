using System;
using System.Text;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;

namespace DapConfigurator
{
	/// <summary>
	/// This class implements the customer configuration window of the application
	/// </summary>
	public class FrmCustomer : FrmMain
	{
		private System.ComponentModel.IContainer components;
		private Label LabelAddress;
		private Label LabelComments;
		private Label LabelContact;
		private Label LabelCreated;
		private Label LabelCustomerName;
		private Label LabelEmail;
		private Label LabelSystemModified;
		private Label LabelPhoneNumber;
		private ToolTip ToolTipCustomer;
		private TextBox TextBoxComments;
		private TextBox TextBoxSystemCreated;
		private TextBox TextBoxAddress;
		private TextBox TextBoxContact;
		private TextBox TextBoxEmail;
		private TextBox TextBoxCustomerName;
		private TextBox TextBoxPhoneNumber;
		private TextBox TextBoxSystemModified;

		private StringBuilder changes;
		private Customer customer;
		private bool ignoreChanges;
		private bool firstTime = true;

		/// <summary>
		/// Constructor of the class
		/// </summary>
		public FrmCustomer()
		{
			InitializeComponent();
			// The tag identifies this form by its FormIDs value.
			Tag = FormIDs.CustomerInfo;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and lays out the controls of the form
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ToolTipCustomer = new ToolTip(components);
			TextBoxSystemCreated = new TextBox();
			TextBoxComments = new TextBox();
			TextBoxEmail = new TextBox();
			TextBoxPhoneNumber = new TextBox();
			TextBoxContact = new TextBox();
			TextBoxAddress = new TextBox();
			TextBoxCustomerName = new TextBox();
			TextBoxSystemModified = new TextBox();
			LabelSystemModified = new Label();
			LabelCreated = new Label();
			LabelContact = new Label();
			LabelComments = new Label();
			LabelPhoneNumber = new Label();
			LabelEmail = new Label();
			LabelAddress = new Label();
			LabelCustomerName = new Label();
			SuspendLayout();
			//
			// TextBoxSystemCreated
			//
			TextBoxSystemCreated.Location = new System.Drawing.Point(224, 464);
			TextBoxSystemCreated.Name = "TextBoxSystemCreated";
			TextBoxSystemCreated.ReadOnly = true;
			TextBoxSystemCreated.Size = new System.Drawing.Size(217, 20);
			TextBoxSystemCreated.TabIndex = 36;
			TextBoxSystemCreated.TabStop = false;
			TextBoxSystemCreated.TextAlign = HorizontalAlignment.Center;
			ToolTipCustomer.SetToolTip(TextBoxSystemCreated, "Creation date of the system");
			//
			// TextBoxComments
			//
			TextBoxComments.Location = new System.Drawing.Point(224, 314);
			TextBoxComments.MaxLength = 500;
			TextBoxComments.Multiline = true;
			TextBoxComments.Name = "TextBoxComments";
			TextBoxComments.Size = new System.Drawing.Size(465, 135);
			TextBoxComments.TabIndex = 35;
			ToolTipCustomer.SetToolTip(TextBoxComments, "Enter or modify the customer specific comments");
			TextBoxComments.TextChanged += new EventHandler(TextBoxComments_TextChanged);
			//
			// TextBoxEmail
			//
			TextBoxEmail.Location = new System.Drawing.Point(224, 284);
			TextBoxEmail.Name = "TextBoxEmail";
			TextBoxEmail.Size = new System.Drawing.Size(465, 20);
			TextBoxEmail.TabIndex = 34;
			ToolTipCustomer.SetToolTip(TextBoxEmail, "Enter or modify the customer email address(es)");
			TextBoxEmail.TextChanged += new EventHandler(TextBoxEmail_TextChanged);
			//
			// TextBoxPhoneNumber
			//
			TextBoxPhoneNumber.Location = new System.Drawing.Point(224, 254);
			TextBoxPhoneNumber.Name = "TextBoxPhoneNumber";
			TextBoxPhoneNumber.Size = new System.Drawing.Size(465, 20);
			TextBoxPhoneNumber.TabIndex = 33;
			ToolTipCustomer.SetToolTip(TextBoxPhoneNumber, "Enter or modify the customer phone number(s)");
			TextBoxPhoneNumber.TextChanged += new EventHandler(TextBoxPhoneNumber_TextChanged);
			//
			// TextBoxContact
			//
			TextBoxContact.Location = new System.Drawing.Point(224, 224);
			TextBoxContact.Name = "TextBoxContact";
			TextBoxContact.Size = new System.Drawing.Size(465, 20);
			TextBoxContact.TabIndex = 32;
			ToolTipCustomer.SetToolTip(TextBoxContact, "Enter or modify the customer contact name");
			TextBoxContact.TextChanged += new EventHandler(TextBoxContact_TextChanged);
			//
			// TextBoxAddress
			//
			TextBoxAddress.Location = new System.Drawing.Point(224, 136);
			TextBoxAddress.MaxLength = 400;
			TextBoxAddress.Multiline = true;
			TextBoxAddress.Name = "TextBoxAddress";
			TextBoxAddress.Size = new System.Drawing.Size(465, 80);
			TextBoxAddress.TabIndex = 31;
			ToolTipCustomer.SetToolTip(TextBoxAddress, "Enter or modify the customer address");
			TextBoxAddress.TextChanged += new EventHandler(TextBoxAddress_TextChanged);
			//
			// TextBoxCustomerName
			//
			TextBoxCustomerName.Location = new System.Drawing.Point(224, 104);
			TextBoxCustomerName.Name = "TextBoxCustomerName";
			TextBoxCustomerName.Size = new System.Drawing.Size(465, 20);
			TextBoxCustomerName.TabIndex = 30;
			ToolTipCustomer.SetToolTip(TextBoxCustomerName, "Enter or modify the customer name");
			TextBoxCustomerName.TextChanged += new EventHandler(TextBoxCustomerName_TextChanged);
			//
			// TextBoxSystemModified
			//
			TextBoxSystemModified.Location = new System.Drawing.Point(224, 496);
			TextBoxSystemModified.Name = "TextBoxSystemModified";
			TextBoxSystemModified.ReadOnly = true;
			TextBoxSystemModified.Size = new System.Drawing.Size(217, 20);
			TextBoxSystemModified.TabIndex = 37;
			TextBoxSystemModified.TabStop = false;
			TextBoxSystemModified.TextAlign = HorizontalAlignment.Center;
			ToolTipCustomer.SetToolTip(TextBoxSystemModified, "Modification date of the system");
			//
			// LabelSystemModified
			//
			LabelSystemModified.AutoSize = true;
			LabelSystemModified.Location = new System.Drawing.Point(120, 500);
			LabelSystemModified.Name = "LabelSystemModified";
			LabelSystemModified.Size = new System.Drawing.Size(90, 13);
			LabelSystemModified.TabIndex = 33;
			LabelSystemModified.Text = "Last modified on :";
			//
			// LabelCreated
			//
			LabelCreated.AutoSize = true;
			LabelCreated.Location = new System.Drawing.Point(120, 468);
			LabelCreated.Name = "LabelCreated";
			LabelCreated.Size = new System.Drawing.Size(101, 13);
			LabelCreated.TabIndex = 34;
			LabelCreated.Text = "System created on :";
			//
			// LabelContact
			//
			LabelContact.AutoSize = true;
			LabelContact.Location = new System.Drawing.Point(120, 228);
			LabelContact.Name = "LabelContact";
			LabelContact.Size = new System.Drawing.Size(85, 13);
			LabelContact.TabIndex = 36;
			LabelContact.Text = "Contact person :";
			//
			// LabelComments
			//
			LabelComments.AutoSize = true;
			LabelComments.Location = new System.Drawing.Point(120, 318);
			LabelComments.Name = "LabelComments";
			LabelComments.Size = new System.Drawing.Size(62, 13);
			LabelComments.TabIndex = 37;
			LabelComments.Text = "Comments :";
			//
			// LabelPhoneNumber
			//
			LabelPhoneNumber.AutoSize = true;
			LabelPhoneNumber.Location = new System.Drawing.Point(120, 258);
			LabelPhoneNumber.Name = "LabelPhoneNumber";
			LabelPhoneNumber.Size = new System.Drawing.Size(93, 13);
			LabelPhoneNumber.TabIndex = 38;
			LabelPhoneNumber.Text = "Phone number(s) :";
			//
			// LabelEmail
			//
			LabelEmail.AutoSize = true;
			LabelEmail.Location = new System.Drawing.Point(120, 288);
			LabelEmail.Name = "LabelEmail";
			LabelEmail.Size = new System.Drawing.Size(38, 13);
			LabelEmail.TabIndex = 39;
			LabelEmail.Text = "Email :";
			//
			// LabelAddress
			//
			LabelAddress.AutoSize = true;
			LabelAddress.Location = new System.Drawing.Point(120, 138);
			LabelAddress.Name = "LabelAddress";
			LabelAddress.Size = new System.Drawing.Size(51, 13);
			LabelAddress.TabIndex = 40;
			LabelAddress.Text = "Address :";
			//
			// LabelCustomerName
			//
			LabelCustomerName.AutoSize = true;
			LabelCustomerName.Location = new System.Drawing.Point(120, 108);
			LabelCustomerName.Name = "LabelCustomerName";
			LabelCustomerName.Size = new System.Drawing.Size(86, 13);
			LabelCustomerName.TabIndex = 41;
			LabelCustomerName.Text = "Customer name :";
			//
			// FrmCustomer
			//
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(896, 606);
			Controls.Add(TextBoxSystemCreated);
			Controls.Add(TextBoxComments);
			Controls.Add(TextBoxEmail);
			Controls.Add(TextBoxPhoneNumber);
			Controls.Add(TextBoxContact);
			Controls.Add(TextBoxAddress);
			Controls.Add(TextBoxCustomerName);
			Controls.Add(TextBoxSystemModified);
			Controls.Add(LabelSystemModified);
			Controls.Add(LabelCreated);
			Controls.Add(LabelContact);
			Controls.Add(LabelComments);
			Controls.Add(LabelPhoneNumber);
			Controls.Add(LabelEmail);
			Controls.Add(LabelAddress);
			Controls.Add(LabelCustomerName);
			Name = "FrmCustomer";
			StartPosition = FormStartPosition.Manual;
			Text = "IP-DECT Configurator";
			Load += new EventHandler(FrmCustomer_Load);
			Activated += new EventHandler(FrmCustomer_Activated);
			FormClosing += new FormClosingEventHandler(FrmCustomer_FormClosing);
			Controls.SetChildIndex(LabelCustomerName, 0);
			Controls.SetChildIndex(LabelAddress, 0);
			Controls.SetChildIndex(LabelEmail, 0);
			Controls.SetChildIndex(LabelPhoneNumber, 0);
			Controls.SetChildIndex(LabelComments, 0);
			Controls.SetChildIndex(LabelContact, 0);
			Controls.SetChildIndex(LabelCreated, 0);
			Controls.SetChildIndex(LabelSystemModified, 0);
			Controls.SetChildIndex(TextBoxSystemModified, 0);
			Controls.SetChildIndex(TextBoxCustomerName, 0);
			Controls.SetChildIndex(TextBoxAddress, 0);
			Controls.SetChildIndex(TextBoxContact, 0);
			Controls.SetChildIndex(TextBoxPhoneNumber, 0);
			Controls.SetChildIndex(TextBoxEmail, 0);
			Controls.SetChildIndex(TextBoxComments, 0);
			Controls.SetChildIndex(TextBoxSystemCreated, 0);
			ResumeLayout(false);
			PerformLayout();
		}

		#region Public Methods

		/// <summary>
		/// Saves any changes to the project data
		/// </summary>
		/// <returns></returns>
		public bool ApplyChanges()
		{
			Diag.TraceProgramFlow();

			// Make sure first time activation is executed next time
			firstTime = true;

			// Save updated or modified customer data
			PrjData.Customer.Address = customer.Address;
			// Only the editable fields are copied back into the project. The creation and
			// modification dates are displayed but never written from this form.
			PrjData.Customer.Comments = customer.Comments;
			PrjData.Customer.ContactPerson = customer.ContactPerson;
			PrjData.Customer.CustomerName = customer.CustomerName;
			PrjData.Customer.EmailAddress = customer.EmailAddress;
			PrjData.Customer.PhoneNumber = customer.PhoneNumber;
			return true;
		}

		/// <summary>
		/// Intended for checking if any configuration changes are made 
		/// during the configuration process.  
		/// </summary>
		/// <returns></returns>
		public bool ConfigurationChanged()
		{
			var changed = false;		// Flag to remember if any change was registered is this module
			
			Diag.TraceProgramFlow();

			// While changes are ignored, no report is built and the method returns false, which
			// also sets firstTime so the next activation reloads.
			if (!ignoreChanges)
			{
				changes = new StringBuilder("ConfigurationChanged: ");
				changes.AppendLine(LabelHeader.Text);
			
				// Check if the customer name is changed
				if (!customer.CustomerName.Equals(PrjData.Customer.CustomerName, StringComparison.CurrentCulture))
				{
					changed = true;
					changes.Append("\nCustomer         : N=");
					changes.Append(customer.CustomerName);
					changes.Append(" O=");
					changes.Append(PrjData.Customer.CustomerName);
				}
			
				// Check if the address is changed
				if (!customer.Address.Equals(PrjData.Customer.Address, StringComparison.CurrentCulture))
				{
					changed = true;
					changes.Append("\nAddress          : N=");
					changes.Append(customer.Address);
					changes.Append(" O=");
					changes.Append(PrjData.Customer.Address);
				}
			
				// Check if the contact person is changed
				if (!customer.ContactPerson.Equals(PrjData.Customer.ContactPerson, StringComparison.CurrentCulture))
				{
					changed = true;
					changes.Append("\nContactperson    : N=");
					changes.Append(customer.ContactPerson);
					changes.Append(" O=");
					changes.Append(PrjData.Customer.ContactPerson);
				}
			
				// Check if the phone number is changed
				if (!customer.PhoneNumber.Equals(PrjData.Customer.PhoneNumber, StringComparison.InvariantCultureIgnoreCase))
				{
					changed = true;
					changes.Append("\nPhone number(s)  : N=");
					changes.Append(customer.PhoneNumber);
					changes.Append(" O=");
					changes.Append(PrjData.Customer.PhoneNumber);
				}
			
				// Check if the email address(es) is changed
				if (!customer.EmailAddress.Equals(PrjData.Customer.EmailAddress, StringComparison.CurrentCulture))
				{
					changed = true;
					changes.Append("\nEmail address(es): N=");
					changes.Append(customer.EmailAddress);
					changes.Append(" O=");
					changes.Append(PrjData.Customer.EmailAddress);
				}

				// Check if the comments are changed
				if (!customer.Comments.Equals(PrjData.Customer.Comments, StringComparison.CurrentCulture))
				{
					changed = true;
					changes.Append("\nComments         : N=");
					changes.Append(customer.Comments);
					changes.Append(" O=");
					changes.Append(PrjData.Customer.Comments);
				}
			}
			// Changes found keep firstTime false, so the next activation does not reload from the
			// project and the user's unsaved edits survive. With no changes, the next activation
			// reloads the fields from the project data.
			firstTime = !changed;
			return changed;
		}

		/// <summary>
		/// Return a string representation of the changes made in the form.
		/// ConfigurationChanged must have been called and returned true before calling this function.
		/// </summary>
		/// <returns></returns>
		public string GetChanges()
		{
			// This holds the report of the last ConfigurationChanged call that was not ignored.
			return changes.ToString();
		}

		/// <summary>
		/// Ignore any changes that are true.
		/// </summary>
		/// <param name="ignore"></param>
		public void IgnoreChanges(bool ignore)
		{
			ignoreChanges = ignore;
			// The flag is reset, so once the ignored activation has passed, the next one reloads
			// from the project data.
			firstTime = true;
		}

		/// <summary>
		/// Restores the form to the active project settings
		/// Used when Undo button in clicked for revert back to previous settings.
		/// </summary>
		public void RestoreConfiguration()
		{
			CurrentConfiguration();
		}

		/// <summary>
		/// For restore the defaults 
		/// </summary>
		/// <returns></returns>
		public bool RestoreDefaultConfiguration()
		{
			TextBoxComments.Text = string.Empty;
			// The handler is called directly because assigning the same text as before does not
			// raise TextChanged, and customer must mirror the box in every case. The handlers do
			// not use their arguments, so null is accepted.
			TextBoxComments_TextChanged(this, null);

			TextBoxAddress.Text = string.Empty;
			TextBoxAddress_TextChanged(this, null);

			TextBoxContact.Text = string.Empty;
			TextBoxContact_TextChanged(this, null);

			TextBoxEmail.Text = string.Empty;
			TextBoxEmail_TextChanged(this, null);

			TextBoxCustomerName.Text = string.Empty;
			TextBoxCustomerName_TextChanged(this, null);

			TextBoxPhoneNumber.Text = string.Empty;
			TextBoxPhoneNumber_TextChanged(this, null);
			return false;
		}
		#endregion Public Methods


		#region Private Methods

		/// <summary>
		/// Updates the dialog with the active project settings
		/// </summary>
		private void CurrentConfiguration()
		{
			Diag.TraceProgramFlow();
			ignoreChanges = false;
			LabelName.Text = PrjData.SystemName;
			TextBoxCustomerName.Text = PrjData.Customer.CustomerName;
			// Same reason as in the defaults: each field is pushed into customer explicitly, even
			// when the text is unchanged.
			TextBoxCustomerName_TextChanged(this, null);
			TextBoxAddress.Text = PrjData.Customer.Address;
			TextBoxAddress_TextChanged(this, null);
			TextBoxContact.Text = PrjData.Customer.ContactPerson;
			TextBoxContact_TextChanged(this, null);
			TextBoxPhoneNumber.Text = PrjData.Customer.PhoneNumber;
			TextBoxPhoneNumber_TextChanged(this, null);
			TextBoxEmail.Text = PrjData.Customer.EmailAddress;
			TextBoxEmail_TextChanged(this, null);
			TextBoxComments.Text = PrjData.Customer.Comments;
			TextBoxComments_TextChanged(this, null);
			// The dates are shown in the current culture's default format and are read only.
			TextBoxSystemCreated.Text = PrjData.Settings.CreationDate.ToString();
			TextBoxSystemModified.Text = PrjData.Settings.ModificationDate.ToString();
		}


		/// <summary>
		/// Performs all Form Load operations at first activation
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmCustomer_Activated(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			// Either flag suppresses only a single activation, because both are reset at the end
			// of this handler whatever the branch taken.
			if (!IgnoreActivateEvent && !ignoreChanges)
			{
				UpdateStatusBar();
				// Get data first time dialog is visible
				if (firstTime)
				{
					firstTime = false;
					// A fresh Customer is created before CurrentConfiguration because the
					// TextChanged handlers write into it.
					customer = new Customer();
					CurrentConfiguration();
				}

				// For PCless mode not all buttons are relevant
				EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());

				// Don't know why but these buttons must be called
				EnableOrDisableSomeLeftMenuButtons(false, false);

				// Set focus on first textbox
				TextBoxCustomerName.Focus();
			}
			// The reset sits outside the if, so a suppressed activation still clears the flags for
			// the next one.
			IgnoreActivateEvent = false;
			ignoreChanges = false;
		}

		/// <summary>
		/// Checks for changes before exit
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FrmCustomer_FormClosing(object sender, FormClosingEventArgs e)
		{
			Diag.TraceProgramFlow();
			switch (e.CloseReason)
			{
				// Windows shutdown, Task Manager and application exit close without prompting
				// here, because the parent form does its own check.
				case CloseReason.WindowsShutDown:
					break;

				case CloseReason.TaskManagerClosing:
					break;

				case CloseReason.ApplicationExitCall:
					break;

				default:
					// Parent form has its own check for shutdown
					if (ConfigurationChanged())
					{
						// Showing the message box and closing it reactivates this form. This flag
						// makes that one activation skip the reload and focus handling, and the
						// Activated handler clears it again.
						IgnoreActivateEvent = true;
						switch (MsgBox.Show(this,
							General.Format("{0}\n\n{1}", GetString("configChanged"), GetString("keepChanges")),
							General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning))
						{
							case DialogResult.Yes:
								// ApplyChanges as shown always returns true, so choosing Yes never
								// cancels the close.
								if (!ApplyChanges())
									e.Cancel = true;
								break;

							// Cancel keeps the form open. No closes without saving, because the
							// edits live only in customer.
							case DialogResult.Cancel:
								e.Cancel = true;
								break;
						}
					}
					break;
			}
		}

		/// <summary>
		/// This is the FORM event function for handling the
		/// command when the From is loaded.
		/// </summary>
		/// <param name="sender">Originating object</param>
		/// <param name="e">not used</param>
		private void FrmCustomer_Load(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();

			// Make header and buttons visible, hide the More button
			LabelHeader.Text = GetString("customerInfo");
			LabelHeader.Visible = true;
			LabelName.Visible = true;
			ButtonApply.Visible = true;
			ButtonCancel.Visible = true;
			ButtonDefault.Visible = true;
			ButtonMore.Visible = false;

			CustomizeForm(Controls);

			// Enable or disable left side forms
			EnableOrDisableLeftMenuButtons(FormIDs.CustomerInfo);
		}

		/// <summary>
		/// Register change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextBoxAddress_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			customer.Address = TextBoxAddress.Text;
		}

		/// <summary>
		/// Register change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextBoxComments_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			customer.Comments = TextBoxComments.Text;
		}

		/// <summary>
		/// Register change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextBoxContact_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			customer.ContactPerson = TextBoxContact.Text;
		}

		/// <summary>
		/// Register change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextBoxCustomerName_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			customer.CustomerName = TextBoxCustomerName.Text;
		}

		/// <summary>
		/// Register change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextBoxEmail_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			customer.EmailAddress = TextBoxEmail.Text;
		}

		/// <summary>
		/// Register change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void TextBoxPhoneNumber_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			customer.PhoneNumber = TextBoxPhoneNumber.Text;
		}
		#endregion Private Methods
	}

}
