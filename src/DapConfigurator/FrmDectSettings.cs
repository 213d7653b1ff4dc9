/*
 * Edits one system's DECT parameters on a Windows Forms page. On activation it clones PrjData.DS
 * into the field ds, loads each setting group into its controls, and calls each control's handler
 * so that ds matches what is shown. Later edits write into ds through those same handlers.
 * ApplyChanges copies PARI, SARI and parameter entries 17 through 70 back to PrjData.DS, but only
 * after validation passes. ConfigurationChanged compares the same values to decide whether closing
 * must prompt, and the flags firstTime, ignoreChanges and IgnoreActivateEvent decide when
 * activation reloads. Settings that differ from their defaults open the advanced panel and reveal
 * the expert-only controls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.DataLibrary;

namespace DapConfigurator
{
    /// <summary>
    /// The form relies on members not declared here, such as Dccfg, PrjData, LabMode, ExpertMode,
    /// IgnoreActivateEvent, RebootDap, RestartDds, LabelHeader and ButtonMore. It reads them to
    /// choose layout and defaults, and sets the reboot and restart flags when changes are applied.
    /// </summary>
    public class FrmDectSettings : FrmMain
    {
        /// <summary>
        /// Owns the tooltip component created in InitializeComponent. Dispose releases it only when
        /// disposing is true and the container exists.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// Holds every advanced and expert control, including the SARI box and all carrier boxes.
        /// Its Visible flag is the only state ShowOrHideAdvancedSettings flips, and the validators
        /// check it before revealing a field that failed.
        /// </summary>
        internal Panel PanelMore;
        ComboBox ComboBoxAbsence;
        ComboBox ComboBoxAuthentication;
        ComboBox ComboBoxCipher;
        ComboBox ComboBoxCountry;
        ComboBox ComboBoxG729Mode;
        ComboBox ComboBoxPage;
        ComboBox ComboBoxRetry;
        CheckBox CheckBoxAbsence;
        CheckBox CheckBoxBroadcast;
        CheckBox CheckBoxCarrier0;
        CheckBox CheckBoxCarrier1;
        CheckBox CheckBoxCarrier2;
        CheckBox CheckBoxCarrier3;
        CheckBox CheckBoxCarrier4;
        CheckBox CheckBoxCarrier5;
        CheckBox CheckBoxCarrier6;
        CheckBox CheckBoxCarrier7;
        CheckBox CheckBoxCarrier8;
        CheckBox CheckBoxCarrier9;
        CheckBox CheckBoxDateTime;
        CheckBox CheckBoxLocalMessage;
        CheckBox CheckBoxPicoCell;
        CheckBox CheckBoxPollTime;
        CheckBox CheckBoxSiteSurvey;
        Label LabelAbsence;
        Label LabelAdvanced;
        Label LabelAuthentication;
        Label LabelBroadcast;
        Label LabelCarrier0;
        Label LabelCarrier1;
        Label LabelCarrier2;
        Label LabelCarrier3;
        Label LabelCarrier4;
        Label LabelCarrier5;
        Label LabelCarrier6;
        Label LabelCarrier7;
        Label LabelCarrier8;
        Label LabelCarrier9;
        Label LabelCarriers;
        Label LabelCiphering;
        Label LabelCountryCode;
        Label LabelDateTime;
        Label LabelFirstNonSync;
        Label LabelFreqTable;
        Label LabelG729Mode;
        Label LabelLocalMessage;
        Label LabelNote;
        Label LabelPage;
        Label LabelPari;
        Label LabelPicoCell;
        Label LabelPollTime;
        Label LabelQuarters;
        Label LabelRetry;
        Label LabelRssiSilence;
        Label LabelRtpThreshold;
        Label LabelSari;
        Label LabelSiteSurvey;
        Label LabelSplitRpn;
        ToolTip ToolTipDectSettings;
        TextBox TextBoxFirstNonSync;
        TextBox TextBoxFreqTable;
        TextBox TextBoxPari;
        TextBox TextBoxPollTime;
        TextBox TextBoxRssiSilence;
        TextBox TextBoxRtpThreshold;
        TextBox TextBoxSari;
        TextBox TextBoxSplitRpn;
        Label LabelSmsPresence;
        CheckBox CheckBoxSmsPresence;
        ComboBox ComboBoxPCap;
        Label LabelPCap;
        Label LabelUTF8;
        ComboBox ComboBoxUTF8;
        CheckBox CheckBoxPPName;
        Label LabelPPName;
        /// <summary>
        /// Absence thresholds in the same order as the ComboBoxAbsence items added in
        /// FrmDectSettings_Load. A combo index is used directly as an index here, so both lists
        /// must keep the same length (25) and order.
        /// </summary>
        private readonly int[] absenceValues;
        /// <summary>
        /// Text built by the last ConfigurationChanged run and returned by GetChanges. A new
        /// instance is created on every run that is not suppressed by ignoreChanges.
        /// </summary>
        private StringBuilder changes;
        /// <summary>
        /// Working clone of PrjData.DS that all handlers write into. It is null until
        /// CurrentConfiguration first runs, which is why some handlers check for null.
        /// </summary>
        private DS ds;
        /// <summary>
        /// When true, the next Activated event reloads the controls from PrjData.DS and reapplies
        /// the layout. The handler clears it so later activations keep the user's edits.
        /// </summary>
        private bool firstTime = true;
        /// <summary>
        /// Suppresses both change detection and the reload in Activated. Activated resets it to
        /// false, so each call to IgnoreChanges(true) lasts for one activation.
        /// </summary>
        private bool ignoreChanges;
        /// <summary>
        /// Ten carrier check boxes, numbered 0 to 9. Because the numbers have one digit, handlers
        /// can read a carrier's index from the last character of a control name.
        /// </summary>
        private const int NbrOfCarriers = 10;
        /// <summary>
        /// Index-addressable views of the ten carrier check boxes and their labels, filled in the
        /// constructor. Shared handlers look up the matching control by the digit at the end of the
        /// sender's name.
        /// </summary>
        CheckBox[] checkBoxCarrier = new CheckBox[NbrOfCarriers];
        Label[] labelCarrier = new Label[NbrOfCarriers];

        /// <summary>
        /// Builds the controls, records the form identity, and maps carrier indexes to controls. No
        /// data is loaded here; that waits for the first Activated event, when firstTime is still
        /// true.
        /// </summary>
        public FrmDectSettings()
        {
            InitializeComponent();

            // Tags the form with its FormIDs value. FrmDectSettings_Load passes the same ID to
            // EnableOrDisableLeftMenuButtons.
            Tag = FormIDs.DectSettings;

            // Array slot i must be the control whose name ends in digit i.
            // CheckBoxCarrier_CheckedChanged computes bit weights from these slots, and the Enter,
            // Leave and Click handlers index them by name suffix.
            checkBoxCarrier[0] = CheckBoxCarrier0;
            checkBoxCarrier[1] = CheckBoxCarrier1;
            checkBoxCarrier[2] = CheckBoxCarrier2;
            checkBoxCarrier[3] = CheckBoxCarrier3;
            checkBoxCarrier[4] = CheckBoxCarrier4;
            checkBoxCarrier[5] = CheckBoxCarrier5;
            checkBoxCarrier[6] = CheckBoxCarrier6;
            checkBoxCarrier[7] = CheckBoxCarrier7;
            checkBoxCarrier[8] = CheckBoxCarrier8;
            checkBoxCarrier[9] = CheckBoxCarrier9;

            labelCarrier[0] = LabelCarrier0;
            labelCarrier[1] = LabelCarrier1;
            labelCarrier[2] = LabelCarrier2;
            labelCarrier[3] = LabelCarrier3;
            labelCarrier[4] = LabelCarrier4;
            labelCarrier[5] = LabelCarrier5;
            labelCarrier[6] = LabelCarrier6;
            labelCarrier[7] = LabelCarrier7;
            labelCarrier[8] = LabelCarrier8;
            labelCarrier[9] = LabelCarrier9;
            // Nonstandard steps between values match the item texts. For example, index 6 holds 9
            // and is shown as "45 min.", index 11 holds 36 and is shown as "3 hours", and the last
            // entry, 255, is the "Infinitive" item that also means the threshold is switched off.
            absenceValues = new[] { 1, 2, 3, 4, 5, 6, 9, 12, 15, 18, 24, 36, 48, 60, 72, 84, 96, 120, 144, 168, 192, 216, 240, 254, 255 };
        }

        /// <summary>
        /// Validates every field and, on success, commits ds to PrjData.DS and asks for a DAP
        /// reboot. It returns false without copying anything when any check fails; in that case the
        /// failing control already has focus.
        /// </summary>
        public bool ApplyChanges()
        {
            bool success = false;
            Diag.TraceProgramFlow();

            if (CheckAllDataIsPresent())
            {
                success = true;
                firstTime = true; // must set this to force reload of data when dectsettings form is displayed
                PrjData.DS.Pari = ds.Pari;
                // An empty SARI is stored as "FFFFFFFF", the value that
                // CurrentConfigurationPariSari and CheckAllDataIsPresent treat as "no SARI".
                // Setting Text raises TextBoxSari_TextChanged, which puts the value into ds.Sari
                // before the next line copies it.
                if (TextBoxSari.Text.Length == 0)
                {
                    TextBoxSari.Text = @"FFFFFFFF";
                }
                PrjData.DS.Sari = ds.Sari;
                // Copies exactly the entry range that ConfigurationChanged compares, so a
                // committed form reports no change until it is edited again.
                for (int i = 17; i <= 70; i++)
                {
                    PrjData.DS.SetParamListEntry(i, ds.ParamListEntry(i));
                }
                // A DDS restart is requested only when not in PC-less mode. A DAP reboot is
                // requested on every successful apply.
                RebootDap = true;
                RestartDds = !PrjData.IsPCLessMode();
            }
            return success;
        }

        /// <summary>
        /// Reports whether ds differs from PrjData.DS in PARI, SARI or entries 17 through 70, and
        /// records a readable list of the differences for GetChanges. It returns false while
        /// ignoreChanges is set, whatever the data holds.
        /// </summary>
        public bool ConfigurationChanged()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (!ignoreChanges)
            {
                // The report starts with the page header text. Each differing entry then adds one
                // line, so the closing prompt and the log can show what changed.
                changes = new StringBuilder("ConfigurationChanged: ");
                changes.AppendLine(LabelHeader.Text);
                for (int i = 17; i <= 70; i++)
                {
                    if (PrjData.DS.ParamListEntry(i) != ds.ParamListEntry(i))
                    {
                        change = true;
                        // Outside lab mode, four entries get friendly names. In lab mode, and for
                        // every other entry, the raw index is shown with the new value (ds) and
                        // the old value (PrjData.DS).
                        if (!LabMode)
                        {
                            switch (i)
                            {
                                case (int)Dect.ParamList.CarriersOnRadio0_1:
                                    changes.Append("\nUsed carriers 0 - 1");
                                    break;

                                case (int)Dect.ParamList.CarriersRadio2_9:
                                    changes.Append("\nUsed carriers 2 - 9");
                                    break;

                                case (int)Dect.ParamList.FrequencyTable:
                                    changes.Append("\nFrequency table");
                                    break;

                                case (int)Dect.ParamList.TxPower:
                                    changes.Append("\nTransmit power level");
                                    break;

                                default:
                                    changes.AppendFormat("\nParamList({0}): new={1} old={2}", i, ds.ParamListEntry(i), PrjData.DS.ParamListEntry(i));
                                    break;
                            }
                        }
                        else
                        {
                            changes.AppendFormat("\nParamList({0}): new={1} old={2}", i, ds.ParamListEntry(i), PrjData.DS.ParamListEntry(i));
                        }
                    }
                }
                // PARI and SARI are compared without regard to case, so editing "a1b2c3d4" to
                // "A1B2C3D4" is not counted as a change.
                if (!PrjData.DS.Pari.Equals(ds.Pari, StringComparison.InvariantCultureIgnoreCase))
                {
                    change = true;
                    changes.AppendFormat("\nPARI: new={0} old={1}", ds.Pari, PrjData.DS.Pari);
                }
                if (!PrjData.DS.Sari.Equals(ds.Sari, StringComparison.InvariantCultureIgnoreCase))
                {
                    change = true;
                    changes.AppendFormat("\nSARI: new={0} old={1}", ds.Sari, PrjData.DS.Sari);
                }
            }
            // With no change, the next activation reloads from PrjData.DS. With pending changes,
            // the flag stays false so a later activation keeps the edited controls.
            firstTime = !change;
            return change;
        }

        /// <summary>
        /// Only meaningful after ConfigurationChanged has run at least once without ignoreChanges
        /// set; that run creates the builder.
        /// </summary>
        public string GetChanges()
        {
            return changes.ToString();
        }

        /// <summary>
        /// Besides setting the suppression flag, it forces a reload from PrjData.DS on the next
        /// activation that is not suppressed.
        /// </summary>
        public void IgnoreChanges(bool ignore)
        {
            ignoreChanges = ignore;
            firstTime = true; // must set this to force reload of data when dectsettings form is displayed
        }

        /// <summary>
        /// Discards edits by rebuilding ds from a fresh clone of PrjData.DS and reloading every
        /// control.
        /// </summary>
        public void RestoreConfiguration()
        {
            Diag.TraceProgramFlow();

            CurrentConfiguration();
        }

        /// <summary>
        /// Sets each control to its default value and then calls its handler, so ds picks up each
        /// default even when the control already showed it and no change event fires. It returns
        /// whether the advanced panel ends up visible.
        /// </summary>
        public bool RestoreDefaultConfiguration()
        {
            Diag.TraceProgramFlow();

            MyForm.SetComboBoxListIndex(ComboBoxAbsence, GetAbsenceValueIndex(Dect.GetDefaultValue(Dect.ParamList.AbsenceThreshold)));
            // Called directly because SetComboBoxListIndex raises no event when the index is
            // already selected, and ds must still receive the value.
            ComboBoxAbsence_SelectedIndexChanged(this, null);

            // SecMod packs the cipher index times two plus the authentication index. For example,
            // a default of 2 gives cipher index 1 and authentication index 0.
            MyForm.SetComboBoxListIndex(ComboBoxCipher, Dect.GetDefaultValue(Dect.ParamList.SecMod) / 2);
            MyForm.SetComboBoxListIndex(ComboBoxAuthentication, Dect.GetDefaultValue(Dect.ParamList.SecMod) % 2);
            ComboBoxAuthentication_SelectedIndexChanged(this, null);

            // The country is not reset. The combo is set back to the country group ds already
            // holds, and the handler rewrites that same value.
            MyForm.SetComboBoxListIndex(ComboBoxCountry, ds.ParamListEntry(Dect.ParamList.CountryGroup));
            ComboBoxCountry_SelectedIndexChanged(this, null);

            MyForm.SetComboBoxListIndex(ComboBoxG729Mode, 0);
            ComboBoxG729Mode_SelectedIndexChanged(this, null);

            // Page and retry are taken from PrjData.DS, not from the parameter defaults. The
            // stored value is split into its high and low nibble and each is shifted to a
            // zero-based combo index.
            MyForm.SetComboBoxListIndex(ComboBoxPage, (PrjData.DS.ParamListEntry(Dect.ParamList.PageTimeout) / 16) - 1);
            MyForm.SetComboBoxListIndex(ComboBoxRetry, (PrjData.DS.ParamListEntry(Dect.ParamList.PageTimeout) % 16) - 1);
            ComboBoxPageRetry_SelectedIndexChanged(this, null);

            TextBoxFirstNonSync.Text = string.Empty;
            TextBoxFirstNonSync_TextChanged(this, null);

            // With a demo PARI configured, the box is fixed to that value and locked. Otherwise it
            // shows the stored PARI and stays editable.
            if (Dccfg.DemoPari.Length > 0)
            {
                TextBoxPari.Text = Dccfg.DemoPari;
                TextBoxPari.Enabled = false;
            }
            else
            {
                TextBoxPari.Text = PrjData.DS.Pari;
                TextBoxPari.Enabled = true;
            }
            TextBoxPari_TextChanged(this, null);

            TextBoxPollTime.Text = General.Format("{0}", Dect.GetDefaultValue(Dect.ParamList.PollTime));
            TextBoxPollTime_TextChanged(this, null);

            TextBoxRssiSilence.Text = General.Format("{0}", Dect.GetDefaultValue(Dect.ParamList.MaximumGuardCritcalRSSI));
            TextBoxRssiSilence_TextChanged(this, null);

            TextBoxRtpThreshold.Text = General.Format("{0}", Dect.GetDefaultValue(Dect.ParamList.RtpStatisticsInterval));
            TextBoxRtpThreshold_TextChanged(this, null);

            TextBoxSari.Text = string.Empty;
            TextBoxSari_TextChanged(this, null);

            TextBoxSplitRpn.Text = string.Empty;
            TextBoxSplitRpn_TextChanged(this, null);

            CheckBoxAbsence.Checked = true;
            CheckBoxAbsence_CheckedChanged(this, null);

            CheckBoxBroadcast.Checked = false;
            CheckBoxBroadcast_CheckedChanged(this, null);

            // Only carriers enabled by the multiband data are switched on. The handler still runs
            // for every box, so the packed carrier entries in ds are rebuilt from all ten boxes.
            for (int i = 0; i < checkBoxCarrier.GetLength(0); i++)
            {
                if (checkBoxCarrier[i].Enabled)
                {
                    checkBoxCarrier[i].Checked = true;
                }
                CheckBoxCarrier_CheckedChanged(checkBoxCarrier[i], null);
            }

            // Date and time sending is on by default for non-SIP PBX types, and also for SIP when
            // the OEM code is DAPSIPDB.
            CheckBoxDateTime.Checked = !General.IsSipPbx(PrjData.PbxType) || Dccfg.OemCode == DCAppConfig.OemCodes.DAPSIPDB;
            CheckBoxDateTime_CheckedChanged(this, null);

            CheckBoxLocalMessage.Checked = false;
            CheckBoxLocalMessage_CheckedChanged(this, null);

            CheckBoxSmsPresence.Checked = false;
            CheckBoxSmsPresence_CheckedChanged(this, null);

            CheckBoxPPName.Checked = true;
            CheckBoxPPName_CheckedChanged(this, null);

            CheckBoxPicoCell.Checked = false;
            CheckBoxPicoCell_CheckedChanged(this, null);

            CheckBoxPollTime.Checked = true;
            CheckBoxPollTime_CheckedChanged(this, null);

            CheckBoxSiteSurvey.Checked = false;
            CheckBoxSiteSurvey_CheckedChanged(this, null);

            // The panel is toggled only when its visibility equals ShowButtonMore. This leaves it
            // visible exactly when the More button is not offered; for example, ShowButtonMore
            // true with the panel visible hides it.
            if (Dccfg.ShowButtonMore == PanelMore.Visible)
            {
                ShowOrHideAdvancedSettings();
            }
            return PanelMore.Visible;
        }

        /// <summary>
        /// Flips the advanced panel and returns its new visibility. Callers that only want to open
        /// it test PanelMore.Visible first.
        /// </summary>
        public bool ShowOrHideAdvancedSettings()
        {
            Diag.TraceProgramFlow();

            PanelMore.Visible = !PanelMore.Visible;
            return PanelMore.Visible;
        }

        /// <summary>
        /// Checks a control's text against an integer range through General.ValidateValue. Empty
        /// text passes without that call when emptyAllowed is true. A null control or an empty
        /// value name is traced and returns false.
        /// </summary>
        private static bool ValidateValue(string valueName, Control ctrl, int min, int max, bool emptyAllowed)
        {
            bool result = false;
            Diag.TraceProgramFlow();

            if (ctrl != null && !string.IsNullOrEmpty(valueName))
            {
                if (emptyAllowed && (ctrl.Text.Length == 0))
                {
                    result = true;
                }
                else
                {
                    // Raised while General.ValidateValue runs so that FrmDectSettings_Activated,
                    // which skips its work while the flag is set, does not reload the form if it
                    // is reactivated during the check.
                    IgnoreActivateEvent = true;
                    result = General.ValidateValue(valueName, ctrl, min, max);
                    IgnoreActivateEvent = false;
                }
            }
            else
            {
                Diag.Trace(Diag.TraceLevels.Exception, "Control or value name not specified");
            }
            return result;
        }

        /// <summary>
        /// Returns val when it is one of absenceValues. Otherwise it returns the next larger listed
        /// value. The result can always be selected in ComboBoxAbsence.
        /// </summary>
        private int CheckAbsenceValue(int val)
        {
            bool found = false;
            int result = val;

            foreach (int value in absenceValues)
            {
                if (value == val)
                {
                    found = true;
                    break;
                }
            }

            // Scans upward until the listed value reaches val. For example, 10 passes 1 through 9,
            // stops at 12, and returns 12. A value of 250 returns 254.
            if (!found)
            {
                int i = 0;
                while (val > absenceValues[i])
                {
                    i++;
                }
                result = absenceValues[i];
            }
            return result;
        }

        /// <summary>
        /// Runs the checks in a fixed order and stops at the first failure, which receives focus.
        /// When the failing field is in the advanced panel, the panel is opened first. It returns
        /// true only when every check passes.
        /// </summary>
        private bool CheckAllDataIsPresent()
        {
            bool success = false;
            Diag.TraceProgramFlow();

            // Held for the whole run because any check may show a message box; Activated must not
            // reload the form while focus returns from it. It is cleared again just before
            // returning.
            IgnoreActivateEvent = true;
            if (!ValidatePari(TextBoxPari.Text, false))
            {
                TextBoxPari.Focus();
            }
            else if (ComboBoxCountry.SelectedIndex == -1)
            {
                MsgBox.Show(this, @"Please select the country code!", General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ComboBoxCountry.Focus();
            }
            else if (!ValidatePari(TextBoxSari.Text, true))
            {
                // The SARI box lives in PanelMore, so the panel must be visible before Focus can
                // move to it.
                if (!PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                TextBoxSari.Focus();
            }
            else if (CheckAllDataIsPresentAdvancedData() && CheckAllDataIsPresentExpertData())
            {
                success = true;

                // A warning only: success is already true. It fires when PrjData.SM.Pari is set
                // and matches neither the entered PARI nor the entered SARI. The SARI appears in
                // the message only when it is not "FFFFFFFF".
                if ((PrjData.SM.Pari.Length > 0)
                    && !ds.Pari.Equals(PrjData.SM.Pari, StringComparison.InvariantCultureIgnoreCase)
                    && !ds.Sari.Equals(PrjData.SM.Pari, StringComparison.InvariantCultureIgnoreCase))
                {
                    bool sariPresent = !ds.Sari.Equals("FFFFFFFF", StringComparison.InvariantCultureIgnoreCase);
                    string msg = General.Format("The specified PARI ({0}) does not match with the PARI ({1}){2} in the {3}!",
                        ds.Pari, PrjData.SM.Pari, sariPresent ? General.Format("/SARI ({0})", ds.Sari) : string.Empty, "sm.xml");
                    MsgBox.Show(this, msg, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            IgnoreActivateEvent = false;
            return success;
        }

        /// <summary>
        /// Checks the polling interval and requires at least one usable carrier. It returns false
        /// and focuses the offending control when either check fails.
        /// </summary>
        private bool CheckAllDataIsPresentAdvancedData()
        {
            bool success = false;
            Diag.TraceProgramFlow();

            // The polling interval must be 1 to 255. Empty text is accepted only when polling is
            // switched off. The value name shown is the label text without its trailing " :".
            if (!ValidateValue(LabelPollTime.Text.Replace(" :", string.Empty), TextBoxPollTime, 1, 255, !CheckBoxPollTime.Checked))
            {
                if (!PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                TextBoxPollTime.Focus();
            }
            else if (!CheckBoxCarrier0.Checked || !CheckBoxCarrier0.Enabled)
            {
                if (!CheckBoxCarrier1.Checked || !CheckBoxCarrier1.Enabled)
                {
                    if (!CheckBoxCarrier2.Checked || !CheckBoxCarrier2.Enabled)
                    {
                        if (!CheckBoxCarrier3.Checked || !CheckBoxCarrier3.Enabled)
                        {
                            if (!CheckBoxCarrier4.Checked || !CheckBoxCarrier4.Enabled)
                            {
                                if (!CheckBoxCarrier5.Checked || !CheckBoxCarrier5.Enabled)
                                {
                                    if (!CheckBoxCarrier6.Checked || !CheckBoxCarrier6.Enabled)
                                    {
                                        if (!CheckBoxCarrier7.Checked || !CheckBoxCarrier7.Enabled)
                                        {
                                            if (!CheckBoxCarrier8.Checked || !CheckBoxCarrier8.Enabled)
                                            {
                                                if (!CheckBoxCarrier9.Checked || !CheckBoxCarrier9.Enabled)
                                                {
                                                    // Set before the message box so that returning focus
                                                    // from it does not trigger a reload in Activated.
                                                    IgnoreActivateEvent = true;
                                                    MsgBox.Show(this, GetString("allCarriersDisabled").Replace("\\n", Environment.NewLine), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                    if (!PanelMore.Visible)
                                                    {
                                                        ShowOrHideAdvancedSettings();
                                                    }
                                                    CheckBoxCarrier0.Focus();
                                                }
                                                else
                                                {
                                                    success = true;
                                                }
                                            }
                                            else
                                            {
                                                success = true;
                                            }
                                        }
                                        else
                                        {
                                            success = true;
                                        }
                                    }
                                    else
                                    {
                                        success = true;
                                    }
                                }
                                else
                                {
                                    success = true;
                                }
                            }
                            else
                            {
                                success = true;
                            }
                        }
                        else
                        {
                            success = true;
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }
                else
                {
                    success = true;
                }
            }
            else
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// Checks the expert fields in order: split RPN (0 to 1022), first non-sync radio (0 to
        /// 254), RSSI silence level and RTP threshold (each 0 to 255). Empty text is allowed for
        /// each. The first failure opens the panel and takes focus.
        /// </summary>
        private bool CheckAllDataIsPresentExpertData()
        {
            bool success = true;
            Diag.TraceProgramFlow();

            success = false;
            // The split RPN range 0 to 1022 matches the range CurrentConfigurationSplitRpn accepts
            // when it reads the two stored bytes back.
            if (!RpnAdm.ValidRpnNumber(TextBoxSplitRpn.Text, 0, 1022, true))
            {
                if (!PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                TextBoxSplitRpn.Focus();
            }
            else if (!RpnAdm.ValidRpnNumber(TextBoxFirstNonSync.Text, 0, 254, true))
            {
                if (!PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                TextBoxFirstNonSync.Focus();
            }
            else if (!ValidateValue(LabelRssiSilence.Text.Replace(" :", string.Empty), TextBoxRssiSilence, 0, 255, true))
            {
                if (!PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                TextBoxRssiSilence.Focus();
            }
            else if (!ValidateValue(LabelRtpThreshold.Text.Replace(" :", string.Empty), TextBoxRtpThreshold, 0, 255, true))
            {
                if (!PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                TextBoxRtpThreshold.Focus();
            }
            else
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// When checked, it stores the threshold selected in the combo, or the default when nothing
        /// is selected. When unchecked, it stores 255. The combo is usable only while the box is
        /// checked.
        /// </summary>
        private void CheckBoxAbsence_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = CheckBoxAbsence.Checked;
            Diag.TraceProgramFlow();

            if (enable)
            {
                if (ComboBoxAbsence.SelectedIndex != -1)
                {
                    ds.SetParamListEntry(Dect.ParamList.AbsenceThreshold, absenceValues[ComboBoxAbsence.SelectedIndex]);
                }
                else
                {
                    ds.InitParamListEntry(Dect.ParamList.AbsenceThreshold, Dect.GetDefaultValue(Dect.ParamList.AbsenceThreshold));
                }
            }
            else
            {
                ds.SetParamListEntry(Dect.ParamList.AbsenceThreshold, 255);
            }
            ComboBoxAbsence.Enabled = enable;
        }

        private void CheckBoxAbsence_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelAbsence);
        }

        private void CheckBoxAbsence_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelAbsence);
        }

        /// <summary>
        /// SystemMode is first given its default through InitParamListEntry. Then only the
        /// broadcast messaging bit is set or cleared, leaving the other SystemMode bits to their
        /// own handlers.
        /// </summary>
        private void CheckBoxBroadcast_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.SystemMode, Dect.GetDefaultValue(Dect.ParamList.SystemMode));
            if (CheckBoxBroadcast.Checked)
            {
                ds.SetBitInEntry(Dect.ParamList.SystemMode, (int)Dect.SystemMode.BroadcastMessaging);
            }
            else
            {
                ds.ResetBitInEntry(Dect.ParamList.SystemMode, (int)Dect.SystemMode.BroadcastMessaging);
            }
        }

        private void CheckBoxBroadcast_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelBroadcast);
        }

        private void CheckBoxBroadcast_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelBroadcast);
        }

        /// <summary>
        /// Rebuilds one of two packed carrier entries from the boxes. The switch picks the entry
        /// from the sender's name, so the sender must be one of the carrier boxes. Skipped while ds
        /// is still null, before the first load.
        /// </summary>
        private void CheckBoxCarrier_CheckedChanged(object sender, EventArgs e)
        {
            if (ds != null)
            {
                int value = 0;
                var checkBox = (CheckBox)sender;
                Diag.TraceProgramFlow();

                switch (checkBox.Name)
                {
                    case "CheckBoxCarrier0":
                    case "CheckBoxCarrier1":
                        // Carriers 0 and 1 map to bits 0 and 1. For example, both checked gives 1
                        // + 2 = 3.
                        for (var i = 0; i <= 1; i++)
                        {
                            value += checkBoxCarrier[i].Checked ? (int)Math.Pow(2, i) : 0;
                        }
                        ds.SetParamListEntry(Dect.ParamList.CarriersOnRadio0_1, value);
                        break;

                    default:
                        // Carriers 2 through 9 are stored in reverse order, carrier i at bit 9 -
                        // i. For example, carriers 2 and 9 alone give 128 + 1 = 129.
                        // CurrentConfigurationUsedCariers and HandleMultiBandData read the same
                        // layout.
                        for (var i = 2; i <= 9; i++)
                        {
                            value += checkBoxCarrier[i].Checked ? (int)Math.Pow(2, 9 - i) : 0;
                        }
                        ds.SetParamListEntry(Dect.ParamList.CarriersRadio2_9, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Takes the carrier number from the last character of the sender's name; for example,
        /// "CheckBoxCarrier7" gives 7, which selects labelCarrier[7].
        /// </summary>
        private void CheckBoxCarrier_Enter(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            var carrier = int.Parse(checkBox.Name.Substring(checkBox.Name.Length - 1), CultureInfo.InvariantCulture);

            MyForm.CheckBoxEnter(labelCarrier[carrier]);
        }

        private void CheckBoxCarrier_Leave(object sender, EventArgs e)
        {
            var checkBox = (CheckBox)sender;
            var carrier = int.Parse(checkBox.Name.Substring(checkBox.Name.Length - 1), CultureInfo.InvariantCulture);

            MyForm.CheckBoxLeave(labelCarrier[carrier]);
        }

        /// <summary>
        /// The box shows the inverse of a disable bit: checking it clears DateAndTimeUpdateDisabled
        /// and unchecking it sets the bit.
        /// </summary>
        private void CheckBoxDateTime_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.SystemMode, Dect.GetDefaultValue(Dect.ParamList.SystemMode));
            if (CheckBoxDateTime.Checked)
            {
                ds.ResetBitInEntry(Dect.ParamList.SystemMode, (int)Dect.SystemMode.DateAndTimeUpdateDisabled);
            }
            else
            {
                ds.SetBitInEntry(Dect.ParamList.SystemMode, (int)Dect.SystemMode.DateAndTimeUpdateDisabled);
            }
        }

        private void CheckBoxDateTime_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelDateTime);
        }

        private void CheckBoxDateTime_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelDateTime);
        }

        /// <summary>
        /// Same pattern as the broadcast handler, for the LocalMessageRelayOverride bit of
        /// SystemMode.
        /// </summary>
        private void CheckBoxLocalMessage_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.SystemMode, Dect.GetDefaultValue(Dect.ParamList.SystemMode));
            if (CheckBoxLocalMessage.Checked)
            {
                ds.SetBitInEntry(Dect.ParamList.SystemMode, (int)Dect.SystemMode.LocalMessageRelayOverride);
            }
            else
            {
                ds.ResetBitInEntry(Dect.ParamList.SystemMode, (int)Dect.SystemMode.LocalMessageRelayOverride);
            }
        }

        private void CheckBoxLocalMessage_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelLocalMessage);
        }

        private void CheckBoxLocalMessage_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelLocalMessage);
        }

        /// <summary>
        /// The pico cell and site survey handlers each control their own bit in TestModeSelect.
        /// Both call InitParamListEntry on the entry before changing their bit.
        /// </summary>
        private void CheckBoxPicoCell_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.TestModeSelect, Dect.GetDefaultValue(Dect.ParamList.TestModeSelect));
            if (CheckBoxPicoCell.Checked)
            {
                ds.SetBitInEntry(Dect.ParamList.TestModeSelect, (int)Dect.TestModeWords.PicoCell);
            }
            else
            {
                ds.ResetBitInEntry(Dect.ParamList.TestModeSelect, (int)Dect.TestModeWords.PicoCell);
            }
        }

        private void CheckBoxPicoCell_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelPicoCell);
        }

        private void CheckBoxPicoCell_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelPicoCell);
        }

        /// <summary>
        /// 255 marks polling as disabled. When enabling with an empty box, or one still showing
        /// the disabled value 255, the default is written into the box first.
        /// </summary>
        private void CheckBoxPollTime_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = CheckBoxPollTime.Checked;
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.PollTime, Dect.GetDefaultValue(Dect.ParamList.PollTime));
            if (enable)
            {
                if (TextBoxPollTime.Text.Length == 0 || TextBoxPollTime.Text == "255")
                {
                    TextBoxPollTime.Text = Dect.GetDefaultValue(Dect.ParamList.PollTime).ToString(CultureInfo.InvariantCulture);
                }
                ds.SetParamListEntry(Dect.ParamList.PollTime, int.Parse(TextBoxPollTime.Text, CultureInfo.InvariantCulture));
            }
            else
            {
                ds.SetParamListEntry(Dect.ParamList.PollTime, 255);
            }
            LabelNote.Enabled = enable;
            LabelQuarters.Enabled = enable;
            TextBoxPollTime.Enabled = enable;
        }

        private void CheckBoxPollTime_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelPollTime);
        }

        private void CheckBoxPollTime_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelPollTime);
        }

        /// <summary>
        /// Inverted like the date/time box: the box is checked when handset names are displayed,
        /// which means the DisableHandsetName bit of SystemMode2 is clear.
        /// </summary>
        private void CheckBoxPPName_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.SystemMode2, Dect.GetDefaultValue(Dect.ParamList.SystemMode2));
            if (!CheckBoxPPName.Checked)
            {
                ds.SetBitInEntry(Dect.ParamList.SystemMode2, (int)Dect.SystemMode2.DisableHandsetName);
            }
            else
            {
                ds.ResetBitInEntry(Dect.ParamList.SystemMode2, (int)Dect.SystemMode2.DisableHandsetName);
            }
        }

        private void CheckBoxPPName_Enter(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxEnter(LabelPPName);
        }

        private void CheckBoxPPName_Leave(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            MyForm.CheckBoxLeave(LabelPPName);
        }

        private void CheckBoxSiteSurvey_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.TestModeSelect, Dect.GetDefaultValue(Dect.ParamList.TestModeSelect));
            if (CheckBoxSiteSurvey.Checked)
            {
                ds.SetBitInEntry(Dect.ParamList.TestModeSelect, (int)Dect.TestModeWords.SiteSurvey);
            }
            else
            {
                ds.ResetBitInEntry(Dect.ParamList.TestModeSelect, (int)Dect.TestModeWords.SiteSurvey);
            }
        }

        private void CheckBoxSiteSurvey_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelSiteSurvey);
        }

        private void CheckBoxSiteSurvey_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelSiteSurvey);
        }

        /// <summary>
        /// SMS presence is bit 0 of SystemMode2, given by its number instead of an enum member.
        /// CurrentConfigurationSystemType3 reads the same bit.
        /// </summary>
        private void CheckBoxSmsPresence_CheckedChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.SystemMode2, Dect.GetDefaultValue(Dect.ParamList.SystemMode2));
            if (CheckBoxSmsPresence.Checked)
            {
                ds.SetBitInEntry(Dect.ParamList.SystemMode2, 0);
            }
            else
            {
                ds.ResetBitInEntry(Dect.ParamList.SystemMode2, 0);
            }
        }

        private void CheckBoxSmsPresence_Enter(object sender, EventArgs e)
        {
            MyForm.CheckBoxEnter(LabelSmsPresence);
        }

        private void CheckBoxSmsPresence_Leave(object sender, EventArgs e)
        {
            MyForm.CheckBoxLeave(LabelSmsPresence);
        }

        /// <summary>
        /// Adjusts visibility, enabling and positions to the configuration and PBX type. It runs
        /// after CurrentConfiguration on a reload, so it can override visibility the loader has
        /// just set.
        /// </summary>
        private void CheckOperationalMode()
        {
            bool enable = true;
            Diag.TraceProgramFlow();

            // Layout is suspended for the whole run so the many visibility and position changes
            // are applied in one pass.
            SuspendLayout();
            CheckBoxBroadcast.Visible = LabelBroadcast.Visible = Dccfg.EnableBroadcastMessaging;
            CheckBoxPPName.Visible = LabelPPName.Visible = Dccfg.EnableDisplayHandsetName;
            CheckBoxLocalMessage.Visible = LabelLocalMessage.Visible = Dccfg.EnableLocalMessageRelayOverride;
            CheckBoxSmsPresence.Visible = LabelSmsPresence.Visible = Dccfg.EnableSmsPresence;
            ComboBoxG729Mode.Visible = LabelG729Mode.Visible = Dccfg.OemCode != DCAppConfig.OemCodes.DAPSIPDB;

            // The absence threshold is disabled for the two PBX types listed first. For DirectSip
            // it is disabled only in PC-less mode; all other types leave it enabled.
            switch (PrjData.PbxType)
            {
                case (int)DemoData.Pbxs.Mitel5000:
                case (int)DemoData.Pbxs.SdsDccu:
                    enable = false;
                    break;

                case (int)DemoData.Pbxs.DirectSip:
                    enable = !PrjData.IsPCLessMode();
                    break;
            }
            ComboBoxAbsence.Enabled = enable;
            CheckBoxAbsence.Enabled = enable;
            LabelAbsence.Enabled = enable;

            // The SARI field is hidden for the DAPRSats OEM code.
            TextBoxSari.Visible = LabelSari.Visible = Dccfg.OemCode != DCAppConfig.OemCodes.DAPRSats;

            // In PC-less mode the More button is removed and every panel control is hidden except
            // G729 mode and date/time. Those are moved into the PARI column, so the panel offers
            // only those two settings.
            if (PrjData.IsPCLessMode())
            {
                ButtonMore.Visible = false;

                foreach (Control ctrl in PanelMore.Controls)
                {
                    switch (ctrl.Name)
                    {
                        case "ComboBoxG729Mode": // swap positions of these controls in pc-less mode
                            // PanelMore children use coordinates relative to the panel, while
                            // TextBoxPari and LabelPari sit on the form. Subtracting
                            // PanelMore.Left lines them up with the PARI column.
                            ctrl.Left = TextBoxPari.Left - PanelMore.Left;
                            ctrl.Visible = true;
                            break;

                        case "CheckBoxDateTime": // show and swap positions of these controls in pc-less mode
                            ctrl.Left = LabelPari.Left - PanelMore.Left;
                            LabelDateTime.Left = ctrl.Left + 17;
                            ctrl.Visible = true;
                            break;

                        case "LabelDateTime":
                            ctrl.Visible = true;
                            break;

                        case "LabelG729Mode":
                            ctrl.Left = LabelPari.Left - PanelMore.Left;
                            ctrl.Visible = true;
                            break;

                        default:
                            ctrl.Visible = false;
                            break;
                    }
                }
            }
            else
            {
                // Outside PC-less mode, the date/time and G729 controls are returned to the
                // polling column and the UTF8 combo's column, undoing any PC-less placement.
                CheckBoxDateTime.Left = LabelG729Mode.Left = CheckBoxPollTime.Left;
                ComboBoxG729Mode.Left = ComboBoxUTF8.Left;
                LabelDateTime.Left = LabelPollTime.Left;
            }
            ResumeLayout();
        }

        /// <summary>
        /// Stores the threshold from absenceValues at the selected index. Choosing the last item,
        /// 255, also unchecks the absence box; the handler is called directly so it runs even when
        /// the box was already unchecked.
        /// </summary>
        private void ComboBoxAbsence_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.SetParamListEntry(Dect.ParamList.AbsenceThreshold, absenceValues[ComboBoxAbsence.SelectedIndex]);
            if (ds.ParamListEntry(Dect.ParamList.AbsenceThreshold) == 255)
            {
                CheckBoxAbsence.Checked = false;
                CheckBoxAbsence_CheckedChanged(this, null);
            }
        }

        /// <summary>
        /// Shared by the cipher and authentication combos. It packs both choices into SecMod as
        /// cipher index times two plus authentication index; for example, indexes 1 and 1 give 3.
        /// </summary>
        private void ComboBoxAuthentication_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.SecMod, Dect.GetDefaultValue(Dect.ParamList.SecMod));
            ds.SetParamListEntry(Dect.ParamList.SecMod, (ComboBoxCipher.SelectedIndex * 2) + ComboBoxAuthentication.SelectedIndex);
        }

        private void ComboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.SetParamListEntry(Dect.ParamList.CountryGroup, ComboBoxCountry.SelectedIndex);
        }

        /// <summary>
        /// A cleared selection (-1) is stored as 255, the value CurrentConfigurationG729Mode treats
        /// as not set. The null guard covers events raised before the first load.
        /// </summary>
        private void ComboBoxG729Mode_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (ds != null)
            {
                if (ComboBoxG729Mode.SelectedIndex != -1)
                {
                    ds.SetParamListEntry(Dect.ParamList.G729Mode, ComboBoxG729Mode.SelectedIndex);
                }
                else
                {
                    ds.SetParamListEntry(Dect.ParamList.G729Mode, 255);
                }
            }
        }

        /// <summary>
        /// Shared by the page and retry combos. Each zero-based index is turned back into a value
        /// from 1 to 15 and packed as a nibble; for example, page index 2 and retry index 4 give (3
        /// × 16) + 5 = 53.
        /// </summary>
        private void ComboBoxPageRetry_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.InitParamListEntry(Dect.ParamList.PageTimeout, Dect.GetDefaultValue(Dect.ParamList.PageTimeout));
            ds.SetParamListEntry(Dect.ParamList.PageTimeout, ((ComboBoxPage.SelectedIndex + 1) * 16) + (ComboBoxRetry.SelectedIndex + 1));
        }

        /// <summary>
        /// The PCAP combo items are the numbers 0 to 10 in order, so the selected index is stored
        /// as the size itself.
        /// </summary>
        private void ComboBoxPCap_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.SetParamListEntry(Dect.ParamList.PacketSize, ComboBoxPCap.SelectedIndex);
        }

        /// <summary>
        /// Stores the index in the list bound from Dect.Utf8Modes. The null check is needed because
        /// assigning the DataSource in FrmDectSettings_Load can raise this event before ds exists.
        /// </summary>
        private void ComboBoxUTF8_SelectedIndexChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (ds != null)
            {
                ds.SetParamListEntry(Dect.ParamList.UtfEnabled, ComboBoxUTF8.SelectedIndex);
            }
        }

        /// <summary>
        /// Rebuilds ds from PrjData.DS and loads every setting group. The groups' non-default
        /// results decide whether the advanced panel opens and which expert controls are shown. Any
        /// exception is passed to Diag.Except, leaving the controls as far as loading got.
        /// </summary>
        private void CurrentConfiguration()
        {
            // PC-less mode starts with change set to true, so the panel is always shown there.
            // CheckOperationalMode then trims it to the two remaining settings.
            bool change = PrjData.IsPCLessMode();
            Diag.TraceProgramFlow();

            ignoreChanges = false;
            LabelName.Text = PrjData.SystemName;
            try
            {
                // work on a copy of the data
                ds = (DS)PrjData.DS.Clone();

                // Each loader writes defaults into ds for entries PrjData.DS does not hold, sets
                // its controls, calls their handlers, and returns true when the stored value
                // differs from the default. These results decide the panel and expert visibility
                // below.
                change |= CurrentConfigurationPariSari();
                CurrentConfigurationCountryCode();
                bool changeAuth = CurrentConfigurationSecurity();
                change |= changeAuth;
                change |= CurrentConfigurationUsedCariers();
                change |= CurrentConfigurationPageTimer();
                bool changeSplit = CurrentConfigurationSplitRpn();
                change |= changeSplit;
                bool changeFirstRadio = CurrentConfigurationFirstNonSyncRadio();
                change |= changeFirstRadio;
                bool changeRssi = CurrentConfigurationRssiSilenceLevel();
                change |= changeRssi;
                bool changeRtpThreshold = CurrentConfigurationRtpStatThreshold();
                change |= changeRtpThreshold;
                bool changePCap = CurrentConfigurationPCapFileSize();
                change |= changePCap;
                change |= CurrentConfigurationG729Mode();
                change |= CurrentConfigurationPollingTimer();
                change |= CurrentConfigurationAbsenceThreshold();
                change |= CurrentConfigurationUtf8Mode();

                change |= CurrentConfigurationSystemType2();
                change |= CurrentConfigurationSystemType3();
                change |= CurrentConfigurationTestLevel();

                // Without a More button the user cannot open the panel, so it is forced open.
                if (!Dccfg.ShowButtonMore)
                {
                    change = true;
                }
                // Toggles only when the current visibility differs from the wanted state, because
                // ShowOrHideAdvancedSettings flips the panel rather than setting it.
                if (change != PanelMore.Visible)
                {
                    ShowOrHideAdvancedSettings();
                }
                // Each expert control stays hidden unless its stored value is non-default or
                // expert mode is on. Users therefore see rarely used settings only when they
                // matter.
                ComboBoxAuthentication.Visible = LabelAuthentication.Visible = changeAuth || ExpertMode;
                ComboBoxCipher.Visible = LabelCiphering.Visible = changeAuth || ExpertMode;
                LabelSplitRpn.Visible = TextBoxSplitRpn.Visible = changeSplit || ExpertMode;
                LabelFirstNonSync.Visible = TextBoxFirstNonSync.Visible = changeFirstRadio || ExpertMode;
                LabelRssiSilence.Visible = TextBoxRssiSilence.Visible = changeRssi || ExpertMode;
                LabelRtpThreshold.Visible = TextBoxRtpThreshold.Visible = changeRtpThreshold || ExpertMode;
                LabelPCap.Visible = ComboBoxPCap.Visible = changePCap || ExpertMode;
                CheckBoxPicoCell.Visible = LabelPicoCell.Visible = CheckBoxPicoCell.Checked || ExpertMode;
                CheckBoxSiteSurvey.Visible = LabelSiteSurvey.Visible = CheckBoxSiteSurvey.Checked || ExpertMode;
                SetButtonMoreText(PanelMore.Visible);
                ButtonMore.Visible = Dccfg.ShowButtonMore;

                ToolStripStatusLabelStatus.Text = GetString("ready");
                // log data differences
                if (!PrjData.NewSystem && PrjData.DS.CompareTo(ds) != 0)
                {
                    // Differences left after loading come from defaults the loaders wrote into ds
                    // for unset entries. They are traced line by line for existing systems only.
                    string[] diffs = PrjData.DS.Differences.Split(Environment.NewLine.ToCharArray());
                    for (int i = 0; i <= diffs.GetUpperBound(0); i++)
                    {
                        Diag.Trace(Diag.TraceLevels.Exception, diffs[i]);
                    }
                }
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }
        }

        /// <summary>
        /// Loads the absence threshold. An unset value (int.MinValue) becomes the default; a value
        /// not in absenceValues is rounded up by CheckAbsenceValue before being selected. The
        /// checkbox reflects whether the result is 255.
        /// </summary>
        private bool CurrentConfigurationAbsenceThreshold()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.AbsenceThreshold) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.AbsenceThreshold, Dect.GetDefaultValue(Dect.ParamList.AbsenceThreshold));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.AbsenceThreshold) != Dect.GetDefaultValue(Dect.ParamList.AbsenceThreshold);
            }
            // The rounded value comes from ds, so with an unset entry it is the default assigned
            // above that reaches the combo box.
            ds.SetParamListEntry(Dect.ParamList.AbsenceThreshold, CheckAbsenceValue(ds.ParamListEntry(Dect.ParamList.AbsenceThreshold)));
            MyForm.SetComboBoxListIndex(ComboBoxAbsence, GetAbsenceValueIndex(ds.ParamListEntry(Dect.ParamList.AbsenceThreshold)));
            CheckBoxAbsence.Checked = ds.ParamListEntry(Dect.ParamList.AbsenceThreshold) != 255;
            CheckBoxAbsence_CheckedChanged(this, null);
            return change;
        }

        /// <summary>
        /// Loads the country group. An unset value falls back to the configured country code. A
        /// stored value outside 0 to 15 is reported and replaced in the combo only; the handler
        /// then writes the combo's index into ds.
        /// </summary>
        private void CurrentConfigurationCountryCode()
        {
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.CountryGroup) == int.MinValue)
            {
                // The combo index is the character position of the code in DefData.Countries
                // divided by 3, so a code at position 6 gives index 2. A code that is not found
                // gives -1 / 3, which is 0 in integer division, so the first entry is selected.
                ds.SetParamListEntry(Dect.ParamList.CountryGroup, DefData.Countries.IndexOf(Dccfg.CountryCode, StringComparison.InvariantCultureIgnoreCase) / 3);
                MyForm.SetComboBoxListIndex(ComboBoxCountry, ds.ParamListEntry(Dect.ParamList.CountryGroup));
            }
            else
            {
                int cc = PrjData.DS.ParamListEntry(Dect.ParamList.CountryGroup);
                if ((cc >= 0) && (cc < 16))
                {
                    MyForm.SetComboBoxListIndex(ComboBoxCountry, PrjData.DS.ParamListEntry(Dect.ParamList.CountryGroup));
                }
                else
                {
                    Diag.Except(General.Format("Invalid country code {0} found", cc));
                    MyForm.SetComboBoxListIndex(ComboBoxCountry, DefData.Countries.IndexOf(Dccfg.CountryCode, StringComparison.InvariantCultureIgnoreCase) / 3);
                }
            }
            ComboBoxCountry_SelectedIndexChanged(this, null);
        }

        /// <summary>
        /// Loads the first non-sync radio number and shows it as three hex digits; for example, 31
        /// becomes "01F". TextBoxFirstNonSync_TextChanged parses it back as hex.
        /// </summary>
        private bool CurrentConfigurationFirstNonSyncRadio()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.FirstNonSyncingRadio) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.FirstNonSyncingRadio, Dect.GetDefaultValue(Dect.ParamList.FirstNonSyncingRadio));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.FirstNonSyncingRadio) != Dect.GetDefaultValue(Dect.ParamList.FirstNonSyncingRadio);
            }
            TextBoxFirstNonSync.Text = ds.ParamListEntry(Dect.ParamList.FirstNonSyncingRadio).ToString("X3", CultureInfo.InvariantCulture);
            TextBoxFirstNonSync_TextChanged(this, null);
            return change;
        }

        /// <summary>
        /// Fills the G729 combo and selects the stored mode. It does nothing for the DAPSIPDB OEM
        /// code, where CheckOperationalMode also hides the combo.
        /// </summary>
        private bool CurrentConfigurationG729Mode()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (Dccfg.OemCode != DCAppConfig.OemCodes.DAPSIPDB)
            {
                ComboBoxG729Mode.Items.Clear();
                ComboBoxG729Mode.Items.Add("G729 not supported");
                ComboBoxG729Mode.Items.Add("Use G729 when required");
                // SIP PBX types get all four modes; others only the first two. The item index
                // equals the stored mode number.
                if (General.IsSipPbx(PrjData.PbxType))
                {
                    ComboBoxG729Mode.Items.Add("Preferred use of G729");
                    ComboBoxG729Mode.Items.Add("Only use G729");
                }
                // An unset mode is stored as 255. Stored values 0 and 255 do not count as changes,
                // so those cases leave the panel closed.
                if (PrjData.DS.ParamListEntry(Dect.ParamList.G729Mode) == int.MinValue)
                {
                    ds.SetParamListEntry(Dect.ParamList.G729Mode, 255);
                }
                else
                {
                    change = (PrjData.DS.ParamListEntry(Dect.ParamList.G729Mode) != 255) && (PrjData.DS.ParamListEntry(Dect.ParamList.G729Mode) != 0);
                }

                switch (ds.ParamListEntry(Dect.ParamList.G729Mode))
                {
                    case (int)Dect.G729Modes.NotAvailable:
                    case (int)Dect.G729Modes.Optional:
                    case (int)Dect.G729Modes.Preferred:
                    case (int)Dect.G729Modes.Mandatory:
                        MyForm.SetComboBoxListIndex(ComboBoxG729Mode, ds.ParamListEntry(Dect.ParamList.G729Mode));
                        break;

                    // A 255 mode with a positive G729a or G729ab priority is turned into Optional
                    // mode, and both priorities are zeroed in ds; this counts as a change so the
                    // panel opens. Without priorities, existing systems show NotAvailable and new
                    // systems show no selection.
                    case 255:
                        if ((PrjData.DS.ParamListEntry(Dect.ParamList.SipG729aPriority) > 0) || (PrjData.DS.ParamListEntry(Dect.ParamList.SipG729abPriority) > 0))
                        {
                            MyForm.SetComboBoxListIndex(ComboBoxG729Mode, (int)Dect.G729Modes.Optional);
                            ds.SetParamListEntry(Dect.ParamList.SipG729aPriority, 0);
                            ds.SetParamListEntry(Dect.ParamList.SipG729abPriority, 0);
                            change = true;
                        }
                        else if (!PrjData.NewSystem)
                        {
                            MyForm.SetComboBoxListIndex(ComboBoxG729Mode, (int)Dect.G729Modes.NotAvailable);
                        }
                        break;

                    // Any other value is only traced. The combo keeps whatever selection it had,
                    // and the handler below stores that.
                    default:
                        string msg = General.Format("Invalid G729 mode ({0}) in {1}", ds.ParamListEntry(Dect.ParamList.G729Mode), "ds.txt");
                        Diag.Trace(Diag.TraceLevels.Exception, msg);
                        break;
                }
                ComboBoxG729Mode_SelectedIndexChanged(this, null);
            }
            return change;
        }

        /// <summary>
        /// Loads page time and retry from one packed value. For example, a stored 53 gives 53 / 16
        /// = 3 (page index 2) and 53 % 16 = 5 (retry index 4).
        /// </summary>
        private bool CurrentConfigurationPageTimer()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.PageTimeout) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.PageTimeout, Dect.GetDefaultValue(Dect.ParamList.PageTimeout));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.PageTimeout) != Dect.GetDefaultValue(Dect.ParamList.PageTimeout);
            }
            int page = ds.ParamListEntry(Dect.ParamList.PageTimeout);
            MyForm.SetComboBoxListIndex(ComboBoxPage, (page / 16) - 1);
            MyForm.SetComboBoxListIndex(ComboBoxRetry, (page % 16) - 1);
            ComboBoxPageRetry_SelectedIndexChanged(this, null);
            return change;
        }

        /// <summary>
        /// Loads PARI and SARI into their boxes and, through the TextChanged handlers, into ds. It
        /// returns true when the SARI is anything other than "FFFFFFFF", including empty, which
        /// opens the advanced panel.
        /// </summary>
        private bool CurrentConfigurationPariSari()
        {
            if ((PrjData.DS.Pari.Length == 0) && (Dccfg.DemoPari.Length > 0))
            {
                TextBoxPari.Text = Dccfg.DemoPari;
                TextBoxPari.Enabled = false;
            }
            else
            {
                TextBoxPari.Text = PrjData.DS.Pari;
                TextBoxPari.Enabled = true;
            }
            TextBoxPari_TextChanged(this, null);
            TextBoxSari.Text = PrjData.DS.Sari;
            TextBoxSari_TextChanged(this, null);
            return !TextBoxSari.Text.Equals("FFFFFFFF", StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Loads the PCAP file size, treating the stored number as the combo index, since items 0
        /// to 10 are the sizes themselves.
        /// </summary>
        private bool CurrentConfigurationPCapFileSize()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.PacketSize) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.PacketSize, Dect.GetDefaultValue(Dect.ParamList.PacketSize));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.PacketSize) != Dect.GetDefaultValue(Dect.ParamList.PacketSize);
            }
            MyForm.SetComboBoxListIndex(ComboBoxPCap, ds.ParamListEntry(Dect.ParamList.PacketSize));
            ComboBoxPCap_SelectedIndexChanged(this, null);
            return change;
        }

        /// <summary>
        /// Loads the handset polling interval. The checkbox reflects whether the value is 255; its
        /// handler then enables or disables the text box and the note labels. The text box receives
        /// the value as a decimal number.
        /// </summary>
        private bool CurrentConfigurationPollingTimer()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.PollTime) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.PollTime, Dect.GetDefaultValue(Dect.ParamList.PollTime));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.PollTime) != Dect.GetDefaultValue(Dect.ParamList.PollTime);
            }
            CheckBoxPollTime.Checked = ds.ParamListEntry(Dect.ParamList.PollTime) != 255;
            CheckBoxPollTime_CheckedChanged(this, null);
            TextBoxPollTime.Text = ds.ParamListEntry(Dect.ParamList.PollTime).ToString(CultureInfo.InvariantCulture);
            TextBoxPollTime_TextChanged(this, null);
            return change;
        }

        /// <summary>
        /// Loads the RSSI silence level as a decimal string, the form
        /// TextBoxRssiSilence_TextChanged parses back.
        /// </summary>
        private bool CurrentConfigurationRssiSilenceLevel()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.MaximumGuardCritcalRSSI) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.MaximumGuardCritcalRSSI, Dect.GetDefaultValue(Dect.ParamList.MaximumGuardCritcalRSSI));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.MaximumGuardCritcalRSSI) != Dect.GetDefaultValue(Dect.ParamList.MaximumGuardCritcalRSSI);
            }
            TextBoxRssiSilence.Text = ds.ParamListEntry(Dect.ParamList.MaximumGuardCritcalRSSI).ToString(CultureInfo.InvariantCulture);
            TextBoxRssiSilence_TextChanged(this, null);
            return change;
        }

        /// <summary>
        /// Loads the RTP statistics interval as a decimal string, parsed back by
        /// TextBoxRtpThreshold_TextChanged.
        /// </summary>
        private bool CurrentConfigurationRtpStatThreshold()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.RtpStatisticsInterval) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.RtpStatisticsInterval, Dect.GetDefaultValue(Dect.ParamList.RtpStatisticsInterval));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.RtpStatisticsInterval) != Dect.GetDefaultValue(Dect.ParamList.RtpStatisticsInterval);
            }
            TextBoxRtpThreshold.Text = ds.ParamListEntry(Dect.ParamList.RtpStatisticsInterval).ToString(CultureInfo.InvariantCulture);
            TextBoxRtpThreshold_TextChanged(this, null);
            return change;
        }

        /// <summary>
        /// Splits SecMod into the two security combos. For example, a value of 1 gives cipher index
        /// 0 and authentication index 1.
        /// </summary>
        private bool CurrentConfigurationSecurity()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.SecMod) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.SecMod, Dect.GetDefaultValue(Dect.ParamList.SecMod));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.SecMod) != Dect.GetDefaultValue(Dect.ParamList.SecMod);
            }
            int auth = ds.ParamListEntry(Dect.ParamList.SecMod);
            MyForm.SetComboBoxListIndex(ComboBoxCipher, auth / 2);
            MyForm.SetComboBoxListIndex(ComboBoxAuthentication, auth % 2);
            ComboBoxAuthentication_SelectedIndexChanged(this, null);
            return change;
        }

        /// <summary>
        /// Shows the split RPN only when both of its bytes are stored. A missing byte leaves the
        /// box as it is and reports no change. Any valid stored split counts as a change.
        /// </summary>
        private bool CurrentConfigurationSplitRpn()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if ((PrjData.DS.ParamListEntry(Dect.ParamList.SplitRadioLoRpn) != int.MinValue) && (PrjData.DS.ParamListEntry(Dect.ParamList.SplitRadioHiRpn) != int.MinValue))
            {
                // SplitRadioLoRpn is the high byte and SplitRadioHiRpn the low byte; for example,
                // 3 and 254 give 3 × 256 + 254 = 1022, shown as "3FE". A result of 1023 or more is
                // rejected, and both entries in ds are set to int.MinValue.
                var splitRpn = (PrjData.DS.ParamListEntry(Dect.ParamList.SplitRadioLoRpn) * 256) + PrjData.DS.ParamListEntry(Dect.ParamList.SplitRadioHiRpn);
                if ((splitRpn >= 0) && (splitRpn < 1023))
                {
                    TextBoxSplitRpn.Text = General.Format("{0:X3}", splitRpn);
                    change = true;
                }
                else
                {
                    TextBoxSplitRpn.Text = string.Empty;
                    ds.SetParamListEntry(Dect.ParamList.SplitRadioLoRpn, int.MinValue);
                    ds.SetParamListEntry(Dect.ParamList.SplitRadioHiRpn, int.MinValue);
                    Diag.Except(General.Format("Split RPN {0} is not valid!", splitRpn));
                }
                TextBoxSplitRpn_TextChanged(this, null);
            }
            return change;
        }

        /// <summary>
        /// Loads the three SystemMode flags into their boxes and runs their handlers. It returns
        /// true when any flag differs from its unset default: broadcast or relay override on, or
        /// date/time sending off.
        /// </summary>
        private bool CurrentConfigurationSystemType2()
        {
            Diag.TraceProgramFlow();

            // The date/time option is offered only for SIP PBX types. In PC-less mode,
            // CheckOperationalMode later shows it again.
            CheckBoxDateTime.Visible = LabelDateTime.Visible = General.IsSipPbx(PrjData.PbxType);
            if (PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.SystemMode, Dect.GetDefaultValue(Dect.ParamList.SystemMode));

                CheckBoxBroadcast.Checked = false;
                CheckBoxDateTime.Checked = true;
                CheckBoxLocalMessage.Checked = false;
            }
            else
            {
                CheckBoxDateTime.Checked = !General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode), (int)Dect.SystemMode.DateAndTimeUpdateDisabled);
                CheckBoxBroadcast.Checked = General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode), (int)Dect.SystemMode.BroadcastMessaging);
                CheckBoxLocalMessage.Checked = General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode), (int)Dect.SystemMode.LocalMessageRelayOverride);
            }
            CheckBoxBroadcast_CheckedChanged(this, null);
            CheckBoxDateTime_CheckedChanged(this, null);
            CheckBoxLocalMessage_CheckedChanged(this, null);

            return CheckBoxBroadcast.Checked || CheckBoxLocalMessage.Checked || !CheckBoxDateTime.Checked;
        }

        /// <summary>
        /// Loads SMS presence (bit 0) and handset-name display (inverse of DisableHandsetName) from
        /// SystemMode2. It returns true when either differs from its unset default.
        /// </summary>
        private bool CurrentConfigurationSystemType3()
        {
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode2) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.SystemMode2, Dect.GetDefaultValue(Dect.ParamList.SystemMode2));

                CheckBoxSmsPresence.Checked = false;
                CheckBoxPPName.Checked = true;
            }
            else
            {
                CheckBoxSmsPresence.Checked = General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode2), 0);
                CheckBoxPPName.Checked = !General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.SystemMode2), (int)Dect.SystemMode2.DisableHandsetName);
            }
            CheckBoxSmsPresence_CheckedChanged(this, null);
            CheckBoxPPName_CheckedChanged(this, null);

            return CheckBoxSmsPresence.Checked || !CheckBoxPPName.Checked;
        }

        /// <summary>
        /// Loads the pico cell and site survey flags from TestModeSelect. It returns true when
        /// either is set, which keeps the panel open and keeps both boxes visible in
        /// CurrentConfiguration.
        /// </summary>
        private bool CurrentConfigurationTestLevel()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.TestModeSelect) == int.MinValue)
            {
                PrjData.DS.SetParamListEntry(Dect.ParamList.TestModeSelect, Dect.GetDefaultValue(Dect.ParamList.TestModeSelect));

                CheckBoxPicoCell.Checked = false;
                CheckBoxSiteSurvey.Checked = false;
            }
            else
            {
                CheckBoxPicoCell.Checked = General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.TestModeSelect), (int)Dect.TestModeWords.PicoCell);
                CheckBoxSiteSurvey.Checked = General.TestBitSet(PrjData.DS.ParamListEntry(Dect.ParamList.TestModeSelect), (int)Dect.TestModeWords.SiteSurvey);
                change = CheckBoxPicoCell.Checked || CheckBoxSiteSurvey.Checked;
            }
            CheckBoxPicoCell_CheckedChanged(this, null);
            CheckBoxSiteSurvey_CheckedChanged(this, null);
            return change;
        }

        /// <summary>
        /// Loads both packed carrier entries, filling defaults for unset ones. It returns true when
        /// either differs from its default. Each box is checked only when its bit is set and the
        /// multiband data enables it, so ds drops carriers the hardware band does not allow.
        /// </summary>
        private bool CurrentConfigurationUsedCariers()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.CarriersOnRadio0_1) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.CarriersOnRadio0_1, Dect.GetDefaultValue(Dect.ParamList.CarriersOnRadio0_1));
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.CarriersOnRadio0_1) != Dect.GetDefaultValue(Dect.ParamList.CarriersOnRadio0_1);
            }
            if (PrjData.DS.ParamListEntry(Dect.ParamList.CarriersRadio2_9) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.CarriersRadio2_9, Dect.GetDefaultValue(Dect.ParamList.CarriersRadio2_9));
            }
            else
            {
                change = change || PrjData.DS.ParamListEntry(Dect.ParamList.CarriersRadio2_9) != Dect.GetDefaultValue(Dect.ParamList.CarriersRadio2_9);
            }
            int radio01 = ds.ParamListEntry(Dect.ParamList.CarriersOnRadio0_1);
            int radio29 = ds.ParamListEntry(Dect.ParamList.CarriersRadio2_9);

            // The handler is called after each box so that ds is rebuilt from all boxes even when
            // Checked did not change and raised no event.
            CheckBoxCarrier0.Checked = General.TestBitSet(radio01, 0) && CheckBoxCarrier0.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier0, null);
            CheckBoxCarrier1.Checked = General.TestBitSet(radio01, 1) && CheckBoxCarrier1.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier1, null);
            CheckBoxCarrier2.Checked = General.TestBitSet(radio29, 7) && CheckBoxCarrier2.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier2, null);
            CheckBoxCarrier3.Checked = General.TestBitSet(radio29, 6) && CheckBoxCarrier3.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier3, null);
            CheckBoxCarrier4.Checked = General.TestBitSet(radio29, 5) && CheckBoxCarrier4.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier4, null);
            CheckBoxCarrier5.Checked = General.TestBitSet(radio29, 4) && CheckBoxCarrier5.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier5, null);
            CheckBoxCarrier6.Checked = General.TestBitSet(radio29, 3) && CheckBoxCarrier6.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier6, null);
            CheckBoxCarrier7.Checked = General.TestBitSet(radio29, 2) && CheckBoxCarrier7.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier7, null);
            CheckBoxCarrier8.Checked = General.TestBitSet(radio29, 1) && CheckBoxCarrier8.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier8, null);
            CheckBoxCarrier9.Checked = General.TestBitSet(radio29, 0) && CheckBoxCarrier9.Enabled;
            CheckBoxCarrier_CheckedChanged(CheckBoxCarrier9, null);
            return change;
        }

        /// <summary>
        /// Loads the UTF8 mode. An unset mode is stored in ds as 0, and any nonzero stored mode
        /// counts as a change.
        /// </summary>
        private bool CurrentConfigurationUtf8Mode()
        {
            bool change = false;
            Diag.TraceProgramFlow();

            if (PrjData.DS.ParamListEntry(Dect.ParamList.UtfEnabled) == int.MinValue)
            {
                ds.SetParamListEntry(Dect.ParamList.UtfEnabled, 0);
            }
            else
            {
                change = PrjData.DS.ParamListEntry(Dect.ParamList.UtfEnabled) != 0;
            }
            MyForm.SetComboBoxListIndex(ComboBoxUTF8, PrjData.DS.ParamListEntry(Dect.ParamList.UtfEnabled));
            ComboBoxUTF8_SelectedIndexChanged(this, null);
            return change;
        }

        /// <summary>
        /// Reloads data only on the first activation after firstTime was set, and skips everything
        /// while either suppression flag is set. Both flags are cleared at the end, so a
        /// suppression covers one activation only.
        /// </summary>
        private void FrmDectSettings_Activated(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            // Menu buttons and focus are refreshed on every activation that is not suppressed,
            // even when no reload happens.
            if (!IgnoreActivateEvent && !ignoreChanges)
            {
                UpdateStatusBar();
                if (firstTime)
                {
                    firstTime = false;
                    CurrentConfiguration();
                    CheckOperationalMode();
                }
                EnableOrDisableTopMenuButtons(PrjData.PbxType, true, PrjData.IsPCLessMode());
                EnableOrDisableSomeLeftMenuButtons(false, false);
                TextBoxPari.Focus();
            }
            IgnoreActivateEvent = false;
            ignoreChanges = false;
        }

        /// <summary>
        /// Lets the system shut down, Task Manager end the process, and application exit close the
        /// form without prompting. Any other close with pending changes asks whether to keep them.
        /// </summary>
        private void FrmDectSettings_FormClosing(object sender, FormClosingEventArgs e)
        {
            Diag.TraceProgramFlow();

            switch (e.CloseReason)
            {
                case CloseReason.WindowsShutDown:
                case CloseReason.TaskManagerClosing:
                case CloseReason.ApplicationExitCall:
                    break;

                default:
                    // Cancel stops the close. Yes applies the changes and also stops the close if
                    // validation fails, so the user can correct the field that has focus.
                    if (ConfigurationChanged())
                    {
                        IgnoreActivateEvent = true;
                        DialogResult dialogResult = MsgBox.Show(this, GetString("configChanged") + "\n\n" + GetString("keepChanges"), General.AppWarning, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                        if (dialogResult == DialogResult.Cancel)
                        {
                            e.Cancel = true;
                            break;
                        }
                        else if (dialogResult == DialogResult.Yes)
                        {
                            if (!ApplyChanges())
                            {
                                e.Cancel = true;
                                break;
                            }
                        }
                        else
                        {
                            // When the prompt is answered No, PrjData.DS is replaced by a clone
                            // of InitProjectData.DS.
                            PrjData.DS = (DS)InitProjectData.DS.Clone();
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// One-time setup: fills the combos, applies multiband limits to the carrier boxes, and
        /// customizes the form. Data is not loaded here; the first Activated event does that. Any
        /// exception goes to Diag.Except.
        /// </summary>
        private void FrmDectSettings_Load(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            try
            {
                LabelHeader.Text = GetString("dectSettings");
                LabelHeader.Visible = true;
                LabelName.Visible = true;
                ButtonApply.Visible = true;
                ButtonCancel.Visible = true;
                ButtonDefault.Visible = true;
                ButtonMore.Visible = true;

                // fill combo boxes
                string[] theCountries = DefData.Countries.Split(',');
                // One country item per comma-separated entry of DefData.Countries. The item order
                // is what makes the combo index equal to the stored country group.
                for (int i = 0; i < theCountries.GetLength(0); i++)
                {
                    ComboBoxCountry.Items.Add(Dect.CountryName(theCountries[i]));
                }
                ComboBoxCipher.Items.Add(GetString("on"));
                ComboBoxCipher.Items.Add(GetString("off"));
                ComboBoxAuthentication.Items.Add(GetString("on"));
                ComboBoxAuthentication.Items.Add(GetString("off"));
                // Fifteen items, 1 to 15, in both combos. This matches the nibble range that
                // ComboBoxPageRetry_SelectedIndexChanged packs.
                for (int i = 1; i <= 15; i++)
                {
                    ComboBoxPage.Items.Add(i.ToString(CultureInfo.InvariantCulture));
                    ComboBoxRetry.Items.Add(i.ToString(CultureInfo.InvariantCulture));
                }
                // These 25 items must stay in step with absenceValues: six five-minute steps, then
                // nineteen fixed texts ending with "Infinitive" for 255.
                for (int i = 1; i <= 6; i++)
                {
                    ComboBoxAbsence.Items.Add(General.Format("{0} min.", i * 5));
                }
                ComboBoxAbsence.Items.Add("45 min.");
                ComboBoxAbsence.Items.Add("1 hour");
                ComboBoxAbsence.Items.Add("75 min.");
                ComboBoxAbsence.Items.Add("90 min.");
                ComboBoxAbsence.Items.Add("2 hours");
                ComboBoxAbsence.Items.Add("3 hours");
                ComboBoxAbsence.Items.Add("4 hours");
                ComboBoxAbsence.Items.Add("5 hours");
                ComboBoxAbsence.Items.Add("6 hours");
                ComboBoxAbsence.Items.Add("7 hours");
                ComboBoxAbsence.Items.Add("8 hours");
                ComboBoxAbsence.Items.Add("10 hours");
                ComboBoxAbsence.Items.Add("12 hours");
                ComboBoxAbsence.Items.Add("14 hours");
                ComboBoxAbsence.Items.Add("16 hours");
                ComboBoxAbsence.Items.Add("18 hours");
                ComboBoxAbsence.Items.Add("20 hours");
                ComboBoxAbsence.Items.Add(">21 hours");
                ComboBoxAbsence.Items.Add("Infinitive");

                // Must run before the first load, because CurrentConfigurationUsedCariers and
                // RestoreDefaultConfiguration look at each carrier box's Enabled state.
                HandleMultiBandData();

                for (int i = 0; i <= 10; i++)
                {
                    ComboBoxPCap.Items.Add(i);
                }

                ComboBoxUTF8.DataSource = Enum.GetValues(typeof(Dect.Utf8Modes));

                // The product name is appended to both the handset-name label and its tooltip.
                LabelPPName.Text = General.Format("{0} {1}", LabelPPName.Text, Dccfg.ProductName);
                ToolTipDectSettings.SetToolTip(LabelPPName, General.Format("{0} {1}", ToolTipDectSettings.GetToolTip(LabelPPName), Dccfg.ProductName));
                CustomizeForm(Controls);
                EnableOrDisableLeftMenuButtons(FormIDs.DectSettings);
                LabelNote.ForeColor = ColorTranslator.FromOle(192); // red
            }
            catch (Exception ex)
            {
                Diag.Except(ex);
            }
        }

        /// <summary>
        /// Returns the position of val in absenceValues, or -1 when it is not listed. Callers round
        /// the value first with CheckAbsenceValue so that a real item is selected.
        /// </summary>
        private int GetAbsenceValueIndex(int val)
        {
            int result = -1;

            for (int i = 0; i < absenceValues.GetLength(0); i++)
            {
                if (absenceValues[i] == val)
                {
                    result = i;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Enables each carrier box from the configured multiband bit masks, using the same bit
        /// layout as the stored carrier entries. It then fills the read-only frequency table box.
        /// </summary>
        private void HandleMultiBandData()
        {
            CheckBoxCarrier0.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier1, 0);
            CheckBoxCarrier1.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier1, 1);
            CheckBoxCarrier2.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 7);
            CheckBoxCarrier3.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 6);
            CheckBoxCarrier4.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 5);
            CheckBoxCarrier5.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 4);
            CheckBoxCarrier6.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 3);
            CheckBoxCarrier7.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 2);
            CheckBoxCarrier8.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 1);
            CheckBoxCarrier9.Enabled = General.TestBitSet(Dccfg.MultiBand.Carrier2, 0);

            // The country is shown in parentheses only when it is set (not -1) and its text
            // differs from the frequency's. Lab mode shows the frequency by name; otherwise by
            // number.
            if ((int)Dccfg.MultiBand.Country != -1 && !Dccfg.MultiBand.Frequency.ToString().Equals(Dccfg.MultiBand.Country.ToString(), StringComparison.InvariantCultureIgnoreCase))
            {
                TextBoxFreqTable.Text = LabMode ? General.Format("{0}  ({1})", Dccfg.MultiBand.Frequency, Dccfg.MultiBand.Country) : General.Format("{0}  ({1})", (int)Dccfg.MultiBand.Frequency, Dccfg.MultiBand.Country);
            }
            else
            {
                TextBoxFreqTable.Text = LabMode ? General.Format("{0}", Dccfg.MultiBand.Frequency) : General.Format("{0}", (int)Dccfg.MultiBand.Frequency);
            }
        }

        /// <summary>
        /// Clicking a label toggles its checkbox. The checkbox's CheckedChanged handler then
        /// updates ds, so labels act as part of the control.
        /// </summary>
        private void LabelAbsence_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxAbsence.Checked = !CheckBoxAbsence.Checked;
        }

        private void LabelBroadcast_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxBroadcast.Checked = !CheckBoxBroadcast.Checked;
        }

        /// <summary>
        /// Takes the carrier index from the label name's last digit; for example, "LabelCarrier4"
        /// toggles checkBoxCarrier[4].
        /// </summary>
        private void LabelCarrier_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            var label = (Label)sender;
            var carrier = int.Parse(label.Name.Substring(label.Name.Length - 1), CultureInfo.InvariantCulture);

            checkBoxCarrier[carrier].Checked = !checkBoxCarrier[carrier].Checked;
        }

        private void LabelDateTime_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxDateTime.Checked = !CheckBoxDateTime.Checked;
        }

        private void LabelLocalMessage_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxLocalMessage.Checked = !CheckBoxLocalMessage.Checked;
        }

        private void LabelPicoCell_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxPicoCell.Checked = !CheckBoxPicoCell.Checked;
        }

        private void LabelPollTime_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxPollTime.Checked = !CheckBoxPollTime.Checked;
        }

        private void LabelPPName_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            CheckBoxPPName.Checked = !CheckBoxPPName.Checked;
        }

        private void LabelSiteSurvey_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            CheckBoxSiteSurvey.Checked = !CheckBoxSiteSurvey.Checked;
        }

        private void LabelSmsPresence_Click(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();
            CheckBoxSmsPresence.Checked = !CheckBoxSmsPresence.Checked;
        }

        /// <summary>
        /// Draws a frame around the top of the panel, except in PC-less mode.
        /// </summary>
        private void PanelMore_Paint(object sender, PaintEventArgs e)
        {
            if (!PrjData.IsPCLessMode())
            {
                // The rectangle starts at x = -4 and is 8 pixels wider than the panel, so its
                // sides fall outside the panel. Only the edges at y = 0 and y = 27 show.
                using (Pen myPen = new Pen(LineColor))
                {
                    // horizontal line
                    e.Graphics.DrawRectangle(myPen, -4, 0, PanelMore.Width + 8, 27);
                }
            }
        }

        /// <summary>
        /// Empty text stores the default. Otherwise the text is read as hex, and text that does not
        /// parse leaves the previous value in ds.
        /// </summary>
        private void TextBoxFirstNonSync_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (TextBoxFirstNonSync.Text.Length == 0)
            {
                ds.SetParamListEntry(Dect.ParamList.FirstNonSyncingRadio, Dect.GetDefaultValue(Dect.ParamList.FirstNonSyncingRadio));
            }
            else
            {
                int value;
                if (int.TryParse(TextBoxFirstNonSync.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                {
                    ds.SetParamListEntry(Dect.ParamList.FirstNonSyncingRadio, value);
                }
            }
        }

        /// <summary>
        /// Widens the read-only box to fit its text plus 2 pixels, but never below the SARI box's
        /// width. Graphics errors are only reported.
        /// </summary>
        private void TextBoxFreqTable_TextChanged(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
            {
                try
                {
                    SizeF size = g.MeasureString(TextBoxFreqTable.Text, TextBoxFreqTable.Font);
                    int textWidth = (int)size.Width + 2; // allow text cursor at front
                    if (textWidth < TextBoxSari.Width)
                    {
                        TextBoxFreqTable.Width = TextBoxSari.Width;
                    }
                    else
                    {
                        TextBoxFreqTable.Width = textWidth;
                    }
                }
                catch (Exception ex)
                {
                    Diag.Except(ex);
                }
            }
        }

        /// <summary>
        /// Every edit goes straight into ds.Pari. ValidatePari checks it only when changes are
        /// applied.
        /// </summary>
        private void TextBoxPari_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.Pari = TextBoxPari.Text;
        }

        private void TextBoxPollTime_KeyPress(object sender, KeyPressEventArgs e)
        {
            NumericTextBox(sender, e);
        }

        /// <summary>
        /// Empty text stores the default. Otherwise the decimal text is parsed directly, relying on
        /// the KeyPress handler to keep typed input numeric.
        /// </summary>
        private void TextBoxPollTime_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (TextBoxPollTime.Text.Length == 0)
            {
                ds.SetParamListEntry(Dect.ParamList.PollTime, Dect.GetDefaultValue(Dect.ParamList.PollTime));
            }
            else
            {
                ds.SetParamListEntry(Dect.ParamList.PollTime, int.Parse(TextBoxPollTime.Text, CultureInfo.InvariantCulture));
            }
        }

        /// <summary>
        /// Empty text stores the default. Decimal text that does not parse leaves the previous
        /// value in ds.
        /// </summary>
        private void TextBoxRssiSilence_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (TextBoxRssiSilence.Text.Length == 0)
            {
                ds.SetParamListEntry(Dect.ParamList.MaximumGuardCritcalRSSI, Dect.GetDefaultValue(Dect.ParamList.MaximumGuardCritcalRSSI));
            }
            else
            {
                int value;
                if (int.TryParse(TextBoxRssiSilence.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    ds.SetParamListEntry(Dect.ParamList.MaximumGuardCritcalRSSI, value);
                }
            }
        }

        private void TextBoxRtpThreshold_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (TextBoxRtpThreshold.Text.Length == 0)
            {
                ds.SetParamListEntry(Dect.ParamList.RtpStatisticsInterval, Dect.GetDefaultValue(Dect.ParamList.RtpStatisticsInterval));
            }
            else
            {
                int value;
                if (int.TryParse(TextBoxRtpThreshold.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                {
                    ds.SetParamListEntry(Dect.ParamList.RtpStatisticsInterval, value);
                }
            }
        }

        private void TextBoxSari_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            ds.Sari = TextBoxSari.Text;
        }

        /// <summary>
        /// Empty text clears both split bytes to int.MinValue, the value
        /// CurrentConfigurationSplitRpn treats as not set. Hex text is split into high and low
        /// bytes; for example, "3FE" (1022) gives 3 and 254.
        /// </summary>
        private void TextBoxSplitRpn_TextChanged(object sender, EventArgs e)
        {
            Diag.TraceProgramFlow();

            if (TextBoxSplitRpn.Text.Length == 0)
            {
                ds.SetParamListEntry(Dect.ParamList.SplitRadioLoRpn, int.MinValue);
                ds.SetParamListEntry(Dect.ParamList.SplitRadioHiRpn, int.MinValue);
            }
            else
            {
                int value;
                if (int.TryParse(TextBoxSplitRpn.Text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                {
                    ds.SetParamListEntry(Dect.ParamList.SplitRadioLoRpn, value / 256);
                    ds.SetParamListEntry(Dect.ParamList.SplitRadioHiRpn, value % 256);
                }
            }
        }

        /// <summary>
        /// Checks a PARI, or a SARI when emptyAllowed is true, which also selects the wording of
        /// the message. Empty passes only when allowed; otherwise the value must be exactly eight
        /// hexadecimal characters. Each failure shows a warning and sets IgnoreActivateEvent first.
        /// </summary>
        private bool ValidatePari(string pari, bool emptyAllowed)
        {
            bool success = true;
            Diag.TraceProgramFlow();

            switch (pari.Length)
            {
                case 0:
                    if (!emptyAllowed)
                    {
                        success = false;
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, General.Format("{0} {1}!", GetString("pleaseEnter"), GetString("pari")), General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                // The pattern accepts only 0 to 9 and A to F in either case. Together with the
                // length test, this requires exactly eight hex digits.
                case 8:
                    if (!Regex.IsMatch(pari, @"^[A-F0-9]*$", RegexOptions.IgnoreCase))
                    {
                        string msg = General.Format("{0} ({1}) {2}!", emptyAllowed ? GetString("sari") : GetString("pari"), pari, GetString("notCorrect"));
                        success = false;
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, msg, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                // Every length other than 0 or 8 fails with the eight-digit message.
                default:
                    {
                        string msg = General.Format("{0} {1}!", emptyAllowed ? GetString("sari") : GetString("pari"), GetString("eightHexDigits"));
                        success = false;
                        IgnoreActivateEvent = true;
                        MsgBox.Show(this, msg, General.AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;
            }
            return success;
        }

        /// <summary>
        /// Releases the component container, which owns the tooltip, before the base class cleans
        /// up its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and places every control and wires its handlers. Several controls share
        /// handlers: the cipher and authentication combos, the page and retry combos, and all ten
        /// carrier boxes and labels. PanelMore starts hidden, and the PARI and SARI boxes force
        /// upper case with an eight-character limit.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ToolTipDectSettings = new System.Windows.Forms.ToolTip(this.components);
            this.TextBoxPari = new System.Windows.Forms.TextBox();
            this.ComboBoxCountry = new System.Windows.Forms.ComboBox();
            this.TextBoxRssiSilence = new System.Windows.Forms.TextBox();
            this.TextBoxFirstNonSync = new System.Windows.Forms.TextBox();
            this.TextBoxSplitRpn = new System.Windows.Forms.TextBox();
            this.TextBoxSari = new System.Windows.Forms.TextBox();
            this.CheckBoxPollTime = new System.Windows.Forms.CheckBox();
            this.TextBoxPollTime = new System.Windows.Forms.TextBox();
            this.CheckBoxSiteSurvey = new System.Windows.Forms.CheckBox();
            this.ComboBoxRetry = new System.Windows.Forms.ComboBox();
            this.ComboBoxPage = new System.Windows.Forms.ComboBox();
            this.CheckBoxDateTime = new System.Windows.Forms.CheckBox();
            this.ComboBoxCipher = new System.Windows.Forms.ComboBox();
            this.ComboBoxAuthentication = new System.Windows.Forms.ComboBox();
            this.CheckBoxPicoCell = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier0 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier1 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier2 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier3 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier4 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier5 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier6 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier7 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier8 = new System.Windows.Forms.CheckBox();
            this.CheckBoxCarrier9 = new System.Windows.Forms.CheckBox();
            this.CheckBoxAbsence = new System.Windows.Forms.CheckBox();
            this.LabelPPName = new System.Windows.Forms.Label();
            this.ComboBoxUTF8 = new System.Windows.Forms.ComboBox();
            this.ComboBoxPCap = new System.Windows.Forms.ComboBox();
            this.CheckBoxSmsPresence = new System.Windows.Forms.CheckBox();
            this.ComboBoxG729Mode = new System.Windows.Forms.ComboBox();
            this.ComboBoxAbsence = new System.Windows.Forms.ComboBox();
            this.TextBoxRtpThreshold = new System.Windows.Forms.TextBox();
            this.CheckBoxLocalMessage = new System.Windows.Forms.CheckBox();
            this.CheckBoxBroadcast = new System.Windows.Forms.CheckBox();
            this.LabelPari = new System.Windows.Forms.Label();
            this.LabelCountryCode = new System.Windows.Forms.Label();
            this.PanelMore = new System.Windows.Forms.Panel();
            this.CheckBoxPPName = new System.Windows.Forms.CheckBox();
            this.LabelUTF8 = new System.Windows.Forms.Label();
            this.LabelPCap = new System.Windows.Forms.Label();
            this.LabelSmsPresence = new System.Windows.Forms.Label();
            this.LabelG729Mode = new System.Windows.Forms.Label();
            this.LabelAbsence = new System.Windows.Forms.Label();
            this.LabelFreqTable = new System.Windows.Forms.Label();
            this.LabelRtpThreshold = new System.Windows.Forms.Label();
            this.LabelLocalMessage = new System.Windows.Forms.Label();
            this.LabelBroadcast = new System.Windows.Forms.Label();
            this.TextBoxFreqTable = new System.Windows.Forms.TextBox();
            this.LabelRssiSilence = new System.Windows.Forms.Label();
            this.LabelFirstNonSync = new System.Windows.Forms.Label();
            this.LabelSplitRpn = new System.Windows.Forms.Label();
            this.LabelSari = new System.Windows.Forms.Label();
            this.LabelNote = new System.Windows.Forms.Label();
            this.LabelQuarters = new System.Windows.Forms.Label();
            this.LabelPollTime = new System.Windows.Forms.Label();
            this.LabelSiteSurvey = new System.Windows.Forms.Label();
            this.LabelRetry = new System.Windows.Forms.Label();
            this.LabelPage = new System.Windows.Forms.Label();
            this.LabelDateTime = new System.Windows.Forms.Label();
            this.LabelCiphering = new System.Windows.Forms.Label();
            this.LabelAuthentication = new System.Windows.Forms.Label();
            this.LabelPicoCell = new System.Windows.Forms.Label();
            this.LabelAdvanced = new System.Windows.Forms.Label();
            this.LabelCarrier0 = new System.Windows.Forms.Label();
            this.LabelCarrier1 = new System.Windows.Forms.Label();
            this.LabelCarrier2 = new System.Windows.Forms.Label();
            this.LabelCarrier3 = new System.Windows.Forms.Label();
            this.LabelCarrier4 = new System.Windows.Forms.Label();
            this.LabelCarrier5 = new System.Windows.Forms.Label();
            this.LabelCarrier6 = new System.Windows.Forms.Label();
            this.LabelCarrier7 = new System.Windows.Forms.Label();
            this.LabelCarrier8 = new System.Windows.Forms.Label();
            this.LabelCarrier9 = new System.Windows.Forms.Label();
            this.LabelCarriers = new System.Windows.Forms.Label();
            this.PanelMore.SuspendLayout();
            this.SuspendLayout();
            // 
            // TextBoxPari
            // 
            this.TextBoxPari.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxPari.Location = new System.Drawing.Point(250, 100);
            this.TextBoxPari.MaxLength = 8;
            this.TextBoxPari.Name = "TextBoxPari";
            this.TextBoxPari.Size = new System.Drawing.Size(88, 20);
            this.TextBoxPari.TabIndex = 30;
            this.TextBoxPari.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxPari, "Enter or modify the PARI");
            this.TextBoxPari.TextChanged += new System.EventHandler(this.TextBoxPari_TextChanged);
            // 
            // ComboBoxCountry
            // 
            this.ComboBoxCountry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxCountry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxCountry.Location = new System.Drawing.Point(250, 128);
            this.ComboBoxCountry.Name = "ComboBoxCountry";
            this.ComboBoxCountry.Size = new System.Drawing.Size(104, 21);
            this.ComboBoxCountry.TabIndex = 31;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxCountry, "Select or change the country code (e.g. Country code specifies the tone plan to b" +
        "e used)");
            this.ComboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.ComboBoxCountry_SelectedIndexChanged);
            // 
            // TextBoxRssiSilence
            // 
            this.TextBoxRssiSilence.Location = new System.Drawing.Point(146, 291);
            this.TextBoxRssiSilence.MaxLength = 2;
            this.TextBoxRssiSilence.Name = "TextBoxRssiSilence";
            this.TextBoxRssiSilence.Size = new System.Drawing.Size(88, 20);
            this.TextBoxRssiSilence.TabIndex = 50;
            this.TextBoxRssiSilence.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxRssiSilence, "Enter or modify the RSSI silence level in hex");
            this.TextBoxRssiSilence.TextChanged += new System.EventHandler(this.TextBoxRssiSilence_TextChanged);
            // 
            // TextBoxFirstNonSync
            // 
            this.TextBoxFirstNonSync.Location = new System.Drawing.Point(146, 263);
            this.TextBoxFirstNonSync.MaxLength = 3;
            this.TextBoxFirstNonSync.Name = "TextBoxFirstNonSync";
            this.TextBoxFirstNonSync.Size = new System.Drawing.Size(88, 20);
            this.TextBoxFirstNonSync.TabIndex = 49;
            this.TextBoxFirstNonSync.Tag = "";
            this.TextBoxFirstNonSync.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxFirstNonSync, "Enter or modify the first non sync RPN number in hex");
            this.TextBoxFirstNonSync.TextChanged += new System.EventHandler(this.TextBoxFirstNonSync_TextChanged);
            // 
            // TextBoxSplitRpn
            // 
            this.TextBoxSplitRpn.Location = new System.Drawing.Point(147, 235);
            this.TextBoxSplitRpn.MaxLength = 3;
            this.TextBoxSplitRpn.Name = "TextBoxSplitRpn";
            this.TextBoxSplitRpn.Size = new System.Drawing.Size(88, 20);
            this.TextBoxSplitRpn.TabIndex = 48;
            this.TextBoxSplitRpn.Tag = "";
            this.TextBoxSplitRpn.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxSplitRpn, "Enter or modify the split RPN number");
            this.TextBoxSplitRpn.TextChanged += new System.EventHandler(this.TextBoxSplitRpn_TextChanged);
            // 
            // TextBoxSari
            // 
            this.TextBoxSari.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.TextBoxSari.Location = new System.Drawing.Point(146, 127);
            this.TextBoxSari.MaxLength = 8;
            this.TextBoxSari.Name = "TextBoxSari";
            this.TextBoxSari.Size = new System.Drawing.Size(88, 20);
            this.TextBoxSari.TabIndex = 44;
            this.TextBoxSari.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxSari, "Enter or modify the SARI");
            this.TextBoxSari.TextChanged += new System.EventHandler(this.TextBoxSari_TextChanged);
            // 
            // CheckBoxPollTime
            // 
            this.CheckBoxPollTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxPollTime.Location = new System.Drawing.Point(416, 77);
            this.CheckBoxPollTime.Name = "CheckBoxPollTime";
            this.CheckBoxPollTime.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxPollTime.TabIndex = 54;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxPollTime, "Enable or disable the handset polling function");
            this.CheckBoxPollTime.Leave += new System.EventHandler(this.CheckBoxPollTime_Leave);
            this.CheckBoxPollTime.Enter += new System.EventHandler(this.CheckBoxPollTime_Enter);
            this.CheckBoxPollTime.CheckedChanged += new System.EventHandler(this.CheckBoxPollTime_CheckedChanged);
            // 
            // TextBoxPollTime
            // 
            this.TextBoxPollTime.Location = new System.Drawing.Point(584, 75);
            this.TextBoxPollTime.MaxLength = 3;
            this.TextBoxPollTime.Name = "TextBoxPollTime";
            this.TextBoxPollTime.Size = new System.Drawing.Size(57, 20);
            this.TextBoxPollTime.TabIndex = 55;
            this.TextBoxPollTime.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxPollTime, "Enter or modify the handset polling time interval");
            this.TextBoxPollTime.TextChanged += new System.EventHandler(this.TextBoxPollTime_TextChanged);
            this.TextBoxPollTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextBoxPollTime_KeyPress);
            // 
            // CheckBoxSiteSurvey
            // 
            this.CheckBoxSiteSurvey.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxSiteSurvey.Location = new System.Drawing.Point(416, 335);
            this.CheckBoxSiteSurvey.Name = "CheckBoxSiteSurvey";
            this.CheckBoxSiteSurvey.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxSiteSurvey.TabIndex = 65;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxSiteSurvey, "Enable or disable site survey mode");
            this.CheckBoxSiteSurvey.Leave += new System.EventHandler(this.CheckBoxSiteSurvey_Leave);
            this.CheckBoxSiteSurvey.Enter += new System.EventHandler(this.CheckBoxSiteSurvey_Enter);
            this.CheckBoxSiteSurvey.CheckedChanged += new System.EventHandler(this.CheckBoxSiteSurvey_CheckedChanged);
            // 
            // ComboBoxRetry
            // 
            this.ComboBoxRetry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxRetry.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxRetry.Location = new System.Drawing.Point(146, 99);
            this.ComboBoxRetry.Name = "ComboBoxRetry";
            this.ComboBoxRetry.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxRetry.TabIndex = 43;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxRetry, "Select or change the page retry counter");
            this.ComboBoxRetry.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPageRetry_SelectedIndexChanged);
            // 
            // ComboBoxPage
            // 
            this.ComboBoxPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxPage.Location = new System.Drawing.Point(146, 75);
            this.ComboBoxPage.Name = "ComboBoxPage";
            this.ComboBoxPage.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxPage.TabIndex = 42;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxPage, "Select or change the page time (seconds)");
            this.ComboBoxPage.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPageRetry_SelectedIndexChanged);
            // 
            // CheckBoxDateTime
            // 
            this.CheckBoxDateTime.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxDateTime.Location = new System.Drawing.Point(416, 185);
            this.CheckBoxDateTime.Name = "CheckBoxDateTime";
            this.CheckBoxDateTime.Size = new System.Drawing.Size(13, 17);
            this.CheckBoxDateTime.TabIndex = 59;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxDateTime, "Enable or disable date and time update on handset");
            this.CheckBoxDateTime.Leave += new System.EventHandler(this.CheckBoxDateTime_Leave);
            this.CheckBoxDateTime.Enter += new System.EventHandler(this.CheckBoxDateTime_Enter);
            this.CheckBoxDateTime.CheckedChanged += new System.EventHandler(this.CheckBoxDateTime_CheckedChanged);
            // 
            // ComboBoxCipher
            // 
            this.ComboBoxCipher.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxCipher.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxCipher.Location = new System.Drawing.Point(146, 183);
            this.ComboBoxCipher.Name = "ComboBoxCipher";
            this.ComboBoxCipher.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxCipher.TabIndex = 46;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxCipher, "Change the Security level");
            this.ComboBoxCipher.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuthentication_SelectedIndexChanged);
            // 
            // ComboBoxAuthentication
            // 
            this.ComboBoxAuthentication.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAuthentication.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxAuthentication.Location = new System.Drawing.Point(146, 207);
            this.ComboBoxAuthentication.Name = "ComboBoxAuthentication";
            this.ComboBoxAuthentication.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxAuthentication.TabIndex = 47;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxAuthentication, "Change the Security level");
            this.ComboBoxAuthentication.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAuthentication_SelectedIndexChanged);
            // 
            // CheckBoxPicoCell
            // 
            this.CheckBoxPicoCell.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxPicoCell.Location = new System.Drawing.Point(416, 310);
            this.CheckBoxPicoCell.Name = "CheckBoxPicoCell";
            this.CheckBoxPicoCell.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxPicoCell.TabIndex = 64;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxPicoCell, "Enable or disable pico cell mode");
            this.CheckBoxPicoCell.Leave += new System.EventHandler(this.CheckBoxPicoCell_Leave);
            this.CheckBoxPicoCell.Enter += new System.EventHandler(this.CheckBoxPicoCell_Enter);
            this.CheckBoxPicoCell.CheckedChanged += new System.EventHandler(this.CheckBoxPicoCell_CheckedChanged);
            // 
            // CheckBoxCarrier0
            // 
            this.CheckBoxCarrier0.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier0.Location = new System.Drawing.Point(146, 47);
            this.CheckBoxCarrier0.Name = "CheckBoxCarrier0";
            this.CheckBoxCarrier0.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier0.TabIndex = 32;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier0, "Enable or disable carrier");
            this.CheckBoxCarrier0.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier0.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier0.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier1
            // 
            this.CheckBoxCarrier1.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier1.Location = new System.Drawing.Point(164, 47);
            this.CheckBoxCarrier1.Name = "CheckBoxCarrier1";
            this.CheckBoxCarrier1.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier1.TabIndex = 33;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier1, "Enable or disable carrier");
            this.CheckBoxCarrier1.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier1.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier1.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier2
            // 
            this.CheckBoxCarrier2.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier2.Location = new System.Drawing.Point(184, 47);
            this.CheckBoxCarrier2.Name = "CheckBoxCarrier2";
            this.CheckBoxCarrier2.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier2.TabIndex = 34;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier2, "Enable or disable carrier");
            this.CheckBoxCarrier2.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier2.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier2.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier3
            // 
            this.CheckBoxCarrier3.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier3.Location = new System.Drawing.Point(204, 47);
            this.CheckBoxCarrier3.Name = "CheckBoxCarrier3";
            this.CheckBoxCarrier3.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier3.TabIndex = 35;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier3, "Enable or disable carrier");
            this.CheckBoxCarrier3.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier3.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier3.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier4
            // 
            this.CheckBoxCarrier4.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier4.Location = new System.Drawing.Point(224, 47);
            this.CheckBoxCarrier4.Name = "CheckBoxCarrier4";
            this.CheckBoxCarrier4.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier4.TabIndex = 36;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier4, "Enable or disable carrier");
            this.CheckBoxCarrier4.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier4.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier4.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier5
            // 
            this.CheckBoxCarrier5.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier5.Location = new System.Drawing.Point(244, 47);
            this.CheckBoxCarrier5.Name = "CheckBoxCarrier5";
            this.CheckBoxCarrier5.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier5.TabIndex = 37;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier5, "Enable or disable carrier");
            this.CheckBoxCarrier5.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier5.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier5.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier6
            // 
            this.CheckBoxCarrier6.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier6.Location = new System.Drawing.Point(264, 47);
            this.CheckBoxCarrier6.Name = "CheckBoxCarrier6";
            this.CheckBoxCarrier6.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier6.TabIndex = 38;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier6, "Enable or disable carrier");
            this.CheckBoxCarrier6.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier6.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier6.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier7
            // 
            this.CheckBoxCarrier7.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier7.Location = new System.Drawing.Point(284, 47);
            this.CheckBoxCarrier7.Name = "CheckBoxCarrier7";
            this.CheckBoxCarrier7.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier7.TabIndex = 39;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier7, "Enable or disable carrier");
            this.CheckBoxCarrier7.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier7.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier7.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier8
            // 
            this.CheckBoxCarrier8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier8.Location = new System.Drawing.Point(304, 47);
            this.CheckBoxCarrier8.Name = "CheckBoxCarrier8";
            this.CheckBoxCarrier8.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier8.TabIndex = 40;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier8, "Enable or disable carrier");
            this.CheckBoxCarrier8.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier8.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier8.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxCarrier9
            // 
            this.CheckBoxCarrier9.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.CheckBoxCarrier9.Location = new System.Drawing.Point(324, 47);
            this.CheckBoxCarrier9.Name = "CheckBoxCarrier9";
            this.CheckBoxCarrier9.Size = new System.Drawing.Size(17, 17);
            this.CheckBoxCarrier9.TabIndex = 41;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxCarrier9, "Enable or disable carrier");
            this.CheckBoxCarrier9.Leave += new System.EventHandler(this.CheckBoxCarrier_Leave);
            this.CheckBoxCarrier9.Enter += new System.EventHandler(this.CheckBoxCarrier_Enter);
            this.CheckBoxCarrier9.CheckedChanged += new System.EventHandler(this.CheckBoxCarrier_CheckedChanged);
            // 
            // CheckBoxAbsence
            // 
            this.CheckBoxAbsence.AutoSize = true;
            this.CheckBoxAbsence.Location = new System.Drawing.Point(416, 130);
            this.CheckBoxAbsence.Name = "CheckBoxAbsence";
            this.CheckBoxAbsence.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxAbsence.TabIndex = 56;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxAbsence, "Enable or disable the move subscriptions function");
            this.CheckBoxAbsence.UseVisualStyleBackColor = true;
            this.CheckBoxAbsence.Leave += new System.EventHandler(this.CheckBoxAbsence_Leave);
            this.CheckBoxAbsence.Enter += new System.EventHandler(this.CheckBoxAbsence_Enter);
            this.CheckBoxAbsence.CheckedChanged += new System.EventHandler(this.CheckBoxAbsence_CheckedChanged);
            // 
            // LabelPPName
            // 
            this.LabelPPName.AutoSize = true;
            this.LabelPPName.Location = new System.Drawing.Point(434, 285);
            this.LabelPPName.Name = "LabelPPName";
            this.LabelPPName.Size = new System.Drawing.Size(122, 13);
            this.LabelPPName.TabIndex = 158;
            this.LabelPPName.Text = "Display handset name in";
            this.ToolTipDectSettings.SetToolTip(this.LabelPPName, "Enable or disable the displaying of the handset name in the");
            this.LabelPPName.Click += new System.EventHandler(this.LabelPPName_Click);
            // 
            // ComboBoxUTF8
            // 
            this.ComboBoxUTF8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxUTF8.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxUTF8.FormattingEnabled = true;
            this.ComboBoxUTF8.Location = new System.Drawing.Point(489, 155);
            this.ComboBoxUTF8.Name = "ComboBoxUTF8";
            this.ComboBoxUTF8.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxUTF8.TabIndex = 58;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxUTF8, "Select or change the UTF8 mode");
            this.ComboBoxUTF8.Visible = false;
            this.ComboBoxUTF8.SelectedIndexChanged += new System.EventHandler(this.ComboBoxUTF8_SelectedIndexChanged);
            // 
            // ComboBoxPCap
            // 
            this.ComboBoxPCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxPCap.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxPCap.FormattingEnabled = true;
            this.ComboBoxPCap.Location = new System.Drawing.Point(146, 347);
            this.ComboBoxPCap.Name = "ComboBoxPCap";
            this.ComboBoxPCap.Size = new System.Drawing.Size(88, 21);
            this.ComboBoxPCap.TabIndex = 52;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxPCap, "Select or change the PCAP file size");
            this.ComboBoxPCap.SelectedIndexChanged += new System.EventHandler(this.ComboBoxPCap_SelectedIndexChanged);
            // 
            // CheckBoxSmsPresence
            // 
            this.CheckBoxSmsPresence.AutoSize = true;
            this.CheckBoxSmsPresence.Location = new System.Drawing.Point(416, 260);
            this.CheckBoxSmsPresence.Name = "CheckBoxSmsPresence";
            this.CheckBoxSmsPresence.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxSmsPresence.TabIndex = 62;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxSmsPresence, "Enable or disable SMS presence");
            this.CheckBoxSmsPresence.UseVisualStyleBackColor = true;
            this.CheckBoxSmsPresence.Leave += new System.EventHandler(this.CheckBoxSmsPresence_Leave);
            this.CheckBoxSmsPresence.Enter += new System.EventHandler(this.CheckBoxSmsPresence_Enter);
            this.CheckBoxSmsPresence.CheckedChanged += new System.EventHandler(this.CheckBoxSmsPresence_CheckedChanged);
            // 
            // ComboBoxG729Mode
            // 
            this.ComboBoxG729Mode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxG729Mode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxG729Mode.FormattingEnabled = true;
            this.ComboBoxG729Mode.Location = new System.Drawing.Point(487, 45);
            this.ComboBoxG729Mode.Name = "ComboBoxG729Mode";
            this.ComboBoxG729Mode.Size = new System.Drawing.Size(154, 21);
            this.ComboBoxG729Mode.TabIndex = 53;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxG729Mode, "Select or change the G729 mode");
            this.ComboBoxG729Mode.SelectedIndexChanged += new System.EventHandler(this.ComboBoxG729Mode_SelectedIndexChanged);
            // 
            // ComboBoxAbsence
            // 
            this.ComboBoxAbsence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComboBoxAbsence.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.ComboBoxAbsence.FormattingEnabled = true;
            this.ComboBoxAbsence.Location = new System.Drawing.Point(669, 127);
            this.ComboBoxAbsence.Name = "ComboBoxAbsence";
            this.ComboBoxAbsence.Size = new System.Drawing.Size(80, 21);
            this.ComboBoxAbsence.TabIndex = 57;
            this.ToolTipDectSettings.SetToolTip(this.ComboBoxAbsence, "Select or change the time interval");
            this.ComboBoxAbsence.SelectedIndexChanged += new System.EventHandler(this.ComboBoxAbsence_SelectedIndexChanged);
            // 
            // TextBoxRtpThreshold
            // 
            this.TextBoxRtpThreshold.Location = new System.Drawing.Point(146, 319);
            this.TextBoxRtpThreshold.MaxLength = 3;
            this.TextBoxRtpThreshold.Name = "TextBoxRtpThreshold";
            this.TextBoxRtpThreshold.Size = new System.Drawing.Size(88, 20);
            this.TextBoxRtpThreshold.TabIndex = 51;
            this.TextBoxRtpThreshold.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ToolTipDectSettings.SetToolTip(this.TextBoxRtpThreshold, "Enter or modify the RTP statistics threshold");
            this.TextBoxRtpThreshold.TextChanged += new System.EventHandler(this.TextBoxRtpThreshold_TextChanged);
            // 
            // CheckBoxLocalMessage
            // 
            this.CheckBoxLocalMessage.AutoSize = true;
            this.CheckBoxLocalMessage.Location = new System.Drawing.Point(416, 235);
            this.CheckBoxLocalMessage.Name = "CheckBoxLocalMessage";
            this.CheckBoxLocalMessage.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxLocalMessage.TabIndex = 61;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxLocalMessage, "Enable or disable local messaging relay override");
            this.CheckBoxLocalMessage.UseVisualStyleBackColor = true;
            this.CheckBoxLocalMessage.Leave += new System.EventHandler(this.CheckBoxLocalMessage_Leave);
            this.CheckBoxLocalMessage.Enter += new System.EventHandler(this.CheckBoxLocalMessage_Enter);
            this.CheckBoxLocalMessage.CheckedChanged += new System.EventHandler(this.CheckBoxLocalMessage_CheckedChanged);
            // 
            // CheckBoxBroadcast
            // 
            this.CheckBoxBroadcast.AutoSize = true;
            this.CheckBoxBroadcast.Location = new System.Drawing.Point(416, 210);
            this.CheckBoxBroadcast.Name = "CheckBoxBroadcast";
            this.CheckBoxBroadcast.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxBroadcast.TabIndex = 60;
            this.ToolTipDectSettings.SetToolTip(this.CheckBoxBroadcast, "Enable or disable broadcast messaging");
            this.CheckBoxBroadcast.UseVisualStyleBackColor = true;
            this.CheckBoxBroadcast.Leave += new System.EventHandler(this.CheckBoxBroadcast_Leave);
            this.CheckBoxBroadcast.Enter += new System.EventHandler(this.CheckBoxBroadcast_Enter);
            this.CheckBoxBroadcast.CheckedChanged += new System.EventHandler(this.CheckBoxBroadcast_CheckedChanged);
            // 
            // LabelPari
            // 
            this.LabelPari.AutoSize = true;
            this.LabelPari.Location = new System.Drawing.Point(120, 103);
            this.LabelPari.Name = "LabelPari";
            this.LabelPari.Size = new System.Drawing.Size(38, 13);
            this.LabelPari.TabIndex = 86;
            this.LabelPari.Text = "PARI :";
            // 
            // LabelCountryCode
            // 
            this.LabelCountryCode.AutoSize = true;
            this.LabelCountryCode.Location = new System.Drawing.Point(120, 131);
            this.LabelCountryCode.Name = "LabelCountryCode";
            this.LabelCountryCode.Size = new System.Drawing.Size(76, 13);
            this.LabelCountryCode.TabIndex = 87;
            this.LabelCountryCode.Text = "Country code :";
            // 
            // PanelMore
            // 
            this.PanelMore.Controls.Add(this.LabelPPName);
            this.PanelMore.Controls.Add(this.CheckBoxPPName);
            this.PanelMore.Controls.Add(this.LabelUTF8);
            this.PanelMore.Controls.Add(this.ComboBoxUTF8);
            this.PanelMore.Controls.Add(this.LabelPCap);
            this.PanelMore.Controls.Add(this.ComboBoxPCap);
            this.PanelMore.Controls.Add(this.LabelSmsPresence);
            this.PanelMore.Controls.Add(this.CheckBoxSmsPresence);
            this.PanelMore.Controls.Add(this.ComboBoxG729Mode);
            this.PanelMore.Controls.Add(this.LabelG729Mode);
            this.PanelMore.Controls.Add(this.ComboBoxAbsence);
            this.PanelMore.Controls.Add(this.LabelAbsence);
            this.PanelMore.Controls.Add(this.CheckBoxAbsence);
            this.PanelMore.Controls.Add(this.LabelFreqTable);
            this.PanelMore.Controls.Add(this.LabelRtpThreshold);
            this.PanelMore.Controls.Add(this.TextBoxRtpThreshold);
            this.PanelMore.Controls.Add(this.LabelLocalMessage);
            this.PanelMore.Controls.Add(this.CheckBoxLocalMessage);
            this.PanelMore.Controls.Add(this.LabelBroadcast);
            this.PanelMore.Controls.Add(this.CheckBoxBroadcast);
            this.PanelMore.Controls.Add(this.TextBoxRssiSilence);
            this.PanelMore.Controls.Add(this.TextBoxFirstNonSync);
            this.PanelMore.Controls.Add(this.TextBoxSplitRpn);
            this.PanelMore.Controls.Add(this.TextBoxSari);
            this.PanelMore.Controls.Add(this.CheckBoxPollTime);
            this.PanelMore.Controls.Add(this.TextBoxPollTime);
            this.PanelMore.Controls.Add(this.CheckBoxSiteSurvey);
            this.PanelMore.Controls.Add(this.ComboBoxRetry);
            this.PanelMore.Controls.Add(this.ComboBoxPage);
            this.PanelMore.Controls.Add(this.CheckBoxDateTime);
            this.PanelMore.Controls.Add(this.ComboBoxCipher);
            this.PanelMore.Controls.Add(this.ComboBoxAuthentication);
            this.PanelMore.Controls.Add(this.CheckBoxPicoCell);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier0);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier1);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier2);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier3);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier4);
            this.PanelMore.Controls.Add(this.TextBoxFreqTable);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier5);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier6);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier7);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier8);
            this.PanelMore.Controls.Add(this.CheckBoxCarrier9);
            this.PanelMore.Controls.Add(this.LabelRssiSilence);
            this.PanelMore.Controls.Add(this.LabelFirstNonSync);
            this.PanelMore.Controls.Add(this.LabelSplitRpn);
            this.PanelMore.Controls.Add(this.LabelSari);
            this.PanelMore.Controls.Add(this.LabelNote);
            this.PanelMore.Controls.Add(this.LabelQuarters);
            this.PanelMore.Controls.Add(this.LabelPollTime);
            this.PanelMore.Controls.Add(this.LabelSiteSurvey);
            this.PanelMore.Controls.Add(this.LabelRetry);
            this.PanelMore.Controls.Add(this.LabelPage);
            this.PanelMore.Controls.Add(this.LabelDateTime);
            this.PanelMore.Controls.Add(this.LabelCiphering);
            this.PanelMore.Controls.Add(this.LabelAuthentication);
            this.PanelMore.Controls.Add(this.LabelPicoCell);
            this.PanelMore.Controls.Add(this.LabelAdvanced);
            this.PanelMore.Controls.Add(this.LabelCarrier0);
            this.PanelMore.Controls.Add(this.LabelCarrier1);
            this.PanelMore.Controls.Add(this.LabelCarrier2);
            this.PanelMore.Controls.Add(this.LabelCarrier3);
            this.PanelMore.Controls.Add(this.LabelCarrier4);
            this.PanelMore.Controls.Add(this.LabelCarrier5);
            this.PanelMore.Controls.Add(this.LabelCarrier6);
            this.PanelMore.Controls.Add(this.LabelCarrier7);
            this.PanelMore.Controls.Add(this.LabelCarrier8);
            this.PanelMore.Controls.Add(this.LabelCarrier9);
            this.PanelMore.Controls.Add(this.LabelCarriers);
            this.PanelMore.Location = new System.Drawing.Point(104, 155);
            this.PanelMore.Name = "PanelMore";
            this.PanelMore.Size = new System.Drawing.Size(781, 375);
            this.PanelMore.TabIndex = 89;
            this.PanelMore.Visible = false;
            this.PanelMore.Paint += new System.Windows.Forms.PaintEventHandler(this.PanelMore_Paint);
            // 
            // CheckBoxPPName
            // 
            this.CheckBoxPPName.AutoSize = true;
            this.CheckBoxPPName.Checked = true;
            this.CheckBoxPPName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CheckBoxPPName.Location = new System.Drawing.Point(416, 285);
            this.CheckBoxPPName.Name = "CheckBoxPPName";
            this.CheckBoxPPName.Size = new System.Drawing.Size(15, 14);
            this.CheckBoxPPName.TabIndex = 63;
            this.CheckBoxPPName.UseVisualStyleBackColor = true;
            this.CheckBoxPPName.Leave += new System.EventHandler(this.CheckBoxPPName_Leave);
            this.CheckBoxPPName.Enter += new System.EventHandler(this.CheckBoxPPName_Enter);
            this.CheckBoxPPName.CheckedChanged += new System.EventHandler(this.CheckBoxPPName_CheckedChanged);
            // 
            // LabelUTF8
            // 
            this.LabelUTF8.AutoSize = true;
            this.LabelUTF8.Location = new System.Drawing.Point(413, 158);
            this.LabelUTF8.Name = "LabelUTF8";
            this.LabelUTF8.Size = new System.Drawing.Size(69, 13);
            this.LabelUTF8.TabIndex = 157;
            this.LabelUTF8.Text = "UTF8 mode :";
            this.LabelUTF8.Visible = false;
            // 
            // LabelPCap
            // 
            this.LabelPCap.AutoSize = true;
            this.LabelPCap.Location = new System.Drawing.Point(15, 350);
            this.LabelPCap.Name = "LabelPCap";
            this.LabelPCap.Size = new System.Drawing.Size(103, 13);
            this.LabelPCap.TabIndex = 155;
            this.LabelPCap.Text = "PCAP file size (MB) :";
            // 
            // LabelSmsPresence
            // 
            this.LabelSmsPresence.AutoSize = true;
            this.LabelSmsPresence.Location = new System.Drawing.Point(434, 260);
            this.LabelSmsPresence.Name = "LabelSmsPresence";
            this.LabelSmsPresence.Size = new System.Drawing.Size(77, 13);
            this.LabelSmsPresence.TabIndex = 154;
            this.LabelSmsPresence.Text = "SMS presence";
            this.LabelSmsPresence.Click += new System.EventHandler(this.LabelSmsPresence_Click);
            // 
            // LabelG729Mode
            // 
            this.LabelG729Mode.AutoSize = true;
            this.LabelG729Mode.Location = new System.Drawing.Point(413, 48);
            this.LabelG729Mode.Name = "LabelG729Mode";
            this.LabelG729Mode.Size = new System.Drawing.Size(68, 13);
            this.LabelG729Mode.TabIndex = 152;
            this.LabelG729Mode.Text = "G729 mode :";
            // 
            // LabelAbsence
            // 
            this.LabelAbsence.AutoSize = true;
            this.LabelAbsence.Location = new System.Drawing.Point(434, 130);
            this.LabelAbsence.Name = "LabelAbsence";
            this.LabelAbsence.Size = new System.Drawing.Size(229, 13);
            this.LabelAbsence.TabIndex = 148;
            this.LabelAbsence.Text = "Move subscriptions non operational DAP after :";
            this.LabelAbsence.Click += new System.EventHandler(this.LabelAbsence_Click);
            // 
            // LabelFreqTable
            // 
            this.LabelFreqTable.AutoSize = true;
            this.LabelFreqTable.Location = new System.Drawing.Point(16, 158);
            this.LabelFreqTable.Name = "LabelFreqTable";
            this.LabelFreqTable.Size = new System.Drawing.Size(89, 13);
            this.LabelFreqTable.TabIndex = 146;
            this.LabelFreqTable.Text = "Frequency table :";
            // 
            // LabelRtpThreshold
            // 
            this.LabelRtpThreshold.AutoSize = true;
            this.LabelRtpThreshold.Location = new System.Drawing.Point(16, 322);
            this.LabelRtpThreshold.Name = "LabelRtpThreshold";
            this.LabelRtpThreshold.Size = new System.Drawing.Size(124, 13);
            this.LabelRtpThreshold.TabIndex = 144;
            this.LabelRtpThreshold.Text = "RTP statistics threshold :";
            // 
            // LabelLocalMessage
            // 
            this.LabelLocalMessage.AutoSize = true;
            this.LabelLocalMessage.Location = new System.Drawing.Point(433, 235);
            this.LabelLocalMessage.Name = "LabelLocalMessage";
            this.LabelLocalMessage.Size = new System.Drawing.Size(152, 13);
            this.LabelLocalMessage.TabIndex = 140;
            this.LabelLocalMessage.Text = "Local messaging relay override";
            this.LabelLocalMessage.Click += new System.EventHandler(this.LabelLocalMessage_Click);
            // 
            // LabelBroadcast
            // 
            this.LabelBroadcast.AutoSize = true;
            this.LabelBroadcast.Location = new System.Drawing.Point(433, 210);
            this.LabelBroadcast.Name = "LabelBroadcast";
            this.LabelBroadcast.Size = new System.Drawing.Size(108, 13);
            this.LabelBroadcast.TabIndex = 136;
            this.LabelBroadcast.Text = "Broadcast messaging";
            this.LabelBroadcast.Click += new System.EventHandler(this.LabelBroadcast_Click);
            // 
            // TextBoxFreqTable
            // 
            this.TextBoxFreqTable.Location = new System.Drawing.Point(146, 155);
            this.TextBoxFreqTable.Name = "TextBoxFreqTable";
            this.TextBoxFreqTable.ReadOnly = true;
            this.TextBoxFreqTable.Size = new System.Drawing.Size(88, 20);
            this.TextBoxFreqTable.TabIndex = 151;
            this.TextBoxFreqTable.TabStop = false;
            this.TextBoxFreqTable.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.TextBoxFreqTable.TextChanged += new System.EventHandler(this.TextBoxFreqTable_TextChanged);
            // 
            // LabelRssiSilence
            // 
            this.LabelRssiSilence.AutoSize = true;
            this.LabelRssiSilence.Location = new System.Drawing.Point(15, 294);
            this.LabelRssiSilence.Name = "LabelRssiSilence";
            this.LabelRssiSilence.Size = new System.Drawing.Size(99, 13);
            this.LabelRssiSilence.TabIndex = 108;
            this.LabelRssiSilence.Text = "RSSI silence level :";
            // 
            // LabelFirstNonSync
            // 
            this.LabelFirstNonSync.AutoSize = true;
            this.LabelFirstNonSync.Location = new System.Drawing.Point(16, 266);
            this.LabelFirstNonSync.Name = "LabelFirstNonSync";
            this.LabelFirstNonSync.Size = new System.Drawing.Size(104, 13);
            this.LabelFirstNonSync.TabIndex = 109;
            this.LabelFirstNonSync.Text = "First non sync radio :";
            // 
            // LabelSplitRpn
            // 
            this.LabelSplitRpn.AutoSize = true;
            this.LabelSplitRpn.Location = new System.Drawing.Point(16, 238);
            this.LabelSplitRpn.Name = "LabelSplitRpn";
            this.LabelSplitRpn.Size = new System.Drawing.Size(59, 13);
            this.LabelSplitRpn.TabIndex = 110;
            this.LabelSplitRpn.Text = "Split RPN :";
            // 
            // LabelSari
            // 
            this.LabelSari.AutoSize = true;
            this.LabelSari.Location = new System.Drawing.Point(16, 130);
            this.LabelSari.Name = "LabelSari";
            this.LabelSari.Size = new System.Drawing.Size(38, 13);
            this.LabelSari.TabIndex = 111;
            this.LabelSari.Text = "SARI :";
            // 
            // LabelNote
            // 
            this.LabelNote.AutoSize = true;
            this.LabelNote.Location = new System.Drawing.Point(434, 98);
            this.LabelNote.Name = "LabelNote";
            this.LabelNote.Size = new System.Drawing.Size(303, 13);
            this.LabelNote.TabIndex = 112;
            this.LabelNote.Text = "Note: Lowering the value can shorten the battery standby time!";
            // 
            // LabelQuarters
            // 
            this.LabelQuarters.AutoSize = true;
            this.LabelQuarters.Location = new System.Drawing.Point(648, 79);
            this.LabelQuarters.Name = "LabelQuarters";
            this.LabelQuarters.Size = new System.Drawing.Size(85, 13);
            this.LabelQuarters.TabIndex = 113;
            this.LabelQuarters.Text = "times 15 minutes";
            // 
            // LabelPollTime
            // 
            this.LabelPollTime.AutoSize = true;
            this.LabelPollTime.Location = new System.Drawing.Point(434, 79);
            this.LabelPollTime.Name = "LabelPollTime";
            this.LabelPollTime.Size = new System.Drawing.Size(145, 13);
            this.LabelPollTime.TabIndex = 114;
            this.LabelPollTime.Text = "Handset polling time interval :";
            this.LabelPollTime.Click += new System.EventHandler(this.LabelPollTime_Click);
            // 
            // LabelSiteSurvey
            // 
            this.LabelSiteSurvey.AutoSize = true;
            this.LabelSiteSurvey.Location = new System.Drawing.Point(433, 336);
            this.LabelSiteSurvey.Name = "LabelSiteSurvey";
            this.LabelSiteSurvey.Size = new System.Drawing.Size(88, 13);
            this.LabelSiteSurvey.TabIndex = 115;
            this.LabelSiteSurvey.Text = "Site survey mode";
            this.LabelSiteSurvey.Click += new System.EventHandler(this.LabelSiteSurvey_Click);
            // 
            // LabelRetry
            // 
            this.LabelRetry.AutoSize = true;
            this.LabelRetry.Location = new System.Drawing.Point(16, 102);
            this.LabelRetry.Name = "LabelRetry";
            this.LabelRetry.Size = new System.Drawing.Size(67, 13);
            this.LabelRetry.TabIndex = 116;
            this.LabelRetry.Text = "Retry value :";
            // 
            // LabelPage
            // 
            this.LabelPage.AutoSize = true;
            this.LabelPage.Location = new System.Drawing.Point(16, 78);
            this.LabelPage.Name = "LabelPage";
            this.LabelPage.Size = new System.Drawing.Size(63, 13);
            this.LabelPage.TabIndex = 117;
            this.LabelPage.Text = "Page timer :";
            // 
            // LabelDateTime
            // 
            this.LabelDateTime.AutoSize = true;
            this.LabelDateTime.Location = new System.Drawing.Point(433, 186);
            this.LabelDateTime.Name = "LabelDateTime";
            this.LabelDateTime.Size = new System.Drawing.Size(152, 13);
            this.LabelDateTime.TabIndex = 119;
            this.LabelDateTime.Text = "Send date and time to handset";
            this.LabelDateTime.Click += new System.EventHandler(this.LabelDateTime_Click);
            // 
            // LabelCiphering
            // 
            this.LabelCiphering.AutoSize = true;
            this.LabelCiphering.Location = new System.Drawing.Point(16, 186);
            this.LabelCiphering.Name = "LabelCiphering";
            this.LabelCiphering.Size = new System.Drawing.Size(98, 13);
            this.LabelCiphering.TabIndex = 120;
            this.LabelCiphering.Text = "Ciphering handset :";
            // 
            // LabelAuthentication
            // 
            this.LabelAuthentication.AutoSize = true;
            this.LabelAuthentication.Location = new System.Drawing.Point(16, 210);
            this.LabelAuthentication.Name = "LabelAuthentication";
            this.LabelAuthentication.Size = new System.Drawing.Size(81, 13);
            this.LabelAuthentication.TabIndex = 121;
            this.LabelAuthentication.Text = "Authentication :";
            // 
            // LabelPicoCell
            // 
            this.LabelPicoCell.AutoSize = true;
            this.LabelPicoCell.Location = new System.Drawing.Point(433, 311);
            this.LabelPicoCell.Name = "LabelPicoCell";
            this.LabelPicoCell.Size = new System.Drawing.Size(47, 13);
            this.LabelPicoCell.TabIndex = 122;
            this.LabelPicoCell.Text = "Pico cell";
            this.LabelPicoCell.Click += new System.EventHandler(this.LabelPicoCell_Click);
            // 
            // LabelAdvanced
            // 
            this.LabelAdvanced.AutoSize = true;
            this.LabelAdvanced.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LabelAdvanced.Location = new System.Drawing.Point(4, 6);
            this.LabelAdvanced.Name = "LabelAdvanced";
            this.LabelAdvanced.Size = new System.Drawing.Size(167, 16);
            this.LabelAdvanced.TabIndex = 123;
            this.LabelAdvanced.Text = "Advanced DECT Settings :";
            // 
            // LabelCarrier0
            // 
            this.LabelCarrier0.AutoSize = true;
            this.LabelCarrier0.Location = new System.Drawing.Point(146, 32);
            this.LabelCarrier0.Name = "LabelCarrier0";
            this.LabelCarrier0.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier0.TabIndex = 124;
            this.LabelCarrier0.Text = "0";
            this.LabelCarrier0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier0.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier1
            // 
            this.LabelCarrier1.AutoSize = true;
            this.LabelCarrier1.Location = new System.Drawing.Point(164, 32);
            this.LabelCarrier1.Name = "LabelCarrier1";
            this.LabelCarrier1.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier1.TabIndex = 125;
            this.LabelCarrier1.Text = "1";
            this.LabelCarrier1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier1.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier2
            // 
            this.LabelCarrier2.AutoSize = true;
            this.LabelCarrier2.Location = new System.Drawing.Point(184, 32);
            this.LabelCarrier2.Name = "LabelCarrier2";
            this.LabelCarrier2.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier2.TabIndex = 126;
            this.LabelCarrier2.Text = "2";
            this.LabelCarrier2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier2.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier3
            // 
            this.LabelCarrier3.AutoSize = true;
            this.LabelCarrier3.Location = new System.Drawing.Point(204, 32);
            this.LabelCarrier3.Name = "LabelCarrier3";
            this.LabelCarrier3.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier3.TabIndex = 127;
            this.LabelCarrier3.Text = "3";
            this.LabelCarrier3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier3.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier4
            // 
            this.LabelCarrier4.AutoSize = true;
            this.LabelCarrier4.Location = new System.Drawing.Point(224, 32);
            this.LabelCarrier4.Name = "LabelCarrier4";
            this.LabelCarrier4.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier4.TabIndex = 128;
            this.LabelCarrier4.Text = "4";
            this.LabelCarrier4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier4.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier5
            // 
            this.LabelCarrier5.AutoSize = true;
            this.LabelCarrier5.Location = new System.Drawing.Point(244, 32);
            this.LabelCarrier5.Name = "LabelCarrier5";
            this.LabelCarrier5.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier5.TabIndex = 129;
            this.LabelCarrier5.Text = "5";
            this.LabelCarrier5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier5.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier6
            // 
            this.LabelCarrier6.AutoSize = true;
            this.LabelCarrier6.Location = new System.Drawing.Point(264, 32);
            this.LabelCarrier6.Name = "LabelCarrier6";
            this.LabelCarrier6.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier6.TabIndex = 130;
            this.LabelCarrier6.Text = "6";
            this.LabelCarrier6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier6.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier7
            // 
            this.LabelCarrier7.AutoSize = true;
            this.LabelCarrier7.Location = new System.Drawing.Point(284, 32);
            this.LabelCarrier7.Name = "LabelCarrier7";
            this.LabelCarrier7.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier7.TabIndex = 131;
            this.LabelCarrier7.Text = "7";
            this.LabelCarrier7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier7.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier8
            // 
            this.LabelCarrier8.AutoSize = true;
            this.LabelCarrier8.Location = new System.Drawing.Point(304, 32);
            this.LabelCarrier8.Name = "LabelCarrier8";
            this.LabelCarrier8.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier8.TabIndex = 132;
            this.LabelCarrier8.Text = "8";
            this.LabelCarrier8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier8.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarrier9
            // 
            this.LabelCarrier9.AutoSize = true;
            this.LabelCarrier9.Location = new System.Drawing.Point(324, 32);
            this.LabelCarrier9.Name = "LabelCarrier9";
            this.LabelCarrier9.Size = new System.Drawing.Size(13, 13);
            this.LabelCarrier9.TabIndex = 133;
            this.LabelCarrier9.Text = "9";
            this.LabelCarrier9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.LabelCarrier9.Click += new System.EventHandler(this.LabelCarrier_Click);
            // 
            // LabelCarriers
            // 
            this.LabelCarriers.AutoSize = true;
            this.LabelCarriers.Location = new System.Drawing.Point(16, 48);
            this.LabelCarriers.Name = "LabelCarriers";
            this.LabelCarriers.Size = new System.Drawing.Size(69, 13);
            this.LabelCarriers.TabIndex = 134;
            this.LabelCarriers.Text = "Use carriers :";
            // 
            // FrmDectSettings
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(896, 606);
            this.Controls.Add(this.PanelMore);
            this.Controls.Add(this.TextBoxPari);
            this.Controls.Add(this.ComboBoxCountry);
            this.Controls.Add(this.LabelPari);
            this.Controls.Add(this.LabelCountryCode);
            this.Name = "FrmDectSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "DECT";
            this.Load += new System.EventHandler(this.FrmDectSettings_Load);
            this.Activated += new System.EventHandler(this.FrmDectSettings_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDectSettings_FormClosing);
            this.Controls.SetChildIndex(this.LabelCountryCode, 0);
            this.Controls.SetChildIndex(this.LabelPari, 0);
            this.Controls.SetChildIndex(this.ComboBoxCountry, 0);
            this.Controls.SetChildIndex(this.TextBoxPari, 0);
            this.Controls.SetChildIndex(this.PanelMore, 0);
            this.PanelMore.ResumeLayout(false);
            this.PanelMore.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
