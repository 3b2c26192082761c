/*
 * Lists one row per client-warning behaviour from the client warning manager and keeps three "all"
 * check boxes in step with those rows. SetBehaviourData rebuilds the rows from the manager's list
 * each time the form is shown or hidden, and each row's BehaviourChanged event recomputes the
 * summary boxes. Clicking a summary box pushes its state down to every row. Done writes the
 * manager's list to the settings and hides the form, while Escape only hides it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ElteNo.Properties;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Ui.Base.Bases.Forms;
using NetCommonLib;
using NetDataLib;

namespace ElteNo
{
    /// <summary>
    /// Form where the instructor chooses, per client warning, whether it is logged, sent or shown,
    /// with three-state "all" boxes on top.
    /// </summary>
    public class ConfigureClientWarning : LleapBaseForm
    {
        /// <summary>
        /// Holds the list last given to SetBehaviourData; RefreshSummaryCheckBoxes reads it and
        /// returns early while it is null.
        /// </summary>
        private List<WarningBehaviourData> behaviourList;

        public ConfigureClientWarning(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            InitializeComponent();

            GenericEventRegister(LogAll, SendAll, ShowAll, DoneBtn);
        }

        /// <summary>
        /// Performs the same rebuild that OnVisibleChanged does, so rows can be filled before the
        /// form is first shown.
        /// </summary>
        public void Init()
        {
            SetBehaviourData(ClientWarningManager.get().warningBehaviours.GetBehaviourList());
        }

        private void SetBehaviourData(List<WarningBehaviourData> behaviourData)
        {
            behaviourList = behaviourData;

            // The controls are copied out before Clear so they can be disposed afterwards; Clear
            // only removes them from the panel, and disposing while looping over the live
            // collection would change it mid-loop.
            Control[] oldCtrls = new Control[LayoutPanel.Controls.Count];
            LayoutPanel.Controls.CopyTo(oldCtrls, 0);
            LayoutPanel.Controls.Clear();
            foreach (Control oldCtrl in oldCtrls)
            {
                oldCtrl.Dispose();
            }
            WarningBehaviourCtrl newCtrl = null;
            // Each new row subscribes BehaviourChanged; the old rows are disposed without
            // unsubscribing.
            foreach (WarningBehaviourData wbd in behaviourData)
            {
                newCtrl = new WarningBehaviourCtrl(wbd);
                newCtrl.BehaviourChanged += BehaviourChanged;
                LayoutPanel.Controls.Add(newCtrl);
            }
            RefreshSummaryCheckBoxes();
            // Gives the new rows the panel's width; OnResize does not read its arguments, so nulls
            // are passed.
            OnResize(null, null);
        }

        private void OnResize(object sender, EventArgs e)
        {
            // Leaves 25 pixels for the flow panel's border and vertical scrollbar.
            int width = LayoutPanel.Width - 25;
            BehaviourHeader.Width = width;
            // The cast in the loop relies on SetBehaviourData putting only WarningBehaviourCtrl
            // rows into the panel; any other child would raise InvalidCastException.
            foreach (WarningBehaviourCtrl ctrl in LayoutPanel.Controls)
            {
                ctrl.Width = width;
            }
        }

        private void BehaviourChanged(object sender, EventArgs e)
        {
            RefreshSummaryCheckBoxes();
        }

        private void RefreshSummaryCheckBoxes()
        {
            // With no behaviours the summary boxes keep whatever state they had.
            if (behaviourList == null || behaviourList.Count == 0)
            {
                return;
            }

            CheckState logAll = LogAll.CheckState;
            CheckState sendAll = SendAll.CheckState;
            CheckState showAll = ShowAll.CheckState;

            // Starts from the first entry; any entry that differs turns the box Indeterminate,
            // e.g. Log true, true, false gives Indeterminate.
            if (behaviourList[0].Log)
            {
                logAll = CheckState.Checked;
            }
            else
            {
                logAll = CheckState.Unchecked;
            }
            if (behaviourList[0].Send)
            {
                sendAll = CheckState.Checked;
            }
            else
            {
                sendAll = CheckState.Unchecked;
            }
            if (behaviourList[0].Show)
            {
                showAll = CheckState.Checked;
            }
            else
            {
                showAll = CheckState.Unchecked;
            }

            // The loop also visits entry 0, which always matches itself; for example Send false,
            // false keeps sendAll Unchecked.
            foreach (WarningBehaviourData wbd in behaviourList)
            {
                if (wbd.Log != behaviourList[0].Log)
                {
                    logAll = CheckState.Indeterminate;
                }
                if (wbd.Send != behaviourList[0].Send)
                {
                    sendAll = CheckState.Indeterminate;
                }
                if (wbd.Show != behaviourList[0].Show)
                {
                    showAll = CheckState.Indeterminate;
                }
            }
            // Setting CheckState here does not push values to the rows, because the "all" handlers
            // are wired to Click rather than to CheckStateChanged.
            LogAll.CheckState = logAll;
            SendAll.CheckState = sendAll;
            ShowAll.CheckState = showAll;
        }

        private void OnLogAllCheckedStateChanged(object sender, EventArgs e)
        {
            // By the time Click fires, the three-state box has already advanced, cycling
            // Unchecked, Checked, Indeterminate. For example, clicking a Checked box moves it to
            // Indeterminate, which is then forced to Unchecked.
            CheckState current = LogAll.CheckState;
            // Indeterminate is only meant as a computed summary, so a click cycling into it is
            // turned into Unchecked and applied to every row.
            if (current == CheckState.Indeterminate)
            {
                LogAll.CheckState = CheckState.Unchecked;
                current = CheckState.Unchecked;

            }

            foreach (WarningBehaviourCtrl ctrl in LayoutPanel.Controls)
            {
                // Setting each row's box is expected to update its behaviour data and raise
                // BehaviourChanged, which recomputes the summaries.
                ctrl.LogSelect.CheckState = current;
            }
        }
        /// <summary>
        /// Same steps as the Log column, applied to each row's SendSelect.
        /// </summary>
        private void OnSendAllCheckedStateChanged(object sender, EventArgs e)
        {
            CheckState current = SendAll.CheckState;
            if (current == CheckState.Indeterminate)
            {
                SendAll.CheckState = CheckState.Unchecked;
                current = CheckState.Unchecked;

            }

            foreach (WarningBehaviourCtrl ctrl in LayoutPanel.Controls)
            {
                ctrl.SendSelect.CheckState = current;
            }
        }
        /// <summary>
        /// Same steps as the Log column, applied to each row's ShowSelect.
        /// </summary>
        private void OnShowAllCheckedStateChanged(object sender, EventArgs e)
        {
            CheckState current = ShowAll.CheckState;
            if (current == CheckState.Indeterminate)
            {
                ShowAll.CheckState = CheckState.Unchecked;
                current = CheckState.Unchecked;
            }

            foreach (WarningBehaviourCtrl ctrl in LayoutPanel.Controls)
            {
                ctrl.ShowSelect.CheckState = current;
            }
        }
        private void DoneBtn_Click(object sender, EventArgs e)
        {
            // Saves the manager's current list, which the rows are assumed to edit in place,
            // rather than the behaviourList copy.
            var str = WarningBehaviourData.ToString(ClientWarningManager.get().warningBehaviours.GetBehaviourList());
            ElteNoSettings.Default.ClientWarnings = str;
            // Save persists the ClientWarnings setting, so it is still there in later runs.
            ElteNoSettings.Default.Save();
            Hide();
        }

        private void OnVisibleChanged(object sender, EventArgs e)
        {
            // Rebuilds the rows whenever the form is shown or hidden, so reopening shows the
            // manager's current values.
            SetBehaviourData(ClientWarningManager.get().warningBehaviours.GetBehaviourList());
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Escape:
                    // Escape hides without saving; only Done writes the settings.
                    Hide();
                    break;
            }

            // Escape still goes on to the base handling, and other keys such as Enter reach the
            // AcceptButton, which is DoneBtn.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Static and independent of any form instance, so it can run before a
        /// ConfigureClientWarning is created.
        /// </summary>
        public static void InitializeClientWarningManager()
        {
            // The callbacks below are empty, so warnings and exceptions reported through them are
            // ignored here.
            ClientWarningManager.get().initialize(false, OnClientWarningException, OnClientWarningMessage);
        }

        private static void OnClientWarningMessage(ExceptionData data)
        {
        }

        private static void OnClientWarningException(Exception data)
        {
        }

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
        /// The summary boxes start as three-state and Indeterminate; RefreshSummaryCheckBoxes
        /// replaces that state as soon as a non-empty list is loaded.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureClientWarning));
            this.LayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.LogAll = new System.Windows.Forms.CheckBox();
            this.SendAll = new System.Windows.Forms.CheckBox();
            this.ShowAll = new System.Windows.Forms.CheckBox();
            this.DoneBtn = new System.Windows.Forms.Button();
            this.BehaviourHeader = new ElteNo.WarningBehaviourHeader();
            this.SuspendLayout();
            // 
            // LayoutPanel
            // 
            resources.ApplyResources(this.LayoutPanel, "LayoutPanel");
            this.LayoutPanel.BackColor = System.Drawing.Color.White;
            this.LayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.LayoutPanel.Name = "LayoutPanel";
            // 
            // LogAll
            // 
            resources.ApplyResources(this.LogAll, "LogAll");
            this.LogAll.Checked = true;
            this.LogAll.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.LogAll.Name = "LogAll";
            this.LogAll.ThreeState = true;
            this.LogAll.UseVisualStyleBackColor = true;
            this.LogAll.Click += new System.EventHandler(this.OnLogAllCheckedStateChanged);
            // 
            // SendAll
            // 
            resources.ApplyResources(this.SendAll, "SendAll");
            this.SendAll.Checked = true;
            this.SendAll.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.SendAll.Name = "SendAll";
            this.SendAll.ThreeState = true;
            this.SendAll.UseVisualStyleBackColor = true;
            this.SendAll.Click += new System.EventHandler(this.OnSendAllCheckedStateChanged);
            // 
            // ShowAll
            // 
            resources.ApplyResources(this.ShowAll, "ShowAll");
            this.ShowAll.Checked = true;
            this.ShowAll.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ShowAll.Name = "ShowAll";
            this.ShowAll.ThreeState = true;
            this.ShowAll.UseVisualStyleBackColor = true;
            this.ShowAll.Click += new System.EventHandler(this.OnShowAllCheckedStateChanged);
            // 
            // DoneBtn
            // 
            resources.ApplyResources(this.DoneBtn, "DoneBtn");
            this.DoneBtn.Name = "DoneBtn";
            this.DoneBtn.UseCompatibleTextRendering = true;
            this.DoneBtn.UseVisualStyleBackColor = true;
            this.DoneBtn.Click += new System.EventHandler(this.DoneBtn_Click);
            // 
            // BehaviourHeader
            // 
            this.BehaviourHeader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.BehaviourHeader, "BehaviourHeader");
            this.BehaviourHeader.Name = "BehaviourHeader";
            // 
            // ConfigureClientWarning
            // 
            this.AcceptButton = this.DoneBtn;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.BehaviourHeader);
            this.Controls.Add(this.DoneBtn);
            this.Controls.Add(this.ShowAll);
            this.Controls.Add(this.SendAll);
            this.Controls.Add(this.LogAll);
            this.Controls.Add(this.LayoutPanel);
            this.Name = "ConfigureClientWarning";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.Resize += new System.EventHandler(this.OnResize);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Nothing in InitializeComponent assigns components, so it stays null and Dispose passes
        /// straight to the base form.
        /// </summary>
        private IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel LayoutPanel;
        private WarningBehaviourHeader BehaviourHeader;
        private System.Windows.Forms.CheckBox LogAll;
        private System.Windows.Forms.CheckBox SendAll;
        private System.Windows.Forms.CheckBox ShowAll;
        private System.Windows.Forms.Button DoneBtn;
    }
}
