/*
 * Hosts a window made by MfcComponentAdapter inside topExtensionPanel, and mirrors two server
 * parameters from list "CL". "seconds" is shown as a time span in the timer box, and the "Fast
 * Forward" flag disables the one-minute button while it is true. ConnectionObtained must run
 * before either fast-forward path or the listeners fire, because it creates both parameters and
 * the adapter. Until then, resizing only rearranges the hidden items.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NetClientLib;
using NetParamLibCS;
using System.ComponentModel;
using Zalrevel.ParameterPrediction;

namespace ElteNo
{
    public class PredictionWnd : GenericUserControl 
    {
        /// <summary>
        /// List name shared by both mirrored parameters.
        /// </summary>
        public const  string ParameterListName = "CL";

        private ParameterVariableInteger secondsVariable;
        private ParameterDocEventBool fastForwardDoc;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button oneMinbutton;
        private System.Windows.Forms.TextBox timerTextBox;
        private System.Windows.Forms.Label futureLabel;
        private System.Windows.Forms.Label historyLabel;

        /// <summary>
        /// Hides the two labels, the timer box and the fast-forward button right after building
        /// them.
        /// </summary>
        public PredictionWnd(System.Windows.Forms.Form parent)
            : base(parent)
        {
            InitializeComponent();

            this.historyLabel.Visible = false;
            this.futureLabel.Visible = false;
            this.timerTextBox.Visible = false;
            this.oneMinbutton.Visible = false;
        }

        public override void MyResizeHandler(object sender, EventArgs args)
        {
            // Before a connection the adapter is null, so only the item layout runs.
            if (m_MfcComponentAdapter != null)
            {
                // The adapter window starts 15 pixels above the panel and is 15 pixels taller, so
                // its bottom still lines up with the panel's bottom: y = −15 and height H + 15 end
                // at H.
                m_MfcComponentAdapter.resizeWindow(0, -15 , topExtensionPanel.Width,
                    topExtensionPanel.Height + 15);
            }
            arrangeItems();
        }

        /// <summary>
        /// Order matters: the control is registered first, then the adapter is created on the panel
        /// and resized, and only then are the parameters created. Any exception is reported and not
        /// rethrown, which can leave the parameters unset.
        /// </summary>
        public override void ConnectionObtained(NetClientLib.INetClient newConnection)
        {
            try
            {
                newConnection.AddComponent(this.Name, this);

                // The UI language is stored in "lang" before the adapter is created. The run-time
                // settings are read-only, so a failed store leaves the adapter its default language.
                try
                {
                    System.Configuration.ConfigurationManager.AppSettings["lang"] =
                        System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
                }
                catch (System.Exception)
                {
                }

                m_MfcComponentAdapter = MfcComponentAdapter.CreateInstance(new ZalrevelWndManager(topExtensionPanel), newConnection);
                MyResizeHandler(null, null);

                prepareModelVariables();
            }
            catch (System.Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "PredictionWnd.ConnectionObtained: " + ex.Message);
            }
        }

        private void prepareModelVariables()
        {
            // The cast assumes the maker returns a ParameterVariableInteger for an INTEGER
            // parameter.
            ParameterVariableInteger sec = (ParameterVariableInteger)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(
                ParameterListName, "seconds", ParameterType.INTEGER, SendBehavior.SEND_ON_CHANGE);

            sec.AddValueListener(secondsTick);
            this.secondsVariable = sec;


            ParameterDocEventBool fastForward = (ParameterDocEventBool)NetClientLib.ParameterMaker.sGet().createServerMirrorParameter(
                ParameterListName, "Fast Forward", ParameterType.BOOL, SendBehavior.SEND_ON_CHANGE);

            fastForward.AddValueListener(fastForwardDocChanged);
            this.fastForwardDoc = fastForward;   
        }

        private void arrangeItems()
        {
            // Integer arithmetic splits the first four fifths of the panel into quarters. For a
            // width of 500, quarter is 2000 / 5 / 4 = 100. With 60-pixel labels and an 80-pixel
            // text box, the history label starts at 100 − 30 − 20 = 50, the text box at 160, and
            // the future label at 300 − 30 + 20 = 290.
            int quarter = 4 * topExtensionPanel.Width / 5 / 4;
            this.historyLabel.Left = quarter - this.historyLabel.Width / 2 - this.timerTextBox.Width / 4;
            this.timerTextBox.Left = 2 * quarter - this.timerTextBox.Width / 2;
            this.futureLabel.Left = 3 * quarter - this.futureLabel.Width / 2 + this.timerTextBox.Width / 4;
        }


        private void secondsTick(object sender, System.EventArgs e)
        {
            // Treats the value as whole seconds: 3725 is shown as 01:02:05.
            TimeSpan ts = TimeSpan.FromSeconds(this.secondsVariable.paramValue);
            this.timerTextBox.Text = ts.ToString();
        }

        private void oneMinbutton_Click(object sender, EventArgs e)
        {
            // Same trigger as fastForward(); both need the parameter created in
            // ConnectionObtained.
            this.fastForwardDoc.TriggerEvent(null, null);
        }

        /// <summary>
        /// Called from outside this control to fast forward a minute.
        /// </summary>
        public void fastForward()
        {
            this.fastForwardDoc.TriggerEvent(null, null);
        }

        private void fastForwardDocChanged(object sender, EventArgs e)
        {
            // The button is disabled while the server reports fast forward as running, and
            // re-enabled when it clears.
            this.oneMinbutton.Enabled = !this.fastForwardDoc.paramValue;
        }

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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(PredictionWnd));
            this.oneMinbutton = new System.Windows.Forms.Button();
            this.timerTextBox = new System.Windows.Forms.TextBox();
            this.historyLabel = new System.Windows.Forms.Label();
            this.futureLabel = new System.Windows.Forms.Label();
            this.topExtensionPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // topExtensionPanel
            // 
            this.topExtensionPanel.Controls.Add(this.futureLabel);
            this.topExtensionPanel.Controls.Add(this.historyLabel);
            this.topExtensionPanel.Controls.Add(this.oneMinbutton);
            this.topExtensionPanel.Controls.Add(this.timerTextBox);
            resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
            // 
            // oneMinbutton
            // 
            resources.ApplyResources(this.oneMinbutton, "oneMinbutton");
            this.oneMinbutton.Image = global::ElteNo.Properties.Resources.FFpil;
            this.oneMinbutton.Name = "oneMinbutton";
            this.toolTipImproved1.SetToolTip(this.oneMinbutton, resources.GetString("oneMinbutton.ToolTip"));
            this.oneMinbutton.UseCompatibleTextRendering = true;
            this.oneMinbutton.UseVisualStyleBackColor = true;
            this.oneMinbutton.Click += new System.EventHandler(this.oneMinbutton_Click);
            // 
            // timerTextBox
            // 
            resources.ApplyResources(this.timerTextBox, "timerTextBox");
            this.timerTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.timerTextBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.timerTextBox.Name = "timerTextBox";
            this.timerTextBox.ReadOnly = true;
            this.timerTextBox.ShortcutsEnabled = false;
            this.timerTextBox.TabStop = false;
            this.toolTipImproved1.SetToolTip(this.timerTextBox, resources.GetString("timerTextBox.ToolTip"));
            // 
            // historyLabel
            // 
            resources.ApplyResources(this.historyLabel, "historyLabel");
            this.historyLabel.BackColor = System.Drawing.Color.Transparent;
            this.historyLabel.Name = "historyLabel";
            this.historyLabel.UseCompatibleTextRendering = true;
            // 
            // futureLabel
            // 
            resources.ApplyResources(this.futureLabel, "futureLabel");
            this.futureLabel.BackColor = System.Drawing.Color.Transparent;
            this.futureLabel.Name = "futureLabel";
            this.futureLabel.UseCompatibleTextRendering = true;
            // 
            // PredictionWnd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.DisplayName = "";
            this.DisplayStyle = GenericUserControl.DisplayStyleEnum.NoHeaderStyle;
            this.GradientColorEnd = System.Drawing.Color.FromArgb(144, 143, 143);
            this.GradientColorStart = System.Drawing.Color.FromArgb(186, 186, 185);
            this.Name = "PredictionWnd";
            this.topExtensionPanel.ResumeLayout(false);
            this.topExtensionPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Gives the adapter the native handle of the control it wraps, here topExtensionPanel.
        /// </summary>
        protected internal class ZalrevelWndManager : IWndManager
        {
            System.Windows.Forms.Control m_Control;
            public ZalrevelWndManager(System.Windows.Forms.Control ctr)
            {
                m_Control = ctr;
            }
            public IntPtr GetExternFrame()
            {
                // Reports an assert if the handle does not exist yet, since reading Handle would
                // otherwise create it at this point.
                NetDataLib.ClientWarningManager.get().reportAssert(m_Control.IsHandleCreated, "PredictionWnd.GetExternFrame");
                return m_Control.Handle;
            }
        }

    }




}
