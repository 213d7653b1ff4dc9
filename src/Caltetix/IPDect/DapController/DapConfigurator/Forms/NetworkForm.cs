/*
 * Shows one grid row per RPN key of projectData.RpnAdm with an editable MAC address beside it. The
 * constructor builds the sorted RPN rows, and the Load event fills the MAC cells from RpnAdm.
 * Edits and pastes flag invalid addresses through the cell error text. CheckUserInput writes the
 * MAC column back into RpnAdm only when no row carries an error.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using Caltetix.IPDect.DapController.DapConfigurator.Code;
using StringResources = Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization.Strings;
using Network = IPDect.CommonLibrary.Network;

namespace Caltetix.IPDect.DapController.DapConfigurator.Forms
{
    public class NetworkForm : DockForm
    {
        private const string RPN = "RpnColumn";
        private const string MAC = "MacColumn";
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView DataGridView;
        private System.Windows.Forms.ContextMenuStrip DataGridViewMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem ClearEntryStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem PasteToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn RpnColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn MacColumn;
        private Code.MyProjectData projectData;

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
            DataGridView = new System.Windows.Forms.DataGridView();
            RpnColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            MacColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            DataGridViewMenuStrip = new System.Windows.Forms.ContextMenuStrip(components);
            ClearEntryStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            PasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(DataGridView)).BeginInit();
            DataGridViewMenuStrip.SuspendLayout();
            SuspendLayout();
            
            DataGridView.AllowUserToAddRows = false;
            DataGridView.AllowUserToDeleteRows = false;
            DataGridView.AllowUserToResizeColumns = false;
            DataGridView.AllowUserToResizeRows = false;
            DataGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            DataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            DataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            DataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            DataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            DataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            DataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            RpnColumn,
            MacColumn});
            DataGridView.ContextMenuStrip = DataGridViewMenuStrip;
            DataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            DataGridView.Location = new System.Drawing.Point(0, 0);
            DataGridView.MultiSelect = false;
            DataGridView.Name = "DataGridView";
            DataGridView.RowHeadersVisible = false;
            DataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            DataGridView.Size = new System.Drawing.Size(874, 440);
            DataGridView.TabIndex = 0;
            DataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(DataGridView_CellValueChanged);
            DataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(DataGridView_MouseDown);
            
            RpnColumn.HeaderText = StringResources.Rpn;
            RpnColumn.Name = RPN;
            RpnColumn.ReadOnly = true;
            
            MacColumn.HeaderText = StringResources.MacAddress;
            MacColumn.Name = MAC;
            
            DataGridViewMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            ClearEntryStripMenuItem,
            PasteToolStripMenuItem});
            DataGridViewMenuStrip.Name = "DataGridViewMenuStrip";
            DataGridViewMenuStrip.Size = new System.Drawing.Size(156, 48);
            
            ClearEntryStripMenuItem.Name = "ClearEntryStripMenuItem";
            ClearEntryStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            ClearEntryStripMenuItem.Size = new System.Drawing.Size(155, 22);
            ClearEntryStripMenuItem.Text = StringResources.ClearEntry;
            ClearEntryStripMenuItem.Click += new System.EventHandler(ClearEntryStripMenuItem_Click);
            
            PasteToolStripMenuItem.Name = "PasteToolStripMenuItem";
            PasteToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control)));
            PasteToolStripMenuItem.Size = new System.Drawing.Size(155, 22);
            PasteToolStripMenuItem.Text = StringResources.Paste;
            PasteToolStripMenuItem.Click += new System.EventHandler(PasteToolStripMenuItem_Click);
            
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(874, 440);
            Controls.Add(DataGridView);
            Name = "NetworkForm";
            Text = "MyNetwork";
            Load += new System.EventHandler(MyNetworkForm_Load);
            ((System.ComponentModel.ISupportInitialize)(DataGridView)).EndInit();
            DataGridViewMenuStrip.ResumeLayout(false);
            ResumeLayout(false);
        }
        
        /// <summary>
        /// projectData must be assigned before InitializeGridView, which reads its keys.
        /// </summary>
        public NetworkForm(Code.MyProjectData projectData)
        {
            InitializeComponent();
            this.projectData = projectData;
            InitializeGridView();
        }

        /// <summary>
        /// Only the RPN column is filled here; the MAC column stays empty until the Load event.
        /// </summary>
        private void InitializeGridView()
        {
            DataGridView.Rows.Clear();

            foreach (string rpn in projectData.RpnAdm.Keys)
            {
                DataGridView.Rows.Add();
                int lastRow = DataGridView.Rows.Count - 1;
                DataGridView.Rows[lastRow].Cells[RPN].Value = rpn;

                // sort RPNs
                DataGridView.Sort(DataGridView.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
        }

        /// <summary>
        /// A right click selects the row under the pointer and makes its MAC cell current, so the
        /// context menu's Clear and Paste act on that row. HitTest gives -1 over the header or an
        /// empty area, and that case is ignored.
        /// </summary>
        private void DataGridView_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                int currentMouseOverRow = DataGridView.HitTest(e.X, e.Y).RowIndex;
                if (currentMouseOverRow >= 0)
                {
                    DataGridView.Rows[currentMouseOverRow].Selected = true;
                    DataGridView.CurrentCell = DataGridView.Rows[currentMouseOverRow].Cells[MAC];
                }
            }
        }

        /// <summary>
        /// The error text is cleared explicitly because ValidateMacAddress leaves it untouched when
        /// the value is empty.
        /// </summary>
        private void ClearEntryStripMenuItem_Click(object sender, EventArgs e)
        {
            if (DataGridView.CurrentRow == null)
            {
                return;
            }
            var cell = DataGridView.CurrentRow.Cells[MAC];
            cell.Value = string.Empty;
            cell.ErrorText = string.Empty;
        }

        private void PasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when no row is current, and then nothing is pasted.
            if (DataGridView.CurrentRow == null)
            {
                return;
            }
            // The pasted cell is validated here directly because CellValueChanged only checks the
            // current cell, which may be in the RPN column.
            var cell = DataGridView.CurrentRow.Cells[MAC];
            cell.Value = Clipboard.GetText();
            ValidateMacAddress(cell);
        }

        /// <summary>
        /// Only the current cell is validated, and only when it lies in the MAC column and holds a
        /// value.
        /// </summary>
        private void DataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (DataGridView.CurrentCell != null)
            {
                var cell = DataGridView.CurrentCell;
                if (cell.Value != null && cell.ColumnIndex == DataGridView.Columns[MAC].Index)
                {
                    ValidateMacAddress(cell);
                }
            }
        }

        /// <summary>
        /// Checks a normalised copy: if the text has no '-', every ':' and '.' becomes '-', so
        /// "00:1A:2B:3C:4D:5E" becomes "00-1A-2B-3C-4D-5E". The cell value itself is not changed.
        /// An empty IsValidMac result counts as invalid, and empty input leaves the error text as
        /// it was.
        /// </summary>
        private static void ValidateMacAddress(DataGridViewCell cell)
        {
            string mac = cell.Value.ToString();

            if (!string.IsNullOrEmpty(mac))
            {
                if (mac.IndexOf("-", StringComparison.OrdinalIgnoreCase) == -1)
                {
                    mac = Regex.Replace(mac, "[:.]", "-");
                }

                if (Network.IsValidMac(mac).Length == 0)
                {
                    cell.ErrorText = StringResources.InvalidMacAddress;
                    return;
                }

                cell.ErrorText = string.Empty;
            }
        }

        /// <summary>
        /// Runs on Load. Each row's MAC is looked up by the RPN in its own cell, so the sorted row
        /// order does not matter.
        /// </summary>
        private void ProcessRpnData()
        {
            for (int i = 0; i < DataGridView.Rows.Count; i++)
            {
                string rpn = DataGridView.Rows[i].Cells[RPN].Value.ToString();
                string value = projectData.RpnAdm[rpn];

                DataGridView.Rows[i].Cells[MAC].Value = value;
            }
        }

        /// <summary>
        /// Rows whose MAC cell is still null are skipped, while an empty string left by Clear is
        /// written back as is.
        /// </summary>
        private void ProcessGridViewRows()
        {
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                if (row.Cells[MAC].Value != null)
                {
                    var key = row.Cells[RPN].Value.ToString();
                    string value = row.Cells[MAC].Value.ToString();

                    projectData.RpnAdm[key] = value;
                }
            }
        }

        /// <summary>
        /// Returns false without saving when any MAC cell has error text; otherwise it saves the
        /// grid into RpnAdm and returns true.
        /// </summary>
        internal bool CheckUserInput()
        {
            foreach (DataGridViewRow row in DataGridView.Rows)
            {
                if (row.Cells[MAC].ErrorText != string.Empty)
                {
                    return false;
                }
            }

            ProcessGridViewRows();
            return true;
        }

        private void MyNetworkForm_Load(object sender, EventArgs e)
        {
            ProcessRpnData();
        }
    }
}
