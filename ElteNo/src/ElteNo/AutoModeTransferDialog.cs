/*
 * Queues generated lab reports in a grid and lets the user preview, edit, send or remove them.
 * Reports enter through Add, which cleans the text and selects the newest row, and selection
 * changes, clicks and queue edits lead to SetControlsState, which decides whether the preview
 * shows and whether Send and Remove are enabled. Sending gathers the whole queue plus the selected
 * row indexes, hands them to ApplyCallback, and only then drops the selected rows. Remove drops a
 * row only when removeUnprocessedLabReport reports success. The grid and the backing list share
 * row order throughout, and a small holder class at the end keeps a sent flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObsaVex;
using System.Collections.Generic;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler.Methods.Events;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using NetDataLib;
using SimpleEventsHubMessage = Lleap.EventHub.Handler.Services.LleapEventHubHandler.Methods.Events.SimpleEventsHubMessage;


namespace ElteNo
{
    /// <summary>
    /// Abstract queue dialog for generated lab reports; a subclass decides in ApplyCallback what
    /// sending means, and this class only keeps the list and the selection in step.
    /// </summary>
    public abstract class AutoModeTransferDialog : Lleap.Ui.Base.Bases.Forms.LleapBaseForm
    {
        /// <summary>
        /// Grid rows map one-to-one, in order, to this list, so a row index is also an index into
        /// bindingList; code that reorders one without the other breaks OK_Click and
        /// TxtBox_LostFocus.
        /// </summary>
        private System.ComponentModel.BindingList<MediaDataAutoLabReport> bindingList = new System.ComponentModel.BindingList<MediaDataAutoLabReport>();
    
        public const int DEFAULT_DELAY = 0;
        /// <summary>
        /// InitializeComponent must run first because it creates dataGridView. The new
        /// BindingSource then replaces the designer's type-only source, so the grid shows the live
        /// bindingList contents.
        /// </summary>
        public AutoModeTransferDialog(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService) {
            InitializeComponent();
    
            BindingSource bs = new BindingSource();
            bs.DataSource = bindingList;
            dataGridView.DataSource = bs;
    
            GenericEventRegister(orderLabsbutton, showTransferredButton, btnLabRemove, btnOK, btnCancel, chbInstantDisplay, dataGridView);
        }
    
        /// <summary>
        /// With zero rows, SetControlsState hides the preview and disables both Remove and Send.
        /// </summary>
        public void Clear() {
            bindingList.Clear();
            SetControlsState();
        }
    
        /// <summary>
        /// The report must have a non-null ReportText, since Replace is called on it. The same
        /// instance that was modified and queued is returned.
        /// </summary>
        public MediaDataAutoLabReport Add(MediaDataAutoLabReport r) {
            // Every '¤' in the report text becomes '-' before the report is queued, so the grid
            // and preview never show that character.
            r.ReportText = r.ReportText.Replace('¤', '-');
            bindingList.Add(r);
            // Moves the selection to the new report so the preview follows the latest arrival.
            SelectLast(dataGridView);
            SetControlsState();
            return r;
        }
    
        /// <summary>
        /// Goes through the lazy property, so the lab order form is created here if it does not
        /// exist yet.
        /// </summary>
        public void SetupParameters() {
            SelectLabDialog.SetupParameters();
        }
    
        private SelectLabTypeForm selectLabDialog;
    
        /// <summary>
        /// Created on first use and then reused, so the lab order form keeps its state between
        /// openings and is set to IA mode exactly once.
        /// </summary>
        private SelectLabTypeForm SelectLabDialog {
            get {
                if (selectLabDialog == null) {
                    selectLabDialog = new SelectLabTypeForm(_lleapEventHubHandlerService);
                    selectLabDialog.setIAMode();
                }
                return selectLabDialog;
            }
        }
    
        /// <summary>
        /// Changes selection only. Add and btnLabRemove_Click call SetControlsState right after it.
        /// </summary>
        private void SelectLast(DataGridView dgv) {
            // Deselects every row but the last; with zero rows nothing is selected and the preview
            // is hidden later.
            for (int i = 0; i < dgv.RowCount - 1; i++) {
                dgv.Rows[i].Selected = false;
            }
            if (dgv.RowCount > 0) dgv.Rows[dgv.RowCount - 1].Selected = true;
        }
    
        /// <summary>
        /// Preview shows only when exactly one row is selected; with none or several, selectedIdx
        /// ends at -1. Send stays enabled for any selection, but Remove needs exactly one row.
        /// </summary>
        private void SetPreviewState(DataGridView dgv, TextBox txtBox, System.ComponentModel.BindingList<MediaDataAutoLabReport> bindingList) {
            // Scans from the last row upwards and stops at the second selected row found. Rows 0
            // and 4 selected give selectedIdx 4, then -1.
            int selectedIdx = -1;
            bool selectedAny = false;
            for (int i = dgv.RowCount - 1; i >= 0; i--) {
                if (dgv.Rows[i].Selected) {
                    selectedAny = true;
                    // A second selected row cancels the single choice, e.g. rows 1 and 3 selected
                    // give -1.
                    if (selectedIdx >= 0) {
                        selectedIdx = -1;
                        break;
                    }
                    selectedIdx = i;
                }
            }
    
            if (selectedIdx < 0) {
                txtBox.Hide();
                if (!Zalrevel.Startup.StartupLib.IsPatientCaseMode) {
                    // Unhooks the save-on-leave handler, so edits are only written back while one
                    // report is shown.
                    txtBox.LostFocus -= TxtBox_LostFocus;
                }
            } else {
                // The grid row index is used directly as a bindingList index, which relies on both
                // keeping the same order.
                txtBox.Text = bindingList[selectedIdx].ReportText;
                if (!Zalrevel.Startup.StartupLib.IsPatientCaseMode) {
                    // The designer starts the box read-only. This branch is the only place that
                    // makes it editable.
                    txtBox.ReadOnly = false;
                    // Edits are saved only when the box loses focus; without this hook, typed
                    // changes never reach the report.
                    txtPreview.LostFocus += TxtBox_LostFocus;
                }
                txtBox.Show();
            }
            btnLabRemove.Enabled = selectedIdx >= 0;
            
            btnOK.Enabled = selectedAny;
        }
        /// <summary>
        /// Writes the preview text into the selected report, taking the highest selected row; does
        /// nothing when no row is selected.
        /// </summary>
        private void TxtBox_LostFocus(object sender, EventArgs e) {
            int selectedIdx = -1;
            for (int i = dataGridView.RowCount - 1; i >= 0; i--) {
                if (dataGridView.Rows[i].Selected) {
                    selectedIdx = i;
                    break;
                }
            }
            if (selectedIdx >= 0) {
                bindingList[selectedIdx].ReportText = txtPreview.Text;
            }
        }
    
        /// <summary>
        /// Every state refresh routes through here, so the preview and button rules live in
        /// SetPreviewState alone.
        /// </summary>
        private void SetControlsState() {
            SetPreviewState(dataGridView, txtPreview, bindingList);
        }
    
        /// <summary>
        /// Receives all queued reports in grid order, the selected indexes in ascending order, and
        /// the instant-display checkbox state. It runs before any row is removed, so the indexes
        /// still match the list.
        /// </summary>
        abstract public void ApplyCallback(List<MediaDataAutoLabReport> reports, List<int> selectedRows, bool instantDisplay);

        private void OK_Click(object sender, EventArgs e) {
            List<MediaDataAutoLabReport> reps = new List<MediaDataAutoLabReport>();
            List<int> selectedRows = new List<int>();
            // With FullRowSelect, selecting a row selects all of its cells, so checking the first
            // cell tells whether the whole row is selected.
            System.Windows.Forms.DataGridViewSelectedCellCollection selected = dataGridView.SelectedCells;
            // Hands over every queued report plus the indexes of the selected ones, so the
            // subclass sees the whole queue, e.g. 3 reports with rows 0 and 2 selected give
            // selectedRows {0, 2}.
            for (int i = 0; i < dataGridView.Rows.Count; i++) {
                // Reads bindingList by grid row position, which relies on the grid and the list
                // staying in step.
                reps.Add(bindingList[i]);
                if (selected.Contains(dataGridView.Rows[i].Cells[0])) selectedRows.Add(i);
            }
            // The callback must come before the removal loop. Removing first would shift the
            // indexes in selectedRows and drop reports before the subclass sees them.
            ApplyCallback(reps, selectedRows, chbInstantDisplay.Checked);
            // Removes sent rows from the end backwards, so the indexes of rows still to check do
            // not shift.
            for (int i = dataGridView.RowCount - 1; i >= 0; i--) {
                if (dataGridView.Rows[i].Selected) {
                    dataGridView.Rows.Remove(dataGridView.Rows[i]);
                }
            }
        }
    
        /// <summary>
        /// Hiding keeps the queue intact. btnCancel is the form's CancelButton, so Escape also ends
        /// here.
        /// </summary>
        private void CancelClick(object sender, EventArgs e) {
            Hide();
        }
    
        /// <summary>
        /// Asks the object returned by MediaTransferManager.get() to show its lab dialog. The queue
        /// here is not touched.
        /// </summary>
        private void showTransferredButton_Click(object sender, EventArgs e) {
            MediaTransferManager.get().ShowLabDialog();
        }
    
        private void OnRowHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
        }
    
        /// <summary>
        /// Refreshes on every cell click, including clicks that leave the selection unchanged.
        /// </summary>
        private void OnCellClick(object sender, DataGridViewCellEventArgs e) {
            SetControlsState();
        }
    
        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e) {
    
        }
    
        /// <summary>
        /// Closing only hides the dialog, so the queued reports and the form survive and can be
        /// shown again. An owner close, an application exit or a Windows shutdown closes it.
        /// </summary>
        private void AutoModeTransferDialog_FormClosing(object sender, FormClosingEventArgs e) {
            if (e.CloseReason != CloseReason.FormOwnerClosing
                && e.CloseReason != CloseReason.ApplicationExitCall
                && e.CloseReason != CloseReason.WindowsShutDown) {
                // Cancelling the close keeps the form alive. Hide then only takes it off screen.
                e.Cancel = true;
                Hide();
            }
        }
    
        /// <summary>
        /// Covers selection changes from the keyboard and from code, such as SelectLast, as well as
        /// from the mouse.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e) {
            SetControlsState();
        }
    
        private void btnLabRemove_Click(object sender, EventArgs e) {
            // Walks backwards because removing a row shifts the rows after it. A row is dropped
            // only when the server confirms removal, so a failed removal keeps it queued.
            for (int i = dataGridView.RowCount - 1; i >= 0; i--) {
                if (dataGridView.Rows[i].Selected) {
                    // The bound report is read from the row itself, so its AutoreportId identifies
                    // the report to remove.
                    MediaDataAutoLabReport reportToDelete = dataGridView.Rows[i].DataBoundItem as MediaDataAutoLabReport;
                    if (NetClientManager.sGet().removeUnprocessedLabReport(reportToDelete.AutoreportId))
                        dataGridView.Rows.Remove(dataGridView.Rows[i]);
                }
            }
            // After removals, the last remaining row is selected so the preview moves to another
            // report instead of disappearing.
            SelectLast(dataGridView);
            SetControlsState();
        }
    
        void orderLabsbutton_Click(object sender, EventArgs e) {
            // Setting Owner before showing makes the lab form owned by this dialog. In WinForms an
            // owned form stays above its owner and minimizes with it.
            SelectLabDialog.Owner = this;
            ShowHelper.ShowCenterOwnerFirstTime(SelectLabDialog);
        }

        /// <summary>
        /// This container holds designer components such as mediaDataAutoLabReportBindingSource,
        /// and Dispose releases them together.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TextBox txtPreview;
        private System.Windows.Forms.Label lblResultsHeader;
        private System.Windows.Forms.Label lblPreviewHeader;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.BindingSource mediaDataAutoLabReportBindingSource;
        private System.Windows.Forms.CheckBox chbInstantDisplay;
        private System.Windows.Forms.Button btnLabRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn delayDataGridViewTextBoxColumn;
        private System.Windows.Forms.Button showTransferredButton;
        private System.Windows.Forms.Button orderLabsbutton;

        /// <summary>
        /// Disposes the designer container before the base form, so components created with it are
        /// released with the dialog.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. AutoGenerateColumns is off, so the grid has only the Displayname and
        /// Delay columns, bound by property name, and column 0 is the cell OK_Click checks. The
        /// typed binding source set here is replaced in the constructor. FullRowSelect is what lets
        /// OK_Click detect a selected row from its first cell. The delay column offers fixed
        /// choices from "0 min" to "30 min". AcceptButton and CancelButton map Enter to Send and
        /// Escape to Cancel.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AutoModeTransferDialog));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.panel1 = new Panel();
            this.orderLabsbutton = new Button();
            this.showTransferredButton = new Button();
            this.btnLabRemove = new Button();
            this.chbInstantDisplay = new CheckBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.dataGridView = new DataGridView();
            this.displaynameDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.delayDataGridViewTextBoxColumn = new DataGridViewComboBoxColumn();
            this.mediaDataAutoLabReportBindingSource = new BindingSource(this.components);
            this.lblPreviewHeader = new Label();
            this.lblResultsHeader = new Label();
            this.txtPreview = new TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataAutoLabReportBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.FromArgb(51, 51, 51);
            this.panel1.Controls.Add(this.orderLabsbutton);
            this.panel1.Controls.Add(this.showTransferredButton);
            this.panel1.Controls.Add(this.btnLabRemove);
            this.panel1.Controls.Add(this.chbInstantDisplay);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.dataGridView);
            this.panel1.Controls.Add(this.lblPreviewHeader);
            this.panel1.Controls.Add(this.lblResultsHeader);
            this.panel1.Controls.Add(this.txtPreview);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // orderLabsbutton
            // 
            resources.ApplyResources(this.orderLabsbutton, "orderLabsbutton");
            this.orderLabsbutton.Name = "orderLabsbutton";
            this.orderLabsbutton.UseVisualStyleBackColor = true;
            this.orderLabsbutton.Click += new EventHandler(this.orderLabsbutton_Click);
            // 
            // showTransferredButton
            // 
            resources.ApplyResources(this.showTransferredButton, "showTransferredButton");
            this.showTransferredButton.Name = "showTransferredButton";
            this.showTransferredButton.UseVisualStyleBackColor = true;
            this.showTransferredButton.Click += new EventHandler(this.showTransferredButton_Click);
            // 
            // btnLabRemove
            // 
            resources.ApplyResources(this.btnLabRemove, "btnLabRemove");
            this.btnLabRemove.Name = "btnLabRemove";
            this.btnLabRemove.UseVisualStyleBackColor = true;
            this.btnLabRemove.Click += new EventHandler(this.btnLabRemove_Click);
            // 
            // chbInstantDisplay
            // 
            resources.ApplyResources(this.chbInstantDisplay, "chbInstantDisplay");
            this.chbInstantDisplay.Checked = true;
            this.chbInstantDisplay.CheckState = CheckState.Checked;
            this.chbInstantDisplay.ForeColor = Color.WhiteSmoke;
            this.chbInstantDisplay.Name = "chbInstantDisplay";
            this.chbInstantDisplay.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.OK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.CancelClick);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Control;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.Columns.AddRange(new DataGridViewColumn[] {
                this.displaynameDataGridViewTextBoxColumn,
                this.delayDataGridViewTextBoxColumn});
            this.dataGridView.DataSource = this.mediaDataAutoLabReportBindingSource;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = SystemColors.Window;
            dataGridViewCellStyle2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridView.Name = "dataGridView";
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = SystemColors.Control;
            dataGridViewCellStyle3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
            this.dataGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 18;
            this.dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.CellClick += new DataGridViewCellEventHandler(this.OnCellClick);
            this.dataGridView.RowHeaderMouseClick += new DataGridViewCellMouseEventHandler(this.OnRowHeaderMouseClick);
            this.dataGridView.SelectionChanged += new EventHandler(this.dataGridView_SelectionChanged);
            this.dataGridView.CellContentClick += new DataGridViewCellEventHandler(this.dataGridView_CellContentClick);
            // 
            // displaynameDataGridViewTextBoxColumn
            // 
            this.displaynameDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.displaynameDataGridViewTextBoxColumn.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn, "displaynameDataGridViewTextBoxColumn");
            this.displaynameDataGridViewTextBoxColumn.Name = "displaynameDataGridViewTextBoxColumn";
            // 
            // delayDataGridViewTextBoxColumn
            // 
            this.delayDataGridViewTextBoxColumn.DataPropertyName = "Delay";
            resources.ApplyResources(this.delayDataGridViewTextBoxColumn, "delayDataGridViewTextBoxColumn");
            this.delayDataGridViewTextBoxColumn.Items.AddRange(new object[] {
                "0 min",
                "1 min",
                "2 min",
                "3 min",
                "4 min",
                "5 min",
                "10 min",
                "20 min",
                "30 min"});
            this.delayDataGridViewTextBoxColumn.Name = "delayDataGridViewTextBoxColumn";
            this.delayDataGridViewTextBoxColumn.Resizable = DataGridViewTriState.True;
            this.delayDataGridViewTextBoxColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // 
            // mediaDataAutoLabReportBindingSource
            // 
            this.mediaDataAutoLabReportBindingSource.DataSource = typeof(MediaDataAutoLabReport);
            // 
            // lblPreviewHeader
            // 
            resources.ApplyResources(this.lblPreviewHeader, "lblPreviewHeader");
            this.lblPreviewHeader.ForeColor = Color.WhiteSmoke;
            this.lblPreviewHeader.Name = "lblPreviewHeader";
            // 
            // lblResultsHeader
            // 
            resources.ApplyResources(this.lblResultsHeader, "lblResultsHeader");
            this.lblResultsHeader.ForeColor = Color.WhiteSmoke;
            this.lblResultsHeader.Name = "lblResultsHeader";
            // 
            // txtPreview
            // 
            this.txtPreview.AcceptsReturn = true;
            resources.ApplyResources(this.txtPreview, "txtPreview");
            this.txtPreview.BackColor = Color.WhiteSmoke;
            this.txtPreview.Name = "txtPreview";
            this.txtPreview.ReadOnly = true;
            // 
            // AutoModeTransferDialog
            // 
            this.AcceptButton = this.btnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.panel1);
            this.Name = "AutoModeTransferDialog";
            this.FormClosing += new FormClosingEventHandler(this.AutoModeTransferDialog_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataAutoLabReportBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
    }
    
    /// <summary>
    /// Holds only whether a report was sent.
    /// </summary>
    public class LabReportReciepients
    {
        /// <summary>
        /// Starts false, so a new instance counts as not sent until Sent is set.
        /// </summary>
        private bool m_sent;
    
        public bool Sent
        {
            get { return m_sent; }
            set { m_sent = value; }
        }
    }
}
