/*
 * Shows a top-most, borderless wait dialog while the connection is down and lets the user choose
 * how to continue. A timer started on each showing closes the dialog after the retry interval.
 * This is the same path the retry button takes, and it does not touch the flags. The exit button
 * and the reselect path set mExitApp before closing. The reselect path also clears the stored
 * simulator name in the registry and launches a fresh copy of the executable. The caller reads the
 * public flags after ShowDialog returns.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ElteNo.LoginManagers
{
    using System.Configuration;
    using System.Threading;
    using Microsoft.Win32;

    public class ReconnectDialog : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label pleaseWaitLabel;
        private System.Windows.Forms.Button reselectManikinButton;
        private System.Windows.Forms.Timer reconnectTimer;
        private System.Windows.Forms.Button exitAppButton;
        private System.Windows.Forms.Button attemptReconnectButton;
        private System.Windows.Forms.Panel backPanel;
        /// <summary>
        /// Names the registry subkey whose LastConnection entry Restart clears; when null, Restart
        /// skips the registry step and only relaunches.
        /// </summary>
        public string mApplicationType;
        public bool mReselectManikin;   //Should we reselect manikin
        public bool mExitApp;           //Should we exit the app

        #region GUI stuff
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReconnectDialog));
            pleaseWaitLabel = new System.Windows.Forms.Label();
            reselectManikinButton = new System.Windows.Forms.Button();
            reconnectTimer = new System.Windows.Forms.Timer(this.components);
            exitAppButton = new System.Windows.Forms.Button();
            attemptReconnectButton = new System.Windows.Forms.Button();
            backPanel = new System.Windows.Forms.Panel();
            backPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // pleaseWaitLabel
            // 
            resources.ApplyResources(pleaseWaitLabel, "pleaseWaitLabel");
            pleaseWaitLabel.ForeColor = System.Drawing.Color.WhiteSmoke;
            pleaseWaitLabel.Name = "pleaseWaitLabel";
            // 
            // reselectManikinButton
            // 
            resources.ApplyResources(reselectManikinButton, "reselectManikinButton");
            reselectManikinButton.Name = "reselectManikinButton";
            reselectManikinButton.UseVisualStyleBackColor = true;
            reselectManikinButton.Click += new System.EventHandler(reselectManikinButton_Click);
            // 
            // reconnectTimer
            // 
            this.reconnectTimer.Interval = 6000;
            this.reconnectTimer.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // exitAppButton
            // 
            resources.ApplyResources(exitAppButton, "exitAppButton");
            exitAppButton.Name = "exitAppButton";
            exitAppButton.UseVisualStyleBackColor = true;
            exitAppButton.Click += new System.EventHandler(this.ExitAppButton_Click);
            // 
            // attemptReconnectButton
            // 
            resources.ApplyResources(attemptReconnectButton, "attemptReconnectButton");
            attemptReconnectButton.Name = "attemptReconnectButton";
            attemptReconnectButton.UseVisualStyleBackColor = true;
            attemptReconnectButton.Click += new System.EventHandler(this.attemptReconnectButton_Click);
            // 
            // backPanel
            // 
            backPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            backPanel.Controls.Add(pleaseWaitLabel);
            backPanel.Controls.Add(attemptReconnectButton);
            backPanel.Controls.Add(exitAppButton);
            backPanel.Controls.Add(reselectManikinButton);
            resources.ApplyResources(backPanel, "backPanel");
            backPanel.Name = "backPanel";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CausesValidation = false;
            this.ControlBox = false;
            this.Controls.Add(backPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReconnectDialog";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.TopMost = true;
            backPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion GUI Stuff

        /// <summary>
        /// Specialized ctor.
        /// </summary>
        public ReconnectDialog()
        {
            InitializeComponent();

            backPanel.BackColor = CommonStyles.SAPSBlack;

            // A non-empty reconnectRetryTimeout setting replaces the 6000 ms interval; it is read
            // as milliseconds, and a non-numeric value makes Convert.ToInt32 throw out of the
            // constructor.
            string value = System.Configuration.ConfigurationManager.AppSettings["reconnectRetryTimeout"];
            if (value != null && 0 < value.Length)
                reconnectTimer.Interval = System.Convert.ToInt32(value);
        }

        /// <summary>
        /// Hides Form.ShowDialog with new, so this version runs only when called through a
        /// ReconnectDialog reference, not through a Form reference.
        /// </summary>
        public new void ShowDialog(IWin32Window owner)
        {
            try
            {
                // Givens?
                mReselectManikin = false;        // is unless user chooses to reselect..
                reconnectTimer.Enabled = true;
                reconnectTimer.Start();
                // With no owner given, the application's main form is used as the owner of the
                // modal dialog.
                if (null == owner)
                    owner = ObsaVex.Util.MainForm;
                base.ShowDialog(owner);
            }
            catch (Exception ex)
            {
                // Log exception
                NetDataLib.ClientWarningManager.get().reportException(ex, "Failed opening ReconnectWindow: " + ex.Message);
                // On failure the timer is stopped so it cannot tick for a dialog that never
                // opened, and the calling thread pauses one second before returning.
                reconnectTimer.Stop();
                System.Threading.Thread.Sleep(1000);
                return;
            }
        }

        private void Reconnect()
        {
            this.Hide();
            reconnectTimer.Stop();
            reconnectTimer.Enabled = false;
            this.Close();
        }

        private void Restart()
        {
            if (mApplicationType != null)
            {
                //Clear last connected manikin
                RegistryKey software = Registry.CurrentUser;
                string keyPath = @"Software\Zalrevel Medical\" + mApplicationType + @"\LastConnection";
                // Opened writable so DeleteValue can remove SimulatorName; a missing key yields
                // null, and a missing value is ignored because throwOnMissingValue is false.
                using (RegistryKey lastConnection = software.OpenSubKey(keyPath, true))
                {
                    if (lastConnection != null)
                    {
                        lastConnection.DeleteValue("SimulatorName", false);
                        lastConnection.Close();
                    }
                }
                software.Close();
            }

            // Start a new instance of the application and close this one
            System.Diagnostics.Process.Start(System.Windows.Forms.Application.ExecutablePath);
            reconnectTimer.Stop();
            mExitApp = true;
            this.Close();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            Reconnect();
        }

        private void reselectManikinButton_Click(object sender, EventArgs e)
        {
            Restart();
        }

        private void ExitAppButton_Click(object sender, EventArgs e)
        {
            reconnectTimer.Stop();
            mExitApp = true;
            this.Close();
        }

        private void attemptReconnectButton_Click(object sender, EventArgs e)
        {
            Reconnect();
        }

    }
}
