/*
 * Edits the performance-counter, alarm-notification, archive-email and other web settings of
 * FrmMain.PrjData.Webcfg through a working WebConfig copy. Control change handlers write each
 * value straight into that copy. CurrentConfiguration fills the controls from project data and
 * RestoreDefaultConfiguration fills them from FrmMain.DefData, both calling every handler
 * explicitly. ConfigurationChanged compares the copy with project data field by field and records
 * a readable diff, and ApplyChanges validates the controls and then copies every field back. The
 * firstTime and ignoreChanges flags, together with FrmMain.IgnoreActivateEvent, decide when the
 * Activated event reloads the controls, so message boxes and pending edits do not cause a reload.
 */
#region Includes

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Management;
using System.Media;
using System.Net.Mail;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;

#endregion Includes

namespace DapConfigurator
{
	public partial class FrmPerformance : FrmMain
	{
		#region Fields

		/// <summary>
		/// Upper bound of the alarm reaction time checked in CheckAllDataIsPresent;
		/// CurrentConfiguration compares against the same value written as a literal.
		/// </summary>
		private const int HoursInWeek = 144;
		/// <summary>
		/// Archive size range is MinAttachmentSize to this value inclusive, in the unit labelled
		/// next to TextBoxArchiveMaxSize.
		/// </summary>
		private const int MaxAttachmentSize = 10;
		/// <summary>
		/// Channel occupation range is MinChannelOccupation to this value, checked inclusively in
		/// CheckAllDataIsPresent and in the range test of CurrentConfiguration.
		/// </summary>
		private const int MaxChannelOccupation = 100;
		private const int MaxChannelOccupationTime = 999;
		/// <summary>
		/// Days-to-keep range is 1 to 31; TextBoxDaysToKeep accepts at most two characters, so up
		/// to 99 can be typed before validation rejects it.
		/// </summary>
		private const int MaxDaysToKeep = 31;
		/// <summary>
		/// EPM and UPM intervals must lie between 15 and 1440; their text boxes accept up to four
		/// characters.
		/// </summary>
		private const int MaxEpmValue = 1440;
		private const int MaxUpmValue = 1440;
		private const int MinAlarmReactionTime = 0;
		private const int MinAttachmentSize = 0;
		private const int MinChannelOccupation = 1;
		private const int MinChannelOccupationTime = 1;
		private const int MinDaysToKeep = 1;
		private const int MinEpmValue = 15;
		private const int MinUpmValue = 15;
		/// <summary>
		/// Per-day controls indexed 0 to 6; a day number parsed from a control name maps to index
		/// number minus one.
		/// </summary>
		private CheckBox[] checkBoxArchDay = new CheckBox[7];
		private CheckBox[] checkBoxDay = new CheckBox[7];
		/// <summary>
		/// When true, the next Activated event reloads every control from project data.
		/// ConfigurationChanged, IgnoreChanges and FormClosing reset it.
		/// </summary>
		private bool firstTime = true;
		private Label[] labelArchDay = new Label[7];
		private Label[] labelDay = new Label[7];
		/// <summary>
		/// Diff text built by ConfigurationChanged and returned by GetChanges; each changed setting
		/// adds a line with its new (N=) and old (O=) value.
		/// </summary>
		private StringBuilder changes;
		/// <summary>
		/// When true, ConfigurationChanged reports no change and Activated skips its refresh;
		/// Activated clears it again at its end.
		/// </summary>
		private bool ignoreChanges;
		/// <summary>
		/// Message of the pending test email, kept so SmtpSendCompleted can tell whether the
		/// message it disposes is still the current one.
		/// </summary>
		private MailMessage mm;
		/// <summary>
		/// Working copy edited by the control handlers; it is created in FrmPerformance_Load and
		/// reaches FrmMain.PrjData.Webcfg only through ApplyChanges.
		/// </summary>
		private WebConfig web;

		#endregion Fields

		#region Constructors

		public FrmPerformance()
		{
			this.InitializeComponent();
			// The tag identifies this form among the main forms; FrmPerformance_Load passes the
			// same id when enabling the left menu buttons.
			base.Tag = FrmMain.FormIDs.PerfEmailSettings;

			// The arrays let loops and the name-parsing handlers reach the seven day controls by
			// index; element i holds the control whose name ends in i + 1.
			this.checkBoxArchDay[0] = this.CheckBoxArchDay1;
			this.checkBoxArchDay[1] = this.CheckBoxArchDay2;
			this.checkBoxArchDay[2] = this.CheckBoxArchDay3;
			this.checkBoxArchDay[3] = this.CheckBoxArchDay4;
			this.checkBoxArchDay[4] = this.CheckBoxArchDay5;
			this.checkBoxArchDay[5] = this.CheckBoxArchDay6;
			this.checkBoxArchDay[6] = this.CheckBoxArchDay7;

			this.checkBoxDay[0] = this.CheckBoxDay1;
			this.checkBoxDay[1] = this.CheckBoxDay2;
			this.checkBoxDay[2] = this.CheckBoxDay3;
			this.checkBoxDay[3] = this.CheckBoxDay4;
			this.checkBoxDay[4] = this.CheckBoxDay5;
			this.checkBoxDay[5] = this.CheckBoxDay6;
			this.checkBoxDay[6] = this.CheckBoxDay7;

			this.labelArchDay[0] = this.LabelArchDay1;
			this.labelArchDay[1] = this.LabelArchDay2;
			this.labelArchDay[2] = this.LabelArchDay3;
			this.labelArchDay[3] = this.LabelArchDay4;
			this.labelArchDay[4] = this.LabelArchDay5;
			this.labelArchDay[5] = this.LabelArchDay6;
			this.labelArchDay[6] = this.LabelArchDay7;

			this.labelDay[0] = this.LabelDay1;
			this.labelDay[1] = this.LabelDay2;
			this.labelDay[2] = this.LabelDay3;
			this.labelDay[3] = this.LabelDay4;
			this.labelDay[4] = this.LabelDay5;
			this.labelDay[5] = this.LabelDay6;
			this.labelDay[6] = this.LabelDay7;
		}
		#endregion Constructors

		#region Properties
		#endregion Properties

		#region Methods

