namespace ElteNo
{
    public partial class MediaTransferDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MediaTransferDialog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.downloadForPreviewButton = new System.Windows.Forms.Button();
            this.sendMessageButton = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.frame = new System.Windows.Forms.TabControl();
            this.tabRadiology = new System.Windows.Forms.TabPage();
            this.explainDurXray = new System.Windows.Forms.Label();
            this.btnRadiologyTransfer = new System.Windows.Forms.Button();
            this.btnRadiologyRemove = new System.Windows.Forms.Button();
            this.btnRadiologyAddFiles = new System.Windows.Forms.Button();
            this.lblRadiologyTransferedHeader = new System.Windows.Forms.Label();
            this.lblRadiologyUntrasferedHeader = new System.Windows.Forms.Label();
            this.dgvRadiologySent = new System.Windows.Forms.DataGridView();
            this.filenameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displaynameDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TransferTimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mediaDataRadiologyBindingListBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvRadiologyUnsent = new System.Windows.Forms.DataGridView();
            this.filenameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displaynameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlayWhenRadiology = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.delayDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MediaSizeRadiology = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AutoCloseSecondsXray = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.manualCloseSecondsXray = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.regionPanel = new System.Windows.Forms.Panel();
            this.regionComboBox = new System.Windows.Forms.ComboBox();
            this.regionLabel = new System.Windows.Forms.Label();
            this.tabMultimedia = new System.Windows.Forms.TabPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnMultimediaTransfer = new System.Windows.Forms.Button();
            this.btnMultimediaRemove = new System.Windows.Forms.Button();
            this.btnMultimediaAddFiles = new System.Windows.Forms.Button();
            this.dgvMultimediaSent = new System.Windows.Forms.DataGridView();
            this.filenameDataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displaynameDataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transferTimeStampDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mediaDataMultimediaBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvMultimediaUnsent = new System.Windows.Forms.DataGridView();
            this.filenameDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displaynameDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlayWhenMultimedia = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.delayDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MediaSizeMultimedia = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.AutoClose = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.manualCloseSecondsMultimedia = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabLabresults = new System.Windows.Forms.TabPage();
            this.explainDurLab = new System.Windows.Forms.Label();
            this.btnLabresultsTransfer = new System.Windows.Forms.Button();
            this.btnLabresultsRemove = new System.Windows.Forms.Button();
            this.btnLabresultsAddFiles = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.dgvLabresultsSent = new System.Windows.Forms.DataGridView();
            this.filenameDataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displaynameDataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.transferTimeStampDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mediaDataLabReportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dgvLabresultsUnsent = new System.Windows.Forms.DataGridView();
            this.filenameDataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.displaynameDataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PlayWhenLabresults = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.delayDataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.MediaSizeLabResults = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.autoCloseSecondsLab = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.manualCloseSecondsLab = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lblPreviewTransferredPreviewHeader = new System.Windows.Forms.Label();
            this.lbPreviewUntransferredHeader = new System.Windows.Forms.Label();
            this.previewVideoUntransferred = new AxWMPLib.AxWindowsMediaPlayer();
            this.previewVideoTransferred = new AxWMPLib.AxWindowsMediaPlayer();
            this.previewHtmlUntransferred = new Lleap.Ui.MediaDisplayPanel();
            this.previewHtmlTransferred = new Lleap.Ui.MediaDisplayPanel();
            this.previewTextUntransferred = new System.Windows.Forms.TextBox();
            this.previewTextTransferred = new System.Windows.Forms.TextBox();
            this.previewPictureUntransferred = new System.Windows.Forms.PictureBox();
            this.previewPictureTransferred = new System.Windows.Forms.PictureBox();
            this.panel1.SuspendLayout();
            this.frame.SuspendLayout();
            this.tabRadiology.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRadiologySent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataRadiologyBindingListBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRadiologyUnsent)).BeginInit();
            this.regionPanel.SuspendLayout();
            this.tabMultimedia.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultimediaSent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataMultimediaBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultimediaUnsent)).BeginInit();
            this.tabLabresults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLabresultsSent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataLabReportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLabresultsUnsent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewVideoUntransferred)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewVideoTransferred)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureUntransferred)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureTransferred)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.downloadForPreviewButton);
            this.panel1.Controls.Add(this.sendMessageButton);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.frame);
            this.panel1.Controls.Add(this.lblPreviewTransferredPreviewHeader);
            this.panel1.Controls.Add(this.lbPreviewUntransferredHeader);
            this.panel1.Controls.Add(this.previewVideoUntransferred);
            this.panel1.Controls.Add(this.previewVideoTransferred);
            this.panel1.Controls.Add(this.previewHtmlUntransferred);
            this.panel1.Controls.Add(this.previewHtmlTransferred);
            this.panel1.Controls.Add(this.previewTextUntransferred);
            this.panel1.Controls.Add(this.previewTextTransferred);
            this.panel1.Controls.Add(this.previewPictureUntransferred);
            this.panel1.Controls.Add(this.previewPictureTransferred);
            this.panel1.Name = "panel1";
            // 
            // downloadForPreviewButton
            // 
            resources.ApplyResources(this.downloadForPreviewButton, "downloadForPreviewButton");
            this.downloadForPreviewButton.Name = "downloadForPreviewButton";
            this.downloadForPreviewButton.UseVisualStyleBackColor = true;
            this.downloadForPreviewButton.Click += new System.EventHandler(this.downloadForPreviewButton_Click);
            // 
            // sendMessageButton
            // 
            resources.ApplyResources(this.sendMessageButton, "sendMessageButton");
            this.sendMessageButton.Name = "sendMessageButton";
            this.sendMessageButton.UseVisualStyleBackColor = true;
            this.sendMessageButton.Click += new System.EventHandler(this.sendMessageButton_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frame
            // 
            resources.ApplyResources(this.frame, "frame");
            this.frame.Controls.Add(this.tabRadiology);
            this.frame.Controls.Add(this.tabMultimedia);
            this.frame.Controls.Add(this.tabLabresults);
            this.frame.Name = "frame";
            this.frame.SelectedIndex = 0;
            this.frame.Selected += new System.Windows.Forms.TabControlEventHandler(this.frame_Selected);
            // 
            // tabRadiology
            // 
            this.tabRadiology.Controls.Add(this.explainDurXray);
            this.tabRadiology.Controls.Add(this.btnRadiologyTransfer);
            this.tabRadiology.Controls.Add(this.btnRadiologyRemove);
            this.tabRadiology.Controls.Add(this.btnRadiologyAddFiles);
            this.tabRadiology.Controls.Add(this.lblRadiologyTransferedHeader);
            this.tabRadiology.Controls.Add(this.lblRadiologyUntrasferedHeader);
            this.tabRadiology.Controls.Add(this.dgvRadiologySent);
            this.tabRadiology.Controls.Add(this.dgvRadiologyUnsent);
            this.tabRadiology.Controls.Add(this.regionPanel);
            resources.ApplyResources(this.tabRadiology, "tabRadiology");
            this.tabRadiology.Name = "tabRadiology";
            this.tabRadiology.UseVisualStyleBackColor = true;
            this.tabRadiology.Click += new System.EventHandler(this.tabRadiology_Click);
            // 
            // explainDurXray
            // 
            resources.ApplyResources(this.explainDurXray, "explainDurXray");
            this.explainDurXray.Name = "explainDurXray";
            // 
            // btnRadiologyTransfer
            // 
            resources.ApplyResources(this.btnRadiologyTransfer, "btnRadiologyTransfer");
            this.btnRadiologyTransfer.AutoEllipsis = true;
            this.btnRadiologyTransfer.Name = "btnRadiologyTransfer";
            this.btnRadiologyTransfer.UseVisualStyleBackColor = true;
            this.btnRadiologyTransfer.Click += new System.EventHandler(this.buttonRadiologyTransfer_Click);
            // 
            // btnRadiologyRemove
            // 
            resources.ApplyResources(this.btnRadiologyRemove, "btnRadiologyRemove");
            this.btnRadiologyRemove.AutoEllipsis = true;
            this.btnRadiologyRemove.Name = "btnRadiologyRemove";
            this.btnRadiologyRemove.UseVisualStyleBackColor = true;
            this.btnRadiologyRemove.Click += new System.EventHandler(this.buttonRadiologyRemove_Click);
            // 
            // btnRadiologyAddFiles
            // 
            resources.ApplyResources(this.btnRadiologyAddFiles, "btnRadiologyAddFiles");
            this.btnRadiologyAddFiles.AutoEllipsis = true;
            this.btnRadiologyAddFiles.Name = "btnRadiologyAddFiles";
            this.btnRadiologyAddFiles.UseVisualStyleBackColor = true;
            this.btnRadiologyAddFiles.Click += new System.EventHandler(this.buttonRadiologyAddFiles_Click);
            // 
            // lblRadiologyTransferedHeader
            // 
            resources.ApplyResources(this.lblRadiologyTransferedHeader, "lblRadiologyTransferedHeader");
            this.lblRadiologyTransferedHeader.Name = "lblRadiologyTransferedHeader";
            // 
            // lblRadiologyUntrasferedHeader
            // 
            resources.ApplyResources(this.lblRadiologyUntrasferedHeader, "lblRadiologyUntrasferedHeader");
            this.lblRadiologyUntrasferedHeader.Name = "lblRadiologyUntrasferedHeader";
            // 
            // dgvRadiologySent
            // 
            this.dgvRadiologySent.AllowUserToAddRows = false;
            this.dgvRadiologySent.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvRadiologySent, "dgvRadiologySent");
            this.dgvRadiologySent.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRadiologySent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvRadiologySent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRadiologySent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filenameDataGridViewTextBoxColumn1,
            this.displaynameDataGridViewTextBoxColumn1,
            this.TransferTimeStamp});
            this.dgvRadiologySent.DataSource = this.mediaDataRadiologyBindingListBindingSource;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRadiologySent.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgvRadiologySent.Name = "dgvRadiologySent";
            this.dgvRadiologySent.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRadiologySent.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvRadiologySent.RowTemplate.Height = 18;
            this.dgvRadiologySent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRadiologySent.SelectionChanged += new System.EventHandler(this.dgvRadiologySent_SelectionChanged);
            // 
            // filenameDataGridViewTextBoxColumn1
            // 
            this.filenameDataGridViewTextBoxColumn1.DataPropertyName = "Filename";
            resources.ApplyResources(this.filenameDataGridViewTextBoxColumn1, "filenameDataGridViewTextBoxColumn1");
            this.filenameDataGridViewTextBoxColumn1.Name = "filenameDataGridViewTextBoxColumn1";
            this.filenameDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // displaynameDataGridViewTextBoxColumn1
            // 
            this.displaynameDataGridViewTextBoxColumn1.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn1, "displaynameDataGridViewTextBoxColumn1");
            this.displaynameDataGridViewTextBoxColumn1.Name = "displaynameDataGridViewTextBoxColumn1";
            this.displaynameDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // TransferTimeStamp
            // 
            this.TransferTimeStamp.DataPropertyName = "TransferTimeStamp";
            resources.ApplyResources(this.TransferTimeStamp, "TransferTimeStamp");
            this.TransferTimeStamp.Name = "TransferTimeStamp";
            this.TransferTimeStamp.ReadOnly = true;
            // 
            // mediaDataRadiologyBindingListBindingSource
            // 
            this.mediaDataRadiologyBindingListBindingSource.DataSource = typeof(MediaDataRadiology);
            // 
            // dgvRadiologyUnsent
            // 
            this.dgvRadiologyUnsent.AllowUserToAddRows = false;
            this.dgvRadiologyUnsent.AllowUserToDeleteRows = false;
            this.dgvRadiologyUnsent.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dgvRadiologyUnsent, "dgvRadiologyUnsent");
            this.dgvRadiologyUnsent.AutoGenerateColumns = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRadiologyUnsent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvRadiologyUnsent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvRadiologyUnsent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filenameDataGridViewTextBoxColumn,
            this.displaynameDataGridViewTextBoxColumn,
            this.PlayWhenRadiology,
            this.delayDataGridViewTextBoxColumn,
            this.MediaSizeRadiology,
            this.AutoCloseSecondsXray,
            this.manualCloseSecondsXray});
            this.dgvRadiologyUnsent.DataSource = this.mediaDataRadiologyBindingListBindingSource;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvRadiologyUnsent.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgvRadiologyUnsent.Name = "dgvRadiologyUnsent";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvRadiologyUnsent.RowHeadersDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvRadiologyUnsent.RowTemplate.Height = 18;
            this.dgvRadiologyUnsent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvRadiologyUnsent.SelectionChanged += new System.EventHandler(this.dgvRadiologyUnsent_SelectionChanged);
            // 
            // filenameDataGridViewTextBoxColumn
            // 
            this.filenameDataGridViewTextBoxColumn.DataPropertyName = "Filename";
            dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.ControlLight;
            this.filenameDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            resources.ApplyResources(this.filenameDataGridViewTextBoxColumn, "filenameDataGridViewTextBoxColumn");
            this.filenameDataGridViewTextBoxColumn.Name = "filenameDataGridViewTextBoxColumn";
            this.filenameDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // displaynameDataGridViewTextBoxColumn
            // 
            this.displaynameDataGridViewTextBoxColumn.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn, "displaynameDataGridViewTextBoxColumn");
            this.displaynameDataGridViewTextBoxColumn.Name = "displaynameDataGridViewTextBoxColumn";
            // 
            // PlayWhenRadiology
            // 
            this.PlayWhenRadiology.DataPropertyName = "PlayWhen";
            resources.ApplyResources(this.PlayWhenRadiology, "PlayWhenRadiology");
            this.PlayWhenRadiology.Name = "PlayWhenRadiology";
            this.PlayWhenRadiology.Resizable = System.Windows.Forms.DataGridViewTriState.True;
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
            this.delayDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.delayDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MediaSizeRadiology
            // 
            this.MediaSizeRadiology.DataPropertyName = "MediaSize";
            resources.ApplyResources(this.MediaSizeRadiology, "MediaSizeRadiology");
            this.MediaSizeRadiology.Name = "MediaSizeRadiology";
            // 
            // AutoCloseSecondsXray
            // 
            this.AutoCloseSecondsXray.DataPropertyName = "AutoCloseSeconds";
            resources.ApplyResources(this.AutoCloseSecondsXray, "AutoCloseSecondsXray");
            this.AutoCloseSecondsXray.Name = "AutoCloseSecondsXray";
            // 
            // manualCloseSecondsXray
            // 
            this.manualCloseSecondsXray.DataPropertyName = "ManualCloseSeconds";
            resources.ApplyResources(this.manualCloseSecondsXray, "manualCloseSecondsXray");
            this.manualCloseSecondsXray.Name = "manualCloseSecondsXray";
            this.manualCloseSecondsXray.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.manualCloseSecondsXray.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // regionPanel
            // 
            this.regionPanel.Controls.Add(this.regionComboBox);
            this.regionPanel.Controls.Add(this.regionLabel);
            resources.ApplyResources(this.regionPanel, "regionPanel");
            this.regionPanel.Name = "regionPanel";
            // 
            // regionComboBox
            // 
            resources.ApplyResources(this.regionComboBox, "regionComboBox");
            this.regionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.regionComboBox.DropDownWidth = 300;
            this.regionComboBox.FormattingEnabled = true;
            this.regionComboBox.Items.AddRange(new object[] {
            resources.GetString("regionComboBox.Items"),
            resources.GetString("regionComboBox.Items1"),
            resources.GetString("regionComboBox.Items2"),
            resources.GetString("regionComboBox.Items3"),
            resources.GetString("regionComboBox.Items4"),
            resources.GetString("regionComboBox.Items5"),
            resources.GetString("regionComboBox.Items6"),
            resources.GetString("regionComboBox.Items7")});
            this.regionComboBox.Name = "regionComboBox";
            this.regionComboBox.SelectedIndexChanged += new System.EventHandler(this.regionComboBox_SelectedIndexChanged);
            // 
            // regionLabel
            // 
            this.regionLabel.AutoEllipsis = true;
            resources.ApplyResources(this.regionLabel, "regionLabel");
            this.regionLabel.Name = "regionLabel";
            // 
            // tabMultimedia
            // 
            this.tabMultimedia.Controls.Add(this.label4);
            this.tabMultimedia.Controls.Add(this.label1);
            this.tabMultimedia.Controls.Add(this.btnMultimediaTransfer);
            this.tabMultimedia.Controls.Add(this.btnMultimediaRemove);
            this.tabMultimedia.Controls.Add(this.btnMultimediaAddFiles);
            this.tabMultimedia.Controls.Add(this.dgvMultimediaSent);
            this.tabMultimedia.Controls.Add(this.dgvMultimediaUnsent);
            resources.ApplyResources(this.tabMultimedia, "tabMultimedia");
            this.tabMultimedia.Name = "tabMultimedia";
            this.tabMultimedia.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnMultimediaTransfer
            // 
            resources.ApplyResources(this.btnMultimediaTransfer, "btnMultimediaTransfer");
            this.btnMultimediaTransfer.Name = "btnMultimediaTransfer";
            this.btnMultimediaTransfer.UseVisualStyleBackColor = true;
            this.btnMultimediaTransfer.Click += new System.EventHandler(this.buttonMultimediaTransfer_Click);
            // 
            // btnMultimediaRemove
            // 
            resources.ApplyResources(this.btnMultimediaRemove, "btnMultimediaRemove");
            this.btnMultimediaRemove.Name = "btnMultimediaRemove";
            this.btnMultimediaRemove.UseVisualStyleBackColor = true;
            this.btnMultimediaRemove.Click += new System.EventHandler(this.buttonMultimediaRemove_Click);
            // 
            // btnMultimediaAddFiles
            // 
            resources.ApplyResources(this.btnMultimediaAddFiles, "btnMultimediaAddFiles");
            this.btnMultimediaAddFiles.Name = "btnMultimediaAddFiles";
            this.btnMultimediaAddFiles.UseVisualStyleBackColor = true;
            this.btnMultimediaAddFiles.Click += new System.EventHandler(this.buttonMultimediaAddFiles_Click);
            // 
            // dgvMultimediaSent
            // 
            this.dgvMultimediaSent.AllowUserToAddRows = false;
            this.dgvMultimediaSent.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvMultimediaSent, "dgvMultimediaSent");
            this.dgvMultimediaSent.AutoGenerateColumns = false;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle8.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle8.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle8.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMultimediaSent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle8;
            this.dgvMultimediaSent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMultimediaSent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filenameDataGridViewTextBoxColumn3,
            this.displaynameDataGridViewTextBoxColumn3,
            this.transferTimeStampDataGridViewTextBoxColumn});
            this.dgvMultimediaSent.DataSource = this.mediaDataMultimediaBindingSource;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle9.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle9.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle9.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle9.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMultimediaSent.DefaultCellStyle = dataGridViewCellStyle9;
            this.dgvMultimediaSent.Name = "dgvMultimediaSent";
            this.dgvMultimediaSent.ReadOnly = true;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMultimediaSent.RowHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dgvMultimediaSent.RowTemplate.Height = 18;
            this.dgvMultimediaSent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMultimediaSent.SelectionChanged += new System.EventHandler(this.dgvMultimediaSent_SelectionChanged);
            // 
            // filenameDataGridViewTextBoxColumn3
            // 
            this.filenameDataGridViewTextBoxColumn3.DataPropertyName = "Filename";
            resources.ApplyResources(this.filenameDataGridViewTextBoxColumn3, "filenameDataGridViewTextBoxColumn3");
            this.filenameDataGridViewTextBoxColumn3.Name = "filenameDataGridViewTextBoxColumn3";
            this.filenameDataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // displaynameDataGridViewTextBoxColumn3
            // 
            this.displaynameDataGridViewTextBoxColumn3.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn3, "displaynameDataGridViewTextBoxColumn3");
            this.displaynameDataGridViewTextBoxColumn3.Name = "displaynameDataGridViewTextBoxColumn3";
            this.displaynameDataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // transferTimeStampDataGridViewTextBoxColumn
            // 
            this.transferTimeStampDataGridViewTextBoxColumn.DataPropertyName = "TransferTimeStamp";
            resources.ApplyResources(this.transferTimeStampDataGridViewTextBoxColumn, "transferTimeStampDataGridViewTextBoxColumn");
            this.transferTimeStampDataGridViewTextBoxColumn.Name = "transferTimeStampDataGridViewTextBoxColumn";
            this.transferTimeStampDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mediaDataMultimediaBindingSource
            // 
            this.mediaDataMultimediaBindingSource.DataSource = typeof(MediaDataMultimedia);
            // 
            // dgvMultimediaUnsent
            // 
            this.dgvMultimediaUnsent.AllowUserToAddRows = false;
            this.dgvMultimediaUnsent.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvMultimediaUnsent, "dgvMultimediaUnsent");
            this.dgvMultimediaUnsent.AutoGenerateColumns = false;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMultimediaUnsent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle11;
            this.dgvMultimediaUnsent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMultimediaUnsent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filenameDataGridViewTextBoxColumn2,
            this.displaynameDataGridViewTextBoxColumn2,
            this.PlayWhenMultimedia,
            this.delayDataGridViewTextBoxColumn1,
            this.MediaSizeMultimedia,
            this.AutoClose,
            this.manualCloseSecondsMultimedia});
            this.dgvMultimediaUnsent.DataSource = this.mediaDataMultimediaBindingSource;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvMultimediaUnsent.DefaultCellStyle = dataGridViewCellStyle12;
            this.dgvMultimediaUnsent.Name = "dgvMultimediaUnsent";
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle13.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle13.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle13.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvMultimediaUnsent.RowHeadersDefaultCellStyle = dataGridViewCellStyle13;
            this.dgvMultimediaUnsent.RowTemplate.Height = 18;
            this.dgvMultimediaUnsent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvMultimediaUnsent.SelectionChanged += new System.EventHandler(this.dgvMultimediaUnsent_SelectionChanged);
            // 
            // filenameDataGridViewTextBoxColumn2
            // 
            this.filenameDataGridViewTextBoxColumn2.DataPropertyName = "Filename";
            dataGridViewCellStyle14.BackColor = System.Drawing.SystemColors.ControlLight;
            this.filenameDataGridViewTextBoxColumn2.DefaultCellStyle = dataGridViewCellStyle14;
            resources.ApplyResources(this.filenameDataGridViewTextBoxColumn2, "filenameDataGridViewTextBoxColumn2");
            this.filenameDataGridViewTextBoxColumn2.Name = "filenameDataGridViewTextBoxColumn2";
            this.filenameDataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // displaynameDataGridViewTextBoxColumn2
            // 
            this.displaynameDataGridViewTextBoxColumn2.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn2, "displaynameDataGridViewTextBoxColumn2");
            this.displaynameDataGridViewTextBoxColumn2.Name = "displaynameDataGridViewTextBoxColumn2";
            // 
            // PlayWhenMultimedia
            // 
            this.PlayWhenMultimedia.DataPropertyName = "PlayWhen";
            resources.ApplyResources(this.PlayWhenMultimedia, "PlayWhenMultimedia");
            this.PlayWhenMultimedia.Name = "PlayWhenMultimedia";
            this.PlayWhenMultimedia.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // delayDataGridViewTextBoxColumn1
            // 
            this.delayDataGridViewTextBoxColumn1.DataPropertyName = "Delay";
            resources.ApplyResources(this.delayDataGridViewTextBoxColumn1, "delayDataGridViewTextBoxColumn1");
            this.delayDataGridViewTextBoxColumn1.Items.AddRange(new object[] {
            "0 min",
            "1 min",
            "2 min",
            "3 min",
            "4 min",
            "5 min",
            "10 min",
            "20 min",
            "30 min"});
            this.delayDataGridViewTextBoxColumn1.Name = "delayDataGridViewTextBoxColumn1";
            this.delayDataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.delayDataGridViewTextBoxColumn1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MediaSizeMultimedia
            // 
            this.MediaSizeMultimedia.DataPropertyName = "MediaSize";
            resources.ApplyResources(this.MediaSizeMultimedia, "MediaSizeMultimedia");
            this.MediaSizeMultimedia.Name = "MediaSizeMultimedia";
            // 
            // AutoClose
            // 
            this.AutoClose.DataPropertyName = "AutoClose";
            resources.ApplyResources(this.AutoClose, "AutoClose");
            this.AutoClose.Name = "AutoClose";
            // 
            // manualCloseSecondsMultimedia
            // 
            this.manualCloseSecondsMultimedia.DataPropertyName = "ManualCloseSeconds";
            resources.ApplyResources(this.manualCloseSecondsMultimedia, "manualCloseSecondsMultimedia");
            this.manualCloseSecondsMultimedia.Name = "manualCloseSecondsMultimedia";
            this.manualCloseSecondsMultimedia.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.manualCloseSecondsMultimedia.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // tabLabresults
            // 
            this.tabLabresults.Controls.Add(this.explainDurLab);
            this.tabLabresults.Controls.Add(this.btnLabresultsTransfer);
            this.tabLabresults.Controls.Add(this.btnLabresultsRemove);
            this.tabLabresults.Controls.Add(this.btnLabresultsAddFiles);
            this.tabLabresults.Controls.Add(this.label7);
            this.tabLabresults.Controls.Add(this.label5);
            this.tabLabresults.Controls.Add(this.dgvLabresultsSent);
            this.tabLabresults.Controls.Add(this.dgvLabresultsUnsent);
            resources.ApplyResources(this.tabLabresults, "tabLabresults");
            this.tabLabresults.Name = "tabLabresults";
            this.tabLabresults.UseVisualStyleBackColor = true;
            // 
            // explainDurLab
            // 
            resources.ApplyResources(this.explainDurLab, "explainDurLab");
            this.explainDurLab.Name = "explainDurLab";
            // 
            // btnLabresultsTransfer
            // 
            resources.ApplyResources(this.btnLabresultsTransfer, "btnLabresultsTransfer");
            this.btnLabresultsTransfer.Name = "btnLabresultsTransfer";
            this.btnLabresultsTransfer.UseVisualStyleBackColor = true;
            this.btnLabresultsTransfer.Click += new System.EventHandler(this.buttonLabresultsTransfer_Click);
            // 
            // btnLabresultsRemove
            // 
            resources.ApplyResources(this.btnLabresultsRemove, "btnLabresultsRemove");
            this.btnLabresultsRemove.Name = "btnLabresultsRemove";
            this.btnLabresultsRemove.UseVisualStyleBackColor = true;
            this.btnLabresultsRemove.Click += new System.EventHandler(this.buttonLabresultsRemove_Click);
            // 
            // btnLabresultsAddFiles
            // 
            resources.ApplyResources(this.btnLabresultsAddFiles, "btnLabresultsAddFiles");
            this.btnLabresultsAddFiles.Name = "btnLabresultsAddFiles";
            this.btnLabresultsAddFiles.UseVisualStyleBackColor = true;
            this.btnLabresultsAddFiles.Click += new System.EventHandler(this.buttonLabresultsAddFiles_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // dgvLabresultsSent
            // 
            this.dgvLabresultsSent.AllowUserToAddRows = false;
            this.dgvLabresultsSent.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvLabresultsSent, "dgvLabresultsSent");
            this.dgvLabresultsSent.AutoGenerateColumns = false;
            dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle15.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle15.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle15.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle15.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle15.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLabresultsSent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle15;
            this.dgvLabresultsSent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLabresultsSent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filenameDataGridViewTextBoxColumn5,
            this.displaynameDataGridViewTextBoxColumn5,
            this.transferTimeStampDataGridViewTextBoxColumn1});
            this.dgvLabresultsSent.DataSource = this.mediaDataLabReportBindingSource;
            dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle16.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle16.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle16.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle16.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle16.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLabresultsSent.DefaultCellStyle = dataGridViewCellStyle16;
            this.dgvLabresultsSent.Name = "dgvLabresultsSent";
            this.dgvLabresultsSent.ReadOnly = true;
            dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLabresultsSent.RowHeadersDefaultCellStyle = dataGridViewCellStyle17;
            this.dgvLabresultsSent.RowTemplate.Height = 18;
            this.dgvLabresultsSent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLabresultsSent.SelectionChanged += new System.EventHandler(this.dgvLabresultsSent_SelectionChanged);
            // 
            // filenameDataGridViewTextBoxColumn5
            // 
            this.filenameDataGridViewTextBoxColumn5.DataPropertyName = "Filename";
            resources.ApplyResources(this.filenameDataGridViewTextBoxColumn5, "filenameDataGridViewTextBoxColumn5");
            this.filenameDataGridViewTextBoxColumn5.Name = "filenameDataGridViewTextBoxColumn5";
            this.filenameDataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // displaynameDataGridViewTextBoxColumn5
            // 
            this.displaynameDataGridViewTextBoxColumn5.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn5, "displaynameDataGridViewTextBoxColumn5");
            this.displaynameDataGridViewTextBoxColumn5.Name = "displaynameDataGridViewTextBoxColumn5";
            this.displaynameDataGridViewTextBoxColumn5.ReadOnly = true;
            // 
            // transferTimeStampDataGridViewTextBoxColumn1
            // 
            this.transferTimeStampDataGridViewTextBoxColumn1.DataPropertyName = "TransferTimeStamp";
            resources.ApplyResources(this.transferTimeStampDataGridViewTextBoxColumn1, "transferTimeStampDataGridViewTextBoxColumn1");
            this.transferTimeStampDataGridViewTextBoxColumn1.Name = "transferTimeStampDataGridViewTextBoxColumn1";
            this.transferTimeStampDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // mediaDataLabReportBindingSource
            // 
            this.mediaDataLabReportBindingSource.DataSource = typeof(MediaDataLabresults);
            // 
            // dgvLabresultsUnsent
            // 
            this.dgvLabresultsUnsent.AllowUserToAddRows = false;
            this.dgvLabresultsUnsent.AllowUserToDeleteRows = false;
            resources.ApplyResources(this.dgvLabresultsUnsent, "dgvLabresultsUnsent");
            this.dgvLabresultsUnsent.AutoGenerateColumns = false;
            dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle18.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLabresultsUnsent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle18;
            this.dgvLabresultsUnsent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvLabresultsUnsent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.filenameDataGridViewTextBoxColumn4,
            this.displaynameDataGridViewTextBoxColumn4,
            this.PlayWhenLabresults,
            this.delayDataGridViewTextBoxColumn2,
            this.MediaSizeLabResults,
            this.autoCloseSecondsLab,
            this.manualCloseSecondsLab});
            this.dgvLabresultsUnsent.DataSource = this.mediaDataLabReportBindingSource;
            dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle19.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle19.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle19.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle19.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvLabresultsUnsent.DefaultCellStyle = dataGridViewCellStyle19;
            this.dgvLabresultsUnsent.Name = "dgvLabresultsUnsent";
            dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle20.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle20.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle20.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle20.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle20.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvLabresultsUnsent.RowHeadersDefaultCellStyle = dataGridViewCellStyle20;
            this.dgvLabresultsUnsent.RowTemplate.Height = 18;
            this.dgvLabresultsUnsent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvLabresultsUnsent.SelectionChanged += new System.EventHandler(this.dgvLabresultsUnsent_SelectionChanged);
            // 
            // filenameDataGridViewTextBoxColumn4
            // 
            this.filenameDataGridViewTextBoxColumn4.DataPropertyName = "Filename";
            dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.ControlLight;
            this.filenameDataGridViewTextBoxColumn4.DefaultCellStyle = dataGridViewCellStyle21;
            resources.ApplyResources(this.filenameDataGridViewTextBoxColumn4, "filenameDataGridViewTextBoxColumn4");
            this.filenameDataGridViewTextBoxColumn4.Name = "filenameDataGridViewTextBoxColumn4";
            this.filenameDataGridViewTextBoxColumn4.ReadOnly = true;
            // 
            // displaynameDataGridViewTextBoxColumn4
            // 
            this.displaynameDataGridViewTextBoxColumn4.DataPropertyName = "Displayname";
            resources.ApplyResources(this.displaynameDataGridViewTextBoxColumn4, "displaynameDataGridViewTextBoxColumn4");
            this.displaynameDataGridViewTextBoxColumn4.Name = "displaynameDataGridViewTextBoxColumn4";
            // 
            // PlayWhenLabresults
            // 
            this.PlayWhenLabresults.DataPropertyName = "PlayWhen";
            resources.ApplyResources(this.PlayWhenLabresults, "PlayWhenLabresults");
            this.PlayWhenLabresults.Name = "PlayWhenLabresults";
            this.PlayWhenLabresults.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // delayDataGridViewTextBoxColumn2
            // 
            this.delayDataGridViewTextBoxColumn2.DataPropertyName = "Delay";
            resources.ApplyResources(this.delayDataGridViewTextBoxColumn2, "delayDataGridViewTextBoxColumn2");
            this.delayDataGridViewTextBoxColumn2.Items.AddRange(new object[] {
            "0 min",
            "1 min",
            "2 min",
            "3 min",
            "4 min",
            "5 min",
            "10 min",
            "20 min",
            "30 min"});
            this.delayDataGridViewTextBoxColumn2.Name = "delayDataGridViewTextBoxColumn2";
            this.delayDataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.delayDataGridViewTextBoxColumn2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // MediaSizeLabResults
            // 
            this.MediaSizeLabResults.DataPropertyName = "MediaSize";
            resources.ApplyResources(this.MediaSizeLabResults, "MediaSizeLabResults");
            this.MediaSizeLabResults.Name = "MediaSizeLabResults";
            // 
            // autoCloseSecondsLab
            // 
            this.autoCloseSecondsLab.DataPropertyName = "AutoCloseSeconds";
            resources.ApplyResources(this.autoCloseSecondsLab, "autoCloseSecondsLab");
            this.autoCloseSecondsLab.Name = "autoCloseSecondsLab";
            // 
            // manualCloseSecondsLab
            // 
            this.manualCloseSecondsLab.DataPropertyName = "ManualCloseSeconds";
            resources.ApplyResources(this.manualCloseSecondsLab, "manualCloseSecondsLab");
            this.manualCloseSecondsLab.Name = "manualCloseSecondsLab";
            this.manualCloseSecondsLab.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.manualCloseSecondsLab.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // lblPreviewTransferredPreviewHeader
            // 
            resources.ApplyResources(this.lblPreviewTransferredPreviewHeader, "lblPreviewTransferredPreviewHeader");
            this.lblPreviewTransferredPreviewHeader.Name = "lblPreviewTransferredPreviewHeader";
            // 
            // lbPreviewUntransferredHeader
            // 
            resources.ApplyResources(this.lbPreviewUntransferredHeader, "lbPreviewUntransferredHeader");
            this.lbPreviewUntransferredHeader.Name = "lbPreviewUntransferredHeader";
            // 
            // previewVideoUntransferred
            // 
            resources.ApplyResources(this.previewVideoUntransferred, "previewVideoUntransferred");
            this.previewVideoUntransferred.Name = "previewVideoUntransferred";
            this.previewVideoUntransferred.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("previewVideoUntransferred.OcxState")));
            // 
            // previewVideoTransferred
            // 
            resources.ApplyResources(this.previewVideoTransferred, "previewVideoTransferred");
            this.previewVideoTransferred.Name = "previewVideoTransferred";
            this.previewVideoTransferred.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("previewVideoTransferred.OcxState")));
            // 
            // previewHtmlUntransferred
            // 
            resources.ApplyResources(this.previewHtmlUntransferred, "previewHtmlUntransferred");
            this.previewHtmlUntransferred.Name = "previewHtmlUntransferred";            
            // 
            // previewHtmlTransferred
            // 
            resources.ApplyResources(this.previewHtmlTransferred, "previewHtmlTransferred");
            this.previewHtmlTransferred.Name = "previewHtmlTransferred";            
            // 
            // previewTextUntransferred
            // 
            resources.ApplyResources(this.previewTextUntransferred, "previewTextUntransferred");
            this.previewTextUntransferred.Name = "previewTextUntransferred";
            // 
            // previewTextTransferred
            // 
            resources.ApplyResources(this.previewTextTransferred, "previewTextTransferred");
            this.previewTextTransferred.Name = "previewTextTransferred";
            // 
            // previewPictureUntransferred
            // 
            resources.ApplyResources(this.previewPictureUntransferred, "previewPictureUntransferred");
            this.previewPictureUntransferred.BackColor = System.Drawing.Color.Transparent;
            this.previewPictureUntransferred.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPictureUntransferred.Name = "previewPictureUntransferred";
            this.previewPictureUntransferred.TabStop = false;
            // 
            // previewPictureTransferred
            // 
            resources.ApplyResources(this.previewPictureTransferred, "previewPictureTransferred");
            this.previewPictureTransferred.BackColor = System.Drawing.Color.Transparent;
            this.previewPictureTransferred.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.previewPictureTransferred.Name = "previewPictureTransferred";
            this.previewPictureTransferred.TabStop = false;
            // 
            // MediaTransferDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MediaTransferDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MediaTransferDialog_FormClosing);
            this.VisibleChanged += new System.EventHandler(this.MediaTransferDialog_VisibleChanged);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.frame.ResumeLayout(false);
            this.tabRadiology.ResumeLayout(false);
            this.tabRadiology.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRadiologySent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataRadiologyBindingListBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvRadiologyUnsent)).EndInit();
            this.regionPanel.ResumeLayout(false);
            this.regionPanel.PerformLayout();
            this.tabMultimedia.ResumeLayout(false);
            this.tabMultimedia.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultimediaSent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataMultimediaBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMultimediaUnsent)).EndInit();
            this.tabLabresults.ResumeLayout(false);
            this.tabLabresults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLabresultsSent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mediaDataLabReportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLabresultsUnsent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewVideoUntransferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewVideoTransferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureUntransferred)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.previewPictureTransferred)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabControl frame;
        private System.Windows.Forms.TabPage tabRadiology;
        private System.Windows.Forms.TabPage tabMultimedia;
        private System.Windows.Forms.TabPage tabLabresults;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView dgvRadiologyUnsent;
        private System.Windows.Forms.DataGridView dgvRadiologySent;
        private System.Windows.Forms.Label lblRadiologyTransferedHeader;
        private System.Windows.Forms.Label lblRadiologyUntrasferedHeader;
        private System.Windows.Forms.PictureBox previewPictureTransferred;
        private System.Windows.Forms.PictureBox previewPictureUntransferred;
        private System.Windows.Forms.Label lbPreviewUntransferredHeader;
        private System.Windows.Forms.Label lblPreviewTransferredPreviewHeader;
        private System.Windows.Forms.BindingSource mediaDataRadiologyBindingListBindingSource;
        private System.Windows.Forms.Button btnRadiologyRemove;
        private System.Windows.Forms.Button btnRadiologyAddFiles;
        private System.Windows.Forms.Button btnRadiologyTransfer;
        private System.Windows.Forms.DataGridView dgvMultimediaUnsent;
        private System.Windows.Forms.Button btnMultimediaTransfer;
        private System.Windows.Forms.Button btnMultimediaRemove;
        private System.Windows.Forms.Button btnMultimediaAddFiles;
        private System.Windows.Forms.DataGridView dgvMultimediaSent;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView dgvLabresultsUnsent;
        private Lleap.Ui.MediaDisplayPanel previewHtmlTransferred;
        private Lleap.Ui.MediaDisplayPanel previewHtmlUntransferred;
        private System.Windows.Forms.TextBox previewTextTransferred;
        private System.Windows.Forms.TextBox previewTextUntransferred;
        private System.Windows.Forms.DataGridView dgvLabresultsSent;
        private System.Windows.Forms.Button btnLabresultsTransfer;
        private System.Windows.Forms.Button btnLabresultsRemove;
        private System.Windows.Forms.Button btnLabresultsAddFiles;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.BindingSource mediaDataMultimediaBindingSource;
        private System.Windows.Forms.BindingSource mediaDataLabReportBindingSource;
        private System.Windows.Forms.Button downloadForPreviewButton;
        private AxWMPLib.AxWindowsMediaPlayer previewVideoTransferred;
        private System.Windows.Forms.Label regionLabel;
        private System.Windows.Forms.ComboBox regionComboBox;
        private System.Windows.Forms.Button sendMessageButton;
        private AxWMPLib.AxWindowsMediaPlayer previewVideoUntransferred;
        private System.Windows.Forms.Label explainDurXray;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn PlayWhenMultimedia;
        private System.Windows.Forms.DataGridViewComboBoxColumn delayDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewComboBoxColumn MediaSizeMultimedia;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AutoClose;
        private System.Windows.Forms.DataGridViewTextBoxColumn manualCloseSecondsMultimedia;
        private System.Windows.Forms.Label explainDurLab;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn TransferTimeStamp;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn transferTimeStampDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn transferTimeStampDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn PlayWhenRadiology;
        private System.Windows.Forms.DataGridViewComboBoxColumn delayDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn MediaSizeRadiology;
        private System.Windows.Forms.DataGridViewTextBoxColumn AutoCloseSecondsXray;
        private System.Windows.Forms.DataGridViewTextBoxColumn manualCloseSecondsXray;
        private System.Windows.Forms.DataGridViewTextBoxColumn filenameDataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn displaynameDataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewComboBoxColumn PlayWhenLabresults;
        private System.Windows.Forms.DataGridViewComboBoxColumn delayDataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewComboBoxColumn MediaSizeLabResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn autoCloseSecondsLab;
        private System.Windows.Forms.DataGridViewTextBoxColumn manualCloseSecondsLab;
        private System.Windows.Forms.Panel regionPanel;

        #endregion
    }
}
