/*
 * Shows one infusion as a drug-name row plus optional concentration, rate and dose rows. Their
 * layout depends on a PresentationMode, which the owning popup sets from its row count, and on a
 * maximized flag that the expand button toggles. updateLayout is where the labels are placed and
 * shown, the expand icon is chosen and the control is resized through getHeight. The mode setter,
 * collapse, the expand handler and updateInfusionInfo call it after changing state. Clicks on the
 * control and its labels go through InfusionInfoControl_Click, which either toggles expansion or
 * opens the edit and stop menu. Those menu items raise events that carry the row's indexKey.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ObsaVex;

namespace ElteNo
{
    public partial class InfusionInfoControl : ResizablePopupInfoControl
    {
        public event EventHandler EditInfusionEvent;
        public event EventHandler StopInfusionEvent;
        /// <summary>
        /// Each mode's number is the owning popup's row count; getHeight turns it into 5 minus that
        /// number, so ONE_MODE gets 4 rows and FOUR_MODE 1.
        /// </summary>
        public enum PresentationMode : int { NO_MODE = 0, ONE_MODE = 1, TWO_MODE = 2, THREE_MODE = 3, FOUR_MODE = 4};

        /// <summary>
        /// This stays -1 until the popup assigns the infusion's key, and the edit and stop events
        /// carry whatever value it holds.
        /// </summary>
        private int indexKey_ = -1;

        public InfusionInfoControl(IVPopUpExpandable mainPopUp)
        {
            InitializeComponent();
            ivPopup = mainPopUp;
            // This runs while presentationMode_ is still NO_MODE, which places no detail rows but
            // makes getHeight size the control for five rows; the real mode is set later by the
            // popup.
            updateLayout();

            drugNameLabel.Click += new EventHandler(InfusionInfoControl_Click);
            concentrationLabel.Click += new EventHandler(InfusionInfoControl_Click);
            concentrationValueLabel.Click += new EventHandler(InfusionInfoControl_Click);

            rateLabel.Click += new EventHandler(InfusionInfoControl_Click);
            rateValueLabel.Click += new EventHandler(InfusionInfoControl_Click);

            doseLabel.Click += new EventHandler(InfusionInfoControl_Click);
            doseValueLabel.Click += new EventHandler(InfusionInfoControl_Click);

            defaultClickHandler += new EventHandler(InfusionInfoControl_Click);

            // Setup click eventhandler for all controls in the control except for the two divider line pictureboxes
            GenericEventRegister(drugNameLabel, concentrationLabel, concentrationValueLabel, rateLabel, rateValueLabel, doseLabel, doseValueLabel, expandButton, popUpMenubutton, popUpEventsMenu);
        }



        public PresentationMode presentationMode
        {
            get { return presentationMode_; }
            set
            {
                // The layout is redone only on a real change, so infusionsUpdated can assign the
                // same mode again without relaying the row out.
                bool updated = !(value == presentationMode_);
                presentationMode_ = value;
                if (updated)
                    updateLayout();
            }
        }

        public int indexKey
        {
            get { return indexKey_; }
            set
            {
                indexKey_ = value;
            }
        }

        public string drugName
        {
            get
            {
                return drugNameLabel.Text;
            }
            set
            {
                drugNameLabel.Text = value;
            }
        }

        public string rate
        {
            get
            {
                return rateValueLabel.Text;
            }
            set
            {
                rateValueLabel.Text = value;
            }
        }

        public string concentration
        {
            get
            {
                return concentrationValueLabel.Text;
            }
            set
            {
                concentrationValueLabel.Text = value;
            }
        }

        public string dose
        {
            get
            {
                return doseValueLabel.Text;
            }
            set
            {
                // In FOUR_MODE the dose shares the name row, so only the text before the first
                // space is kept, e.g. "12.5 mg/h" shows "12.5". When the row is not maximized, the
                // dose label is moved to the left of the menu button and the name label is
                // narrowed to make room.
                if ((presentationMode == PresentationMode.FOUR_MODE) && (value.Contains(" ")))
                {
                    string[] split = value.Split(' ');
                    doseValueLabel.Text = split[0];

                    if (!maximized)
                    {
                        doseValueLabel.Location = new Point(popUpMenubutton.Location.X - spacing - doseValueLabel.Width, drugNameLabel.Location.Y);
                        drugNameLabel.Size = new Size(doseValueLabel.Location.X - spacing - drugNameLabel.Location.X, drugNameLabel.Height);
                    }                    
                }
                else
                    doseValueLabel.Text = value;
            }
        }

        /// <summary>
        /// The parameters are the name, rate, concentration and dose texts. The layout is redone
        /// afterwards because positions such as the FOUR_MODE dose width depend on the new text.
        /// </summary>
        public void updateInfusionInfo(string dName, string f, string c, string d)
        {
            this.drugName = dName;
            this.rate = f;
            this.concentration = c;
            this.dose = d;

            this.updateLayout();
            this.Invalidate();
        }



        private void updateLayout()
        {
            // getHeight computes the height from the mode, maximized and showDivider, so those
            // must be current before this call.
            Size = new Size(Width, getHeight());
            // top means the full four-row view, used in ONE_MODE or when the row is maximized.
            bool top = (presentationMode_ == PresentationMode.ONE_MODE) || maximized;
            concentrationLabel.Visible = top;
            concentrationValueLabel.Visible = top;
            popUpMenubutton.Visible = top;

            doseLabel.Visible = (presentationMode_ != PresentationMode.FOUR_MODE) || maximized;

            // Every detail row is stacked below drugNameLabel in steps of its height, so moving or
            // resizing that label shifts the whole layout.
            int left = this.drugNameLabel.Left;
            int origY = this.drugNameLabel.Top;
            int rowHeight = this.drugNameLabel.Height;

            concentrationLabel.Left = left;
            rateLabel.Left = left;
            doseLabel.Left = left;

            if (top)
            {
                // In the full view, with the name at Y=3 and rows 15 high, the concentration, rate
                // and dose rows land at 18, 33 and 48, and the divider lands at 48+15+2=65.
                this.expandButton.BackgroundImage = global::ElteNo.ZalrevelUserControlResource.icon_enlarge;

                int newOffset = origY;
                newOffset += rowHeight;
                concentrationLabel.Top = newOffset;
                concentrationValueLabel.Left = concentrationLabel.Right;
                concentrationValueLabel.Top = newOffset;

                newOffset += rowHeight;
                rateLabel.Top = newOffset;
                rateValueLabel.Left = rateLabel.Right;
                rateValueLabel.Top = newOffset;

                newOffset += rowHeight;
                doseLabel.Top = newOffset;
                doseValueLabel.Left = doseLabel.Right;
                doseValueLabel.Top = newOffset;

                newOffset += rowHeight + spacing;
                dividingLinePictureBox.Top = newOffset;
                dividingLineNormalPictureBox.Location = dividingLinePictureBox.Location;
            }
            else
            {               
                this.expandButton.BackgroundImage = global::ElteNo.ZalrevelUserControlResource.icon_maximize;

                int newOffset = origY;
                // FOUR_MODE keeps everything on the name row: the dose value sits left of the menu
                // button's position and the name label shrinks to end 2 pixels before the dose
                // value.
                if (presentationMode_ == PresentationMode.FOUR_MODE)
                {
                    doseValueLabel.Left = popUpMenubutton.Left - spacing - doseValueLabel.Width;
                    drugNameLabel.Width = doseValueLabel.Left - spacing - drugNameLabel.Left;
                    doseValueLabel.Top = newOffset;
                }
                else if (presentationMode_ == PresentationMode.TWO_MODE)
                {
                    // TWO_MODE adds rate and dose rows below the name.
                    newOffset += rowHeight;
                    rateLabel.Top = newOffset;
                    rateValueLabel.Left = rateLabel.Right;
                    rateValueLabel.Top = newOffset;

                    newOffset += rowHeight;
                    doseLabel.Top = newOffset;
                    doseValueLabel.Left = doseLabel.Right;
                    doseValueLabel.Top = newOffset;
                }
                else if (presentationMode_ == PresentationMode.ONE_MODE || presentationMode_ == PresentationMode.THREE_MODE)                
                {
                    // Only a dose row goes below the name.
                    newOffset += rowHeight;
                    doseLabel.Top = newOffset;
                    doseValueLabel.Left = doseLabel.Left + doseLabel.Width;
                    doseValueLabel.Top = newOffset;
                }

                // The divider sits one row plus spacing below the last row placed, which in
                // FOUR_MODE is directly under the name row.
                newOffset += rowHeight + spacing;
                dividingLinePictureBox.Top = newOffset;
                dividingLineNormalPictureBox.Location = dividingLinePictureBox.Location;
            }

            // Rate rows show in ONE_MODE, TWO_MODE or when maximized, and stay hidden in
            // THREE_MODE and FOUR_MODE.
            top = (presentationMode_ == PresentationMode.ONE_MODE || presentationMode_ == PresentationMode.TWO_MODE || maximized);
            rateLabel.Visible = top;
            rateValueLabel.Visible = top;


            // A ONE_MODE row already shows every row, so it gets no expand button.
            expandButton.Visible = (presentationMode_ != PresentationMode.ONE_MODE);

            // When maximized, the expand button moves down to the dose row; otherwise it takes the
            // place of the menu button, which is hidden in the compact modes.
            if (maximized)
                expandButton.Location = new Point(this.popUpMenubutton.Location.X, doseValueLabel.Location.Y);
            else
                expandButton.Location = new Point(this.popUpMenubutton.Location.X, popUpMenubutton.Location.Y);
        }

        private void popUpMenubutton_Click(object sender, EventArgs e)
        {
            // The menu opens at the button's top-right corner, converted to screen coordinates.
            this.popUpEventsMenu.Show(popUpMenubutton.PointToScreen(new Point(popUpMenubutton.Bounds.Width, 0)));
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // sender is the clicked menu item, and the popup's handlers read the row's key from
            // the DrugEventArgs.
            this.EditInfusionEvent.Invoke(sender, new DrugEventArgs(this.indexKey));
        }

        private void stopToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.StopInfusionEvent.Invoke(sender, new DrugEventArgs(this.indexKey));
        }

        private void expandButton_Click(object sender, EventArgs e)
        {
            // maximized is toggled before expandOne, so the popup skips this row while collapsing
            // the others and then resizes around its new height.
            this.maximized = !this.maximized;
            this.updateLayout();
            this.ivPopup.expandOne(this);
        }

        public void collapse()
        {
            // The layout is redone only if the row was maximized, so collapsing a compact row
            // changes nothing.
            bool updated = maximized;
            maximized = false;
            if (updated)
                this.updateLayout();
        }

        public override void setActiveMode(bool active, Color color)
        {
            // The highlighted divider shows while the row is active and the normal one while it is
            // not, and either shows only when showDivider is set; showSeparator then applies the
            // same rule.
            base.setActiveMode(active, color);

            if (activeMode)
            {
                if (showDivider)
                    dividingLinePictureBox.Visible = true;
                else
                    dividingLinePictureBox.Visible = false;

                dividingLineNormalPictureBox.Visible = false;
            }
            else
            {
                dividingLinePictureBox.Visible = false;

                if (showDivider)
                    dividingLineNormalPictureBox.Visible = true;
                else
                    dividingLineNormalPictureBox.Visible = false;
            }

            showSeparator(showDivider);
        }

        public void showSeparator(bool show)
        {
            // The flag is stored for getHeight, but nothing is laid out here; the height changes
            // on the next updateLayout, which infusionsUpdated triggers through
            // updateInfusionInfo.
            this.showDivider = show;

            if (show && activeMode)
                dividingLinePictureBox.Visible = true;
            else
                dividingLinePictureBox.Visible = false;

            if (show && !activeMode)
                dividingLineNormalPictureBox.Visible = true;
            else
                dividingLineNormalPictureBox.Visible = false;
        }

        public bool isMaximized()
        {
            return maximized;
        }

        /// <summary>
        /// For TWO_MODE with the name at Y=3, rows 15 high and a divider 2 high: 3 + 3*15 = 48,
        /// plus 2 + 2 for the divider and spacing, plus 7 gives 59.
        /// </summary>
        private int getHeight()
        {
            // Convert.ToInt32 returns the enum's number, so NO_MODE gives 5 rows and FOUR_MODE 1.
            int rows = 5 - Convert.ToInt32(presentationMode);

            if (maximized)
                rows = 4;

            int newHeight = this.drugNameLabel.Top + rows * this.drugNameLabel.Height;

            if (showDivider)
                newHeight += dividingLinePictureBox.Height + spacing;
            else
            {
                // Without a divider, a maximized row still changes by the expand button's height
                // minus one row height, since the button sits on the dose row.
                if (maximized)
                    newHeight += expandButton.Height - drugNameLabel.Height;
            }

            newHeight += 7;

            return newHeight;
        }

        private void InfusionInfoControl_Click(object sender, EventArgs e)
        {
            // In a compact multi-row mode a click anywhere toggles expansion; a ONE_MODE or
            // maximized row opens the menu unless checkExtendedButtonHit reports the expand
            // button.
            if (checkExtendedButtonHit(e, expandButton) || ((presentationMode_ != PresentationMode.ONE_MODE) && !maximized))
                this.expandButton_Click(sender, e);
            else
                this.popUpMenubutton_Click(sender, e);
        }

        /// <summary>
        /// This is the owning popup, which is told through expandOne whenever this row toggles.
        /// </summary>
        private IVPopUpExpandable ivPopup;

        private bool maximized;
        private bool showDivider;

        /// <summary>
        /// This is the pixel gap below the last row before the divider, and between the dose value
        /// and its neighbours on the FOUR_MODE name row.
        /// </summary>
        private const int spacing = 2;

        PresentationMode presentationMode_;
    }
}
