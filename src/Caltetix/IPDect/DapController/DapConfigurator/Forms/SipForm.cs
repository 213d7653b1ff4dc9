/*
 * Lists each SipSettings entry of the project in a checked list, showing its GuiSettingString and
 * checked when it is Enabled. Checking an entry opens EditForm on it and keeps the check only if
 * the dialog returns OK, and unchecking clears the setting. Hovering shows the description of the
 * entry under the pointer as a tooltip.
 */
using System;
using System.Windows.Forms;
using Caltetix.IPDect.DapController.DapConfigurator.Code;
using StringResources = Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization.Strings;

namespace Caltetix.IPDect.DapController.DapConfigurator.Forms
{
    public class SipForm : DockForm
    {
        private Code.MyProjectData projectData;
        private System.ComponentModel.IContainer components;
        private CheckedListBox SipItemsListBox;
        private ToolTip ToolTip;
        /// <summary>
        /// Starts at -1 so the first hovered item always sets a tooltip.
        /// </summary>
        private int previousMouseOverIndex = -1;

        public SipForm(Code.MyProjectData projectData)
        {
            InitializeComponent();
            this.projectData = projectData;
        }

        private void SipItemsListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Acts only while this form is the first child in its parent's control collection;
            // otherwise the check changes without touching the settings.
            if (Parent.Controls.GetChildIndex(this) == 0)
            {
                SipSetting item = projectData.SipSettings[e.Index];
                if (e.NewValue == CheckState.Checked)
                {
                    EditForm dlg = new EditForm(item);

                    if (dlg.ShowDialog(this) != DialogResult.OK)
                    {
                        // Cancelling the dialog turns the pending check back off.
                        e.NewValue = CheckState.Unchecked;
                    }
                }
                else
                {
                    item.Clear();
                }

                // The item text is refreshed in both cases so the shown text follows the setting
                // after editing or clearing.
                SipItemsListBox.Items[e.Index] = item.GuiSettingString;
            }
        }

        private void MySipForm_Load(object sender, EventArgs e)
        {
            ProcessSipData();
        }

        private void ProcessSipData()
        {
            if (projectData.SipSettings != null)
            {
                foreach (SipSetting sipItem in projectData.SipSettings)
                {
                    SipItemsListBox.Items.Add(sipItem.GuiSettingString, sipItem.Enabled);
                }
            }
        }

        private void SipItemsListBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Finds the item under the pointer as the pixel offset divided by the item height,
            // plus the first visible item. For example, Y 40, ItemHeight 15 and TopIndex 2 give 2
            // + 2 = 4.
            int index = e.Y / SipItemsListBox.ItemHeight + SipItemsListBox.TopIndex;

            // An index past the last entry, as happens below the final item, leaves the tooltip
            // unchanged.
            if (projectData.SipSettings != null && index < projectData.SipSettings.Length)
            {
                // The tooltip is reset only when the pointer moves to another item, not on every
                // mouse move.
                if (index != previousMouseOverIndex)
                {
                    string text = projectData.SipSettings[index].Description;
                    ToolTip.SetToolTip(SipItemsListBox, text);

                    previousMouseOverIndex = index;
                }
            }
        }

        #region Windows Designer

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            ToolTip = new System.Windows.Forms.ToolTip(components);
            SipItemsListBox = new System.Windows.Forms.CheckedListBox();
            SuspendLayout();
            
            SipItemsListBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            SipItemsListBox.CheckOnClick = true;
            SipItemsListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            SipItemsListBox.FormattingEnabled = true;
            SipItemsListBox.IntegralHeight = false;
            SipItemsListBox.Location = new System.Drawing.Point(0, 0);
            SipItemsListBox.Name = "SipItemsListBox";
            SipItemsListBox.Size = new System.Drawing.Size(0, 0);
            SipItemsListBox.TabIndex = 0;
            SipItemsListBox.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(SipItemsListBox_ItemCheck);
            SipItemsListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(SipItemsListBox_MouseMove);
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(0, 0);
            Controls.Add(SipItemsListBox);
            Name = "SipForm";
            Text = "MySIP";
            Load += new System.EventHandler(MySipForm_Load);
            ResumeLayout(false);
        }

        #endregion
    }
}