		/// <summary>
		/// Validates the controls through CheckAllDataIsPresent and, only if that passes, copies
		/// every field of the working copy into the project configuration and returns true; false
		/// means nothing was copied.
		/// </summary>
		public bool ApplyChanges()
		{
			bool returnCode = false;

			Diag.TraceProgramFlow();

			if (this.CheckAllDataIsPresent())
			{
				returnCode = true;

				FrmMain.PrjData.Webcfg.AlarmChannelOcc = this.web.AlarmChannelOcc;
				FrmMain.PrjData.Webcfg.AlarmChannelOccTime = this.web.AlarmChannelOccTime;
				FrmMain.PrjData.Webcfg.AlarmEmailFrom = this.web.AlarmEmailFrom;
				FrmMain.PrjData.Webcfg.AlarmNotification = this.web.AlarmNotification;
				FrmMain.PrjData.Webcfg.AlarmEmailSmtp = this.web.AlarmEmailSmtp;
				FrmMain.PrjData.Webcfg.AlarmReactionTime = this.web.AlarmReactionTime;
				FrmMain.PrjData.Webcfg.AlarmSendTo = this.web.AlarmSendTo;
				// Archive and measurement day flags are copied one index at a time, 0 to 6.
				for (int i = 0; i < 7; i++)
				{
					FrmMain.PrjData.Webcfg.SetArchiveDay(i, this.web.GetArchiveDay(i));
					FrmMain.PrjData.Webcfg.SetPcrDay(i, this.web.GetPcrDay(i));
				}
				FrmMain.PrjData.Webcfg.ArchiveEmail = this.web.ArchiveEmail;
				FrmMain.PrjData.Webcfg.ArchiveEndDate = this.web.ArchiveEndDate;
				FrmMain.PrjData.Webcfg.ArchiveMaxSize = this.web.ArchiveMaxSize;
				FrmMain.PrjData.Webcfg.ArchiveSendTo = this.web.ArchiveSendTo;
				FrmMain.PrjData.Webcfg.PcrDaysToKeep = this.web.PcrDaysToKeep;
				FrmMain.PrjData.Webcfg.PcrEpmInterval = this.web.PcrEpmInterval;
				FrmMain.PrjData.Webcfg.PcrStartDate = this.web.PcrStartDate;
				FrmMain.PrjData.Webcfg.PcrStopDate = this.web.PcrStopDate;
				FrmMain.PrjData.Webcfg.PcrUpmInterval = this.web.PcrUpmInterval;
				FrmMain.PrjData.Webcfg.ExecutionTimeOut = this.web.ExecutionTimeOut;
				FrmMain.PrjData.Webcfg.UseClientResolution = this.web.UseClientResolution;
				FrmMain.PrjData.Webcfg.VersionId = this.web.VersionId;
				// Indices 2 and 3 are the two event-log options added in FrmPerformance_Load; only
				// those need an event log source.
				if (this.ComboBoxAlarm.SelectedIndex == 2 || this.ComboBoxAlarm.SelectedIndex == 3)
				{
					// An empty name is filled once; a name already loaded from project data by
					// CurrentConfiguration is kept.
					if (this.web.AlarmEventLogName.Length == 0)
					{
						DirectoryInfo dcCodePath = new DirectoryInfo(RegKeys.GetIniFilesDir);
						string oem = IPDect.CommonLibrary.DCAppConfig.OemCodes.ACCESS.ToString();
						// For the three listed OEM codes the prefix stays the name of the first of
						// them; any other code takes the name of the parent folder of the ini
						// files directory. The source name is then that prefix, a space and the
						// fixed status text.
						switch (FrmMain.Dccfg.OemCode)
						{
							case IPDect.CommonLibrary.DCAppConfig.OemCodes.ACCESS:
							case IPDect.CommonLibrary.DCAppConfig.OemCodes.SOLVILOR:
							case IPDect.CommonLibrary.DCAppConfig.OemCodes.TALRIDOR:
								break;
							default:
								oem = dcCodePath.Parent.Name;
								break;
						}
						this.web.AlarmEventLogName = General.Format("{0} {1}", oem, "IP-DECT Status");
					}
					// EventLog.SourceExists and CreateEventSource need rights to the event log
					// registration. Without them the SecurityException is traced and shown as a
					// warning, yet the apply still returns true and the name is still stored.
					try
					{
						if (!EventLog.SourceExists(this.web.AlarmEventLogName))
						{
							EventLog.CreateEventSource(this.web.AlarmEventLogName, this.web.AlarmEventLogName);
						}
					}
					catch (System.Security.SecurityException err)
					{
						Diag.Trace(Diag.TraceLevels.ERROR, err);
						// Set before the message box so the Activated event raised when the box
						// closes does not reload the controls.
						FrmMain.IgnoreActivateEvent = true;
						MsgBox.Show(this, err.Message, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				// Stored even when the notification mode does not use the event log, so a name
				// derived earlier is kept.
				FrmMain.PrjData.Webcfg.AlarmEventLogName = this.web.AlarmEventLogName;
			}
			return returnCode;
		}

		/// <summary>
		/// Returns true when any field of the working copy differs from project data. The four
		/// helpers are joined with the non-short-circuit |, so each one runs and appends its lines
		/// to the diff even after an earlier one has found a change.
		/// </summary>
		public bool ConfigurationChanged()
		{
			bool returnCode = false;

			Diag.TraceProgramFlow();

			// While changes are ignored the method returns false and leaves the previous diff text
			// untouched.
			if (!this.ignoreChanges)
			{
				// A new builder on each call, so the diff holds only this comparison; it starts
				// with the form's header text.
				this.changes = new StringBuilder("ConfigurationChanged: ");
				this.changes.AppendLine(LabelHeader.Text);

				returnCode = this.ConfigurationChangedArchiveData() |
							 this.ConfigurationChangedAlarmData() |
							 this.ConfigurationChangedOtherData() |
							 this.ConfigurationChangedPcrData();
			}

			// No change found means the next activation may reload from project data; with pending
			// changes it must not, or the edits would be overwritten.
			this.firstTime = !returnCode;
			return returnCode;
		}

		/// <summary>
		/// Returns the diff built by the latest ConfigurationChanged call.
		/// </summary>
		public string GetChanges()
		{
			return this.changes.ToString();
		}

		/// <summary>
		/// Setting firstTime here makes the first activation after ignoring ends reload the
		/// controls.
		/// </summary>
		public void IgnoreChanges(bool ignore)
		{
			this.ignoreChanges = ignore;
			this.firstTime = true;
		}

		/// <summary>
		/// Discards edits by reloading every control and the working copy from project data.
		/// </summary>
		public void RestoreConfiguration()
		{
			Diag.TraceProgramFlow();
			this.CurrentConfiguration();
		}

		/// <summary>
		/// Each control is set from FrmMain.DefData and its handler is then called directly,
		/// because assigning a value equal to the current one raises no change event and the
		/// working copy would keep its old value. Returns whether the advanced panel ends up
		/// visible.
		/// </summary>
		public bool RestoreDefaultConfiguration()
		{
			Diag.TraceProgramFlow();

			// The default archive end date is two weeks from today, the same value used on load
			// and when a stored end date has passed.
			this.DateTimePickerEndDate.Value = DateTime.Today.AddDays(14);
			this.DateTimePickerEndDate_ValueChanged(this, null);

			this.DateTimePickerStart.Value = FrmMain.DefData.Web.PcrStartDate;
			this.DateTimePickerStart_ValueChanged(this, null);

			this.DateTimePickerStop.Value = FrmMain.DefData.Web.PcrStopDate;
			this.DateTimePickerStop_ValueChanged(this, null);

			// Index 0 is the "No notifications" item.
			this.ComboBoxAlarm.SelectedIndex = 0;
			this.ComboBoxAlarm_SelectedIndexChanged(this, null);

			this.CheckBoxClientResolution.Checked = false;
			this.CheckBoxClientResolution_CheckedChanged(this, null);

			for (int i = 0; i < 7; i++)
			{
				this.checkBoxArchDay[i].Checked = FrmMain.DefData.Web.GetArchiveDay(i);
				this.CheckBoxArchDay_CheckedChanged(this.checkBoxArchDay[i], null);

				this.checkBoxDay[i].Checked = FrmMain.DefData.Web.GetPcrDay(i);
				this.CheckBoxDay_CheckedChanged(this.checkBoxDay[i], null);
			}
			this.CheckBoxEmailArchive.Checked = false;
			this.CheckBoxEmailArchive_CheckedChanged(this, null);

			this.TextBoxAlarmReactionTime.Text = FrmMain.DefData.Web.AlarmReactionTime.ToString(CultureInfo.InvariantCulture);
			this.TextBoxAlarmReactionTime_TextChanged(this, null);

			this.TextBoxArchiveMaxSize.Text = FrmMain.DefData.Web.ArchiveMaxSize.ToString(CultureInfo.InvariantCulture);
			this.TextBoxArchiveMaxSize_TextChanged(this, null);

			// Both recipient lists default to empty, while the SMTP server and sender come from
			// the defaults.
			this.TextBoxArchiveSendTo.Text = string.Empty;
			this.TextBoxArchiveSendTo_TextChanged(this, null);

			this.TextBoxChannelOcc.Text = FrmMain.DefData.Web.AlarmChannelOcc.ToString(CultureInfo.InvariantCulture);
			this.TextBoxChannelOcc_TextChanged(this, null);

			this.TextBoxChannelOccTime.Text = FrmMain.DefData.Web.AlarmChannelOccTime.ToString(CultureInfo.InvariantCulture);
			this.TextBoxChannelOccTime_TextChanged(this, null);

			this.TextBoxDaysToKeep.Text = FrmMain.DefData.Web.PcrDaysToKeep.ToString(CultureInfo.InvariantCulture);
			this.TextBoxDaysToKeep_TextChanged(this, null);

			this.TextBoxEPM.Text = FrmMain.DefData.Web.PcrEpmInterval.ToString(CultureInfo.InvariantCulture);
			this.TextBoxEPM_TextChanged(this, null);

			this.TextBoxFrom.Text = FrmMain.DefData.Web.AlarmEmailFrom;
			this.TextBoxFrom_TextChanged(this, null);

			this.TextBoxHttpExecutionTimeOut.Text = FrmMain.DefData.Web.ExecutionTimeOut.ToString(CultureInfo.InvariantCulture);
			this.TextBoxHttpExecutionTimeOut_TextChanged(this, null);

			this.TextBoxSendTo.Text = string.Empty;
			this.TextBoxSendTo_TextChanged(this, null);

			this.TextBoxSmtp.Text = FrmMain.DefData.Web.AlarmEmailSmtp;
			this.TextBoxSmtp_TextChanged(this, null);

			this.TextBoxUPM.Text = FrmMain.DefData.Web.PcrUpmInterval.ToString(CultureInfo.InvariantCulture);
			this.TextBoxUPM_TextChanged(this, null);

			// Toggles when the More button setting equals the panel's visibility, so with the
			// button shown the panel ends hidden and with the button hidden it ends visible. For
			// example, ShowButtonMore true with a visible panel toggles it to hidden.
			if (FrmMain.Dccfg.ShowButtonMore == this.PanelMore.Visible)
			{
				this.ShowOrHideAdvancedSettings();
			}
			return this.PanelMore.Visible;
		}

		/// <summary>
		/// Flips the advanced panel's visibility and returns the new state.
		/// </summary>
		public bool ShowOrHideAdvancedSettings()
		{
			Diag.TraceProgramFlow();
			this.PanelMore.Visible = !this.PanelMore.Visible;
			return this.PanelMore.Visible;
		}

		/// <summary>
		/// Builds a MailAddress from either a bare address or a display name followed by an address
		/// in angle brackets. With a space present the text is split on '&lt;' and '&gt;' and empty
		/// pieces are dropped: two or more pieces give piece two as the address and piece one,
		/// trimmed, as the display name, and a single piece is used as the address. Any parse
		/// exception is traced and null is returned, which callers must check.
		/// </summary>
		private static MailAddress CreateMailAddress(string email)
		{
			MailAddress mailAddress = null;

			try
			{
				if (email.IndexOf(" ", StringComparison.InvariantCultureIgnoreCase) != -1)
				{
					string[] email1 = email.Split(new char[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
					if (email1.Length > 1)
					{
						mailAddress = new MailAddress(email1[1].Trim(), email1[0].Trim());
					}
					else
					{
						mailAddress = new MailAddress(email1[0]);
					}
				}
				else
				{
					mailAddress = new MailAddress(email);
				}
			}
			catch (Exception err)
			{
				Diag.Trace(Diag.TraceLevels.ERROR, err);
				mailAddress = null;
			}
			return mailAddress;
		}

		/// <summary>
		/// Returns whether the text matches the address pattern: a local part of word characters,
		/// hyphens and dots, then '@', then either three bracketed IPv4 octets or dotted labels,
		/// ending in 2 to 4 letters or 1 to 3 digits with an optional closing bracket.
		/// </summary>
		private static bool ValidateEmailAddress(string emailAddress)
		{
			bool returnCode = false;

			Diag.TraceProgramFlow(emailAddress);

			// With a space present, only the last space-separated token is checked after its angle
			// brackets are removed, so a display name in front of the address is ignored.
			if (emailAddress.IndexOf(" ", StringComparison.InvariantCultureIgnoreCase) != -1)
			{
				string[] email = emailAddress.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				returnCode = email.Length > 0 && Regex.IsMatch(
					email[email.GetUpperBound(0)].Replace("<", string.Empty).Replace(">",
							string.Empty),
						@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
			}
			else
			{
				returnCode = Regex.IsMatch(
					emailAddress,
					@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
			}
			return returnCode;
		}

		/// <summary>
		/// Checks the SMTP server, then the sender and its validity, then collects the recipients.
		/// A failing step shows a warning, focuses the field concerned and stops. The mail is sent
		/// only when every recipient is valid.
		/// </summary>
		private void ButtonTestEmail_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			// Set first so the warnings below do not trigger an Activated reload; the Activated
			// handler clears it again.
			FrmMain.IgnoreActivateEvent = true;

			if (!string.IsNullOrEmpty(this.web.AlarmEmailSmtp))
			{
				if (!string.IsNullOrEmpty(this.web.AlarmEmailFrom))
				{
					if (ValidateEmailAddress(this.web.AlarmEmailFrom))
					{
						string[] recipients = null;
						List<string> validRecipients = new List<string>();
						// Alarm recipients take precedence; the archive list is used only when the
						// alarm list is empty. Both lists are separated by semicolons.
						if (!string.IsNullOrEmpty(this.web.AlarmSendTo))
						{
							recipients = this.web.AlarmSendTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
						}
						else if (!string.IsNullOrEmpty(this.web.ArchiveSendTo))
						{
							recipients = this.web.ArchiveSendTo.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
						}
						else
						{
							MsgBox.Show(this, "No recipients defined!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}

						if (recipients != null)
						{
							StringBuilder invalidaddresses = new StringBuilder();
							// Each entry is trimmed and blank entries are skipped, so a trailing
							// ';' or a doubled separator adds nothing. Invalid entries are joined
							// with commas for a single warning.
							for (int i = 0; i < recipients.GetLength(0); i++)
							{
								recipients[i] = recipients[i].Trim();
								if (recipients[i].Length > 0)
								{
									if (ValidateEmailAddress(recipients[i]))
									{
										validRecipients.Add(recipients[i]);
									}
									else
									{
										if (invalidaddresses.Length > 0)
										{
											invalidaddresses.Append(",");
										}
										invalidaddresses.Append(recipients[i]);
									}
								}
							}

							// One invalid address blocks the whole test and nothing is sent.
							if (invalidaddresses.Length > 0)
							{
								MsgBox.Show(
									this,
									General.Format("Invalid email address ({0})!", invalidaddresses.ToString()),
									General.AppWarning,
									MessageBoxButtons.OK,
									MessageBoxIcon.Exclamation);

								this.TextBoxSendTo.Focus();
							}
							else if (validRecipients.Count > 0)
							{
								try
								{
									// The message is kept in a field and also passed as the user
									// state of SendAsync, so SmtpSendCompleted receives and
									// disposes exactly this instance.
									this.mm = new MailMessage();
									SmtpClient mail = new SmtpClient(this.web.AlarmEmailSmtp);
									this.mm.Body = "If you received this email then the test was successful!";
									// CreateMailAddress returns null on failure; a recipient that
									// fails is skipped instead of aborting the send.
									this.mm.From = CreateMailAddress(this.web.AlarmEmailFrom);
									this.mm.Subject = General.Format("Test email from {0}", General.AppTitle);
									for (int i = 0; i < validRecipients.Count; i++)
									{
										MailAddress emailAddress = CreateMailAddress(validRecipients[i]);
										if (emailAddress != null)
										{
											this.mm.To.Add(emailAddress);
										}
									}

									Diag.Event(General.Format("Sending test email from {0} to {1} via {2}",
										this.web.AlarmEmailFrom,
										this.mm.To.ToString(),
										this.web.AlarmEmailSmtp));

									// The client sends without the current Windows credentials.
									mail.UseDefaultCredentials = false;
									mail.SendCompleted += this.SmtpSendCompleted;
									// SendAsync returns at once, and the result or any send error
									// arrives in SmtpSendCompleted. The catch below sees only
									// exceptions raised while building or starting the send.
									mail.SendAsync(this.mm, this.mm);
								}
								catch (Exception ex)
								{
									string msg = ex.Message;
									if (string.IsNullOrEmpty(msg))
									{
										msg = "TestEmail: Error occurred while sending email!";
									}
									MsgBox.Show(this, msg, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
								}

								// Cleared only on this path; the warning paths leave it set until
								// the next Activated event clears it.
								FrmMain.IgnoreActivateEvent = false;
							}
							else
							{
								MsgBox.Show(this, "No valid recipients found!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
							}
						}
					}
					else
					{
						MsgBox.Show(
							this,
							General.Format("Invalid email address ({0})!", this.web.AlarmEmailFrom),
							General.AppWarning,
							MessageBoxButtons.OK,
							MessageBoxIcon.Exclamation);
						this.TextBoxFrom.Focus();
					}
				}
				else
				{
					MsgBox.Show(this, "No sender defined!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

					this.TextBoxFrom.Focus();
				}
			}
			else
			{
				MsgBox.Show(this, "No SMTP Server defined!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

				this.TextBoxSmtp.Focus();
			}
		}

		/// <summary>
		/// Validates the controls before ApplyChanges copies anything and returns true only if
		/// every required check passes. The order is EPM, UPM and days to keep, then start unequal
		/// to stop, then at least one measurement day; then the email fields when alarms send
		/// email; then the archive fields when archive email is on. A failing ValidateValue adds no
		/// message here.
		/// </summary>
		private bool CheckAllDataIsPresent()
		{
			bool returnCode = false;

			Diag.TraceProgramFlow();
			FrmMain.IgnoreActivateEvent = true;

			if (General.ValidateValue("EPM", this.TextBoxEPM, MinEpmValue, MaxEpmValue) &&
				General.ValidateValue("UPM", this.TextBoxUPM, MinUpmValue, MaxUpmValue) &&
				General.ValidateValue("Days to keep", this.TextBoxDaysToKeep, MinDaysToKeep, MaxDaysToKeep))
			{
				// Start and stop are compared as full DateTime values from the two time pickers;
				// equal values mean a measurement window of zero length.
				if (this.DateTimePickerStart.Value != this.DateTimePickerStop.Value)
				{
					// Once a checked day makes returnCode true the || keeps it true, so the result
					// is true when any of the seven days is checked.
					for (int i = 0; i < 7; i++)
					{
						returnCode = returnCode || this.checkBoxDay[i].Checked;
					}
					if (!returnCode)
					{
						MsgBox.Show(this, "No days defined for performance counter creation!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
				else
				{
					MsgBox.Show(this, "The performace start time cannot be equal to the stop time!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}

			if (returnCode)
			{
				// Email field checks run only for the two notification modes that send email;
				// event-log-only mode skips them, including the threshold and reaction-time
				// checks.
				if (this.web.AlarmNotification == WebConfig.AlarmAction.Email || this.web.AlarmNotification == WebConfig.AlarmAction.EmailAndEventLog)
				{
					// The send-to list must be non-empty, but its addresses are not validated
					// here, unlike the sender.
					if (this.TextBoxSendTo.Text.Length == 0)
					{
						returnCode = false;
						MsgBox.Show(this, "Please enter an email address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.TextBoxSendTo.Focus();
					}
					else if (this.TextBoxFrom.Text.Length == 0)
					{
						returnCode = false;
						MsgBox.Show(this, "Please enter an email address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.TextBoxFrom.Focus();
					}
					else if (!ValidateEmailAddress(this.TextBoxFrom.Text))
					{
						returnCode = false;
						MsgBox.Show(this, "Please enter a valid email address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						this.TextBoxFrom.Focus();
					}
					else if (!General.ValidateValue(this.LabelChannelOcc.Text, this.TextBoxChannelOcc, MinChannelOccupation, MaxChannelOccupation))
					{
						returnCode = false;
					}
					else if (!General.ValidateValue(this.LabelChannelOccTime.Text, this.TextBoxChannelOccTime, MinChannelOccupationTime,
						MaxChannelOccupationTime))
					{
						returnCode = false;
					}
					else if (!General.ValidateValue(this.LabelAlarmReactionTime.Text, this.TextBoxAlarmReactionTime, MinAlarmReactionTime,
						HoursInWeek))
					{
						returnCode = false;
					}
				}
			}

			// Archive checks run only while archive emailing is on: recipients must be present,
			// the size must lie within MinAttachmentSize to MaxAttachmentSize, and the end date
			// must be later than today.
			if (returnCode && this.web.ArchiveEmail)
			{
				if (this.TextBoxArchiveSendTo.Text.Length == 0)
				{
					returnCode = false;
					MsgBox.Show(this, "Please enter an email address!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.TextBoxArchiveSendTo.Focus();
				}
				else if (!General.ValidateValue("Max size", this.TextBoxArchiveMaxSize, MinAttachmentSize, MaxAttachmentSize))
				{
					returnCode = false;
				}
				else if (DateTime.Today >= this.DateTimePickerEndDate.Value)
				{
					// An end date of today counts as expired because the comparison is >=.
					returnCode = false;
					MsgBox.Show(this, "End date must be after today!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					this.DateTimePickerEndDate.Focus();
				}
				else
				{
					for (int i = 0; i < 7; i++)
					{
						returnCode = returnCode || this.checkBoxArchDay[i].Checked;
					}
					if (!returnCode)
					{
						MsgBox.Show(this, "No days defined for sending an archive!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			// Cleared before returning so later activations refresh normally.
			FrmMain.IgnoreActivateEvent = false;
			return returnCode;
		}

		/// <summary>
		/// Parses the day number from the sender's name and stores the flag at that number minus
		/// one. For example, "CheckBoxArchDay3" gives 3 and sets archive day index 2. Renaming the
		/// designer controls would break this parse.
		/// </summary>
		private void CheckBoxArchDay_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			short day = (short)short.Parse(cb.Name.Replace("CheckBoxArchDay", string.Empty), CultureInfo.InvariantCulture);
			Diag.TraceProgramFlow();
			this.web.SetArchiveDay((int)day -1, cb.Checked);
		}

		/// <summary>
		/// Enter and Leave pass the matching day label to the base form helpers, found through the
		/// same name-to-index mapping.
		/// </summary>
		private void CheckBoxArchDay_Enter(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			short day = (short)short.Parse(cb.Name.Replace("CheckBoxArchDay", string.Empty), CultureInfo.InvariantCulture);
			MyForm.CheckBoxEnter(this.labelArchDay[day -1]);
		}

		private void CheckBoxArchDay_Leave(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			short day = (short)short.Parse(cb.Name.Replace("CheckBoxArchDay", string.Empty), CultureInfo.InvariantCulture);
			MyForm.CheckBoxLeave(this.labelArchDay[day -1]);
		}

		/// <summary>
		/// Mirrors the checkbox into the working copy.
		/// </summary>
		private void CheckBoxClientResolution_CheckedChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.UseClientResolution = this.CheckBoxClientResolution.Checked;
		}

		private void CheckBoxClientResolution_Enter(object sender, EventArgs e)
		{
			MyForm.CheckBoxEnter(this.LabelClientResolution);
		}

		private void CheckBoxClientResolution_Leave(object sender, EventArgs e)
		{
			MyForm.CheckBoxLeave(this.LabelClientResolution);
		}

		/// <summary>
		/// Uses the same name parsing as the archive days: "CheckBoxDay1", labelled Sun, sets
		/// measurement day index 0.
		/// </summary>
		private void CheckBoxDay_CheckedChanged(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			short day = (short)short.Parse(cb.Name.Replace("CheckBoxDay", string.Empty), CultureInfo.InvariantCulture);
			Diag.TraceProgramFlow();
			this.web.SetPcrDay((int)day -1, cb.Checked);
		}

		private void CheckBoxDay_Enter(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			short day = (short)short.Parse(cb.Name.Replace("CheckBoxDay", string.Empty), CultureInfo.InvariantCulture);
			MyForm.CheckBoxEnter(this.labelDay[day -1]);
		}

		private void CheckBoxDay_Leave(object sender, EventArgs e)
		{
			CheckBox cb = (CheckBox)sender;
			short day = (short)short.Parse(cb.Name.Replace("CheckBoxDay", string.Empty), CultureInfo.InvariantCulture);
			MyForm.CheckBoxLeave(this.labelDay[day -1]);
		}

		/// <summary>
		/// Enables the test button when the alarm mode sends email (index 1 or 3) or archive
		/// emailing is checked. Every archive control is enabled only while archive emailing is
		/// checked.
		/// </summary>
		private void CheckBoxEmailArchive_CheckedChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();

			this.ButtonTestEmail.Enabled = (this.ComboBoxAlarm.SelectedIndex == 1 || this.ComboBoxAlarm.SelectedIndex == 3) ||
											this.CheckBoxEmailArchive.Checked;

			// Setup the controls for send archive to
			this.LabelSendArchiveTo.Enabled = this.CheckBoxEmailArchive.Checked;
			this.TextBoxArchiveSendTo.Enabled = this.CheckBoxEmailArchive.Checked;

			// Setup the controls for sending archive, if checked then enable else disable
			this.LabelSendEvery.Enabled = this.CheckBoxEmailArchive.Checked;
			for (int i = 0; i < 7; i++)
			{
				this.checkBoxArchDay[i].Enabled = this.CheckBoxEmailArchive.Checked;
				this.labelArchDay[i].Enabled = this.CheckBoxEmailArchive.Checked;
			}
			this.LabelEndDate.Enabled = this.CheckBoxEmailArchive.Checked;
			this.DateTimePickerEndDate.Enabled = this.CheckBoxEmailArchive.Checked;

			// Moves focus to the recipient box when checked; CurrentConfiguration and
			// RestoreDefaultConfiguration also call this handler, so focus can move during loading
			// as well.
			if (this.CheckBoxEmailArchive.Checked)
			{
				this.TextBoxArchiveSendTo.Focus();
			}

			this.web.ArchiveEmail = this.CheckBoxEmailArchive.Checked;
		}

		private void CheckBoxEmailArchive_Enter(object sender, EventArgs e)
		{
			MyForm.CheckBoxEnter(this.LabelEmailArchive);
		}

		private void CheckBoxEmailArchive_Leave(object sender, EventArgs e)
		{
			MyForm.CheckBoxLeave(this.LabelEmailArchive);
		}

		/// <summary>
		/// The index meaning follows the items added in FrmPerformance_Load: 0 none, 1 email, 2
		/// event log, 3 both.
		/// </summary>
		private void ComboBoxAlarm_SelectedIndexChanged(object sender, EventArgs e)
		{

			bool alarmSelected = (this.ComboBoxAlarm.SelectedIndex == 1 || this.ComboBoxAlarm.SelectedIndex == 3);
			bool eventSelected = (this.ComboBoxAlarm.SelectedIndex == 2 || this.ComboBoxAlarm.SelectedIndex == 3);

			Diag.TraceProgramFlow();

			// Only the alarm mode is considered here, so the archive checkbox has no say until
			// CheckBoxEmailArchive_CheckedChanged runs again; whichever of the two handlers runs
			// last decides the button state.
			this.ButtonTestEmail.Enabled = alarmSelected;

			this.LabelSendTo.Enabled = this.TextBoxSendTo.Enabled = alarmSelected;
			// alarmSelected ? true : eventSelected equals alarmSelected || eventSelected, so the
			// threshold and reaction-time fields are enabled for modes 1, 2 and 3 and disabled
			// only for mode 0.
			this.LabelChannelOcc.Enabled = this.TextBoxChannelOcc.Enabled = alarmSelected ? true : eventSelected;
			this.LabelChannelOccTime.Enabled = this.TextBoxChannelOccTime.Enabled = alarmSelected ? true : eventSelected;
			this.LabelAlarmReactionTime.Enabled = this.TextBoxAlarmReactionTime.Enabled = alarmSelected ? true : eventSelected;
			this.LabelHour.Enabled = this.LabelPercentage.Enabled = this.LabelSec1.Enabled = this.LabelThreshold.Enabled = alarmSelected ? true : eventSelected;

			// The cast relies on AlarmAction's numeric values following the item order;
			// CheckAllDataIsPresent compares the result against AlarmAction.Email and
			// EmailAndEventLog.
			this.web.AlarmNotification = (WebConfig.AlarmAction)this.ComboBoxAlarm.SelectedIndex;
		}

		/// <summary>
		/// Compares the archive day flags and the alarm settings with project data and appends a
		/// line for each difference.
		/// </summary>
		private bool ConfigurationChangedAlarmData()
		{
			bool returnCode = false;
			StringBuilder oldArchiveDays = new StringBuilder();
			StringBuilder newArchiveDays = new StringBuilder();

			Diag.TraceProgramFlow();

			// Day flags are rendered as seven-character strings of 1 and 0, Sunday first. For
			// example, Monday to Friday checked gives 0111110, and one line covers all seven days
			// when any of them differs.
			for (int i = 0; i < 7; i++)
			{
				oldArchiveDays.Append(
					FrmMain.PrjData.Webcfg.GetArchiveDay(i) ? "1" : "0");
				newArchiveDays.Append(
					this.web.GetArchiveDay(i) ? "1" : "0");
				if (this.web.GetArchiveDay(i) != FrmMain.PrjData.Webcfg.GetArchiveDay(i))
				{
					returnCode = true;
				}
			}
			if (returnCode)
			{
				this.changes.Append("\nArchive days       : N=");
				this.changes.Append(newArchiveDays);
				this.changes.Append(" O=");
				this.changes.Append(oldArchiveDays);
			}

			if (this.web.AlarmChannelOcc != FrmMain.PrjData.Webcfg.AlarmChannelOcc)
			{
				returnCode = true;
				this.changes.Append("\nAlarmChannelOcc    : N=");
				this.changes.Append(this.web.AlarmChannelOcc);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmChannelOcc);
			}
			if (this.web.AlarmChannelOccTime != FrmMain.PrjData.Webcfg.AlarmChannelOccTime)
			{
				returnCode = true;
				this.changes.Append("\nAlarmChannelOccTime: N=");
				this.changes.Append(this.web.AlarmChannelOccTime);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmChannelOccTime);
			}
			if (this.web.AlarmNotification != FrmMain.PrjData.Webcfg.AlarmNotification)
			{
				returnCode = true;
				this.changes.Append("\nAlarmNotification  : N=");
				this.changes.Append(this.web.AlarmNotification);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmNotification);
			}
			// String fields use a case-sensitive invariant-culture comparison, so a change in
			// letter case alone counts as a change.
			if (!this.web.AlarmEmailFrom.Equals(FrmMain.PrjData.Webcfg.AlarmEmailFrom, StringComparison.InvariantCulture))
			{
				returnCode = true;
				this.changes.Append("\nAlarmEmailFrom     : N=");
				this.changes.Append(this.web.AlarmEmailFrom);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmEmailFrom);
			}
			if (!this.web.AlarmEmailSmtp.Equals(FrmMain.PrjData.Webcfg.AlarmEmailSmtp, StringComparison.InvariantCulture))
			{
				returnCode = true;
				this.changes.Append("\nAlarmEmailSmtp     : N=");
				this.changes.Append(this.web.AlarmEmailSmtp);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmEmailSmtp);
			}
			if (this.web.AlarmReactionTime != FrmMain.PrjData.Webcfg.AlarmReactionTime)
			{
				returnCode = true;
				this.changes.Append("\nAlarmReactionTime  : N=");
				this.changes.Append(this.web.AlarmReactionTime);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmReactionTime);
			}
			if (!this.web.AlarmSendTo.Equals(FrmMain.PrjData.Webcfg.AlarmSendTo, StringComparison.InvariantCulture))
			{
				returnCode = true;
				this.changes.Append("\nAlarmSendTo        : N=");
				this.changes.Append(this.web.AlarmSendTo);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.AlarmSendTo);
			}
			return returnCode;
		}

		/// <summary>
		/// The end date counts as changed only while archive emailing is on, so moving a past end
		/// date forward in CurrentConfiguration does not by itself flag a change when archiving is
		/// off.
		/// </summary>
		private bool ConfigurationChangedArchiveData()
		{
			bool returnCode = false;

			Diag.TraceProgramFlow();

			if (this.web.ArchiveEmail &&
				this.web.ArchiveEndDate != FrmMain.PrjData.Webcfg.ArchiveEndDate)
			{
				returnCode = true;
				this.changes.Append("\nArchiveEndDate     : N=");
				this.changes.Append(this.web.ArchiveEndDate);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.ArchiveEndDate);
			}
			if (this.web.ArchiveEmail != FrmMain.PrjData.Webcfg.ArchiveEmail)
			{
				returnCode = true;
				this.changes.Append("\nArchiveEmail       : N=");
				this.changes.Append(this.web.ArchiveEmail);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.ArchiveEmail);
			}
			if (this.web.ArchiveMaxSize != FrmMain.PrjData.Webcfg.ArchiveMaxSize)
			{
				returnCode = true;
				this.changes.Append("\nArchiveMaxSize     : N=");
				this.changes.Append(this.web.ArchiveMaxSize);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.ArchiveMaxSize);
			}
			if (!this.web.ArchiveSendTo.Equals(FrmMain.PrjData.Webcfg.ArchiveSendTo, StringComparison.InvariantCulture))
			{
				returnCode = true;
				this.changes.Append("\nArchiveSendTo      : N=");
				this.changes.Append(this.web.ArchiveSendTo);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.ArchiveSendTo);
			}
			return returnCode;
		}

		/// <summary>
		/// Covers the HTTP execution timeout and the client resolution flag.
		/// </summary>
		private bool ConfigurationChangedOtherData()
		{
			bool returnCode = false;

			Diag.TraceProgramFlow();

			if (this.web.ExecutionTimeOut != FrmMain.PrjData.Webcfg.ExecutionTimeOut)
			{
				returnCode = true;
				this.changes.Append("\nExecutionTimeOut   : N=");
				this.changes.Append(this.web.ExecutionTimeOut);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.ExecutionTimeOut);
			}
			if (this.web.UseClientResolution != FrmMain.PrjData.Webcfg.UseClientResolution)
			{
				returnCode = true;
				this.changes.Append("\nUseClientResolution: N=");
				this.changes.Append(this.web.UseClientResolution);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.UseClientResolution);
			}
			return returnCode;
		}

		/// <summary>
		/// Compares the measurement days, retention, intervals and start and stop times with
		/// project data, rendering the day flags as ConfigurationChangedAlarmData does.
		/// </summary>
		private bool ConfigurationChangedPcrData()
		{
			bool returnCode = false;
			StringBuilder oldPcrDays = new StringBuilder();
			StringBuilder newPcrDays = new StringBuilder();

			Diag.TraceProgramFlow();

			for (int i = 0; i < 7; i++)
			{
				oldPcrDays.Append(FrmMain.PrjData.Webcfg.GetPcrDay(i) ? "1" : "0");
				newPcrDays.Append(this.web.GetPcrDay(i) ? "1" : "0");

				if (this.web.GetPcrDay(i) != FrmMain.PrjData.Webcfg.GetPcrDay(i))
				{
					returnCode = true;
				}
			}
			if (returnCode)
			{
				this.changes.Append("\nPCR days           : N=");
				this.changes.Append(newPcrDays);
				this.changes.Append(" O=");
				this.changes.Append(oldPcrDays);
			}

			if (this.web.PcrDaysToKeep != FrmMain.PrjData.Webcfg.PcrDaysToKeep)
			{
				returnCode = true;
				this.changes.Append("\nPcrDaysToKeep      : N=");
				this.changes.Append(this.web.PcrDaysToKeep);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.PcrDaysToKeep);
			}
			if (this.web.PcrEpmInterval != FrmMain.PrjData.Webcfg.PcrEpmInterval)
			{
				returnCode = true;
				this.changes.Append("\nPcrEpmInterval     : N=");
				this.changes.Append(this.web.PcrEpmInterval);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.PcrEpmInterval);
			}
			if (this.web.PcrStartDate != FrmMain.PrjData.Webcfg.PcrStartDate)
			{
				returnCode = true;
				this.changes.Append("\nPcrStartDate       : N=");
				this.changes.Append(this.web.PcrStartDate);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.PcrStartDate);
			}
			if (this.web.PcrStopDate != FrmMain.PrjData.Webcfg.PcrStopDate)
			{
				returnCode = true;
				this.changes.Append("\nPcrStopDate        : N=");
				this.changes.Append(this.web.PcrStopDate);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.PcrStopDate);
			}
			if (this.web.PcrUpmInterval != FrmMain.PrjData.Webcfg.PcrUpmInterval)
			{
				returnCode = true;
				this.changes.Append("\nPcrUpmInterval     : N=");
				this.changes.Append(this.web.PcrUpmInterval);
				this.changes.Append(" O=");
				this.changes.Append(FrmMain.PrjData.Webcfg.PcrUpmInterval);
			}
			return returnCode;
		}

		/// <summary>
		/// Loads every control and the working copy from project data, calling each change handler
		/// explicitly. Stored values outside the form's valid ranges are replaced by defaults, and
		/// each replacement is listed in newData, which CurrentConfigurationHandleMoreAndModied
		/// reports.
		/// </summary>
		private void CurrentConfiguration()
		{
			StringBuilder newData = new StringBuilder();

			Diag.TraceProgramFlow();

			// Reloading means the form is in use again, so change detection resumes.
			this.ignoreChanges = false;

			this.LabelName.Text = FrmMain.PrjData.SystemName;

			// No control holds the event log name, so it is copied directly; ApplyChanges derives
			// a name only when this one is empty.
			this.web.AlarmEventLogName = FrmMain.PrjData.Webcfg.AlarmEventLogName;

			// The project value is cast to a combo index, relying on the same enum-to-item order
			// as the selection handler.
			this.ComboBoxAlarm.SelectedIndex = (int)FrmMain.PrjData.Webcfg.AlarmNotification;
			this.ComboBoxAlarm_SelectedIndexChanged(this, null);

			for (int i = 0; i < 7; i++)
			{
				this.checkBoxArchDay[i].Checked = FrmMain.PrjData.Webcfg.GetArchiveDay(i);
				this.CheckBoxArchDay_CheckedChanged(this.checkBoxArchDay[i], null);

				this.checkBoxDay[i].Checked = FrmMain.PrjData.Webcfg.GetPcrDay(i);
				this.CheckBoxDay_CheckedChanged(this.checkBoxDay[i], null);
			}

			this.CheckBoxEmailArchive.Checked = FrmMain.PrjData.Webcfg.ArchiveEmail;
			this.CheckBoxEmailArchive_CheckedChanged(this, null);

			this.CheckBoxClientResolution.Checked = FrmMain.PrjData.Webcfg.UseClientResolution;
			this.CheckBoxClientResolution_CheckedChanged(this, null);

			// A stored end date of today or earlier is moved to today plus 14 days; for example, a
			// date one week ago becomes two weeks ahead. The move is reported only when archive
			// emailing is on.
			if (FrmMain.PrjData.Webcfg.ArchiveEndDate <= DateTime.Today)
			{
				if (this.CheckBoxEmailArchive.Checked)
				{
					newData.AppendFormat("\n- ArchiveEndDate from {0} into {1}",
						FrmMain.PrjData.Webcfg.ArchiveEndDate.ToShortDateString(),
						DateTime.Today.AddDays(14).ToShortDateString());
				}
				this.DateTimePickerEndDate.Value = DateTime.Today.AddDays(14);
			}
			else
			{
				this.DateTimePickerEndDate.Value = FrmMain.PrjData.Webcfg.ArchiveEndDate;
			}
			this.DateTimePickerEndDate_ValueChanged(this, null);

			this.DateTimePickerStart.Value = FrmMain.PrjData.Webcfg.PcrStartDate;
			this.DateTimePickerStart_ValueChanged(this, null);

			this.DateTimePickerStop.Value = FrmMain.PrjData.Webcfg.PcrStopDate;
			this.DateTimePickerStop_ValueChanged(this, null);

			this.TextBoxAlarmReactionTime.Text = FrmMain.PrjData.Webcfg.AlarmReactionTime.ToString(CultureInfo.InvariantCulture);
			// The valid range is MinAlarmReactionTime to 144, the value of HoursInWeek; outside it
			// the default is used and the change is reported.
			if (FrmMain.PrjData.Webcfg.AlarmReactionTime < MinAlarmReactionTime || FrmMain.PrjData.Webcfg.AlarmReactionTime > 144)
			{
				newData.AppendFormat("\n- AlarmReactionTime from {0} into {1} hours", FrmMain.PrjData.Webcfg.AlarmReactionTime, FrmMain.DefData.Web.AlarmReactionTime);
				this.TextBoxAlarmReactionTime.Text = FrmMain.DefData.Web.AlarmReactionTime.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxAlarmReactionTime_TextChanged(this, null);

			this.TextBoxArchiveMaxSize.Text = FrmMain.PrjData.Webcfg.ArchiveMaxSize.ToString(CultureInfo.InvariantCulture);
			// The range is 0 to 10 inclusive, matching the check in CheckAllDataIsPresent.
			if (FrmMain.PrjData.Webcfg.ArchiveMaxSize < MinAttachmentSize || FrmMain.PrjData.Webcfg.ArchiveMaxSize > MaxAttachmentSize)
			{
				newData.AppendFormat("\n- ArchiveMaxSize from {0} into {1}Mb", FrmMain.PrjData.Webcfg.ArchiveMaxSize, FrmMain.DefData.Web.ArchiveMaxSize);
				this.TextBoxArchiveMaxSize.Text = FrmMain.DefData.Web.ArchiveMaxSize.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxArchiveMaxSize_TextChanged(this, null);

			this.TextBoxArchiveSendTo.Text = FrmMain.PrjData.Webcfg.ArchiveSendTo;
			this.TextBoxArchiveSendTo_TextChanged(this, null);

			this.TextBoxChannelOcc.Text = FrmMain.PrjData.Webcfg.AlarmChannelOcc.ToString(CultureInfo.InvariantCulture);
			// Each correction lists the old value and the default; for example, a stored
			// occupation of 0 is below the minimum of 1 and is replaced by the default.
			if (FrmMain.PrjData.Webcfg.AlarmChannelOcc < MinChannelOccupation || FrmMain.PrjData.Webcfg.AlarmChannelOcc > MaxChannelOccupation)
			{
				newData.AppendFormat("\n- AlarmChannelOcc from {0} into {1}%", FrmMain.PrjData.Webcfg.AlarmChannelOcc, FrmMain.DefData.Web.AlarmChannelOcc);
				this.TextBoxChannelOcc.Text = FrmMain.DefData.Web.AlarmChannelOcc.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxChannelOcc_TextChanged(this, null);

			this.TextBoxChannelOccTime.Text = FrmMain.PrjData.Webcfg.AlarmChannelOccTime.ToString(CultureInfo.InvariantCulture);
			if (FrmMain.PrjData.Webcfg.AlarmChannelOccTime < MinChannelOccupationTime || FrmMain.PrjData.Webcfg.AlarmChannelOccTime > MaxChannelOccupationTime)
			{
				newData.AppendFormat("\n- AlarmChannelOccTime from {0} into {1} seconds", FrmMain.PrjData.Webcfg.AlarmChannelOccTime, FrmMain.DefData.Web.AlarmChannelOccTime);
				this.TextBoxChannelOccTime.Text = FrmMain.DefData.Web.AlarmChannelOccTime.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxChannelOccTime_TextChanged(this, null);

			this.TextBoxDaysToKeep.Text = FrmMain.PrjData.Webcfg.PcrDaysToKeep.ToString(CultureInfo.InvariantCulture);
			if (FrmMain.PrjData.Webcfg.PcrDaysToKeep < MinDaysToKeep || FrmMain.PrjData.Webcfg.PcrDaysToKeep > MaxDaysToKeep)
			{
				newData.AppendFormat("\n- PcrDaysToKeep from {0} into {1} days", FrmMain.PrjData.Webcfg.PcrDaysToKeep, FrmMain.DefData.Web.PcrDaysToKeep);
				this.TextBoxDaysToKeep.Text = FrmMain.DefData.Web.PcrDaysToKeep.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxDaysToKeep_TextChanged(this, null);

			this.TextBoxEPM.Text = FrmMain.PrjData.Webcfg.PcrEpmInterval.ToString(CultureInfo.InvariantCulture);
			if (FrmMain.PrjData.Webcfg.PcrEpmInterval < MinEpmValue || FrmMain.PrjData.Webcfg.PcrEpmInterval > MaxEpmValue)
			{
				newData.AppendFormat("\n- PcrEpmInterval from {0} into {1} minutes", FrmMain.PrjData.Webcfg.PcrEpmInterval, FrmMain.DefData.Web.PcrEpmInterval);
				this.TextBoxEPM.Text = FrmMain.DefData.Web.PcrEpmInterval.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxEPM_TextChanged(this, null);

			this.TextBoxFrom.Text = FrmMain.PrjData.Webcfg.AlarmEmailFrom;
			this.TextBoxFrom_TextChanged(this, null);

			// Only a timeout below the default is corrected; any larger value is kept.
			if (FrmMain.PrjData.Webcfg.ExecutionTimeOut < FrmMain.DefData.Web.ExecutionTimeOut)
			{
				newData.AppendFormat("\n- ExecutionTimeOut from {0} into {1} seconds", FrmMain.PrjData.Webcfg.ExecutionTimeOut, FrmMain.DefData.Web.ExecutionTimeOut);
				this.TextBoxHttpExecutionTimeOut.Text = FrmMain.DefData.Web.ExecutionTimeOut.ToString(CultureInfo.InvariantCulture);
			}
			else
			{
				this.TextBoxHttpExecutionTimeOut.Text = FrmMain.PrjData.Webcfg.ExecutionTimeOut.ToString(CultureInfo.InvariantCulture);
			}

			this.TextBoxHttpExecutionTimeOut_TextChanged(this, null);

			this.TextBoxSendTo.Text = FrmMain.PrjData.Webcfg.AlarmSendTo;
			this.TextBoxSendTo_TextChanged(this, null);

			this.TextBoxSmtp.Text = FrmMain.PrjData.Webcfg.AlarmEmailSmtp;
			this.TextBoxSmtp_TextChanged(this, null);

			this.TextBoxUPM.Text = FrmMain.PrjData.Webcfg.PcrUpmInterval.ToString(CultureInfo.InvariantCulture);
			if (FrmMain.PrjData.Webcfg.PcrUpmInterval < MinUpmValue || FrmMain.PrjData.Webcfg.PcrUpmInterval > MaxUpmValue)
			{
				newData.AppendFormat("\n- PcrUpmInterval from {0} into {1} minutes", FrmMain.PrjData.Webcfg.PcrUpmInterval, FrmMain.DefData.Web.PcrUpmInterval);
				this.TextBoxUPM.Text = FrmMain.DefData.Web.PcrUpmInterval.ToString(CultureInfo.InvariantCulture);
			}
			this.TextBoxUPM_TextChanged(this, null);

			// Runs after all controls are loaded, so the panel decision and the report use the
			// final state.
			this.CurrentConfigurationHandleMoreAndModied(newData.ToString());
			this.SetButtonMoreText(this.PanelMore.Visible);

			// Visibility of the More button follows the setting, overriding the true set in
			// FrmPerformance_Load.
			this.ButtonMore.Visible = FrmMain.Dccfg.ShowButtonMore;

			this.ToolStripStatusLabelStatus.Text = FrmMain.GetString("ready");
		}

		/// <summary>
		/// Shows the advanced panel when any stored advanced setting is in use: a notification
		/// mode, archive email, client resolution, or a timeout or archive size that differs from
		/// the default. The panel is always shown when the More button is disabled, and corrected
		/// values are then listed to the user.
		/// </summary>
		private void CurrentConfigurationHandleMoreAndModied(string data)
		{

			bool showMore = (int)FrmMain.PrjData.Webcfg.AlarmNotification >= 1 || FrmMain.PrjData.Webcfg.ArchiveEmail ||
			                FrmMain.PrjData.Webcfg.ExecutionTimeOut != FrmMain.DefData.Web.ExecutionTimeOut ||
			                FrmMain.PrjData.Webcfg.ArchiveMaxSize != FrmMain.DefData.Web.ArchiveMaxSize ||
			                FrmMain.PrjData.Webcfg.UseClientResolution;

			Diag.TraceProgramFlow();
			if (!FrmMain.Dccfg.ShowButtonMore)
			{
				showMore = true;
			}

			// Toggles only when the current visibility differs from the wanted one.
			if (showMore != this.PanelMore.Visible)
			{
				// Show the "advanced" settings
				this.ShowOrHideAdvancedSettings();
			}

			// Report modified items
			if (data.Length > 0 && !FrmMain.PrjData.NewSystem)
			{
				// Reporting is skipped for a new system; the flag is set so that closing the box
				// does not trigger a reload.
				FrmMain.IgnoreActivateEvent = true;
				MsgBox.Show(this, General.Format("The following items have been updated:\n{0}", data), General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Each picker handler copies its value straight into the working copy.
		/// </summary>
		private void DateTimePickerEndDate_ValueChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.ArchiveEndDate = this.DateTimePickerEndDate.Value;
		}

		private void DateTimePickerStart_ValueChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.PcrStartDate = this.DateTimePickerStart.Value;
		}

		private void DateTimePickerStop_ValueChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.PcrStopDate = this.DateTimePickerStop.Value;
		}

		/// <summary>
		/// On a genuine activation, refreshes the status bar and menu buttons, and reloads the
		/// controls only on the first activation after loading, a completed close or an unchanged
		/// comparison. Both suppress flags are cleared at the end, so each one suppresses a single
		/// activation.
		/// </summary>
		private void FrmPerformance_Activated(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (!FrmMain.IgnoreActivateEvent && !this.ignoreChanges)
			{
				this.UpdateStatusBar();

				if (this.firstTime)
				{
					// Cleared first so only this activation reloads.
					this.firstTime = false;
					this.CurrentConfiguration();
				}

				this.EnableOrDisableTopMenuButtons(FrmMain.PrjData.PbxType, true, FrmMain.PrjData.IsPCLessMode());
				this.EnableOrDisableSomeLeftMenuButtons(false, false);
				this.TextBoxUPM.Focus();
			}
			FrmMain.IgnoreActivateEvent = false;
			this.ignoreChanges = false;
		}

		/// <summary>
		/// On an ordinary close, pending changes prompt Yes/No/Cancel. Yes applies them and keeps
		/// the form open if validation fails, No closes and discards them, and Cancel keeps the
		/// form open. Windows shutdown, Task Manager and Application.Exit close without a prompt.
		/// </summary>
		private void FrmPerformance_FormClosing(object sender, FormClosingEventArgs e)
		{
			Diag.TraceProgramFlow();
			switch (e.CloseReason)
			{
				default:
					if (this.ConfigurationChanged())
					{
						DialogResult saveChanges;

						FrmMain.IgnoreActivateEvent = true;
						saveChanges = MsgBox.Show(
							this,
							General.Format(
								"{0}\n\n{1}",
								FrmMain.GetString("configChanged"),
								FrmMain.GetString("keepChanges")),
							General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

						if (saveChanges != DialogResult.Cancel)
						{
							if (saveChanges == DialogResult.Yes)
							{
								if (!this.ApplyChanges())
								{
									e.Cancel = true;
								}
							}
						}
						else
						{
							e.Cancel = true;
						}
					}
					break;

				case CloseReason.WindowsShutDown:
				case CloseReason.TaskManagerClosing:
				case CloseReason.ApplicationExitCall:
					break;
			}
			// After a close that went through, the next activation reloads from project data;
			// after a cancelled close the edits are kept.
			this.firstTime = !e.Cancel;
		}

		/// <summary>
		/// Creates the working copy before any control value is set here, because setting the end
		/// date raises ValueChanged and its handler writes to the copy.
		/// </summary>
		private void FrmPerformance_Load(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();

			this.web = new WebConfig();

			this.LabelHeader.Text = "Performance and email settings";
			this.LabelHeader.Visible = true;
			this.LabelName.Visible = true;
			this.ButtonApply.Visible = true;
			this.ButtonCancel.Visible = true;
			this.ButtonDefault.Visible = true;
			this.ButtonMore.Visible = true;

			// The end date starts two weeks ahead, and the time pickers start at today's midnight
			// until CurrentConfiguration loads the stored values.
			this.DateTimePickerEndDate.Value = DateTime.Today.AddDays(14);
			// In this format string mm is minutes; MM would be month.
			this.DateTimePickerStart.CustomFormat = "HH:mm";
			this.DateTimePickerStart.Value = DateTime.Today;
			this.DateTimePickerStop.CustomFormat = "HH:mm";
			this.DateTimePickerStop.Value = DateTime.Today;

			// These handlers run once so that the working copy and the archive controls start out
			// matching the empty fields.
			this.TextBoxSmtp_TextChanged(this, null);
			this.CheckBoxEmailArchive_CheckedChanged(this, null);

			// The item order defines the index values used by ComboBoxAlarm_SelectedIndexChanged,
			// ApplyChanges and CheckBoxEmailArchive_CheckedChanged.
			ComboBoxAlarm.Items.Add("No notifications");
			ComboBoxAlarm.Items.Add("Send email");
			ComboBoxAlarm.Items.Add("Write to event log");
			ComboBoxAlarm.Items.Add("Send email and write to event log");


			this.CustomizeForm(this.Controls);
			this.EnableOrDisableLeftMenuButtons(FrmMain.FormIDs.PerfEmailSettings);
		}

		/// <summary>
		/// Clicking a day label toggles the checkbox with the same number, and that checkbox's
		/// CheckedChanged then updates the working copy.
		/// </summary>
		private void LabelArchDay_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			Label cb = (Label)sender;
			short day = (short)short.Parse(cb.Name.Replace("LabelArchDay", string.Empty), CultureInfo.InvariantCulture);
			this.checkBoxArchDay[day -1].Checked = !this.checkBoxArchDay[day -1].Checked;
		}

		private void LabelClientResolution_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.CheckBoxClientResolution.Checked = !this.CheckBoxClientResolution.Checked;
		}

		private void LabelDay_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			Label cb = (Label)sender;
			short day = (short)short.Parse(cb.Name.Replace("LabelDay", string.Empty), CultureInfo.InvariantCulture);
			this.checkBoxDay[day -1].Checked = !this.checkBoxDay[day -1].Checked;
		}

		private void LabelEmailArchive_Click(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.CheckBoxEmailArchive.Checked = !this.CheckBoxEmailArchive.Checked;
		}

		/// <summary>
		/// Draws a rectangle 27 pixels high that starts 4 pixels left of the panel and is 8 pixels
		/// wider, so its side edges fall outside and only horizontal lines frame the advanced
		/// settings header.
		/// </summary>
		private void PanelMore_Paint(object sender, PaintEventArgs e)
		{
			Pen p = new Pen(base.LineColor, 1);
			e.Graphics.DrawRectangle(p, -4, 0, this.PanelMore.Width + 8, 27);
			p.Dispose();
		}

		/// <summary>
		/// Runs when the asynchronous send finishes and reports either success or the error.
		/// </summary>
		private void SmtpSendCompleted(object sender, AsyncCompletedEventArgs e)
		{
			Diag.TraceProgramFlow();

			FrmMain.IgnoreActivateEvent = true;

			if (e.Error != null)
			{
				string msg = e.Error.Message;
				if (string.IsNullOrEmpty(msg))
				{
					msg = "An error occurred while sending the test email!";
				}
				Diag.Trace(Diag.TraceLevels.ERROR, e.Error);
				MsgBox.Show(this, msg, General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else
			{
				MsgBox.Show(this, "Test email sent.", General.AppTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			// Disposes the message passed as user state and clears the field only if it still
			// refers to that message, so a later test's message is left alone.
			MailMessage sent = e.UserState as MailMessage;
			if (sent != null)
			{
				sent.Dispose();
			}
			if (this.mm == sent)
			{
				this.mm = null;
			}
		}

		/// <summary>
		/// An empty box maps to the default value, so clearing a field while typing does not throw;
		/// otherwise the digits are parsed with the invariant culture. The other numeric text
		/// handlers follow the same pattern.
		/// </summary>
		private void TextBoxAlarmReactionTime_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxAlarmReactionTime.Text.Length == 0)
			{
				this.web.AlarmReactionTime = FrmMain.DefData.Web.AlarmReactionTime;
			}
			else
			{
				this.web.AlarmReactionTime = int.Parse(this.TextBoxAlarmReactionTime.Text, CultureInfo.InvariantCulture);
			}
		}

		private void TextBoxArchiveMaxSize_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxArchiveMaxSize.Text.Length == 0)
			{
				this.web.ArchiveMaxSize = FrmMain.DefData.Web.ArchiveMaxSize;
			}
			else
			{
				this.web.ArchiveMaxSize = int.Parse(this.TextBoxArchiveMaxSize.Text, CultureInfo.InvariantCulture);
			}
		}

		private void TextBoxArchiveSendTo_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.ArchiveSendTo = this.TextBoxArchiveSendTo.Text;
		}

		private void TextBoxChannelOccTime_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxChannelOccTime.Text.Length == 0)
			{
				this.web.AlarmChannelOccTime = FrmMain.DefData.Web.AlarmChannelOccTime;
			}
			else
			{
				this.web.AlarmChannelOccTime = int.Parse(this.TextBoxChannelOccTime.Text, CultureInfo.InvariantCulture);
			}
		}

		private void TextBoxChannelOcc_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxChannelOcc.Text.Length == 0)
			{
				this.web.AlarmChannelOcc = FrmMain.DefData.Web.AlarmChannelOcc;
			}
			else
			{
				this.web.AlarmChannelOcc = int.Parse(this.TextBoxChannelOcc.Text, CultureInfo.InvariantCulture);
			}
		}

		private void TextBoxDaysToKeep_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxDaysToKeep.Text.Length == 0)
			{
				this.web.PcrDaysToKeep = FrmMain.DefData.Web.PcrDaysToKeep;
			}
			else
			{
				this.web.PcrDaysToKeep = int.Parse(this.TextBoxDaysToKeep.Text, CultureInfo.InvariantCulture);
			}
		}

		private void TextBoxEPM_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxEPM.Text.Length == 0)
			{
				this.web.PcrEpmInterval = FrmMain.DefData.Web.PcrEpmInterval;
			}
			else
			{
				this.web.PcrEpmInterval = int.Parse(this.TextBoxEPM.Text, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Stored as typed; it is validated in CheckAllDataIsPresent and ButtonTestEmail_Click.
		/// </summary>
		private void TextBoxFrom_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.AlarmEmailFrom = this.TextBoxFrom.Text;
		}

		private void TextBoxHttpExecutionTimeOut_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxHttpExecutionTimeOut.Text.Length == 0)
			{
				this.web.ExecutionTimeOut = FrmMain.DefData.Web.ExecutionTimeOut;
			}
			else
			{
				this.web.ExecutionTimeOut = int.Parse(this.TextBoxHttpExecutionTimeOut.Text, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>
		/// Shared key filter for all numeric text boxes; the base form's NumericTextBox decides
		/// which keys pass.
		/// </summary>
		private void TextBoxKeyPress(object sender, KeyPressEventArgs e)
		{
			Diag.TraceProgramFlow();
			base.NumericTextBox(sender, e);
		}

		/// <summary>
		/// Stored as typed; splitting on ';' and address validation happen only in
		/// ButtonTestEmail_Click.
		/// </summary>
		private void TextBoxSendTo_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.AlarmSendTo = this.TextBoxSendTo.Text;
		}

		private void TextBoxSmtp_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			this.web.AlarmEmailSmtp = this.TextBoxSmtp.Text;
		}

		private void TextBoxUPM_TextChanged(object sender, EventArgs e)
		{
			Diag.TraceProgramFlow();
			if (this.TextBoxUPM.Text.Length == 0)
			{
				this.web.PcrUpmInterval = FrmMain.DefData.Web.PcrUpmInterval;
			}
			else
			{
				this.web.PcrUpmInterval = int.Parse(this.TextBoxUPM.Text, CultureInfo.InvariantCulture);
			}
		}
		#endregion Methods
	}
}
