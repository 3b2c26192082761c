/*
 * Shows one common action as a clickable row: an optional checked icon, a title label bound to the
 * action's counter, and an optional auto-event icon. A click on any part of the row, or Enter
 * while it has focus, calls the handler given to the constructor with this action. The row is
 * highlighted while the mouse is over it or while it has keyboard focus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
    public class commonActionGUIComponent :LleapBaseWinFormsUserControl
    {
        public CommonAction myAction;

        private event CommonActionsManager.CommonActionsPerformDelegate Perform;
        /// <summary>
        /// Returns the first handler subscribed to Perform, which is the one the constructor added.
        /// This lets a copy of the row be built with the same handler.
        /// </summary>
        public CommonActionsManager.CommonActionsPerformDelegate getPerformAction()
        {
            Delegate[] del = Perform.GetInvocationList();
            return del != null && del.Length > 0 ?
             (CommonActionsManager.CommonActionsPerformDelegate)Perform.GetInvocationList()[0]
             : null;
        }

        private Color autoActionFontColor = Color.CornflowerBlue;
        private Color normalFontColor = Color.Black;

        private PictureBox checkedIcon;
        private Label titleLabel;
        private bool isAutoEvent;
        private PictureBox autoEventIcon;
        private ToolTip toolTip;
        private bool mouseInComponent;

        /// <summary>
        /// Constructor for commonActionGUIComponent
        /// </summary>
        /// <param name="_action">the action shown by the component</param>
        /// <param name="_actionClicked">called when the action is performed</param>
        public commonActionGUIComponent(CommonAction _action,
            CommonActionsManager.CommonActionsPerformDelegate _actionClicked)
        {
            myAction = _action;
            Perform += _actionClicked;

            InitializeComponent();

            // The string check ignores case, so "True" or "TRUE" both mark an auto event; any
            // other value counts as a normal action.
            this.isAutoEvent = myAction.autoEvent.ToLower() == true.ToString().ToLower();            
            autoEventIcon.Visible = this.isAutoEvent;
            titleLabel.ForeColor = this.isAutoEvent ? autoActionFontColor : normalFontColor;

            // Binds the label text to the action's Counter. intToString turns the number into
            // display text each time the binding formats it.
            var titleLabelBindingSource = new System.Windows.Forms.Binding("Text", myAction, "Counter");
            titleLabelBindingSource.Format += intToString;
            titleLabel.DataBindings.Add(titleLabelBindingSource);

            base.GenericEventRegister(autoEventIcon, checkedIcon, titleLabel);
        }

        /// <summary>
        /// Method used for converting integer and setting visibility on image acording to value
        /// </summary>
        private void intToString(object sender, ConvertEventArgs e)
        {
            // A count of 1 shows the plain name with the checked icon, 3 shows "name (3)" with the
            // icon, and 0 or a negative count shows the plain name without the icon.
            if ((int)e.Value == 1)
            {
                checkedIcon.Visible = true;
                e.Value = myAction.eventName;
            }
            else if ((int)e.Value > 1)
            {
                checkedIcon.Visible = true;
                e.Value = myAction.eventName + " (" + e.Value.ToString() + ")";
            }
            else
            {
                checkedIcon.Visible = false;
                e.Value = myAction.eventName;
            }
        }

        /// <summary>
        /// Highlights the control
        /// </summary>
        /// <param name="val">true for highlighted false for not</param>
        private void HighLight(bool val)
        {
            // The label uses AutoEllipsis and may cut off its text, so the tooltip always carries
            // the full text.
            toolTip.SetToolTip(titleLabel, titleLabel.Text);

            if (val)
            {
                this.BackColor = Color.DarkBlue;
                titleLabel.ForeColor = this.isAutoEvent ? Color.WhiteSmoke : Color.White;
            }
            else
            {
                this.BackColor = Color.Transparent;
                titleLabel.ForeColor = this.isAutoEvent ? autoActionFontColor : normalFontColor;
            }
        }

        private void commonActionGUIComponent_MouseEnter(object sender, EventArgs e)
        {
            this.mouseInComponent = true;
            HighLight(true);
        }

        private void commonActionGUIComponent_MouseLeave(object sender, EventArgs e)
        {
            this.mouseInComponent = false;
            // Keeps the highlight while the control has focus. The Leave handler keeps it while
            // the mouse is still inside, so both have to end before the highlight clears.
            if (!this.Focused)
            {
                HighLight(false);
            }
        }

        private void commonActionGUIComponent_MouseClick(object sender, MouseEventArgs e)
        {
            Perform(this, new CommonActionsManager.CommonActionsPerformEventArgs(myAction));
        }

        private void titleLabel_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the auto-event icon directly after the label as the label's width changes.
            this.autoEventIcon.Left = titleLabel.Right;
        }

        private void commonActionGUIComponent_Resize(object sender, EventArgs e)
        {
            // Example: a width of 200, a checked icon ending at 20 and a visible 16-pixel auto
            // icon leave the label 164 pixels.
            int width = this.Width - this.checkedIcon.Right;
            if (autoEventIcon.Visible)
                width -= autoEventIcon.Width;
            titleLabel.Size = new Size(width, titleLabel.Height);
        }

        private void commonActionGUIComponent_Enter(object sender, EventArgs e)
        {
            HighLight(true);
        }

        private void commonActionGUIComponent_Leave(object sender, EventArgs e)
        {
            if (!this.mouseInComponent)
            {
                HighLight(false);
            }
        }

        private void commonActionGUIComponent_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character 13 is the carriage return sent by the Enter key.
            if (e.KeyChar == 13)
            {
                Perform(this, new CommonActionsManager.CommonActionsPerformEventArgs(myAction));
                e.Handled = true;
            }
        }

        #region Designer code
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Every child control shares the row's click, enter and leave handlers, so the whole row
        /// acts as one target.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(commonActionGUIComponent));
            this.checkedIcon = new System.Windows.Forms.PictureBox();
            this.titleLabel = new System.Windows.Forms.Label();
            this.autoEventIcon = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.checkedIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoEventIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedIcon
            // 
            resources.ApplyResources(this.checkedIcon, "checkedIcon");
            this.checkedIcon.Name = "checkedIcon";
            this.checkedIcon.TabStop = false;
            this.checkedIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.commonActionGUIComponent_MouseClick);
            this.checkedIcon.MouseEnter += new System.EventHandler(this.commonActionGUIComponent_MouseEnter);
            this.checkedIcon.MouseLeave += new System.EventHandler(this.commonActionGUIComponent_MouseLeave);
            // 
            // titleLabel
            // 
            this.titleLabel.AutoEllipsis = true;
            resources.ApplyResources(this.titleLabel, "titleLabel");
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.SizeChanged += new System.EventHandler(this.titleLabel_SizeChanged);
            this.titleLabel.MouseClick += new System.Windows.Forms.MouseEventHandler(this.commonActionGUIComponent_MouseClick);
            this.titleLabel.MouseEnter += new System.EventHandler(this.commonActionGUIComponent_MouseEnter);
            this.titleLabel.MouseLeave += new System.EventHandler(this.commonActionGUIComponent_MouseLeave);
            // 
            // autoEventIcon
            // 
            resources.ApplyResources(this.autoEventIcon, "autoEventIcon");
            this.autoEventIcon.Name = "autoEventIcon";
            this.autoEventIcon.TabStop = false;
            this.autoEventIcon.MouseClick += new System.Windows.Forms.MouseEventHandler(this.commonActionGUIComponent_MouseClick);
            this.autoEventIcon.MouseEnter += new System.EventHandler(this.commonActionGUIComponent_MouseEnter);
            this.autoEventIcon.MouseLeave += new System.EventHandler(this.commonActionGUIComponent_MouseLeave);
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 500;
            this.toolTip.ReshowDelay = 200;
            this.toolTip.UseAnimation = false;
            this.toolTip.UseFading = false;
            // 
            // commonActionGUIComponent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.autoEventIcon);
            this.Controls.Add(this.titleLabel);
            this.Controls.Add(this.checkedIcon);
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "commonActionGUIComponent";
            this.Enter += new System.EventHandler(this.commonActionGUIComponent_Enter);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commonActionGUIComponent_KeyPress);
            this.Leave += new System.EventHandler(this.commonActionGUIComponent_Leave);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.commonActionGUIComponent_MouseClick);
            this.MouseEnter += new System.EventHandler(this.commonActionGUIComponent_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.commonActionGUIComponent_MouseLeave);
            this.Resize += new System.EventHandler(this.commonActionGUIComponent_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.checkedIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.autoEventIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
