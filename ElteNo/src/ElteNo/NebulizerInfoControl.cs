using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ElteNo
{
    public partial class NebulizerInfoControl : ResizablePopupInfoControl
    {
        // representation of the control layout
        public enum PresentationMode { NO_MODE = 0, ONE_LINE_MODE, TWO_LINE_MODE }
        // custom event triggering when the menu gets pressed
        public event EventHandler menuClick;

        // private members
        private bool showDivider;
        /// <summary>
        /// The gap in pixels between the menu button, the labels and the divider.
        /// </summary>
        private int spacing = 2;
        private PresentationMode presentationMode_ = PresentationMode.NO_MODE;
        /// <summary>
        /// -1 means no repeater index has been assigned.
        /// </summary>
        private int indexKey_ = -1;

        // constructor of the control
        public NebulizerInfoControl() : base()
        {
            InitializeComponent();
            // initializes layout
            this.updateLayout();
            // hook up clicks on the control to open the menu
            this.Click += new EventHandler(this.popUpMenubutton_Click);
            this.drugNameLabel.Click += new EventHandler(this.popUpMenubutton_Click);
            this.doseLabel.Click += new EventHandler(this.popUpMenubutton_Click);
            this.doseValueLabel.Click += new EventHandler(this.popUpMenubutton_Click);
            // The base class decides when defaultClickHandler fires; it is pointed at the same
            // handler so those clicks also open the menu.
            this.defaultClickHandler += new EventHandler(this.popUpMenubutton_Click);
            this.GenericEventRegister(this, new Control[] {drugNameLabel, doseLabel, doseValueLabel, popUpEventsMenu});
        }

        // properties
        public PresentationMode presentationMode
        {
            get { return presentationMode_; }
            set {
                // The flag is taken before the assignment, because afterwards the old value is
                // gone.
                bool presentationModeChanged = (value != presentationMode_);
                presentationMode_ = value;
                // does not re-paint if value remains the same
                if (presentationModeChanged)
                    updateLayout();
            }
        }
        // allows to store index for reference when used via a repeater
        public int indexKey {
            get { return indexKey_; }
            set { indexKey_ = value;  }
        }
        public string drugName
        {
            get { return drugNameLabel.Text; }
            set {
                if (drugNameLabel.Text != value)
                {
                    drugNameLabel.Text = value;
                    updateLayout();
                }
            }
        }
        public string dose
        {
            get { return doseValueLabel.Text; }
            set {
                // A null value throws here in one-line mode, because Contains is called on it.
                if (presentationMode == PresentationMode.ONE_LINE_MODE && value.Contains(" "))
                {
                    // Only the text before the first space is kept in one-line mode, so a value
                    // such as "5 mg" shows as "5". Splitting happens before the change check, so a
                    // value that differs from the label only after its first space causes no
                    // re-layout.
                    value = value.Split(' ')[0];
                }
                if (doseValueLabel.Text != value)
                {
                    // assigns the dose value text
                    doseValueLabel.Text = value;
                    // updates either the width or height of the presentaton mode
                    updateLayout();
                }
            }
        }

        // update methods
        public void updateNebulizerInfo(string dName, string d)
        {
            // The name is set before the dose; each setter re-lays out the control only when its
            // own text changes.
            this.drugName = dName;
            this.dose = d;
        }
        private void updateLayout()
        {
            // aligns menu button at the top right
            this.popUpMenubutton.Location = new Point(this.Width - this.popUpMenubutton.Width, 0);

            // aligns drug name label aligned to the left, fixed X
            this.drugNameLabel.Location = new Point(0, this.popUpMenubutton.Bottom - this.drugNameLabel.Height);
            if (presentationMode_ == PresentationMode.TWO_LINE_MODE)
            {
                // lets the label use the width up to the menu button
                this.drugNameLabel.Width = this.popUpMenubutton.Left - this.drugNameLabel.Left - spacing;
                // fixed label position under the drug name label
                this.doseLabel.Location = new Point(this.drugNameLabel.Left, this.drugNameLabel.Bottom);
                // fixed label position right to dose title and under drug name label
                this.doseValueLabel.Location = new Point(this.doseLabel.Right, this.drugNameLabel.Bottom);
            }
            else
            {
                // fixed label position at the left of the menu button, level with the drug name
                this.doseValueLabel.Location = new Point(this.popUpMenubutton.Left - this.doseValueLabel.Width - spacing, this.drugNameLabel.Top);
                // allows title to be displayed on one line
                this.drugNameLabel.Width = doseValueLabel.Left - drugNameLabel.Left;
            }
            // fixed position right below the dose value
            this.dividingLinePictureBox.Top = this.doseValueLabel.Bottom + spacing;
            // Both dividers share one position so that switching between the active and the normal
            // line does not shift anything.
            this.dividingLineNormalPictureBox.Location = this.dividingLinePictureBox.Location;
            // keeps dose header hidden for one line mode
            this.doseLabel.Visible = (presentationMode_ != PresentationMode.ONE_LINE_MODE);

            // updates the height when a presentation mode changes
            this.Height = getHeight();
        }
        public override void setActiveMode(bool active, Color color)
        {
            base.setActiveMode(active, color);
            // applies setting to the dividing separator based on the mode
            if (this.activeMode)
            {
                // Only one of the two dividers is ever visible: the active one in active mode, the
                // normal one otherwise, and neither unless showDivider is set.
                dividingLinePictureBox.Visible = showDivider;
                dividingLineNormalPictureBox.Visible = false;
            }
            else
            {
                dividingLinePictureBox.Visible = false;
                dividingLineNormalPictureBox.Visible = showDivider;
            }
        }
        public void showSeparator(bool show)
        {
            if (show != showDivider)
            {
                showDivider = show;
                dividingLinePictureBox.Visible = (showDivider && activeMode);
                dividingLineNormalPictureBox.Visible = (showDivider && !activeMode);
                // Adding or removing the divider changes the height, so the layout is rebuilt.
                updateLayout();
            }
        }
        private int getHeight()
        {
            // gets height based on presentation mode
            int height = System.Convert.ToInt32(presentationMode) * drugNameLabel.Height;
            if (presentationMode_ == PresentationMode.TWO_LINE_MODE)
            {
                height = this.doseValueLabel.Bottom;
            }
            else
            {
                height = this.popUpMenubutton.Bottom;
            }

            // accomodates space for the divider
            if (showDivider)
            {
                // The divider's height and the spacing are added even though the divider sits
                // lower than the two-line bottom, so the control grows by exactly what the line
                // needs.
                height += (dividingLinePictureBox.Height + spacing);
            }

            return height;
        }

        // event handling
        private void popUpMenubutton_Click(object sender, EventArgs e)
        {
            // The menu opens at the screen point of the button's top-right corner.
            popUpEventsMenu.Show(this.popUpMenubutton.PointToScreen(new Point(this.popUpMenubutton.Bounds.Width, 0)));
        }
        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Edit and stop raise the same event with the same argument, so a subscriber has to
            // look at the sender, for example its Tag "EditDrug" or "StopDrug", to tell them
            // apart.
            if (menuClick != null)
                menuClick(sender, new ObsaVex.DrugEventArgs(indexKey));
        }
        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (menuClick != null)
                menuClick(sender, new ObsaVex.DrugEventArgs(indexKey));
        }
        private void NebulizerInfoControl_Resize(object sender, EventArgs e)
        {
            updateLayout();
        }
    }
}
