using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NetClientLib;
using ObsaVex;

namespace ElteNo
{
    public partial class UndockedControlForm : Form
    {
        private IGenericUserControl theControl = null;
        private DockStyle originalDockStyle;

        public UndockedControlForm()
        {
            InitializeComponent();
        }

        public UndockedControlForm(Form parent) : this()
        {
            Owner = parent;
        }

        public UndockedControlForm(Button startPauseButton, Button addCommentButton, Button debriefButton, Form parent) : this()
        {
            Owner = parent;
        }

        public void AddUserControl(IGenericUserControl newControl)
        {
            // Get border width and height so that we can calculate desired size of dockable form (border style is sizable)
            // These values are added to both width and height of control later on
            Int32 borderWidth = Width - ClientRectangle.Width;
            Int32 borderHeight = Height - ClientRectangle.Height;
            
            // For example, a 300x200 control minimum with 16 and 39 pixel borders gives a 316x239
            // form minimum.
            MinimumSize = new Size(newControl.OriginalControl.MinimumSize.Width + borderWidth, newControl.OriginalControl.MinimumSize.Height + borderHeight);
            
            theControl = newControl;
            // Saved so closing the form can give the control back the dock style it had before it
            // was set to Fill.
            originalDockStyle = theControl.Dock;

            // The implementation must be a UserControl, or this cast throws InvalidCastException.
            Controls.Add((UserControl)theControl);
            theControl.Dock = DockStyle.Fill;

            Text = theControl.DisplayName;

            MinimizeBox = false;
            MaximizeBox = false;
        }

        public ToolTipImproved ToolTip
        {
            get { return toolTipImproved1; }
        }


        public IGenericUserControl GetGenericUserControl()
        {
            return theControl;
        }

        private void UndockedControlFrame_FormClosing(object sender, FormClosingEventArgs e)
        {
            // do not call theControl.CloseMe() here. it causes extensive flickering on top control of other applications (e.g. scenario manager)
            theControl.Dock = originalDockStyle;
        }



        /// <summary>
        /// Takes the EventHandler signature so it can be subscribed directly to an event.
        /// </summary>
        public void BringToFront(object sender, EventArgs args)
        {
            Activate();
        }
    }
}
