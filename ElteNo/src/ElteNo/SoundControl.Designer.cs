namespace ElteNo
{
    partial class SoundControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel VocalSoundPanel;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.Button PlayButton;
        private System.Windows.Forms.Button RepeatButton;
        private System.Windows.Forms.Button MoreSoundsButton;
        private System.Windows.Forms.TreeView VocalSoundTreeView;
        private System.Windows.Forms.ImageList imageListVocalSoundControl;
        private System.Windows.Forms.Label BowelLabel;
        private System.Windows.Forms.Label HeartLabel;
        private System.Windows.Forms.Label LeftLungsLabel;
        private System.Windows.Forms.ComboBox BowelComboBox;
        private System.Windows.Forms.ComboBox HeartComboBox;
        private System.Windows.Forms.ComboBox LeftLungComboBox;
        private System.Windows.Forms.Label AuscultationLabel;
        private System.Windows.Forms.Label PulseLabel;
        private System.Windows.Forms.CheckBox PulseCheckBox;
        private System.Windows.Forms.Panel VolumePanel;
        private System.Windows.Forms.Label VolumeCounterLabel;
        private SAPSslider VolumeSapsSlider;
        private System.ComponentModel.BackgroundWorker playBackgroundWorker;
        private System.Windows.Forms.Button auscultationMuteButton;
        private System.Windows.Forms.Button auscultationMuteCancelButton;
        private System.Windows.Forms.Label auscultationMuteLabel;
        private System.Windows.Forms.Label auscultationMuteTimeLabel;
        private System.Windows.Forms.ComboBox RightLungComboBox;
        private System.Windows.Forms.Label RightLungLabel;
        private System.Windows.Forms.Button advancedSoundsControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ComboBox WholeHeartComboBox;
        private System.Windows.Forms.ComboBox WholeBowelComboBox;
        private System.Windows.Forms.ComboBox WholeRightLungComboBox;
        private System.Windows.Forms.ComboBox WholeLeftLungComboBox;
        private System.Windows.Forms.ComboBox WholeBowelVolume;
        private System.Windows.Forms.ComboBox WholeRightLungVolume;
        private System.Windows.Forms.ComboBox WholeLeftLungVolume;
        private System.Windows.Forms.ComboBox WholeHeartVolume;
        private OverlayPictureBox LinkPictureBox;
        private System.Windows.Forms.TableLayoutPanel pcPanel;
        private System.Windows.Forms.Button pcBodySounds;
        private System.Windows.Forms.Button pcAusculationMute;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        internal System.Windows.Forms.ComboBox VocalOverrideCombo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelContractionSound;
        private System.Windows.Forms.Label ContractionSoundLabel;
        private System.Windows.Forms.ComboBox comboBoxContractionSounds;
        private System.Windows.Forms.Button buttonContractionEnable;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoundControl));
            this.VocalSoundPanel = new System.Windows.Forms.Panel();
            this.VocalOverrideCombo = new System.Windows.Forms.ComboBox();
            this.VocalSoundTreeView = new System.Windows.Forms.TreeView();
            this.imageListVocalSoundControl = new System.Windows.Forms.ImageList(this.components);
            this.MoreSoundsButton = new System.Windows.Forms.Button();
            this.RepeatButton = new System.Windows.Forms.Button();
            this.PlayButton = new System.Windows.Forms.Button();
            this.StopButton = new System.Windows.Forms.Button();
            this.BowelComboBox = new System.Windows.Forms.ComboBox();
            this.HeartComboBox = new System.Windows.Forms.ComboBox();
            this.LeftLungComboBox = new System.Windows.Forms.ComboBox();
            this.BowelLabel = new System.Windows.Forms.Label();
            this.HeartLabel = new System.Windows.Forms.Label();
            this.LeftLungsLabel = new System.Windows.Forms.Label();
            this.AuscultationLabel = new System.Windows.Forms.Label();
            this.VolumePanel = new System.Windows.Forms.Panel();
            this.VolumeCounterLabel = new System.Windows.Forms.Label();
            this.VolumeSapsSlider = new SAPSslider();
            this.PulseCheckBox = new System.Windows.Forms.CheckBox();
            this.PulseLabel = new System.Windows.Forms.Label();
            this.playBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.auscultationMuteButton = new System.Windows.Forms.Button();
            this.auscultationMuteCancelButton = new System.Windows.Forms.Button();
            this.auscultationMuteLabel = new System.Windows.Forms.Label();
            this.auscultationMuteTimeLabel = new System.Windows.Forms.Label();
            this.RightLungComboBox = new System.Windows.Forms.ComboBox();
            this.RightLungLabel = new System.Windows.Forms.Label();
            this.advancedSoundsControl = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.WholeHeartComboBox = new System.Windows.Forms.ComboBox();
            this.WholeLeftLungComboBox = new System.Windows.Forms.ComboBox();
            this.WholeRightLungComboBox = new System.Windows.Forms.ComboBox();
            this.WholeBowelComboBox = new System.Windows.Forms.ComboBox();
            this.WholeHeartVolume = new System.Windows.Forms.ComboBox();
            this.WholeLeftLungVolume = new System.Windows.Forms.ComboBox();
            this.WholeRightLungVolume = new System.Windows.Forms.ComboBox();
            this.WholeBowelVolume = new System.Windows.Forms.ComboBox();
            this.LinkPictureBox = new OverlayPictureBox();
            this.pcPanel = new System.Windows.Forms.TableLayoutPanel();
            this.pcBodySounds = new System.Windows.Forms.Button();
            this.pcAusculationMute = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelContractionSound = new System.Windows.Forms.TableLayoutPanel();
            this.ContractionSoundLabel = new System.Windows.Forms.Label();
            this.comboBoxContractionSounds = new System.Windows.Forms.ComboBox();
            this.buttonContractionEnable = new System.Windows.Forms.Button();
            this.topExtensionPanel.SuspendLayout();
            this.VocalSoundPanel.SuspendLayout();
            this.VolumePanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinkPictureBox)).BeginInit();
            this.pcPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel7.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.tableLayoutPanelContractionSound.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.pcPanel);
            this.topExtensionPanel.Controls.Add(this.tableLayoutPanel3);
            this.topExtensionPanel.Controls.Add(this.VocalSoundPanel);
            this.topExtensionPanel.Controls.Add(this.AuscultationLabel);
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // VocalSoundPanel
            // 
            this.VocalSoundPanel.BackColor = System.Drawing.Color.Transparent;
            this.VocalSoundPanel.Controls.Add(this.VocalOverrideCombo);
            this.VocalSoundPanel.Controls.Add(this.VocalSoundTreeView);
            this.VocalSoundPanel.Controls.Add(this.MoreSoundsButton);
            this.VocalSoundPanel.Controls.Add(this.RepeatButton);
            this.VocalSoundPanel.Controls.Add(this.PlayButton);
            this.VocalSoundPanel.Controls.Add(this.StopButton);
            resources.ApplyResources(this.VocalSoundPanel, "VocalSoundPanel");
            this.VocalSoundPanel.Name = "VocalSoundPanel";
            this.VocalSoundPanel.Leave += new System.EventHandler(this.VocalSoundPanel_Leave);
            // 
            // VocalOverrideCombo
            // 
            resources.ApplyResources(this.VocalOverrideCombo, "VocalOverrideCombo");
            this.VocalOverrideCombo.DropDownHeight = 100;
            this.VocalOverrideCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.VocalOverrideCombo.DropDownWidth = 132;
            this.VocalOverrideCombo.FormattingEnabled = true;
            this.VocalOverrideCombo.Name = "VocalOverrideCombo";
            this.toolTipImproved1.SetToolTip(this.VocalOverrideCombo, resources.GetString("VocalOverrideCombo.ToolTip"));
            // 
            // VocalSoundTreeView
            // 
            resources.ApplyResources(this.VocalSoundTreeView, "VocalSoundTreeView");
            this.VocalSoundTreeView.BackColor = System.Drawing.Color.FromArgb(244, 244, 244);
            this.VocalSoundTreeView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.VocalSoundTreeView.ImageList = this.imageListVocalSoundControl;
            this.VocalSoundTreeView.Name = "VocalSoundTreeView";
            this.VocalSoundTreeView.ShowLines = false;
            this.VocalSoundTreeView.ShowPlusMinus = false;
            this.VocalSoundTreeView.ShowRootLines = false;
            this.VocalSoundTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.VocalSoundListView_AfterSelect);
            this.VocalSoundTreeView.DoubleClick += new System.EventHandler(this.VocalSoundListView_DoubleClick);
            this.VocalSoundTreeView.Leave += new System.EventHandler(this.VocalSoundTreeView_Leave);
            // 
            // imageListVocalSoundControl
            // 
            this.imageListVocalSoundControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListVocalSoundControl.ImageStream")));
            this.imageListVocalSoundControl.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListVocalSoundControl.Images.SetKeyName(0, "Play.bmp");
            this.imageListVocalSoundControl.Images.SetKeyName(1, "Pause.bmp");
            this.imageListVocalSoundControl.Images.SetKeyName(2, "empty.png");
            // 
            // MoreSoundsButton
            // 
            resources.ApplyResources(this.MoreSoundsButton, "MoreSoundsButton");
            this.MoreSoundsButton.Name = "MoreSoundsButton";
            this.toolTipImproved1.SetToolTip(this.MoreSoundsButton, resources.GetString("MoreSoundsButton.ToolTip"));
            this.MoreSoundsButton.UseVisualStyleBackColor = true;
            this.MoreSoundsButton.Click += new System.EventHandler(this.MoreSoundsButton_Click);
            // 
            // RepeatButton
            // 
            resources.ApplyResources(this.RepeatButton, "RepeatButton");
            this.RepeatButton.BackColor = System.Drawing.Color.Transparent;
            this.RepeatButton.FlatAppearance.BorderSize = 0;
            this.RepeatButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.RepeatButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.RepeatButton.Image = global::ElteNo.Properties.Resources.ButtonRepeatInactive;
            this.RepeatButton.Name = "RepeatButton";
            this.toolTipImproved1.SetToolTip(this.RepeatButton, resources.GetString("RepeatButton.ToolTip"));
            this.RepeatButton.UseVisualStyleBackColor = false;
            this.RepeatButton.Click += new System.EventHandler(this.RepeatButtonVocalSoundBox_Click);
            this.RepeatButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.RepeatButtonVocalSoundBox_MouseDown);
            this.RepeatButton.MouseEnter += new System.EventHandler(this.RepeatButtonVocalSoundBox_MouseEnter);
            this.RepeatButton.MouseLeave += new System.EventHandler(this.RepeatButtonVocalSoundBox_MouseLeave);
            // 
            // PlayButton
            // 
            resources.ApplyResources(this.PlayButton, "PlayButton");
            this.PlayButton.BackColor = System.Drawing.Color.Transparent;
            this.PlayButton.FlatAppearance.BorderSize = 0;
            this.PlayButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.PlayButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.PlayButton.Image = global::ElteNo.Properties.Resources.ButtonPlayInactive;
            this.PlayButton.Name = "PlayButton";
            this.toolTipImproved1.SetToolTip(this.PlayButton, resources.GetString("PlayButton.ToolTip"));
            this.PlayButton.UseVisualStyleBackColor = false;
            this.PlayButton.Click += new System.EventHandler(this.PlayButtonVocalSoundBox_Click);
            this.PlayButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.PlayButtonVocalSoundBox_MouseDown);
            this.PlayButton.MouseEnter += new System.EventHandler(this.PlayButtonVocalSoundBox_MouseEnter);
            this.PlayButton.MouseLeave += new System.EventHandler(this.PlayButtonVocalSoundBox_MouseLeave);
            // 
            // StopButton
            // 
            resources.ApplyResources(this.StopButton, "StopButton");
            this.StopButton.BackColor = System.Drawing.Color.Transparent;
            this.StopButton.FlatAppearance.BorderSize = 0;
            this.StopButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.StopButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.StopButton.Image = global::ElteNo.Properties.Resources.ButtonStop;
            this.StopButton.Name = "StopButton";
            this.toolTipImproved1.SetToolTip(this.StopButton, resources.GetString("StopButton.ToolTip"));
            this.StopButton.UseVisualStyleBackColor = false;
            this.StopButton.Click += new System.EventHandler(this.StopButtonVocalSoundBox_Click);
            this.StopButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StopButtonVocalSoundBox_MouseDown);
            this.StopButton.MouseEnter += new System.EventHandler(this.StopButtonVocalSoundBox_MouseEnter);
            this.StopButton.MouseLeave += new System.EventHandler(this.StopButtonVocalSoundBox_MouseLeave);
            // 
            // BowelComboBox
            // 
            this.tableLayoutPanel7.SetColumnSpan(this.BowelComboBox, 2);
            resources.ApplyResources(this.BowelComboBox, "BowelComboBox");
            this.BowelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.BowelComboBox.FormattingEnabled = true;
            this.BowelComboBox.Name = "BowelComboBox";
            this.toolTipImproved1.SetToolTip(this.BowelComboBox, resources.GetString("BowelComboBox.ToolTip"));
            this.BowelComboBox.SelectionChangeCommitted += new System.EventHandler(this.BowelComboBox_SelectionChangeCommitted);
            // 
            // HeartComboBox
            // 
            resources.ApplyResources(this.HeartComboBox, "HeartComboBox");
            this.tableLayoutPanel4.SetColumnSpan(this.HeartComboBox, 2);
            this.HeartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.HeartComboBox.FormattingEnabled = true;
            this.HeartComboBox.Name = "HeartComboBox";
            this.toolTipImproved1.SetToolTip(this.HeartComboBox, resources.GetString("HeartComboBox.ToolTip"));
            this.HeartComboBox.SelectionChangeCommitted += new System.EventHandler(this.HeartComboBox_SelectionChangeCommitted);
            // 
            // LeftLungComboBox
            // 
            resources.ApplyResources(this.LeftLungComboBox, "LeftLungComboBox");
            this.tableLayoutPanel5.SetColumnSpan(this.LeftLungComboBox, 2);
            this.LeftLungComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LeftLungComboBox.FormattingEnabled = true;
            this.LeftLungComboBox.Name = "LeftLungComboBox";
            this.toolTipImproved1.SetToolTip(this.LeftLungComboBox, resources.GetString("LeftLungComboBox.ToolTip"));
            this.LeftLungComboBox.SelectionChangeCommitted += new System.EventHandler(this.LeftLungComboBox_SelectionChangeCommitted);
            // 
            // BowelLabel
            // 
            this.BowelLabel.AutoEllipsis = true;
            resources.ApplyResources(this.BowelLabel, "BowelLabel");
            this.BowelLabel.BackColor = System.Drawing.Color.Transparent;
            this.BowelLabel.Name = "BowelLabel";
            // 
            // HeartLabel
            // 
            this.HeartLabel.AutoEllipsis = true;
            resources.ApplyResources(this.HeartLabel, "HeartLabel");
            this.HeartLabel.Name = "HeartLabel";
            // 
            // LeftLungsLabel
            // 
            this.LeftLungsLabel.AutoEllipsis = true;
            resources.ApplyResources(this.LeftLungsLabel, "LeftLungsLabel");
            this.LeftLungsLabel.Name = "LeftLungsLabel";
            // 
            // AuscultationLabel
            // 
            resources.ApplyResources(this.AuscultationLabel, "AuscultationLabel");
            this.AuscultationLabel.Name = "AuscultationLabel";
            // 
            // VolumePanel
            // 
            resources.ApplyResources(this.VolumePanel, "VolumePanel");
            this.VolumePanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel3.SetColumnSpan(this.VolumePanel, 3);
            this.VolumePanel.Controls.Add(this.VolumeCounterLabel);
            this.VolumePanel.Controls.Add(this.VolumeSapsSlider);
            this.VolumePanel.Name = "VolumePanel";
            // 
            // VolumeCounterLabel
            // 
            this.VolumeCounterLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.VolumeCounterLabel, "VolumeCounterLabel");
            this.VolumeCounterLabel.Name = "VolumeCounterLabel";
            // 
            // VolumeSapsSlider
            // 
            resources.ApplyResources(this.VolumeSapsSlider, "VolumeSapsSlider");
            this.VolumeSapsSlider.BackColor = System.Drawing.Color.Transparent;
            this.VolumeSapsSlider.BarInnerColor = System.Drawing.Color.FromArgb(171, 41, 41);
            this.VolumeSapsSlider.BarPenColor = System.Drawing.Color.Black;
            this.VolumeSapsSlider.LargeChange = 1u;
            this.VolumeSapsSlider.Maximum = 9;
            this.VolumeSapsSlider.MouseEffects = false;
            this.VolumeSapsSlider.Name = "VolumeSapsSlider";
            this.VolumeSapsSlider.SmallChange = 1u;
            this.VolumeSapsSlider.ThumbPenColor = System.Drawing.Color.Black;
            this.VolumeSapsSlider.ThumbSize = 10;
            this.toolTipImproved1.SetToolTip(this.VolumeSapsSlider, resources.GetString("VolumeSapsSlider.ToolTip"));
            this.VolumeSapsSlider.Value = 0;
            this.VolumeSapsSlider.ValueCommit += new System.EventHandler(this.VolumeSapsSlider_ValueCommit);
            this.VolumeSapsSlider.ValueChanged += new System.Windows.Forms.ScrollEventHandler(this.VolumeSapsSlider_ValueChanged);
            // 
            // PulseCheckBox
            // 
            resources.ApplyResources(this.PulseCheckBox, "PulseCheckBox");
            this.PulseCheckBox.AutoEllipsis = true;
            this.PulseCheckBox.Name = "PulseCheckBox";
            this.toolTipImproved1.SetToolTip(this.PulseCheckBox, resources.GetString("PulseCheckBox.ToolTip"));
            this.PulseCheckBox.UseVisualStyleBackColor = true;
            this.PulseCheckBox.CheckedChanged += new System.EventHandler(this.PulseCheckBox_CheckedChanged);
            // 
            // PulseLabel
            // 
            this.PulseLabel.AutoEllipsis = true;
            resources.ApplyResources(this.PulseLabel, "PulseLabel");
            this.PulseLabel.Name = "PulseLabel";
            this.toolTipImproved1.SetToolTip(this.PulseLabel, resources.GetString("PulseLabel.ToolTip"));
            // 
            // playBackgroundWorker
            // 
            this.playBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.playBackgroundWorker_DoWork);
            // 
            // auscultationMuteButton
            // 
            this.auscultationMuteButton.AutoEllipsis = true;
            resources.ApplyResources(this.auscultationMuteButton, "auscultationMuteButton");
            this.auscultationMuteButton.Name = "auscultationMuteButton";
            this.toolTipImproved1.SetToolTip(this.auscultationMuteButton, resources.GetString("auscultationMuteButton.ToolTip"));
            this.auscultationMuteButton.UseVisualStyleBackColor = true;
            this.auscultationMuteButton.Click += new System.EventHandler(this.auscultationMuteButton_Click);
            // 
            // auscultationMuteCancelButton
            // 
            this.auscultationMuteCancelButton.AutoEllipsis = true;
            resources.ApplyResources(this.auscultationMuteCancelButton, "auscultationMuteCancelButton");
            this.auscultationMuteCancelButton.Name = "auscultationMuteCancelButton";
            this.auscultationMuteCancelButton.Click += new System.EventHandler(this.auscultationMuteCancelButton_Click);
            // 
            // auscultationMuteLabel
            // 
            this.auscultationMuteLabel.AutoEllipsis = true;
            resources.ApplyResources(this.auscultationMuteLabel, "auscultationMuteLabel");
            this.auscultationMuteLabel.Name = "auscultationMuteLabel";
            // 
            // auscultationMuteTimeLabel
            // 
            this.auscultationMuteTimeLabel.AutoEllipsis = true;
            resources.ApplyResources(this.auscultationMuteTimeLabel, "auscultationMuteTimeLabel");
            this.auscultationMuteTimeLabel.Name = "auscultationMuteTimeLabel";
            // 
            // RightLungComboBox
            // 
            resources.ApplyResources(this.RightLungComboBox, "RightLungComboBox");
            this.tableLayoutPanel6.SetColumnSpan(this.RightLungComboBox, 2);
            this.RightLungComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.RightLungComboBox.FormattingEnabled = true;
            this.RightLungComboBox.Name = "RightLungComboBox";
            this.toolTipImproved1.SetToolTip(this.RightLungComboBox, resources.GetString("RightLungComboBox.ToolTip"));
            this.RightLungComboBox.SelectionChangeCommitted += new System.EventHandler(this.RightLungComboBox_SelectionChangeCommitted);
            // 
            // RightLungLabel
            // 
            this.RightLungLabel.AutoEllipsis = true;
            resources.ApplyResources(this.RightLungLabel, "RightLungLabel");
            this.RightLungLabel.Name = "RightLungLabel";
            // 
            // advancedSoundsControl
            // 
            this.advancedSoundsControl.AutoEllipsis = true;
            resources.ApplyResources(this.advancedSoundsControl, "advancedSoundsControl");
            this.advancedSoundsControl.Name = "advancedSoundsControl";
            this.toolTipImproved1.SetToolTip(this.advancedSoundsControl, resources.GetString("advancedSoundsControl.ToolTip"));
            this.advancedSoundsControl.UseVisualStyleBackColor = true;
            this.advancedSoundsControl.Click += new System.EventHandler(this.advancedSoundsControl_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel1, 3);
            this.tableLayoutPanel1.Controls.Add(this.advancedSoundsControl, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.auscultationMuteLabel, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.auscultationMuteTimeLabel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.auscultationMuteButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.auscultationMuteCancelButton, 3, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel3.SetRowSpan(this.tableLayoutPanel1, 2);
            // 
            // WholeHeartComboBox
            // 
            resources.ApplyResources(this.WholeHeartComboBox, "WholeHeartComboBox");
            this.WholeHeartComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeHeartComboBox.FormattingEnabled = true;
            this.WholeHeartComboBox.Name = "WholeHeartComboBox";
            this.toolTipImproved1.SetToolTip(this.WholeHeartComboBox, resources.GetString("WholeHeartComboBox.ToolTip"));
            this.WholeHeartComboBox.SelectedIndexChanged += new System.EventHandler(this.WholeHeartComboBox_SelectedIndexChanged);
            // 
            // WholeLeftLungComboBox
            // 
            resources.ApplyResources(this.WholeLeftLungComboBox, "WholeLeftLungComboBox");
            this.WholeLeftLungComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeLeftLungComboBox.FormattingEnabled = true;
            this.WholeLeftLungComboBox.Name = "WholeLeftLungComboBox";
            this.toolTipImproved1.SetToolTip(this.WholeLeftLungComboBox, resources.GetString("WholeLeftLungComboBox.ToolTip"));
            this.WholeLeftLungComboBox.SelectedIndexChanged += new System.EventHandler(this.WholeLeftLungComboBox_SelectedIndexChanged);
            // 
            // WholeRightLungComboBox
            // 
            resources.ApplyResources(this.WholeRightLungComboBox, "WholeRightLungComboBox");
            this.WholeRightLungComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeRightLungComboBox.FormattingEnabled = true;
            this.WholeRightLungComboBox.Name = "WholeRightLungComboBox";
            this.toolTipImproved1.SetToolTip(this.WholeRightLungComboBox, resources.GetString("WholeRightLungComboBox.ToolTip"));
            this.WholeRightLungComboBox.SelectedIndexChanged += new System.EventHandler(this.WholeRightLungComboBox_SelectedIndexChanged);
            // 
            // WholeBowelComboBox
            // 
            resources.ApplyResources(this.WholeBowelComboBox, "WholeBowelComboBox");
            this.WholeBowelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeBowelComboBox.FormattingEnabled = true;
            this.WholeBowelComboBox.Name = "WholeBowelComboBox";
            this.toolTipImproved1.SetToolTip(this.WholeBowelComboBox, resources.GetString("WholeBowelComboBox.ToolTip"));
            this.WholeBowelComboBox.SelectedIndexChanged += new System.EventHandler(this.WholeBowelComboBox_SelectedIndexChanged);
            // 
            // WholeHeartVolume
            // 
            resources.ApplyResources(this.WholeHeartVolume, "WholeHeartVolume");
            this.WholeHeartVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeHeartVolume.FormattingEnabled = true;
            this.WholeHeartVolume.Items.AddRange(new object[] {
            resources.GetString("WholeHeartVolume.Items"),
            resources.GetString("WholeHeartVolume.Items1"),
            resources.GetString("WholeHeartVolume.Items2"),
            resources.GetString("WholeHeartVolume.Items3"),
            resources.GetString("WholeHeartVolume.Items4"),
            resources.GetString("WholeHeartVolume.Items5"),
            resources.GetString("WholeHeartVolume.Items6"),
            resources.GetString("WholeHeartVolume.Items7"),
            resources.GetString("WholeHeartVolume.Items8"),
            resources.GetString("WholeHeartVolume.Items9"),
            resources.GetString("WholeHeartVolume.Items10")});
            this.WholeHeartVolume.Name = "WholeHeartVolume";
            this.toolTipImproved1.SetToolTip(this.WholeHeartVolume, resources.GetString("WholeHeartVolume.ToolTip"));
            this.WholeHeartVolume.SelectedIndexChanged += new System.EventHandler(this.WholeHeartVolume_SelectedIndexChanged);
            // 
            // WholeLeftLungVolume
            // 
            resources.ApplyResources(this.WholeLeftLungVolume, "WholeLeftLungVolume");
            this.WholeLeftLungVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeLeftLungVolume.FormattingEnabled = true;
            this.WholeLeftLungVolume.Items.AddRange(new object[] {
            resources.GetString("WholeLeftLungVolume.Items"),
            resources.GetString("WholeLeftLungVolume.Items1"),
            resources.GetString("WholeLeftLungVolume.Items2"),
            resources.GetString("WholeLeftLungVolume.Items3"),
            resources.GetString("WholeLeftLungVolume.Items4"),
            resources.GetString("WholeLeftLungVolume.Items5"),
            resources.GetString("WholeLeftLungVolume.Items6"),
            resources.GetString("WholeLeftLungVolume.Items7"),
            resources.GetString("WholeLeftLungVolume.Items8"),
            resources.GetString("WholeLeftLungVolume.Items9"),
            resources.GetString("WholeLeftLungVolume.Items10")});
            this.WholeLeftLungVolume.Name = "WholeLeftLungVolume";
            this.toolTipImproved1.SetToolTip(this.WholeLeftLungVolume, resources.GetString("WholeLeftLungVolume.ToolTip"));
            this.WholeLeftLungVolume.SelectedIndexChanged += new System.EventHandler(this.WholeLeftLungVolume_SelectedIndexChanged);
            // 
            // WholeRightLungVolume
            // 
            resources.ApplyResources(this.WholeRightLungVolume, "WholeRightLungVolume");
            this.WholeRightLungVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeRightLungVolume.FormattingEnabled = true;
            this.WholeRightLungVolume.Items.AddRange(new object[] {
            resources.GetString("WholeRightLungVolume.Items"),
            resources.GetString("WholeRightLungVolume.Items1"),
            resources.GetString("WholeRightLungVolume.Items2"),
            resources.GetString("WholeRightLungVolume.Items3"),
            resources.GetString("WholeRightLungVolume.Items4"),
            resources.GetString("WholeRightLungVolume.Items5"),
            resources.GetString("WholeRightLungVolume.Items6"),
            resources.GetString("WholeRightLungVolume.Items7"),
            resources.GetString("WholeRightLungVolume.Items8"),
            resources.GetString("WholeRightLungVolume.Items9"),
            resources.GetString("WholeRightLungVolume.Items10")});
            this.WholeRightLungVolume.Name = "WholeRightLungVolume";
            this.toolTipImproved1.SetToolTip(this.WholeRightLungVolume, resources.GetString("WholeRightLungVolume.ToolTip"));
            this.WholeRightLungVolume.SelectedIndexChanged += new System.EventHandler(this.WholeRightLungVolume_SelectedIndexChanged);
            // 
            // WholeBowelVolume
            // 
            resources.ApplyResources(this.WholeBowelVolume, "WholeBowelVolume");
            this.WholeBowelVolume.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.WholeBowelVolume.FormattingEnabled = true;
            this.WholeBowelVolume.Items.AddRange(new object[] {
            resources.GetString("WholeBowelVolume.Items"),
            resources.GetString("WholeBowelVolume.Items1"),
            resources.GetString("WholeBowelVolume.Items2"),
            resources.GetString("WholeBowelVolume.Items3"),
            resources.GetString("WholeBowelVolume.Items4"),
            resources.GetString("WholeBowelVolume.Items5"),
            resources.GetString("WholeBowelVolume.Items6"),
            resources.GetString("WholeBowelVolume.Items7"),
            resources.GetString("WholeBowelVolume.Items8"),
            resources.GetString("WholeBowelVolume.Items9"),
            resources.GetString("WholeBowelVolume.Items10")});
            this.WholeBowelVolume.Name = "WholeBowelVolume";
            this.toolTipImproved1.SetToolTip(this.WholeBowelVolume, resources.GetString("WholeBowelVolume.ToolTip"));
            this.WholeBowelVolume.SelectedIndexChanged += new System.EventHandler(this.WholeBowelVolume_SelectedIndexChanged);
            // 
            // LinkPictureBox
            // 
            this.LinkPictureBox.Image = global::ElteNo.Properties.Resources.link_open_medium;
            resources.ApplyResources(this.LinkPictureBox, "LinkPictureBox");
            this.LinkPictureBox.Name = "LinkPictureBox";
            this.tableLayoutPanel3.SetRowSpan(this.LinkPictureBox, 2);
            this.LinkPictureBox.TabStop = false;
            this.LinkPictureBox.Click += new System.EventHandler(this.LinkPictureBox_Click);
            // 
            // pcPanel
            // 
            resources.ApplyResources(this.pcPanel, "pcPanel");
            this.pcPanel.Controls.Add(this.pcBodySounds, 0, 0);
            this.pcPanel.Controls.Add(this.pcAusculationMute, 1, 0);
            this.pcPanel.Name = "pcPanel";
            // 
            // pcBodySounds
            // 
            resources.ApplyResources(this.pcBodySounds, "pcBodySounds");
            this.pcBodySounds.Name = "pcBodySounds";
            this.pcBodySounds.UseVisualStyleBackColor = true;
            this.pcBodySounds.Click += new System.EventHandler(this.pcBodySounds_Click);
            // 
            // pcAusculationMute
            // 
            resources.ApplyResources(this.pcAusculationMute, "pcAusculationMute");
            this.pcAusculationMute.Name = "pcAusculationMute";
            this.pcAusculationMute.UseVisualStyleBackColor = true;
            this.pcAusculationMute.Click += new System.EventHandler(this.pcAusculationMute_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.Controls.Add(this.PulseCheckBox, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.PulseLabel, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel7, 1, 3);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel2, 0, 5);
            this.tableLayoutPanel3.Controls.Add(this.VolumePanel, 0, 6);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel1, 0, 4);
            this.tableLayoutPanel3.Controls.Add(this.HeartLabel, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.LeftLungsLabel, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel5, 1, 1);
            this.tableLayoutPanel3.Controls.Add(this.RightLungLabel, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.LinkPictureBox, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.BowelLabel, 0, 3);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanelContractionSound, 0, 7);
            this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel6, 1, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // tableLayoutPanel7
            // 
            resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
            this.tableLayoutPanel7.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel7.Controls.Add(this.WholeBowelComboBox, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.WholeBowelVolume, 1, 0);
            this.tableLayoutPanel7.Controls.Add(this.BowelComboBox, 0, 1);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
            this.tableLayoutPanel4.Controls.Add(this.WholeHeartComboBox, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.WholeHeartVolume, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.HeartComboBox, 0, 1);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // tableLayoutPanel5
            // 
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.WholeLeftLungComboBox, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.WholeLeftLungVolume, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.LeftLungComboBox, 0, 1);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // tableLayoutPanel6
            // 
            resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
            this.tableLayoutPanel6.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel6.Controls.Add(this.WholeRightLungComboBox, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.WholeRightLungVolume, 1, 0);
            this.tableLayoutPanel6.Controls.Add(this.RightLungComboBox, 0, 1);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            // 
            // tableLayoutPanelContractionSound
            // 
            resources.ApplyResources(this.tableLayoutPanelContractionSound, "tableLayoutPanelContractionSound");
            this.tableLayoutPanel3.SetColumnSpan(this.tableLayoutPanelContractionSound, 2);
            this.tableLayoutPanelContractionSound.Controls.Add(this.ContractionSoundLabel, 0, 0);
            this.tableLayoutPanelContractionSound.Controls.Add(this.comboBoxContractionSounds, 0, 1);
            this.tableLayoutPanelContractionSound.Controls.Add(this.buttonContractionEnable, 1, 1);
            this.tableLayoutPanelContractionSound.Name = "tableLayoutPanelContractionSound";
            // 
            // ContractionSoundLabel
            // 
            resources.ApplyResources(this.ContractionSoundLabel, "ContractionSoundLabel");
            this.tableLayoutPanelContractionSound.SetColumnSpan(this.ContractionSoundLabel, 2);
            this.ContractionSoundLabel.Name = "ContractionSoundLabel";
            // 
            // comboBoxContractionSounds
            // 
            resources.ApplyResources(this.comboBoxContractionSounds, "comboBoxContractionSounds");
            this.comboBoxContractionSounds.FormattingEnabled = true;
            this.comboBoxContractionSounds.Name = "comboBoxContractionSounds";
            this.comboBoxContractionSounds.SelectedIndexChanged += new System.EventHandler(this.comboBoxContractionSounds_SelectedIndexChanged);
            this.comboBoxContractionSounds.DisplayMember = "Text";
            this.comboBoxContractionSounds.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // buttonContractionEnable
            // 
            resources.ApplyResources(this.buttonContractionEnable, "buttonContractionEnable");
            this.buttonContractionEnable.Name = "buttonContractionEnable";
            this.buttonContractionEnable.UseVisualStyleBackColor = true;
            this.buttonContractionEnable.Click += new System.EventHandler(this.buttonContractionEnable_Click);
            // 
            // SoundControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.GradientColorEnd = System.Drawing.Color.Transparent;
            this.GradientColorStart = System.Drawing.Color.Transparent;
            this.Name = "SoundControl";
            this.VisibleChanged += new System.EventHandler(this.SoundControl_VisibleChanged);
            this.Resize += new System.EventHandler(this.SoundControl_Resize);
            this.topExtensionPanel.ResumeLayout(false);
            this.topExtensionPanel.PerformLayout();
            this.VocalSoundPanel.ResumeLayout(false);
            this.VocalSoundPanel.PerformLayout();
            this.VolumePanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LinkPictureBox)).EndInit();
            this.pcPanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanelContractionSound.ResumeLayout(false);
            this.tableLayoutPanelContractionSound.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
