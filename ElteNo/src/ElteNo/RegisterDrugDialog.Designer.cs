namespace ElteNo
{
    partial class RegisterDrugDialog
    {
        private System.ComponentModel.IContainer components = null;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterDrugDialog));
            this.selectCategoryHeaderLabel = new System.Windows.Forms.Label();
            this.listTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.searchBox = new System.Windows.Forms.TextBox();
            this.drugsListBox = new System.Windows.Forms.ListBox();
            this.selectAdmHeaderLabel = new System.Windows.Forms.Label();
            this.selectConcentrationHeaderLabel = new System.Windows.Forms.Label();
            this.concentrationListBox = new System.Windows.Forms.ListBox();
            this.selectAmountHeaderLabel = new System.Windows.Forms.Label();
            this.amountPanel = new System.Windows.Forms.Panel();
            this.contNebCheckBox = new System.Windows.Forms.CheckBox();
            this.dosePictureBox = new System.Windows.Forms.PictureBox();
            this.amountPictureBox = new System.Windows.Forms.PictureBox();
            this.doseUnitLabel = new System.Windows.Forms.Label();
            this.amountUnitLabel = new System.Windows.Forms.Label();
            this.linkedPictureBox = new System.Windows.Forms.PictureBox();
            this.unitPictureBox = new System.Windows.Forms.PictureBox();
            this.molPictureBox = new System.Windows.Forms.PictureBox();
            this.registerButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.doseSummaryLabel = new System.Windows.Forms.Label();
            this.doseSummaryHeaderLabel = new System.Windows.Forms.Label();
            this.selectRateHeaderLabel = new System.Windows.Forms.Label();
            this.ratePanel = new System.Windows.Forms.Panel();
            this.capTotalLabel = new System.Windows.Forms.Label();
            this.giveOverLabel = new System.Windows.Forms.Label();
            this.rateLabel = new System.Windows.Forms.Label();
            this.giveOverUnitLabel = new System.Windows.Forms.Label();
            this.giveOverComboBox = new System.Windows.Forms.ComboBox();
            this.totalInfusedValueUnitLabel = new System.Windows.Forms.Label();
            this.totalInfusedLabel = new System.Windows.Forms.Label();
            this.capTotalUnitLabel = new System.Windows.Forms.Label();
            this.rateUnitLabel = new System.Windows.Forms.Label();
            this.setOnHoldCheckBox = new System.Windows.Forms.CheckBox();
            this.capTotalComboBox = new System.Windows.Forms.ComboBox();
            this.weightValueUnitLabel = new System.Windows.Forms.Label();
            this.weightLabel = new System.Windows.Forms.Label();
            this.selectDrugHeaderLabel = new System.Windows.Forms.Label();
            this.routeButton2 = new System.Windows.Forms.RadioButton();
            this.routeButton3 = new System.Windows.Forms.RadioButton();
            this.routeButton4 = new System.Windows.Forms.RadioButton();
            this.routeButton5 = new System.Windows.Forms.RadioButton();
            this.routeButton6 = new System.Windows.Forms.RadioButton();
            this.routeButton7 = new System.Windows.Forms.RadioButton();
            this.routeButton8 = new System.Windows.Forms.RadioButton();
            this.routeLabel1 = new System.Windows.Forms.Label();
            this.routeLabel2 = new System.Windows.Forms.Label();
            this.routeLabel4 = new System.Windows.Forms.Label();
            this.routeLabel3 = new System.Windows.Forms.Label();
            this.routeLabel5 = new System.Windows.Forms.Label();
            this.routeLabel6 = new System.Windows.Forms.Label();
            this.routeLabel7 = new System.Windows.Forms.Label();
            this.routeLabel8 = new System.Windows.Forms.Label();
            this.routeButton1 = new System.Windows.Forms.RadioButton();
            this.removeButton = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.rateComboBox = new SAPSComboBox();
            this.doseComboBox = new SAPSComboBox();
            this.amountComboBox = new SAPSComboBox();
            this.amountPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dosePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.molPictureBox)).BeginInit();
            this.ratePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // selectCategoryHeaderLabel
            // 
            resources.ApplyResources(this.selectCategoryHeaderLabel, "selectCategoryHeaderLabel");
            this.selectCategoryHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.selectCategoryHeaderLabel.Name = "selectCategoryHeaderLabel";
            // 
            // listTypeComboBox
            // 
            this.listTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.listTypeComboBox, "listTypeComboBox");
            this.listTypeComboBox.FormattingEnabled = true;
            this.listTypeComboBox.Items.AddRange(new object[] {
            resources.GetString("listTypeComboBox.Items")});
            this.listTypeComboBox.Name = "listTypeComboBox";
            this.listTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.listTypeComboBox_SelectedIndexChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // searchBox
            // 
            this.searchBox.AllowDrop = true;
            this.searchBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.searchBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            resources.ApplyResources(this.searchBox, "searchBox");
            this.searchBox.Name = "searchBox";
            this.searchBox.Click += new System.EventHandler(this.OnCursorInSearchBox);
            this.searchBox.Enter += new System.EventHandler(this.OnCursorInSearchBox);
            this.searchBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchBox_KeyDown);
            // 
            // drugsListBox
            // 
            this.drugsListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.drugsListBox, "drugsListBox");
            this.drugsListBox.FormattingEnabled = true;
            this.drugsListBox.Name = "drugsListBox";
            this.drugsListBox.SelectedIndexChanged += new System.EventHandler(this.drugsListBox_SelectedIndexChanged);
            // 
            // selectAdmHeaderLabel
            // 
            resources.ApplyResources(this.selectAdmHeaderLabel, "selectAdmHeaderLabel");
            this.selectAdmHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.selectAdmHeaderLabel.Name = "selectAdmHeaderLabel";
            // 
            // selectConcentrationHeaderLabel
            // 
            resources.ApplyResources(this.selectConcentrationHeaderLabel, "selectConcentrationHeaderLabel");
            this.selectConcentrationHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.selectConcentrationHeaderLabel.Name = "selectConcentrationHeaderLabel";
            // 
            // concentrationListBox
            // 
            this.concentrationListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.concentrationListBox, "concentrationListBox");
            this.concentrationListBox.FormattingEnabled = true;
            this.concentrationListBox.Name = "concentrationListBox";
            this.concentrationListBox.SelectedIndexChanged += new System.EventHandler(this.concentrationListBox_SelectedIndexChanged);
            // 
            // selectAmountHeaderLabel
            // 
            resources.ApplyResources(this.selectAmountHeaderLabel, "selectAmountHeaderLabel");
            this.selectAmountHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.selectAmountHeaderLabel.Name = "selectAmountHeaderLabel";
            // 
            // amountPanel
            // 
            this.amountPanel.BackColor = System.Drawing.Color.Transparent;
            this.amountPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.amountPanel.Controls.Add(this.contNebCheckBox);
            this.amountPanel.Controls.Add(this.dosePictureBox);
            this.amountPanel.Controls.Add(this.amountPictureBox);
            this.amountPanel.Controls.Add(this.doseUnitLabel);
            this.amountPanel.Controls.Add(this.doseComboBox);
            this.amountPanel.Controls.Add(this.amountUnitLabel);
            this.amountPanel.Controls.Add(this.amountComboBox);
            this.amountPanel.Controls.Add(this.linkedPictureBox);
            this.amountPanel.Controls.Add(this.unitPictureBox);
            this.amountPanel.Controls.Add(this.molPictureBox);
            resources.ApplyResources(this.amountPanel, "amountPanel");
            this.amountPanel.Name = "amountPanel";
            this.amountPanel.TabStop = true;
            // 
            // contNebCheckBox
            // 
            resources.ApplyResources(this.contNebCheckBox, "contNebCheckBox");
            this.contNebCheckBox.Name = "contNebCheckBox";
            this.contNebCheckBox.UseVisualStyleBackColor = true;
            this.contNebCheckBox.CheckedChanged += new System.EventHandler(this.contNebCheckBox_CheckedChanged);
            // 
            // dosePictureBox
            // 
            resources.ApplyResources(this.dosePictureBox, "dosePictureBox");
            this.dosePictureBox.Name = "dosePictureBox";
            this.dosePictureBox.TabStop = false;
            // 
            // amountPictureBox
            // 
            resources.ApplyResources(this.amountPictureBox, "amountPictureBox");
            this.amountPictureBox.Name = "amountPictureBox";
            this.amountPictureBox.TabStop = false;
            // 
            // doseUnitLabel
            // 
            resources.ApplyResources(this.doseUnitLabel, "doseUnitLabel");
            this.doseUnitLabel.Name = "doseUnitLabel";
            // 
            // amountUnitLabel
            // 
            resources.ApplyResources(this.amountUnitLabel, "amountUnitLabel");
            this.amountUnitLabel.Name = "amountUnitLabel";
            // 
            // linkedPictureBox
            // 
            resources.ApplyResources(this.linkedPictureBox, "linkedPictureBox");
            this.linkedPictureBox.Name = "linkedPictureBox";
            this.linkedPictureBox.TabStop = false;
            // 
            // unitPictureBox
            // 
            resources.ApplyResources(this.unitPictureBox, "unitPictureBox");
            this.unitPictureBox.Name = "unitPictureBox";
            this.unitPictureBox.TabStop = false;
            // 
            // molPictureBox
            // 
            resources.ApplyResources(this.molPictureBox, "molPictureBox");
            this.molPictureBox.Name = "molPictureBox";
            this.molPictureBox.TabStop = false;
            // 
            // registerButton
            // 
            this.registerButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.registerButton, "registerButton");
            this.registerButton.Name = "registerButton";
            this.registerButton.UseVisualStyleBackColor = true;
            this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // doseSummaryLabel
            // 
            this.doseSummaryLabel.BackColor = System.Drawing.Color.Transparent;
            this.doseSummaryLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.doseSummaryLabel, "doseSummaryLabel");
            this.doseSummaryLabel.Name = "doseSummaryLabel";
            // 
            // doseSummaryHeaderLabel
            // 
            resources.ApplyResources(this.doseSummaryHeaderLabel, "doseSummaryHeaderLabel");
            this.doseSummaryHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.doseSummaryHeaderLabel.Name = "doseSummaryHeaderLabel";
            // 
            // selectRateHeaderLabel
            // 
            resources.ApplyResources(this.selectRateHeaderLabel, "selectRateHeaderLabel");
            this.selectRateHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.selectRateHeaderLabel.Name = "selectRateHeaderLabel";
            // 
            // ratePanel
            // 
            this.ratePanel.BackColor = System.Drawing.Color.Transparent;
            this.ratePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ratePanel.Controls.Add(this.capTotalLabel);
            this.ratePanel.Controls.Add(this.giveOverLabel);
            this.ratePanel.Controls.Add(this.rateLabel);
            this.ratePanel.Controls.Add(this.giveOverUnitLabel);
            this.ratePanel.Controls.Add(this.giveOverComboBox);
            this.ratePanel.Controls.Add(this.totalInfusedValueUnitLabel);
            this.ratePanel.Controls.Add(this.totalInfusedLabel);
            this.ratePanel.Controls.Add(this.capTotalUnitLabel);
            this.ratePanel.Controls.Add(this.rateUnitLabel);
            this.ratePanel.Controls.Add(this.setOnHoldCheckBox);
            this.ratePanel.Controls.Add(this.capTotalComboBox);
            this.ratePanel.Controls.Add(this.weightValueUnitLabel);
            this.ratePanel.Controls.Add(this.weightLabel);
            this.ratePanel.Controls.Add(this.rateComboBox);
            resources.ApplyResources(this.ratePanel, "ratePanel");
            this.ratePanel.Name = "ratePanel";
            this.ratePanel.TabStop = true;
            // 
            // capTotalLabel
            // 
            resources.ApplyResources(this.capTotalLabel, "capTotalLabel");
            this.capTotalLabel.Name = "capTotalLabel";
            // 
            // giveOverLabel
            // 
            resources.ApplyResources(this.giveOverLabel, "giveOverLabel");
            this.giveOverLabel.Name = "giveOverLabel";
            // 
            // rateLabel
            // 
            resources.ApplyResources(this.rateLabel, "rateLabel");
            this.rateLabel.Name = "rateLabel";
            // 
            // giveOverUnitLabel
            // 
            resources.ApplyResources(this.giveOverUnitLabel, "giveOverUnitLabel");
            this.giveOverUnitLabel.Name = "giveOverUnitLabel";
            // 
            // giveOverComboBox
            // 
            resources.ApplyResources(this.giveOverComboBox, "giveOverComboBox");
            this.giveOverComboBox.FormattingEnabled = true;
            this.giveOverComboBox.Name = "giveOverComboBox";
            this.giveOverComboBox.TextChanged += new System.EventHandler(this.giveOverComboBox_Changed);
            this.giveOverComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.giveOverComboBox_Validating);
            // 
            // totalInfusedValueUnitLabel
            // 
            resources.ApplyResources(this.totalInfusedValueUnitLabel, "totalInfusedValueUnitLabel");
            this.totalInfusedValueUnitLabel.Name = "totalInfusedValueUnitLabel";
            // 
            // totalInfusedLabel
            // 
            resources.ApplyResources(this.totalInfusedLabel, "totalInfusedLabel");
            this.totalInfusedLabel.Name = "totalInfusedLabel";
            // 
            // capTotalUnitLabel
            // 
            resources.ApplyResources(this.capTotalUnitLabel, "capTotalUnitLabel");
            this.capTotalUnitLabel.Name = "capTotalUnitLabel";
            // 
            // rateUnitLabel
            // 
            resources.ApplyResources(this.rateUnitLabel, "rateUnitLabel");
            this.rateUnitLabel.Name = "rateUnitLabel";
            // 
            // setOnHoldCheckBox
            // 
            this.setOnHoldCheckBox.AutoEllipsis = true;
            resources.ApplyResources(this.setOnHoldCheckBox, "setOnHoldCheckBox");
            this.setOnHoldCheckBox.Name = "setOnHoldCheckBox";
            this.setOnHoldCheckBox.UseVisualStyleBackColor = true;
            // 
            // capTotalComboBox
            // 
            this.capTotalComboBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.capTotalComboBox, "capTotalComboBox");
            this.capTotalComboBox.Name = "capTotalComboBox";
            this.capTotalComboBox.TextChanged += new System.EventHandler(this.capTotalComboBox_Changed);
            this.capTotalComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.capTotalComboBox_Validating);
            // 
            // weightValueUnitLabel
            // 
            resources.ApplyResources(this.weightValueUnitLabel, "weightValueUnitLabel");
            this.weightValueUnitLabel.Name = "weightValueUnitLabel";
            // 
            // weightLabel
            // 
            resources.ApplyResources(this.weightLabel, "weightLabel");
            this.weightLabel.Name = "weightLabel";
            // 
            // selectDrugHeaderLabel
            // 
            resources.ApplyResources(this.selectDrugHeaderLabel, "selectDrugHeaderLabel");
            this.selectDrugHeaderLabel.BackColor = System.Drawing.Color.Transparent;
            this.selectDrugHeaderLabel.Name = "selectDrugHeaderLabel";
            // 
            // routeButton2
            // 
            resources.ApplyResources(this.routeButton2, "routeButton2");
            this.routeButton2.Name = "routeButton2";
            this.routeButton2.UseVisualStyleBackColor = true;
            this.routeButton2.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton2.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton2.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton3
            // 
            resources.ApplyResources(this.routeButton3, "routeButton3");
            this.routeButton3.Name = "routeButton3";
            this.routeButton3.UseVisualStyleBackColor = true;
            this.routeButton3.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton3.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton3.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton4
            // 
            resources.ApplyResources(this.routeButton4, "routeButton4");
            this.routeButton4.Name = "routeButton4";
            this.routeButton4.UseVisualStyleBackColor = true;
            this.routeButton4.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton4.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton4.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton5
            // 
            resources.ApplyResources(this.routeButton5, "routeButton5");
            this.routeButton5.Name = "routeButton5";
            this.routeButton5.UseVisualStyleBackColor = true;
            this.routeButton5.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton5.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton5.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton6
            // 
            resources.ApplyResources(this.routeButton6, "routeButton6");
            this.routeButton6.Name = "routeButton6";
            this.routeButton6.UseVisualStyleBackColor = true;
            this.routeButton6.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton6.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton6.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton7
            // 
            resources.ApplyResources(this.routeButton7, "routeButton7");
            this.routeButton7.Name = "routeButton7";
            this.routeButton7.UseVisualStyleBackColor = true;
            this.routeButton7.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton7.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton7.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton8
            // 
            resources.ApplyResources(this.routeButton8, "routeButton8");
            this.routeButton8.Name = "routeButton8";
            this.routeButton8.UseVisualStyleBackColor = true;
            this.routeButton8.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton8.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton8.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel1
            // 
            this.routeLabel1.AutoEllipsis = true;
            this.routeLabel1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel1, "routeLabel1");
            this.routeLabel1.Name = "routeLabel1";
            this.routeLabel1.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel1.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel2
            // 
            this.routeLabel2.AutoEllipsis = true;
            this.routeLabel2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel2, "routeLabel2");
            this.routeLabel2.Name = "routeLabel2";
            this.routeLabel2.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel2.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel4
            // 
            this.routeLabel4.AutoEllipsis = true;
            this.routeLabel4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel4, "routeLabel4");
            this.routeLabel4.Name = "routeLabel4";
            this.routeLabel4.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel4.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel3
            // 
            this.routeLabel3.AutoEllipsis = true;
            this.routeLabel3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel3, "routeLabel3");
            this.routeLabel3.Name = "routeLabel3";
            this.routeLabel3.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel3.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel5
            // 
            this.routeLabel5.AutoEllipsis = true;
            this.routeLabel5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel5, "routeLabel5");
            this.routeLabel5.Name = "routeLabel5";
            this.routeLabel5.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel5.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel6
            // 
            this.routeLabel6.AutoEllipsis = true;
            this.routeLabel6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel6, "routeLabel6");
            this.routeLabel6.Name = "routeLabel6";
            this.routeLabel6.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel6.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel7
            // 
            this.routeLabel7.AutoEllipsis = true;
            this.routeLabel7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel7, "routeLabel7");
            this.routeLabel7.Name = "routeLabel7";
            this.routeLabel7.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel7.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeLabel8
            // 
            this.routeLabel8.AutoEllipsis = true;
            this.routeLabel8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.routeLabel8, "routeLabel8");
            this.routeLabel8.Name = "routeLabel8";
            this.routeLabel8.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeLabel8.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // routeButton1
            // 
            resources.ApplyResources(this.routeButton1, "routeButton1");
            this.routeButton1.Name = "routeButton1";
            this.routeButton1.TabStop = true;
            this.routeButton1.UseVisualStyleBackColor = true;
            this.routeButton1.CheckedChanged += new System.EventHandler(this.routeButton_CheckedChanged);
            this.routeButton1.MouseEnter += new System.EventHandler(this.routeButton_MouseEnter);
            this.routeButton1.MouseLeave += new System.EventHandler(this.routeButton_MouseLeave);
            // 
            // removeButton
            // 
            this.removeButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.removeButton, "removeButton");
            this.removeButton.Name = "removeButton";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // rateComboBox
            // 
            this.rateComboBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.rateComboBox, "rateComboBox");
            this.rateComboBox.Name = "rateComboBox";
            this.rateComboBox.TextChanged += new System.EventHandler(this.rateComboBox_Changed);
            this.rateComboBox.Validating += new System.ComponentModel.CancelEventHandler(this.rateComboBox_Validating);
            // 
            // doseComboBox
            // 
            this.doseComboBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.doseComboBox, "doseComboBox");
            this.doseComboBox.Name = "doseComboBox";
            this.doseComboBox.TextChanged += new System.EventHandler(this.doseComboBox_Changed);
            // 
            // amountComboBox
            // 
            this.amountComboBox.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.amountComboBox, "amountComboBox");
            this.amountComboBox.Name = "amountComboBox";
            this.amountComboBox.TextChanged += new System.EventHandler(this.amountComboBox_Changed);
            // 
            // RegisterDrugDialog
            // 
            this.AcceptButton = this.registerButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.routeButton1);
            this.Controls.Add(this.routeLabel8);
            this.Controls.Add(this.routeLabel7);
            this.Controls.Add(this.routeLabel6);
            this.Controls.Add(this.routeLabel5);
            this.Controls.Add(this.routeLabel3);
            this.Controls.Add(this.routeLabel4);
            this.Controls.Add(this.routeLabel2);
            this.Controls.Add(this.routeLabel1);
            this.Controls.Add(this.routeButton8);
            this.Controls.Add(this.routeButton7);
            this.Controls.Add(this.routeButton6);
            this.Controls.Add(this.routeButton5);
            this.Controls.Add(this.routeButton4);
            this.Controls.Add(this.routeButton3);
            this.Controls.Add(this.routeButton2);
            this.Controls.Add(this.selectDrugHeaderLabel);
            this.Controls.Add(this.ratePanel);
            this.Controls.Add(this.selectRateHeaderLabel);
            this.Controls.Add(this.doseSummaryHeaderLabel);
            this.Controls.Add(this.doseSummaryLabel);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.registerButton);
            this.Controls.Add(this.amountPanel);
            this.Controls.Add(this.selectAmountHeaderLabel);
            this.Controls.Add(this.concentrationListBox);
            this.Controls.Add(this.selectConcentrationHeaderLabel);
            this.Controls.Add(this.selectAdmHeaderLabel);
            this.Controls.Add(this.drugsListBox);
            this.Controls.Add(this.searchBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.listTypeComboBox);
            this.Controls.Add(this.selectCategoryHeaderLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterDrugDialog";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Shown += new System.EventHandler(this.RegisterDrugDialog_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.RegisterDrugDialog_Paint);
            this.amountPanel.ResumeLayout(false);
            this.amountPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dosePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.amountPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.linkedPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.molPictureBox)).EndInit();
            this.ratePanel.ResumeLayout(false);
            this.ratePanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label selectCategoryHeaderLabel;
        private System.Windows.Forms.ComboBox listTypeComboBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox searchBox;
        private System.Windows.Forms.ListBox drugsListBox;
        private System.Windows.Forms.Label selectAdmHeaderLabel;
        private System.Windows.Forms.Label selectConcentrationHeaderLabel;
        private System.Windows.Forms.ListBox concentrationListBox;
        private System.Windows.Forms.Label selectAmountHeaderLabel;
        private System.Windows.Forms.Panel amountPanel;
        private System.Windows.Forms.Label amountUnitLabel;
        private SAPSComboBox amountComboBox;
        private System.Windows.Forms.Button registerButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Label doseSummaryLabel;
        private System.Windows.Forms.Label doseSummaryHeaderLabel;
        private System.Windows.Forms.Label selectRateHeaderLabel;
        private System.Windows.Forms.Panel ratePanel;
        private System.Windows.Forms.Label weightValueUnitLabel;
        private System.Windows.Forms.Label weightLabel;
        private SAPSComboBox rateComboBox;
        private System.Windows.Forms.ComboBox capTotalComboBox;
        private System.Windows.Forms.Label doseUnitLabel;
        private SAPSComboBox doseComboBox;
        private System.Windows.Forms.PictureBox dosePictureBox;
        private System.Windows.Forms.PictureBox amountPictureBox;
        private System.Windows.Forms.Label selectDrugHeaderLabel;
        public System.Windows.Forms.PictureBox linkedPictureBox;
        private System.Windows.Forms.PictureBox unitPictureBox;
        private System.Windows.Forms.PictureBox molPictureBox;
        private System.Windows.Forms.RadioButton routeButton2;
        private System.Windows.Forms.RadioButton routeButton3;
        private System.Windows.Forms.RadioButton routeButton4;
        private System.Windows.Forms.RadioButton routeButton5;
        private System.Windows.Forms.RadioButton routeButton6;
        private System.Windows.Forms.RadioButton routeButton7;
        private System.Windows.Forms.RadioButton routeButton8;
        private System.Windows.Forms.Label routeLabel1;
        private System.Windows.Forms.Label routeLabel2;
        private System.Windows.Forms.Label routeLabel4;
        private System.Windows.Forms.Label routeLabel3;
        private System.Windows.Forms.Label routeLabel5;
        private System.Windows.Forms.Label routeLabel6;
        private System.Windows.Forms.Label routeLabel7;
        private System.Windows.Forms.Label routeLabel8;
        private System.Windows.Forms.RadioButton routeButton1;
        private System.Windows.Forms.CheckBox setOnHoldCheckBox;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Label rateUnitLabel;
        private System.Windows.Forms.Label capTotalUnitLabel;
        private System.Windows.Forms.Label totalInfusedLabel;
        private System.Windows.Forms.Label totalInfusedValueUnitLabel;
        private System.Windows.Forms.Label giveOverUnitLabel;
        private System.Windows.Forms.ComboBox giveOverComboBox;
        private System.Windows.Forms.Label giveOverLabel;
        private System.Windows.Forms.Label rateLabel;
        private System.Windows.Forms.Label capTotalLabel;
        private System.Windows.Forms.CheckBox contNebCheckBox;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
