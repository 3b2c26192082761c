/*
 * Shows an oxygen flow value as a row of name, value and unit labels next to a button that opens a
 * context menu; its edit and stop entries are raised as EditOxygenEvent and StopOxygenEvent.
 * updateOxygenFlowInfo sets the value text and calls updateLayout, which sizes the control through
 * getHeight and places the labels and dividers. The showDivider flag and the inherited activeMode
 * together decide which of the two divider images is visible, and both setActiveMode and
 * showSeparator apply that rule.
 */
using Lleap.Ui.Base.Bases.UserControls;
using System;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// Displays Oxygen flow status and allows access to a popup information control with more detailed information
    /// </summary>
    /// 
    public partial class OxygenFlowInfoControl : ResizablePopupInfoControl
    {
        /// <summary>
        /// Controls whether a divider is shown and whether getHeight reserves room for it.
        /// </summary>
        private bool showDivider = false;
        private const int spacing = 2; // Space between graph and divider

        protected Label flowUnitLabel;
        protected Label flowLabel;
        protected Button popUpMenubutton;
        protected ContextMenuStrip popUpEventsMenu;
        protected ToolStripMenuItem editToolStripMenuItem;

        public delegate void EditOxygenEventHandler(object sender, EventArgs ea);
        public delegate void StopOxygenEventHandler(object sender, EventArgs ea);
        public event EditOxygenEventHandler EditOxygenEvent;
        public event StopOxygenEventHandler StopOxygenEvent;

        /// <summary>
        /// Layout is redone only when the text actually differs, since the label widths that
        /// updateLayout chains together depend on it.
        /// </summary>
        string flow { set { bool changed = (value != flowValueLabel.Text); flowValueLabel.Text = value; if (changed) updateLayout(); } }

        /// <summary>
        /// Clicks on the control itself and on any of its labels open the same popup menu as the
        /// button.
        /// </summary>
        public OxygenFlowInfoControl()
        {
            InitializeComponent();

            //incorporating sound generation - explicit events;
            Click += popUpMenubutton_Click;
            flowLabel.Click += popUpMenubutton_Click;
            flowValueLabel.Click += popUpMenubutton_Click;
            flowUnitLabel.Click += popUpMenubutton_Click;
            defaultClickHandler += popUpMenubutton_Click;
            this.GenericEventRegister(this, new Control[] { flowLabel, flowValueLabel, flowUnitLabel, popUpMenubutton, popUpEventsMenu });
        }

        /// <summary>
        /// Update displayed data
        /// </summary>
        /// 

        public void updateOxygenFlowInfo(double flow)
        {
            // Negative flows are shown as "0".
            if (flow < 0) this.flow = "0"; else this.flow = flow.ToString();
            updateLayout();
        }

        // Update layout
        private void updateLayout()
        {
            Height = getHeight();
            popUpMenubutton.Top = 0;
            popUpMenubutton.Left = Width - popUpMenubutton.Width;
            // Centres the labels vertically against the button, e.g. a 24 px button and 14 px
            // labels give an offset of 5.
            int relLabelsOffset = popUpMenubutton.Top + (popUpMenubutton.Height - flowLabel.Height) / 2;

            flowLabel.Location = new System.Drawing.Point(0,relLabelsOffset);
            // Each label starts at the previous label's right edge, so they run left to right
            // without overlap.
            flowValueLabel.Location = new System.Drawing.Point(flowLabel.Right, relLabelsOffset);
            flowUnitLabel.Location = new System.Drawing.Point(flowValueLabel.Right, relLabelsOffset);

            dividingLinePictureBox.Top = popUpMenubutton.Bottom + spacing;
            dividingLinePictureBox.Left = 0;
            dividingLinePictureBox.Width = Width;

            // Both divider images share the same bounds, so switching modes swaps only which one
            // is visible.
            dividingLineNormalPictureBox.Location = dividingLinePictureBox.Location;
            dividingLineNormalPictureBox.Bounds = dividingLinePictureBox.Bounds;
        }

        /// <summary>
        /// Background mode
        /// </summary>
        public override void setActiveMode(bool active, System.Drawing.Color color)
        {
            activeMode = active;

            BackColor = color;

            if (activeMode)
            {
                // Only the divider image for the current mode can be visible, and only when
                // showDivider is set.
                dividingLinePictureBox.Visible =showDivider;
                dividingLineNormalPictureBox.Visible = false;
            }
            else
            {
                dividingLinePictureBox.Visible = false;
                dividingLineNormalPictureBox.Visible = showDivider;
            }
        }

        /// <summary>
        /// Indicate whether to draw a thin line at the bottom of the control
        /// </summary>
        public void showSeparator(bool show)
        {
            if (show == showDivider)
                return; // ignore redundant show

            showDivider = show;

            dividingLinePictureBox.Visible = showDivider && activeMode;
            dividingLineNormalPictureBox.Visible = showDivider && !activeMode;

            // Height changes with the divider, so the layout must be recomputed.
            updateLayout();
        }

        /// <summary>
        /// Get current height of control considering whether to show divider
        /// </summary>
        /// 
        private int getHeight()
        {
            // For example, a 24 px button with spacing 2 gives 26; with a 2 px divider it becomes
            // 30.
            int h = popUpMenubutton.Height + spacing;

            if (showDivider)
            {
                h += dividingLinePictureBox.Height + spacing;
            }

            return h;
        }

        private void popUpMenubutton_Click(object sender, EventArgs e)
        {

            // Opens the menu at the screen position of the button's top-right corner.
            popUpEventsMenu.Show(popUpMenubutton.PointToScreen(new System.Drawing.Point(popUpMenubutton.Bounds.Width, 0)));
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Passes on the menu item as sender together with its click arguments.
            EditOxygenEvent(sender, e);
        }

        private void removeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            StopOxygenEvent(sender, e);
        }
    }
}
