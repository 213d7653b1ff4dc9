namespace DapConfigurator
{
	public partial class FrmPerformance
	{
		private System.ComponentModel.IContainer components;
		internal System.Windows.Forms.Panel PanelMore;
		private System.Windows.Forms.Button ButtonTestEmail;
		private System.Windows.Forms.CheckBox CheckBoxArchDay1;
		private System.Windows.Forms.CheckBox CheckBoxArchDay2;
		private System.Windows.Forms.CheckBox CheckBoxArchDay3;
		private System.Windows.Forms.CheckBox CheckBoxArchDay4;
		private System.Windows.Forms.CheckBox CheckBoxArchDay5;
		private System.Windows.Forms.CheckBox CheckBoxArchDay6;
		private System.Windows.Forms.CheckBox CheckBoxArchDay7;
		private System.Windows.Forms.CheckBox CheckBoxClientResolution;
		private System.Windows.Forms.CheckBox CheckBoxDay1;
		private System.Windows.Forms.CheckBox CheckBoxDay2;
		private System.Windows.Forms.CheckBox CheckBoxDay3;
		private System.Windows.Forms.CheckBox CheckBoxDay4;
		private System.Windows.Forms.CheckBox CheckBoxDay5;
		private System.Windows.Forms.CheckBox CheckBoxDay6;
		private System.Windows.Forms.CheckBox CheckBoxDay7;
		private System.Windows.Forms.CheckBox CheckBoxEmailArchive;
		private System.Windows.Forms.DateTimePicker DateTimePickerEndDate;
		private System.Windows.Forms.DateTimePicker DateTimePickerStart;
		private System.Windows.Forms.DateTimePicker DateTimePickerStop;
		private System.Windows.Forms.Label LabelAdvanced;
		private System.Windows.Forms.Label LabelAlarmReactionTime;
		private System.Windows.Forms.Label LabelArchDay1;
		private System.Windows.Forms.Label LabelArchDay2;
		private System.Windows.Forms.Label LabelArchDay3;
		private System.Windows.Forms.Label LabelArchDay4;
		private System.Windows.Forms.Label LabelArchDay5;
		private System.Windows.Forms.Label LabelArchDay6;
		private System.Windows.Forms.Label LabelArchDay7;
		private System.Windows.Forms.Label LabelChannelOcc;
		private System.Windows.Forms.Label LabelChannelOccTime;
		private System.Windows.Forms.Label LabelClientResolution;
		private System.Windows.Forms.Label LabelCreate;
		private System.Windows.Forms.Label LabelDay1;
		private System.Windows.Forms.Label LabelDay2;
		private System.Windows.Forms.Label LabelDay3;
		private System.Windows.Forms.Label LabelDay4;
		private System.Windows.Forms.Label LabelDay5;
		private System.Windows.Forms.Label LabelDay6;
		private System.Windows.Forms.Label LabelDay7;
		private System.Windows.Forms.Label LabelDaysToKeep1;
		private System.Windows.Forms.Label LabelDaysToKeep2;
		private System.Windows.Forms.Label LabelEmailArchive;
		private System.Windows.Forms.Label LabelEndDate;
		private System.Windows.Forms.Label LabelEpm;
		private System.Windows.Forms.Label LabelFrom;
		private System.Windows.Forms.Label LabelHour;
		private System.Windows.Forms.Label LabelMaxSize;
		private System.Windows.Forms.Label LabelMb;
		private System.Windows.Forms.Label LabelMinutes1;
		private System.Windows.Forms.Label LabelMinutes2;
		private System.Windows.Forms.Label LabelNote;
		private System.Windows.Forms.Label LabelPercentage;
		private System.Windows.Forms.Label LabelSec1;
		private System.Windows.Forms.Label LabelSendArchiveTo;
		private System.Windows.Forms.Label LabelSendEvery;
		private System.Windows.Forms.Label LabelSendTo;
		private System.Windows.Forms.Label LabelSmtp1;
		private System.Windows.Forms.Label LabelStart;
		private System.Windows.Forms.Label LabelStop;
		private System.Windows.Forms.Label LabelTimeOut;
		private System.Windows.Forms.Label LabelThreshold;
		private System.Windows.Forms.Label LabelUpm;
		private System.Windows.Forms.ToolTip ToolTipPerformance;
		private System.Windows.Forms.TextBox TextBoxAlarmReactionTime;
		private System.Windows.Forms.TextBox TextBoxArchiveMaxSize;
		private System.Windows.Forms.TextBox TextBoxArchiveSendTo;
		private System.Windows.Forms.TextBox TextBoxChannelOcc;
		private System.Windows.Forms.TextBox TextBoxChannelOccTime;
		private System.Windows.Forms.TextBox TextBoxDaysToKeep;
		private System.Windows.Forms.TextBox TextBoxEPM;
		private System.Windows.Forms.TextBox TextBoxFrom;
		private System.Windows.Forms.TextBox TextBoxHttpExecutionTimeOut;
		private System.Windows.Forms.TextBox TextBoxSendTo;
		private System.Windows.Forms.TextBox TextBoxSmtp;
		private System.Windows.Forms.TextBox TextBoxUPM;
		private System.Windows.Forms.Label LabelSec2;
		private System.Windows.Forms.ComboBox ComboBoxAlarm;
		private System.Windows.Forms.Label LabelAlarm;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.TextBoxDaysToKeep = new System.Windows.Forms.TextBox();
			this.CheckBoxDay1 = new System.Windows.Forms.CheckBox();
			this.CheckBoxDay2 = new System.Windows.Forms.CheckBox();
			this.CheckBoxDay3 = new System.Windows.Forms.CheckBox();
			this.CheckBoxDay4 = new System.Windows.Forms.CheckBox();
			this.CheckBoxDay5 = new System.Windows.Forms.CheckBox();
			this.CheckBoxDay6 = new System.Windows.Forms.CheckBox();
			this.CheckBoxDay7 = new System.Windows.Forms.CheckBox();
			this.TextBoxUPM = new System.Windows.Forms.TextBox();
			this.TextBoxEPM = new System.Windows.Forms.TextBox();
			this.LabelNote = new System.Windows.Forms.Label();
			this.LabelDaysToKeep1 = new System.Windows.Forms.Label();
			this.LabelDaysToKeep2 = new System.Windows.Forms.Label();
			this.LabelMinutes1 = new System.Windows.Forms.Label();
			this.LabelMinutes2 = new System.Windows.Forms.Label();
			this.LabelDay6 = new System.Windows.Forms.Label();
			this.LabelDay5 = new System.Windows.Forms.Label();
			this.LabelDay4 = new System.Windows.Forms.Label();
			this.LabelDay3 = new System.Windows.Forms.Label();
			this.LabelDay2 = new System.Windows.Forms.Label();
			this.LabelDay1 = new System.Windows.Forms.Label();
			this.LabelUpm = new System.Windows.Forms.Label();
			this.LabelEpm = new System.Windows.Forms.Label();
			this.LabelCreate = new System.Windows.Forms.Label();
			this.LabelStart = new System.Windows.Forms.Label();
			this.LabelStop = new System.Windows.Forms.Label();
			this.LabelDay7 = new System.Windows.Forms.Label();
			this.ToolTipPerformance = new System.Windows.Forms.ToolTip(this.components);
			this.DateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
			this.CheckBoxClientResolution = new System.Windows.Forms.CheckBox();
			this.TextBoxHttpExecutionTimeOut = new System.Windows.Forms.TextBox();
			this.CheckBoxEmailArchive = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay7 = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay6 = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay5 = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay4 = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay3 = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay2 = new System.Windows.Forms.CheckBox();
			this.CheckBoxArchDay1 = new System.Windows.Forms.CheckBox();
			this.TextBoxArchiveMaxSize = new System.Windows.Forms.TextBox();
			this.TextBoxChannelOccTime = new System.Windows.Forms.TextBox();
			this.TextBoxAlarmReactionTime = new System.Windows.Forms.TextBox();
			this.TextBoxChannelOcc = new System.Windows.Forms.TextBox();
			this.TextBoxFrom = new System.Windows.Forms.TextBox();
			this.TextBoxSendTo = new System.Windows.Forms.TextBox();
			this.TextBoxSmtp = new System.Windows.Forms.TextBox();
			this.TextBoxArchiveSendTo = new System.Windows.Forms.TextBox();
			this.DateTimePickerStart = new System.Windows.Forms.DateTimePicker();
			this.DateTimePickerStop = new System.Windows.Forms.DateTimePicker();
			this.ButtonTestEmail = new System.Windows.Forms.Button();
			this.LabelMb = new System.Windows.Forms.Label();
			this.LabelMaxSize = new System.Windows.Forms.Label();
			this.PanelMore = new System.Windows.Forms.Panel();
			this.LabelAlarm = new System.Windows.Forms.Label();
			this.ComboBoxAlarm = new System.Windows.Forms.ComboBox();
			this.LabelSec2 = new System.Windows.Forms.Label();
			this.LabelTimeOut = new System.Windows.Forms.Label();
			this.LabelClientResolution = new System.Windows.Forms.Label();
			this.LabelFrom = new System.Windows.Forms.Label();
			this.LabelSendArchiveTo = new System.Windows.Forms.Label();
			this.LabelThreshold = new System.Windows.Forms.Label();
			this.LabelSendEvery = new System.Windows.Forms.Label();
			this.LabelArchDay7 = new System.Windows.Forms.Label();
			this.LabelArchDay1 = new System.Windows.Forms.Label();
			this.LabelArchDay2 = new System.Windows.Forms.Label();
			this.LabelArchDay3 = new System.Windows.Forms.Label();
			this.LabelArchDay4 = new System.Windows.Forms.Label();
			this.LabelArchDay5 = new System.Windows.Forms.Label();
			this.LabelArchDay6 = new System.Windows.Forms.Label();
			this.LabelHour = new System.Windows.Forms.Label();
			this.LabelAlarmReactionTime = new System.Windows.Forms.Label();
			this.LabelSec1 = new System.Windows.Forms.Label();
			this.LabelPercentage = new System.Windows.Forms.Label();
			this.LabelChannelOccTime = new System.Windows.Forms.Label();
			this.LabelChannelOcc = new System.Windows.Forms.Label();
			this.LabelSmtp1 = new System.Windows.Forms.Label();
			this.LabelSendTo = new System.Windows.Forms.Label();
			this.LabelEndDate = new System.Windows.Forms.Label();
			this.LabelEmailArchive = new System.Windows.Forms.Label();
			this.LabelAdvanced = new System.Windows.Forms.Label();
			this.PanelMore.SuspendLayout();
			this.SuspendLayout();
			// 
			// TextBoxDaysToKeep
			// 
			this.TextBoxDaysToKeep.Location = new System.Drawing.Point(662, 124);
			this.TextBoxDaysToKeep.MaxLength = 2;
			this.TextBoxDaysToKeep.Name = "TextBoxDaysToKeep";
			this.TextBoxDaysToKeep.Size = new System.Drawing.Size(41, 20);
			this.TextBoxDaysToKeep.TabIndex = 35;
			this.TextBoxDaysToKeep.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxDaysToKeep, "Enter or modify the number of days to keep the performance information");
			this.TextBoxDaysToKeep.TextChanged += new System.EventHandler(this.TextBoxDaysToKeep_TextChanged);
			this.TextBoxDaysToKeep.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// CheckBoxDay1
			// 
			this.CheckBoxDay1.Location = new System.Drawing.Point(662, 175);
			this.CheckBoxDay1.Name = "CheckBoxDay1";
			this.CheckBoxDay1.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay1.TabIndex = 36;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay1, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay1.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay1.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay1.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// CheckBoxDay2
			// 
			this.CheckBoxDay2.Location = new System.Drawing.Point(694, 175);
			this.CheckBoxDay2.Name = "CheckBoxDay2";
			this.CheckBoxDay2.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay2.TabIndex = 37;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay2, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay2.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay2.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay2.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// CheckBoxDay3
			// 
			this.CheckBoxDay3.Location = new System.Drawing.Point(726, 175);
			this.CheckBoxDay3.Name = "CheckBoxDay3";
			this.CheckBoxDay3.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay3.TabIndex = 38;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay3, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay3.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay3.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay3.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// CheckBoxDay4
			// 
			this.CheckBoxDay4.Location = new System.Drawing.Point(758, 175);
			this.CheckBoxDay4.Name = "CheckBoxDay4";
			this.CheckBoxDay4.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay4.TabIndex = 39;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay4, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay4.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay4.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay4.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// CheckBoxDay5
			// 
			this.CheckBoxDay5.Location = new System.Drawing.Point(790, 175);
			this.CheckBoxDay5.Name = "CheckBoxDay5";
			this.CheckBoxDay5.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay5.TabIndex = 40;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay5, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay5.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay5.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay5.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// CheckBoxDay6
			// 
			this.CheckBoxDay6.Location = new System.Drawing.Point(822, 175);
			this.CheckBoxDay6.Name = "CheckBoxDay6";
			this.CheckBoxDay6.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay6.TabIndex = 41;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay6, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay6.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay6.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay6.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// CheckBoxDay7
			// 
			this.CheckBoxDay7.Location = new System.Drawing.Point(854, 175);
			this.CheckBoxDay7.Name = "CheckBoxDay7";
			this.CheckBoxDay7.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxDay7.TabIndex = 42;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxDay7, "Enable or disable creation of performance counters for this day");
			this.CheckBoxDay7.Leave += new System.EventHandler(this.CheckBoxDay_Leave);
			this.CheckBoxDay7.Enter += new System.EventHandler(this.CheckBoxDay_Enter);
			this.CheckBoxDay7.CheckedChanged += new System.EventHandler(this.CheckBoxDay_CheckedChanged);
			// 
			// TextBoxUPM
			// 
			this.TextBoxUPM.Location = new System.Drawing.Point(262, 123);
			this.TextBoxUPM.MaxLength = 4;
			this.TextBoxUPM.Name = "TextBoxUPM";
			this.TextBoxUPM.Size = new System.Drawing.Size(41, 20);
			this.TextBoxUPM.TabIndex = 31;
			this.TextBoxUPM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxUPM, "Enter or modify the UPM (User Performance Monitoring) interval in minutes");
			this.TextBoxUPM.TextChanged += new System.EventHandler(this.TextBoxUPM_TextChanged);
			this.TextBoxUPM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// TextBoxEPM
			// 
			this.TextBoxEPM.Location = new System.Drawing.Point(262, 148);
			this.TextBoxEPM.MaxLength = 4;
			this.TextBoxEPM.Name = "TextBoxEPM";
			this.TextBoxEPM.Size = new System.Drawing.Size(41, 20);
			this.TextBoxEPM.TabIndex = 32;
			this.TextBoxEPM.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxEPM, "Enter or modify the EPM (Equipement Performance Monitoring) interval in minutes");
			this.TextBoxEPM.TextChanged += new System.EventHandler(this.TextBoxEPM_TextChanged);
			this.TextBoxEPM.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// LabelNote
			// 
			this.LabelNote.AutoSize = true;
			this.LabelNote.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelNote.ForeColor = System.Drawing.Color.FromArgb(192, 0, 0);
			this.LabelNote.Location = new System.Drawing.Point(120, 100);
			this.LabelNote.Name = "LabelNote";
			this.LabelNote.Size = new System.Drawing.Size(566, 16);
			this.LabelNote.TabIndex = 109;
			this.LabelNote.Text = "NOTE: PCR Service must be running for performance retrieval and automatic email generation!";
			// 
			// LabelDaysToKeep1
			// 
			this.LabelDaysToKeep1.AutoSize = true;
			this.LabelDaysToKeep1.Location = new System.Drawing.Point(707, 128);
			this.LabelDaysToKeep1.Name = "LabelDaysToKeep1";
			this.LabelDaysToKeep1.Size = new System.Drawing.Size(29, 13);
			this.LabelDaysToKeep1.TabIndex = 110;
			this.LabelDaysToKeep1.Text = "days";
			this.LabelDaysToKeep1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelDaysToKeep2
			// 
			this.LabelDaysToKeep2.AutoSize = true;
			this.LabelDaysToKeep2.Location = new System.Drawing.Point(483, 128);
			this.LabelDaysToKeep2.Name = "LabelDaysToKeep2";
			this.LabelDaysToKeep2.Size = new System.Drawing.Size(139, 13);
			this.LabelDaysToKeep2.TabIndex = 111;
			this.LabelDaysToKeep2.Text = "Keep performance data for :";
			this.LabelDaysToKeep2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelMinutes1
			// 
			this.LabelMinutes1.AutoSize = true;
			this.LabelMinutes1.Location = new System.Drawing.Point(303, 152);
			this.LabelMinutes1.Name = "LabelMinutes1";
			this.LabelMinutes1.Size = new System.Drawing.Size(43, 13);
			this.LabelMinutes1.TabIndex = 112;
			this.LabelMinutes1.Text = "minutes";
			this.LabelMinutes1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelMinutes2
			// 
			this.LabelMinutes2.AutoSize = true;
			this.LabelMinutes2.Location = new System.Drawing.Point(303, 127);
			this.LabelMinutes2.Name = "LabelMinutes2";
			this.LabelMinutes2.Size = new System.Drawing.Size(43, 13);
			this.LabelMinutes2.TabIndex = 113;
			this.LabelMinutes2.Text = "minutes";
			this.LabelMinutes2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelDay6
			// 
			this.LabelDay6.AutoSize = true;
			this.LabelDay6.Location = new System.Drawing.Point(819, 155);
			this.LabelDay6.Name = "LabelDay6";
			this.LabelDay6.Size = new System.Drawing.Size(18, 13);
			this.LabelDay6.TabIndex = 114;
			this.LabelDay6.Text = "Fri";
			this.LabelDay6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay6.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// LabelDay5
			// 
			this.LabelDay5.AutoSize = true;
			this.LabelDay5.Location = new System.Drawing.Point(787, 155);
			this.LabelDay5.Name = "LabelDay5";
			this.LabelDay5.Size = new System.Drawing.Size(26, 13);
			this.LabelDay5.TabIndex = 115;
			this.LabelDay5.Text = "Thu";
			this.LabelDay5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay5.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// LabelDay4
			// 
			this.LabelDay4.AutoSize = true;
			this.LabelDay4.Location = new System.Drawing.Point(757, 155);
			this.LabelDay4.Name = "LabelDay4";
			this.LabelDay4.Size = new System.Drawing.Size(30, 13);
			this.LabelDay4.TabIndex = 116;
			this.LabelDay4.Text = "Wed";
			this.LabelDay4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay4.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// LabelDay3
			// 
			this.LabelDay3.AutoSize = true;
			this.LabelDay3.Location = new System.Drawing.Point(725, 155);
			this.LabelDay3.Name = "LabelDay3";
			this.LabelDay3.Size = new System.Drawing.Size(26, 13);
			this.LabelDay3.TabIndex = 117;
			this.LabelDay3.Text = "Tue";
			this.LabelDay3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay3.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// LabelDay2
			// 
			this.LabelDay2.AutoSize = true;
			this.LabelDay2.Location = new System.Drawing.Point(691, 155);
			this.LabelDay2.Name = "LabelDay2";
			this.LabelDay2.Size = new System.Drawing.Size(28, 13);
			this.LabelDay2.TabIndex = 118;
			this.LabelDay2.Text = "Mon";
			this.LabelDay2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay2.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// LabelDay1
			// 
			this.LabelDay1.AutoSize = true;
			this.LabelDay1.Location = new System.Drawing.Point(659, 155);
			this.LabelDay1.Name = "LabelDay1";
			this.LabelDay1.Size = new System.Drawing.Size(26, 13);
			this.LabelDay1.TabIndex = 119;
			this.LabelDay1.Text = "Sun";
			this.LabelDay1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay1.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// LabelUpm
			// 
			this.LabelUpm.AutoSize = true;
			this.LabelUpm.Location = new System.Drawing.Point(120, 127);
			this.LabelUpm.Name = "LabelUpm";
			this.LabelUpm.Size = new System.Drawing.Size(137, 13);
			this.LabelUpm.TabIndex = 121;
			this.LabelUpm.Text = "Generate UPM data every :";
			this.LabelUpm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.ToolTipPerformance.SetToolTip(this.LabelUpm, "Generate UPM (User Performance Monitoring) data every");
			// 
			// LabelEpm
			// 
			this.LabelEpm.AutoSize = true;
			this.LabelEpm.Location = new System.Drawing.Point(120, 152);
			this.LabelEpm.Name = "LabelEpm";
			this.LabelEpm.Size = new System.Drawing.Size(136, 13);
			this.LabelEpm.TabIndex = 122;
			this.LabelEpm.Text = "Generate EPM data every :";
			this.LabelEpm.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelCreate
			// 
			this.LabelCreate.AutoSize = true;
			this.LabelCreate.Location = new System.Drawing.Point(483, 176);
			this.LabelCreate.Name = "LabelCreate";
			this.LabelCreate.Size = new System.Drawing.Size(159, 13);
			this.LabelCreate.TabIndex = 123;
			this.LabelCreate.Text = "Create performance data every :";
			// 
			// LabelStart
			// 
			this.LabelStart.AutoSize = true;
			this.LabelStart.Location = new System.Drawing.Point(120, 176);
			this.LabelStart.Name = "LabelStart";
			this.LabelStart.Size = new System.Drawing.Size(113, 13);
			this.LabelStart.TabIndex = 124;
			this.LabelStart.Text = "Start measurement at :";
			this.LabelStart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelStop
			// 
			this.LabelStop.AutoSize = true;
			this.LabelStop.Location = new System.Drawing.Point(120, 200);
			this.LabelStop.Name = "LabelStop";
			this.LabelStop.Size = new System.Drawing.Size(113, 13);
			this.LabelStop.TabIndex = 125;
			this.LabelStop.Text = "Stop measurement at :";
			this.LabelStop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LabelDay7
			// 
			this.LabelDay7.AutoSize = true;
			this.LabelDay7.Location = new System.Drawing.Point(851, 155);
			this.LabelDay7.Name = "LabelDay7";
			this.LabelDay7.Size = new System.Drawing.Size(23, 13);
			this.LabelDay7.TabIndex = 126;
			this.LabelDay7.Text = "Sat";
			this.LabelDay7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LabelDay7.Click += new System.EventHandler(this.LabelDay_Click);
			// 
			// DateTimePickerEndDate
			// 
			this.DateTimePickerEndDate.Location = new System.Drawing.Point(577, 215);
			this.DateTimePickerEndDate.Name = "DateTimePickerEndDate";
			this.DateTimePickerEndDate.Size = new System.Drawing.Size(190, 20);
			this.DateTimePickerEndDate.TabIndex = 64;
			this.ToolTipPerformance.SetToolTip(this.DateTimePickerEndDate, "Start the performance measurement at");
			this.DateTimePickerEndDate.ValueChanged += new System.EventHandler(this.DateTimePickerEndDate_ValueChanged);
			// 
			// CheckBoxClientResolution
			// 
			this.CheckBoxClientResolution.Location = new System.Drawing.Point(19, 282);
			this.CheckBoxClientResolution.Name = "CheckBoxClientResolution";
			this.CheckBoxClientResolution.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxClientResolution.TabIndex = 52;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxClientResolution, "Use client PC resolution in DAP Manager");
			this.CheckBoxClientResolution.Leave += new System.EventHandler(this.CheckBoxClientResolution_Leave);
			this.CheckBoxClientResolution.Enter += new System.EventHandler(this.CheckBoxClientResolution_Enter);
			this.CheckBoxClientResolution.CheckedChanged += new System.EventHandler(this.CheckBoxClientResolution_CheckedChanged);
			// 
			// TextBoxHttpExecutionTimeOut
			// 
			this.TextBoxHttpExecutionTimeOut.Location = new System.Drawing.Point(158, 257);
			this.TextBoxHttpExecutionTimeOut.Name = "TextBoxHttpExecutionTimeOut";
			this.TextBoxHttpExecutionTimeOut.Size = new System.Drawing.Size(41, 20);
			this.TextBoxHttpExecutionTimeOut.TabIndex = 51;
			this.TextBoxHttpExecutionTimeOut.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxHttpExecutionTimeOut, "Enter or modify the HTTP execution timeout");
			this.TextBoxHttpExecutionTimeOut.TextChanged += new System.EventHandler(this.TextBoxHttpExecutionTimeOut_TextChanged);
			this.TextBoxHttpExecutionTimeOut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// CheckBoxEmailArchive
			// 
			this.CheckBoxEmailArchive.Location = new System.Drawing.Point(406, 65);
			this.CheckBoxEmailArchive.Name = "CheckBoxEmailArchive";
			this.CheckBoxEmailArchive.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxEmailArchive.TabIndex = 54;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxEmailArchive, "Enable or disable the sending of archive emails");
			this.CheckBoxEmailArchive.Leave += new System.EventHandler(this.CheckBoxEmailArchive_Leave);
			this.CheckBoxEmailArchive.Enter += new System.EventHandler(this.CheckBoxEmailArchive_Enter);
			this.CheckBoxEmailArchive.CheckedChanged += new System.EventHandler(this.CheckBoxEmailArchive_CheckedChanged);
			// 
			// CheckBoxArchDay7
			// 
			this.CheckBoxArchDay7.Location = new System.Drawing.Point(750, 189);
			this.CheckBoxArchDay7.Name = "CheckBoxArchDay7";
			this.CheckBoxArchDay7.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay7.TabIndex = 63;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay7, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay7.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay7.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay7.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// CheckBoxArchDay6
			// 
			this.CheckBoxArchDay6.Location = new System.Drawing.Point(718, 189);
			this.CheckBoxArchDay6.Name = "CheckBoxArchDay6";
			this.CheckBoxArchDay6.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay6.TabIndex = 62;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay6, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay6.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay6.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay6.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// CheckBoxArchDay5
			// 
			this.CheckBoxArchDay5.Location = new System.Drawing.Point(686, 189);
			this.CheckBoxArchDay5.Name = "CheckBoxArchDay5";
			this.CheckBoxArchDay5.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay5.TabIndex = 61;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay5, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay5.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay5.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay5.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// CheckBoxArchDay4
			// 
			this.CheckBoxArchDay4.Location = new System.Drawing.Point(654, 189);
			this.CheckBoxArchDay4.Name = "CheckBoxArchDay4";
			this.CheckBoxArchDay4.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay4.TabIndex = 60;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay4, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay4.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay4.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay4.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// CheckBoxArchDay3
			// 
			this.CheckBoxArchDay3.Location = new System.Drawing.Point(622, 189);
			this.CheckBoxArchDay3.Name = "CheckBoxArchDay3";
			this.CheckBoxArchDay3.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay3.TabIndex = 59;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay3, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay3.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay3.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay3.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// CheckBoxArchDay2
			// 
			this.CheckBoxArchDay2.Location = new System.Drawing.Point(590, 189);
			this.CheckBoxArchDay2.Name = "CheckBoxArchDay2";
			this.CheckBoxArchDay2.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay2.TabIndex = 58;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay2, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay2.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay2.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay2.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// CheckBoxArchDay1
			// 
			this.CheckBoxArchDay1.Location = new System.Drawing.Point(558, 189);
			this.CheckBoxArchDay1.Name = "CheckBoxArchDay1";
			this.CheckBoxArchDay1.Size = new System.Drawing.Size(17, 17);
			this.CheckBoxArchDay1.TabIndex = 57;
			this.ToolTipPerformance.SetToolTip(this.CheckBoxArchDay1, "Enable or disable sending of an archive for this day");
			this.CheckBoxArchDay1.Leave += new System.EventHandler(this.CheckBoxArchDay_Leave);
			this.CheckBoxArchDay1.Enter += new System.EventHandler(this.CheckBoxArchDay_Enter);
			this.CheckBoxArchDay1.CheckedChanged += new System.EventHandler(this.CheckBoxArchDay_CheckedChanged);
			// 
			// TextBoxArchiveMaxSize
			// 
			this.TextBoxArchiveMaxSize.Location = new System.Drawing.Point(577, 257);
			this.TextBoxArchiveMaxSize.MaxLength = 2;
			this.TextBoxArchiveMaxSize.Name = "TextBoxArchiveMaxSize";
			this.TextBoxArchiveMaxSize.Size = new System.Drawing.Size(41, 20);
			this.TextBoxArchiveMaxSize.TabIndex = 65;
			this.TextBoxArchiveMaxSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxArchiveMaxSize, "Max. size when creating a splitted archive");
			this.TextBoxArchiveMaxSize.TextChanged += new System.EventHandler(this.TextBoxArchiveMaxSize_TextChanged);
			this.TextBoxArchiveMaxSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// TextBoxChannelOccTime
			// 
			this.TextBoxChannelOccTime.Location = new System.Drawing.Point(318, 162);
			this.TextBoxChannelOccTime.MaxLength = 3;
			this.TextBoxChannelOccTime.Name = "TextBoxChannelOccTime";
			this.TextBoxChannelOccTime.Size = new System.Drawing.Size(49, 20);
			this.TextBoxChannelOccTime.TabIndex = 47;
			this.TextBoxChannelOccTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxChannelOccTime, "Enter or modify the alarm threshold time");
			this.TextBoxChannelOccTime.TextChanged += new System.EventHandler(this.TextBoxChannelOccTime_TextChanged);
			this.TextBoxChannelOccTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// TextBoxAlarmReactionTime
			// 
			this.TextBoxAlarmReactionTime.Location = new System.Drawing.Point(215, 189);
			this.TextBoxAlarmReactionTime.MaxLength = 3;
			this.TextBoxAlarmReactionTime.Name = "TextBoxAlarmReactionTime";
			this.TextBoxAlarmReactionTime.Size = new System.Drawing.Size(49, 20);
			this.TextBoxAlarmReactionTime.TabIndex = 50;
			this.TextBoxAlarmReactionTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxAlarmReactionTime, "Enter or modify the alarm reaction time (value between 0 and 144)");
			this.TextBoxAlarmReactionTime.TextChanged += new System.EventHandler(this.TextBoxAlarmReactionTime_TextChanged);
			this.TextBoxAlarmReactionTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// TextBoxChannelOcc
			// 
			this.TextBoxChannelOcc.Location = new System.Drawing.Point(215, 163);
			this.TextBoxChannelOcc.MaxLength = 3;
			this.TextBoxChannelOcc.Name = "TextBoxChannelOcc";
			this.TextBoxChannelOcc.Size = new System.Drawing.Size(49, 20);
			this.TextBoxChannelOcc.TabIndex = 46;
			this.TextBoxChannelOcc.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ToolTipPerformance.SetToolTip(this.TextBoxChannelOcc, "Enter or modify the alarm threshold value");
			this.TextBoxChannelOcc.TextChanged += new System.EventHandler(this.TextBoxChannelOcc_TextChanged);
			this.TextBoxChannelOcc.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxKeyPress);
			// 
			// TextBoxFrom
			// 
			this.TextBoxFrom.Location = new System.Drawing.Point(534, 34);
			this.TextBoxFrom.Name = "TextBoxFrom";
			this.TextBoxFrom.Size = new System.Drawing.Size(233, 20);
			this.TextBoxFrom.TabIndex = 53;
			this.ToolTipPerformance.SetToolTip(this.TextBoxFrom, "Enter or modify the email address");
			this.TextBoxFrom.TextChanged += new System.EventHandler(this.TextBoxFrom_TextChanged);
			// 
			// TextBoxSendTo
			// 
			this.TextBoxSendTo.Location = new System.Drawing.Point(158, 89);
			this.TextBoxSendTo.Multiline = true;
			this.TextBoxSendTo.Name = "TextBoxSendTo";
			this.TextBoxSendTo.Size = new System.Drawing.Size(233, 69);
			this.TextBoxSendTo.TabIndex = 45;
			this.ToolTipPerformance.SetToolTip(this.TextBoxSendTo, "Enter or modify the email address(es). Use ; as separator.");
			this.TextBoxSendTo.TextChanged += new System.EventHandler(this.TextBoxSendTo_TextChanged);
			// 
			// TextBoxSmtp
			// 
			this.TextBoxSmtp.Location = new System.Drawing.Point(158, 63);
			this.TextBoxSmtp.Name = "TextBoxSmtp";
			this.TextBoxSmtp.Size = new System.Drawing.Size(233, 20);
			this.TextBoxSmtp.TabIndex = 43;
			this.ToolTipPerformance.SetToolTip(this.TextBoxSmtp, "Enter or modify the host name or IP address of the SMTP server");
			this.TextBoxSmtp.TextChanged += new System.EventHandler(this.TextBoxSmtp_TextChanged);
			// 
			// TextBoxArchiveSendTo
			// 
			this.TextBoxArchiveSendTo.Location = new System.Drawing.Point(534, 89);
			this.TextBoxArchiveSendTo.Multiline = true;
			this.TextBoxArchiveSendTo.Name = "TextBoxArchiveSendTo";
			this.TextBoxArchiveSendTo.Size = new System.Drawing.Size(233, 69);
			this.TextBoxArchiveSendTo.TabIndex = 55;
			this.ToolTipPerformance.SetToolTip(this.TextBoxArchiveSendTo, "Enter or modify the email address(es). Use ; as separator.");
			this.TextBoxArchiveSendTo.TextChanged += new System.EventHandler(this.TextBoxArchiveSendTo_TextChanged);
			// 
			// DateTimePickerStart
			// 
			this.DateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.DateTimePickerStart.Location = new System.Drawing.Point(262, 172);
			this.DateTimePickerStart.Name = "DateTimePickerStart";
			this.DateTimePickerStart.ShowUpDown = true;
			this.DateTimePickerStart.Size = new System.Drawing.Size(88, 20);
			this.DateTimePickerStart.TabIndex = 33;
			this.ToolTipPerformance.SetToolTip(this.DateTimePickerStart, "Start the performance measurement at");
			this.DateTimePickerStart.ValueChanged += new System.EventHandler(this.DateTimePickerStart_ValueChanged);
			// 
			// DateTimePickerStop
			// 
			this.DateTimePickerStop.Format = System.Windows.Forms.DateTimePickerFormat.Time;
			this.DateTimePickerStop.Location = new System.Drawing.Point(262, 196);
			this.DateTimePickerStop.Name = "DateTimePickerStop";
			this.DateTimePickerStop.ShowUpDown = true;
			this.DateTimePickerStop.Size = new System.Drawing.Size(88, 20);
			this.DateTimePickerStop.TabIndex = 34;
			this.ToolTipPerformance.SetToolTip(this.DateTimePickerStop, "Stop the performance measurement at");
			this.DateTimePickerStop.ValueChanged += new System.EventHandler(this.DateTimePickerStop_ValueChanged);
			// 
			// ButtonTestEmail
			// 
			this.ButtonTestEmail.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ButtonTestEmail.Location = new System.Drawing.Point(427, 133);
			this.ButtonTestEmail.Name = "ButtonTestEmail";
			this.ButtonTestEmail.Size = new System.Drawing.Size(73, 25);
			this.ButtonTestEmail.TabIndex = 56;
			this.ButtonTestEmail.Text = "Test email";
			this.ToolTipPerformance.SetToolTip(this.ButtonTestEmail, "Send a test email to the specify email address(es)");
			this.ButtonTestEmail.UseVisualStyleBackColor = true;
			this.ButtonTestEmail.Click += new System.EventHandler(this.ButtonTestEmail_Click);
			// 
			// LabelMb
			// 
			this.LabelMb.AutoSize = true;
			this.LabelMb.Location = new System.Drawing.Point(619, 260);
			this.LabelMb.Name = "LabelMb";
			this.LabelMb.Size = new System.Drawing.Size(22, 13);
			this.LabelMb.TabIndex = 148;
			this.LabelMb.Text = "Mb";
			this.ToolTipPerformance.SetToolTip(this.LabelMb, "Max. size when creating a splitted archive");
			// 
			// LabelMaxSize
			// 
			this.LabelMaxSize.AutoSize = true;
			this.LabelMaxSize.Location = new System.Drawing.Point(424, 260);
			this.LabelMaxSize.Name = "LabelMaxSize";
			this.LabelMaxSize.Size = new System.Drawing.Size(95, 13);
			this.LabelMaxSize.TabIndex = 172;
			this.LabelMaxSize.Text = "Max. archive size :";
			this.ToolTipPerformance.SetToolTip(this.LabelMaxSize, "Max. size when creating a splitted archive");
			// 
			// PanelMore
			// 
			this.PanelMore.Controls.Add(this.LabelAlarm);
			this.PanelMore.Controls.Add(this.ComboBoxAlarm);
			this.PanelMore.Controls.Add(this.LabelSec2);
			this.PanelMore.Controls.Add(this.ButtonTestEmail);
			this.PanelMore.Controls.Add(this.DateTimePickerEndDate);
			this.PanelMore.Controls.Add(this.CheckBoxClientResolution);
			this.PanelMore.Controls.Add(this.LabelTimeOut);
			this.PanelMore.Controls.Add(this.LabelClientResolution);
			this.PanelMore.Controls.Add(this.TextBoxHttpExecutionTimeOut);
			this.PanelMore.Controls.Add(this.LabelFrom);
			this.PanelMore.Controls.Add(this.CheckBoxEmailArchive);
			this.PanelMore.Controls.Add(this.LabelSendArchiveTo);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay7);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay6);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay5);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay4);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay3);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay2);
			this.PanelMore.Controls.Add(this.CheckBoxArchDay1);
			this.PanelMore.Controls.Add(this.TextBoxArchiveMaxSize);
			this.PanelMore.Controls.Add(this.TextBoxChannelOccTime);
			this.PanelMore.Controls.Add(this.TextBoxAlarmReactionTime);
			this.PanelMore.Controls.Add(this.TextBoxChannelOcc);
			this.PanelMore.Controls.Add(this.TextBoxFrom);
			this.PanelMore.Controls.Add(this.TextBoxSendTo);
			this.PanelMore.Controls.Add(this.TextBoxSmtp);
			this.PanelMore.Controls.Add(this.TextBoxArchiveSendTo);
			this.PanelMore.Controls.Add(this.LabelMb);
			this.PanelMore.Controls.Add(this.LabelThreshold);
			this.PanelMore.Controls.Add(this.LabelSendEvery);
			this.PanelMore.Controls.Add(this.LabelArchDay7);
			this.PanelMore.Controls.Add(this.LabelArchDay1);
			this.PanelMore.Controls.Add(this.LabelArchDay2);
			this.PanelMore.Controls.Add(this.LabelArchDay3);
			this.PanelMore.Controls.Add(this.LabelArchDay4);
			this.PanelMore.Controls.Add(this.LabelArchDay5);
			this.PanelMore.Controls.Add(this.LabelArchDay6);
			this.PanelMore.Controls.Add(this.LabelHour);
			this.PanelMore.Controls.Add(this.LabelAlarmReactionTime);
			this.PanelMore.Controls.Add(this.LabelSec1);
			this.PanelMore.Controls.Add(this.LabelPercentage);
			this.PanelMore.Controls.Add(this.LabelChannelOccTime);
			this.PanelMore.Controls.Add(this.LabelChannelOcc);
			this.PanelMore.Controls.Add(this.LabelSmtp1);
			this.PanelMore.Controls.Add(this.LabelSendTo);
			this.PanelMore.Controls.Add(this.LabelMaxSize);
			this.PanelMore.Controls.Add(this.LabelEndDate);
			this.PanelMore.Controls.Add(this.LabelEmailArchive);
			this.PanelMore.Controls.Add(this.LabelAdvanced);
			this.PanelMore.Location = new System.Drawing.Point(104, 225);
			this.PanelMore.Name = "PanelMore";
			this.PanelMore.Size = new System.Drawing.Size(780, 305);
			this.PanelMore.TabIndex = 128;
			this.PanelMore.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMore_Paint);
			// 
			// LabelAlarm
			// 
			this.LabelAlarm.AutoSize = true;
			this.LabelAlarm.Location = new System.Drawing.Point(16, 37);
			this.LabelAlarm.Name = "LabelAlarm";
			this.LabelAlarm.Size = new System.Drawing.Size(93, 13);
			this.LabelAlarm.TabIndex = 183;
			this.LabelAlarm.Text = "Alarm notification :";
			// 
			// ComboBoxAlarm
			// 
			this.ComboBoxAlarm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ComboBoxAlarm.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.ComboBoxAlarm.FormattingEnabled = true;
			this.ComboBoxAlarm.Location = new System.Drawing.Point(157, 34);
			this.ComboBoxAlarm.Name = "ComboBoxAlarm";
			this.ComboBoxAlarm.Size = new System.Drawing.Size(234, 21);
			this.ComboBoxAlarm.TabIndex = 42;
			this.ComboBoxAlarm.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAlarm_SelectedIndexChanged);
			// 
			// LabelSec2
			// 
			this.LabelSec2.AutoSize = true;
			this.LabelSec2.Location = new System.Drawing.Point(201, 260);
			this.LabelSec2.Name = "LabelSec2";
			this.LabelSec2.Size = new System.Drawing.Size(27, 13);
			this.LabelSec2.TabIndex = 182;
			this.LabelSec2.Text = "sec.";
			// 
			// LabelTimeOut
			// 
			this.LabelTimeOut.AutoSize = true;
			this.LabelTimeOut.Location = new System.Drawing.Point(16, 260);
			this.LabelTimeOut.Name = "LabelTimeOut";
			this.LabelTimeOut.Size = new System.Drawing.Size(128, 13);
			this.LabelTimeOut.TabIndex = 180;
			this.LabelTimeOut.Text = "HTTP execution timeout :";
			// 
			// LabelClientResolution
			// 
			this.LabelClientResolution.AutoSize = true;
			this.LabelClientResolution.Location = new System.Drawing.Point(37, 282);
			this.LabelClientResolution.Name = "LabelClientResolution";
			this.LabelClientResolution.Size = new System.Drawing.Size(102, 13);
			this.LabelClientResolution.TabIndex = 181;
			this.LabelClientResolution.Text = "Use client resolution";
			this.LabelClientResolution.Click += new System.EventHandler(this.LabelClientResolution_Click);
			// 
			// LabelFrom
			// 
			this.LabelFrom.AutoSize = true;
			this.LabelFrom.Location = new System.Drawing.Point(403, 37);
			this.LabelFrom.Name = "LabelFrom";
			this.LabelFrom.Size = new System.Drawing.Size(61, 13);
			this.LabelFrom.TabIndex = 169;
			this.LabelFrom.Text = "Email from :";
			// 
			// LabelSendArchiveTo
			// 
			this.LabelSendArchiveTo.AutoSize = true;
			this.LabelSendArchiveTo.Location = new System.Drawing.Point(423, 89);
			this.LabelSendArchiveTo.Name = "LabelSendArchiveTo";
			this.LabelSendArchiveTo.Size = new System.Drawing.Size(95, 13);
			this.LabelSendArchiveTo.TabIndex = 173;
			this.LabelSendArchiveTo.Text = "Email address(es) :";
			// 
			// LabelThreshold
			// 
			this.LabelThreshold.AutoSize = true;
			this.LabelThreshold.Location = new System.Drawing.Point(155, 166);
			this.LabelThreshold.Name = "LabelThreshold";
			this.LabelThreshold.Size = new System.Drawing.Size(60, 13);
			this.LabelThreshold.TabIndex = 149;
			this.LabelThreshold.Text = "Threshold :";
			// 
			// LabelSendEvery
			// 
			this.LabelSendEvery.AutoSize = true;
			this.LabelSendEvery.Location = new System.Drawing.Point(423, 190);
			this.LabelSendEvery.Name = "LabelSendEvery";
			this.LabelSendEvery.Size = new System.Drawing.Size(105, 13);
			this.LabelSendEvery.TabIndex = 150;
			this.LabelSendEvery.Text = "Send archive every :";
			// 
			// LabelArchDay7
			// 
			this.LabelArchDay7.AutoSize = true;
			this.LabelArchDay7.Location = new System.Drawing.Point(747, 169);
			this.LabelArchDay7.Name = "LabelArchDay7";
			this.LabelArchDay7.Size = new System.Drawing.Size(23, 13);
			this.LabelArchDay7.TabIndex = 151;
			this.LabelArchDay7.Text = "Sat";
			this.LabelArchDay7.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelArchDay1
			// 
			this.LabelArchDay1.AutoSize = true;
			this.LabelArchDay1.Location = new System.Drawing.Point(555, 169);
			this.LabelArchDay1.Name = "LabelArchDay1";
			this.LabelArchDay1.Size = new System.Drawing.Size(26, 13);
			this.LabelArchDay1.TabIndex = 152;
			this.LabelArchDay1.Text = "Sun";
			this.LabelArchDay1.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelArchDay2
			// 
			this.LabelArchDay2.AutoSize = true;
			this.LabelArchDay2.Location = new System.Drawing.Point(587, 169);
			this.LabelArchDay2.Name = "LabelArchDay2";
			this.LabelArchDay2.Size = new System.Drawing.Size(28, 13);
			this.LabelArchDay2.TabIndex = 153;
			this.LabelArchDay2.Text = "Mon";
			this.LabelArchDay2.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelArchDay3
			// 
			this.LabelArchDay3.AutoSize = true;
			this.LabelArchDay3.Location = new System.Drawing.Point(619, 169);
			this.LabelArchDay3.Name = "LabelArchDay3";
			this.LabelArchDay3.Size = new System.Drawing.Size(26, 13);
			this.LabelArchDay3.TabIndex = 154;
			this.LabelArchDay3.Text = "Tue";
			this.LabelArchDay3.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelArchDay4
			// 
			this.LabelArchDay4.AutoSize = true;
			this.LabelArchDay4.Location = new System.Drawing.Point(651, 169);
			this.LabelArchDay4.Name = "LabelArchDay4";
			this.LabelArchDay4.Size = new System.Drawing.Size(30, 13);
			this.LabelArchDay4.TabIndex = 155;
			this.LabelArchDay4.Text = "Wed";
			this.LabelArchDay4.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelArchDay5
			// 
			this.LabelArchDay5.AutoSize = true;
			this.LabelArchDay5.Location = new System.Drawing.Point(683, 169);
			this.LabelArchDay5.Name = "LabelArchDay5";
			this.LabelArchDay5.Size = new System.Drawing.Size(26, 13);
			this.LabelArchDay5.TabIndex = 156;
			this.LabelArchDay5.Text = "Thu";
			this.LabelArchDay5.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelArchDay6
			// 
			this.LabelArchDay6.AutoSize = true;
			this.LabelArchDay6.Location = new System.Drawing.Point(715, 169);
			this.LabelArchDay6.Name = "LabelArchDay6";
			this.LabelArchDay6.Size = new System.Drawing.Size(18, 13);
			this.LabelArchDay6.TabIndex = 157;
			this.LabelArchDay6.Text = "Fri";
			this.LabelArchDay6.Click += new System.EventHandler(this.LabelArchDay_Click);
			// 
			// LabelHour
			// 
			this.LabelHour.AutoSize = true;
			this.LabelHour.Location = new System.Drawing.Point(265, 193);
			this.LabelHour.Name = "LabelHour";
			this.LabelHour.Size = new System.Drawing.Size(33, 13);
			this.LabelHour.TabIndex = 158;
			this.LabelHour.Text = "hours";
			// 
			// LabelAlarmReactionTime
			// 
			this.LabelAlarmReactionTime.AutoSize = true;
			this.LabelAlarmReactionTime.Location = new System.Drawing.Point(37, 192);
			this.LabelAlarmReactionTime.Name = "LabelAlarmReactionTime";
			this.LabelAlarmReactionTime.Size = new System.Drawing.Size(102, 13);
			this.LabelAlarmReactionTime.TabIndex = 159;
			this.LabelAlarmReactionTime.Text = "Alarm reaction time :";
			// 
			// LabelSec1
			// 
			this.LabelSec1.AutoSize = true;
			this.LabelSec1.Location = new System.Drawing.Point(369, 166);
			this.LabelSec1.Name = "LabelSec1";
			this.LabelSec1.Size = new System.Drawing.Size(27, 13);
			this.LabelSec1.TabIndex = 161;
			this.LabelSec1.Text = "sec.";
			// 
			// LabelPercentage
			// 
			this.LabelPercentage.AutoSize = true;
			this.LabelPercentage.Location = new System.Drawing.Point(265, 166);
			this.LabelPercentage.Name = "LabelPercentage";
			this.LabelPercentage.Size = new System.Drawing.Size(15, 13);
			this.LabelPercentage.TabIndex = 163;
			this.LabelPercentage.Text = "%";
			// 
			// LabelChannelOccTime
			// 
			this.LabelChannelOccTime.AutoSize = true;
			this.LabelChannelOccTime.Location = new System.Drawing.Point(282, 166);
			this.LabelChannelOccTime.Name = "LabelChannelOccTime";
			this.LabelChannelOccTime.Size = new System.Drawing.Size(36, 13);
			this.LabelChannelOccTime.TabIndex = 165;
			this.LabelChannelOccTime.Text = "Time :";
			// 
			// LabelChannelOcc
			// 
			this.LabelChannelOcc.AutoSize = true;
			this.LabelChannelOcc.Location = new System.Drawing.Point(37, 166);
			this.LabelChannelOcc.Name = "LabelChannelOcc";
			this.LabelChannelOcc.Size = new System.Drawing.Size(108, 13);
			this.LabelChannelOcc.TabIndex = 167;
			this.LabelChannelOcc.Text = "Channel occupation :";
			// 
			// LabelSmtp1
			// 
			this.LabelSmtp1.AutoSize = true;
			this.LabelSmtp1.Location = new System.Drawing.Point(37, 66);
			this.LabelSmtp1.Name = "LabelSmtp1";
			this.LabelSmtp1.Size = new System.Drawing.Size(77, 13);
			this.LabelSmtp1.TabIndex = 170;
			this.LabelSmtp1.Text = "SMTP Server :";
			// 
			// LabelSendTo
			// 
			this.LabelSendTo.AutoSize = true;
			this.LabelSendTo.Location = new System.Drawing.Point(37, 89);
			this.LabelSendTo.Name = "LabelSendTo";
			this.LabelSendTo.Size = new System.Drawing.Size(95, 13);
			this.LabelSendTo.TabIndex = 171;
			this.LabelSendTo.Text = "Email address(es) :";
			// 
			// LabelEndDate
			// 
			this.LabelEndDate.AutoSize = true;
			this.LabelEndDate.Location = new System.Drawing.Point(423, 218);
			this.LabelEndDate.Name = "LabelEndDate";
			this.LabelEndDate.Size = new System.Drawing.Size(137, 13);
			this.LabelEndDate.TabIndex = 174;
			this.LabelEndDate.Text = "Stop sending archive after :";
			// 
			// LabelEmailArchive
			// 
			this.LabelEmailArchive.AutoSize = true;
			this.LabelEmailArchive.Location = new System.Drawing.Point(423, 66);
			this.LabelEmailArchive.Name = "LabelEmailArchive";
			this.LabelEmailArchive.Size = new System.Drawing.Size(142, 13);
			this.LabelEmailArchive.TabIndex = 175;
			this.LabelEmailArchive.Text = "Email nightly created archive";
			this.LabelEmailArchive.Click += new System.EventHandler(this.LabelEmailArchive_Click);
			// 
			// LabelAdvanced
			// 
			this.LabelAdvanced.AutoSize = true;
			this.LabelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabelAdvanced.Location = new System.Drawing.Point(4, 6);
			this.LabelAdvanced.Name = "LabelAdvanced";
			this.LabelAdvanced.Size = new System.Drawing.Size(127, 16);
			this.LabelAdvanced.TabIndex = 176;
			this.LabelAdvanced.Text = "Advanced Settings :";
			// 
			// FrmPerformance
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(896, 606);
			this.Controls.Add(this.DateTimePickerStop);
			this.Controls.Add(this.DateTimePickerStart);
			this.Controls.Add(this.PanelMore);
			this.Controls.Add(this.TextBoxUPM);
			this.Controls.Add(this.LabelNote);
			this.Controls.Add(this.LabelStop);
			this.Controls.Add(this.LabelStart);
			this.Controls.Add(this.LabelEpm);
			this.Controls.Add(this.LabelUpm);
			this.Controls.Add(this.LabelMinutes2);
			this.Controls.Add(this.LabelMinutes1);
			this.Controls.Add(this.TextBoxEPM);
			this.Controls.Add(this.LabelCreate);
			this.Controls.Add(this.LabelDay6);
			this.Controls.Add(this.LabelDay5);
			this.Controls.Add(this.CheckBoxDay7);
			this.Controls.Add(this.CheckBoxDay6);
			this.Controls.Add(this.CheckBoxDay5);
			this.Controls.Add(this.CheckBoxDay4);
			this.Controls.Add(this.CheckBoxDay3);
			this.Controls.Add(this.CheckBoxDay2);
			this.Controls.Add(this.LabelDay4);
			this.Controls.Add(this.LabelDay3);
			this.Controls.Add(this.LabelDay2);
			this.Controls.Add(this.LabelDay1);
			this.Controls.Add(this.LabelDay7);
			this.Controls.Add(this.TextBoxDaysToKeep);
			this.Controls.Add(this.CheckBoxDay1);
			this.Controls.Add(this.LabelDaysToKeep2);
			this.Controls.Add(this.LabelDaysToKeep1);
			this.Name = "FrmPerformance";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "IP-DECT Configurator";
			this.Load += new System.EventHandler(this.FrmPerformance_Load);
			this.Activated += new System.EventHandler(this.FrmPerformance_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmPerformance_FormClosing);
			this.Controls.SetChildIndex(this.LabelDaysToKeep1, 0);
			this.Controls.SetChildIndex(this.LabelDaysToKeep2, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay1, 0);
			this.Controls.SetChildIndex(this.TextBoxDaysToKeep, 0);
			this.Controls.SetChildIndex(this.LabelDay7, 0);
			this.Controls.SetChildIndex(this.LabelDay1, 0);
			this.Controls.SetChildIndex(this.LabelDay2, 0);
			this.Controls.SetChildIndex(this.LabelDay3, 0);
			this.Controls.SetChildIndex(this.LabelDay4, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay2, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay3, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay4, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay5, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay6, 0);
			this.Controls.SetChildIndex(this.CheckBoxDay7, 0);
			this.Controls.SetChildIndex(this.LabelDay5, 0);
			this.Controls.SetChildIndex(this.LabelDay6, 0);
			this.Controls.SetChildIndex(this.LabelCreate, 0);
			this.Controls.SetChildIndex(this.TextBoxEPM, 0);
			this.Controls.SetChildIndex(this.LabelMinutes1, 0);
			this.Controls.SetChildIndex(this.LabelMinutes2, 0);
			this.Controls.SetChildIndex(this.LabelUpm, 0);
			this.Controls.SetChildIndex(this.LabelEpm, 0);
			this.Controls.SetChildIndex(this.LabelStart, 0);
			this.Controls.SetChildIndex(this.LabelStop, 0);
			this.Controls.SetChildIndex(this.LabelNote, 0);
			this.Controls.SetChildIndex(this.TextBoxUPM, 0);
			this.Controls.SetChildIndex(this.PanelMore, 0);
			this.Controls.SetChildIndex(this.DateTimePickerStart, 0);
			this.Controls.SetChildIndex(this.DateTimePickerStop, 0);
			this.PanelMore.ResumeLayout(false);
			this.PanelMore.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
