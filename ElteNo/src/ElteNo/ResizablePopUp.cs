/*
 * Draws a speech-bubble popup that stacks an optional header, an optional image and a list of info
 * sub controls inside a curved panel, grows its height to fit them and places itself inside its
 * parent. Manikin_Resize drives layout: doLayout calls doImageLayout and getHeight, then sets tops
 * from the panel's corner offsets, and the vertical position comes from ratios captured on the
 * first resize with a parent. statusChanged picks disabled, active or normal colours for the panel
 * and visible sub controls and starts or stops noChangeTimer, whose tick restores normal colours
 * and, after ShowForMilliseconds, hides the popup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.Samples;

using ObsaVex;

using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
   public class ResizablePopUp : LleapBaseWinFormsUserControl
   {
      /// <summary>
      /// Subtracted when the popup is placed from the ratios and added back when the ratios are
      /// captured, so the two stay inverse to each other.
      /// </summary>
      protected int xOffset = 0;
      protected int yOffset = 0;
      private const int margin = 0;

      /// <summary>
      /// Cleared by ResizablePopUp_Resize the first time a parent exists, so locXRatio and
      /// locYRatio are captured only once.
      /// </summary>
      protected bool firstResize = true;
      protected int spacing = 4;
      protected double arrowRatio = .5;
      protected double heightRatio = .1;
      protected double widthRatio = .1;
      /// <summary>
      /// Fractions of the parent's padded interior; Manikin_Resize multiplies locYRatio back into a
      /// top position.
      /// </summary>
      protected double locXRatio = .1;
      protected double locYRatio = .1;

      /// <summary>
      /// Set by ShowForMilliseconds so the next timer tick hides the popup; it is cleared only in
      /// that tick.
      /// </summary>
      private bool closeIfNotUpdated = false;
      /// <summary>
      /// Timer interval saved while ShowForMilliseconds uses a temporary one; zero means nothing is
      /// saved.
      /// </summary>
      private int fixedTimer;

      /// <summary>
      /// Upper bound on the image height in doImageLayout.
      /// </summary>
      private int ImageHeight = 40;

      /// <summary>
      /// List order is the top-to-bottom order used by doLayout, and each entry is also a child of
      /// mainCurvedPanel, so change it only through AddSubControl, InsertSubControl and
      /// RemoveSubControl.
      /// </summary>
      protected List<ResizablePopupInfoControl> subControls = new List<ResizablePopupInfoControl>();

      [Category("Customization")]
      private Color disabledFillColor;
      /// <summary>
      /// The six colour properties are read by statusChanged: the Disabled pair when Enabled is
      /// false, the Change pair in active mode and the NoChange pair otherwise. The constructor
      /// fills them from CommonStyles.
      /// </summary>
      public Color DisabledFillColor
      {
         get
         { return disabledFillColor; }
         set
         { disabledFillColor = value; }
      }

      [Category("Customization")]
      private Color disabledForeColor;
      public Color DisabledForeColor
      {
         get
         { return disabledForeColor; }
         set
         { disabledForeColor = value; }
      }


      [Category("Customization")]
      private Color changeFillColor;
      public Color ChangeFillColor
      {
         get
         { return changeFillColor; }
         set
         { changeFillColor = value; }
      }

      [Category("Customization")]
      private Color changeForeColor;
      public Color ChangeForeColor
      {
         get
         { return changeForeColor; }
         set
         { changeForeColor = value; }
      }


      [Category("Customization")]
      private Color noChangeFillColor;
      public Color NoChangeFillColor
      {
         get
         { return noChangeFillColor; }
         set
         { noChangeFillColor = value; }
      }

      [Category("Customization")]
      private Color noChangeForeColor;
      public Color NoChangeForeColor
      {
         get
         { return noChangeForeColor; }
         set
         { noChangeForeColor = value; }
      }

      /// <summary>
      /// Setting it also updates the tooltip, so text cut off by AutoEllipsis can still be read. It
      /// does not lay out again, and an empty string drops the header row from the height.
      /// </summary>
      [Category("Customization")]
      public string HeaderString
      {
         get
         {
            return headerLabel.Text;
         }
         set
         {
            headerLabel.Text = value;
            this.toolTip1.SetToolTip(headerLabel, headerLabel.Text);
         }
      }

      /// <summary>
      /// Sets the image directly, without changing imagePanel visibility or layout as imageChanged
      /// does.
      /// </summary>
      [Category("Customization")]
      public Image Icon
      {
         get
         { return imagePanel.FillImage; }

         set
         { imagePanel.FillImage = value; }
      }
      private bool showImage = true;

      /// <summary>
      /// Also gates imageChanged, so while this is false a new image leaves the panel hidden.
      /// </summary>
      public bool ShowImage
      {
         get { return showImage; }
         set
         {
            showImage = value;
            imagePanel.Visible = value;
         }
      }

      /// <summary>
      /// Raised with null EventArgs after a ShowForMilliseconds period ends and the popup has been
      /// hidden.
      /// </summary>
      public event System.EventHandler OnShowForMillisecondsTimeout;

      [Category("Customization")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
      public CurvedPanel MainCurvedPanel
      {
         get
         {
            return mainCurvedPanel;
         }
         set
         {
            mainCurvedPanel = value;
         }
      }

      /// <summary>
      /// InitializeComponent must run first because it creates the controls that the colour and
      /// click wiring touch.
      /// </summary>
      public ResizablePopUp() : base()
      {
         InitializeComponent();
         this.DisabledFillColor = CommonStyles.PopupDisabledColor;
         this.DisabledForeColor = CommonStyles.PopupDisabledForeColor;
         this.ChangeFillColor = CommonStyles.PopupActiveColor;
         this.ChangeForeColor = CommonStyles.PopupActiveForeColor;
         this.NoChangeFillColor = CommonStyles.PopupNormalColor;
         this.NoChangeForeColor = CommonStyles.PopupNormalForeColor;
         this.toolTip1.SetToolTip(headerLabel, headerLabel.Text);

         // Clicks on the bubble itself are routed to a sub control or to the menu by
         // clickFirstVisibleSubControl.
         this.imagePanel.Click += new EventHandler(clickFirstVisibleSubControl);
         this.headerLabel.Click += new EventHandler(clickFirstVisibleSubControl);
         this.mainCurvedPanel.Click += new EventHandler(clickFirstVisibleSubControl);

         this.GenericEventRegister(
            imagePanel,
            headerLabel,
            mainCurvedPanel,
            popUpEventsMenu,
            popUpMenubutton);
      }

      #region Methods

      /// <summary>
      /// Only a change from hidden to shown highlights the popup and starts the timer; showing an
      /// already visible popup, or hiding it, just sets Visible.
      /// </summary>
      public virtual void show(bool enable)
      {
         if (!Visible && enable)
         {
            Visible = enable;
            statusChanged(true);
         }
         else
         {
            Visible = enable;
         }
      }

      /// <summary>
      /// Sizes the content and then, when a parent exists, positions the popup in it; with no
      /// parent only the inner layout is done.
      /// </summary>
      public void Manikin_Resize(Object sender, EventArgs e)
      {
         this.SuspendLayout();
         bubbleRegionBuilder.MakeFormRegion = true;

         mainCurvedPanel.BeginInit();
         doLayout();

         if (Parent != null)
         {
            int width = Parent.Width - Parent.Padding.Left - Parent.Padding.Right;
            int height = Parent.Height - Parent.Padding.Top - Parent.Padding.Bottom;

            // Example: a 400x300 parent with no padding, locYRatio 0.1 and yOffset 0 gives locY
            // 30, and a popup 84 high is clamped to at most 300 - 84 = 216.
            int locX = (int)(width * this.locXRatio + Parent.Padding.Left - this.xOffset);
            int locY = (int)(height * this.locYRatio + Parent.Padding.Top - this.yOffset);

            if (locY < 0)
            {
               locY = 0;
            }

            if ((locY + this.Height) > Parent.Height)
            {
               locY = Parent.Height - this.Height;
            }

            if (locX < 0)
            {
               locX = 0;
            }

            if ((locX + this.Width) > Parent.Width)
            {
               locX = Parent.Width - this.Width;
            }

            // The horizontal position comes from Anchor alone: Left puts it at 0, Right puts it
            // flush right and any other anchor centres it, e.g. a 400-wide parent and a 128-wide
            // popup give 272 or 136.
            if ((this.Anchor & AnchorStyles.Left) == AnchorStyles.Left)
            {
               Location = new Point(0, locY);
            }
            else if ((this.Anchor & AnchorStyles.Right) == AnchorStyles.Right)
            {
               Location = new Point(Parent.Width - this.Width, locY);
            }
            else
            {
               Location = new Point((int)(Parent.Width / 2) - (int)(this.Width / 2), locY);
            }
         }

         // ResumeLayout(false) followed by PerformLayout applies the suspended changes once.
         mainCurvedPanel.EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      /// <summary>
      /// Sums the heights of visible sub controls only; the result is zero when the list is empty
      /// or all of them are hidden.
      /// </summary>
      protected int getSubControlHeight()
      {
         int totalHeight = 0;
         foreach (UserControl control in this.subControls)
         {
            if (control.Visible)
            {
               totalHeight += control.Height;
            }
         }

         return totalHeight;
      }

      /// <summary>
      /// Mirrors the stacking in doLayout. Example: TopOffset 6, spacing 4, an 18-high header, a
      /// 40-high image, 30 of sub controls and BottomOffset 6 give 10 + 22 + 44 + 30 + 10 = 116.
      /// </summary>
      protected int getHeight()
      {
         int height = this.TopOffset + this.spacing;

         if (headerLabel.Text != "")
         {
            height += headerLabel.Height + this.spacing;
         }
         if (imagePanel.Visible == true)
         {
            height += imagePanel.Height + this.spacing;
         }

         int subControlHeight = getSubControlHeight();
         height += subControlHeight;

         // The extra spacing below the sub controls is added only when there are some, because the
         // header and image terms already end with one.
         if (subControlHeight > 0)
         {
            height += this.BottomOffset + this.spacing;
         }
         else
         {
            height += this.BottomOffset;
         }

         return height;
      }
      /// <summary>
      /// doImageLayout runs before getHeight because it sets the image height that getHeight adds.
      /// Items are then stacked from TopOffset + spacing, with spacing after the header and the
      /// image but none between sub controls.
      /// </summary>
      protected virtual void doLayout()
      {
         // Inner width between the side offsets with spacing on both sides, e.g. a 128-wide panel
         // with offsets 6 and 26 gives 128 - 32 - 8 = 88.
         int width = mainCurvedPanel.Width - this.LeftOffset - this.RightOffset - (2 * this.spacing);

         doImageLayout();

         int height = getHeight();

         this.Height = height;
         int nextTop = this.TopOffset + this.spacing;

         if (headerLabel.Text != "")
         {
            headerLabel.Height = 18;
            headerLabel.Top = nextTop;
            headerLabel.Left = this.LeftOffset + this.spacing;
            nextTop = headerLabel.Bottom + this.spacing;
         }

         // Leaves room for the menu button at the header's right. The button is placed and
         // vertically centred on the header row even when the header is empty.
         if (this.popUpMenubutton.Visible == true)
         {
            headerLabel.Width = width - this.popUpMenubutton.Width - this.spacing;
         }
         else
         {
            headerLabel.Width = width;
         }
         this.popUpMenubutton.Left = this.mainCurvedPanel.Width - this.RightOffset - this.spacing - this.popUpMenubutton.Width;
         this.popUpMenubutton.Top = this.headerLabel.Top + ((this.headerLabel.Height - this.popUpMenubutton.Height) / 2);

         if (imagePanel.Visible == true)
         {
            imagePanel.Top = nextTop;
            nextTop = imagePanel.Bottom + this.spacing;
         }

         // Each visible sub control is stretched to the inner width; hidden ones keep their
         // position and are skipped.
         foreach (UserControl control in subControls)
         {
            if (control.Visible)
            {
               control.Top = nextTop;
               control.Left = this.LeftOffset + this.spacing;
               control.Width = width;
               nextTop = control.Bottom;
            }
         }
      }
      /// <summary>
      /// Fits the image into a box as wide as the inner width and at most ImageHeight high, keeping
      /// its aspect ratio; nothing happens when there is no image.
      /// </summary>
      protected void doImageLayout()
      {
         if (imagePanel.FillImage != null)
         {
            imagePanel.BeginInit();
            double ratio = 1;
            // ratio is height over width, e.g. 0.5 for a 200x100 image.
            ratio 
               = imagePanel.FillImage.PhysicalDimension.Height
               / imagePanel.FillImage.PhysicalDimension.Width;

            int imageHeight = ImageHeight;
            int imageWidth 
               = this.mainCurvedPanel.Width 
               - 2 * this.spacing 
               - this.LeftOffset 
               - this.RightOffset;

            if ((imageHeight / imageWidth) > ratio)
            {
               imagePanel.Width = imageWidth;
               imagePanel.Height = (int)(imageWidth * ratio);
               if (imagePanel.Height > imageHeight)
               {
                  imagePanel.Width = (int)(imageHeight / ratio);
                  imagePanel.Height = imageHeight ;
               }
            }
            else
            {
               // Tries the full height first and shrinks to the box width if the result is too
               // wide. Example with a 100-wide box: ratio 0.5 gives 80x40, while ratio 0.25 gives
               // 160, which is too wide, so the result is 100x25.
               imagePanel.Width = (int) (imageHeight / ratio);
               imagePanel.Height = imageHeight;
               if (imagePanel.Width > imageWidth)
               {
                  imagePanel.Width = imageWidth;
                  imagePanel.Height = (int)(imageWidth * ratio);
               }
            }

            // Centres the image in the inner width, e.g. a 100-wide box and an 80-wide image give
            // 10 + LeftOffset + spacing; the result is never negative.
            imagePanel.Left = imageWidth / 2 - imagePanel.Width / 2 + this.LeftOffset + this.spacing;
            
            if (imagePanel.Left < 0)
            {
               imagePanel.Left = 0;
            }
            // doLayout moves the image again when it is visible, placing it below whatever comes
            // before it.
            imagePanel.Top = headerLabel.Bottom + spacing;
            imagePanel.EndInit();
         }
      }

      /// <summary>
      /// Wired in InitializeComponent; hides an empty header before laying out again.
      /// </summary>
      protected void mainCurvedPanel_Resize(object sender, EventArgs e)
      {
         this.headerLabel.Visible = (this.headerLabel.Text.Length > 0);
         doLayout();
      }

      /// <summary>
      /// Recolours without changing the active state: a running timer stands for active mode, and a
      /// missing timer counts as inactive.
      /// </summary>
      private void updateStatus()
      {
         bool activeMode = this.noChangeTimer != null 
            ? this.noChangeTimer.Enabled
            : false;
         this.statusChanged(activeMode);
      }

      /// <summary>
      /// Disabled colours take priority over active ones, but the timer still follows activeMode
      /// even when the control is disabled.
      /// </summary>
      protected virtual void statusChanged(bool activeMode)
      {
         Color colorToUpdateTo;

         if (!Enabled)
         {
            colorToUpdateTo = DisabledFillColor;
            this.mainCurvedPanel.FillColor = DisabledFillColor;
            this.mainCurvedPanel.ForeColor = DisabledForeColor;
         }
         else if (activeMode)
         {
            colorToUpdateTo = ChangeFillColor;
            this.mainCurvedPanel.FillColor = ChangeFillColor;
            this.mainCurvedPanel.ForeColor = ChangeForeColor;
         }
         else
         {
            colorToUpdateTo = NoChangeFillColor;
            this.mainCurvedPanel.FillColor = NoChangeFillColor;
            this.mainCurvedPanel.ForeColor = NoChangeForeColor;
         }
         
         // Starting the timer schedules noChangeTimer_Tick, which calls back here with false.
         if (activeMode)
         {
            this.noChangeTimer.Start();
         }
         else
         {
            this.noChangeTimer.Stop();
         }

         //make all of the subcontrols adhere to the main curvedpanel
         foreach (ResizablePopupInfoControl control in this.subControls)
         {
            // Visible sub controls take the same fill colour so they blend with the panel; hidden
            // ones keep their old colours until a later call while they are visible.
            if (control != null)
            {
               if (control.Visible)
               {
                  control.setActiveMode(activeMode, colorToUpdateTo);
               }
            }
         }
      }

      /// <summary>
      /// Gets the number of visible sub controls
      /// </summary>
      protected int SubControlCount
      {
         get
         {
            int visCount = 0;
            foreach (ResizablePopupInfoControl c in this.subControls)
            {
               if (c.Visible)
               {
                  visCount++;
               }
            }
            return visCount;
         }
      }

      /// <summary>
      /// Add a resizable popup info control to the sub controls list
      /// </summary>
      /// <param name="ctrl">control to add</param>
      protected void AddSubControl(ResizablePopupInfoControl ctrl)
      {
         // Adding does not lay out again; call Manikin_Resize afterwards, as
         // RFIDDetectedPopUp.Init does.
         this.mainCurvedPanel.Controls.Add(ctrl);
         this.subControls.Add(ctrl);
      }
      /// <summary>
      /// Remove a resizable popup info control to the sub controls list
      /// </summary>
      /// <param name="ctrl">control to remove</param>
      protected void RemoveSubControl(ResizablePopupInfoControl ctrl)
      {
         // Removes the control from both the layout list and the panel's children.
         this.subControls.Remove(ctrl);
         this.mainCurvedPanel.Controls.Remove(ctrl);
      }
      /// <summary>
      /// Add a resizable popup info control to the sub controls list at a specific index
      /// </summary>
      /// <param name="index">index to add it at</param>
      /// <param name="ctrl">control to add</param>
      protected void InsertSubControl(int index, ResizablePopupInfoControl ctrl)
      {
         // Only the list index sets the vertical position; the panel's child collection just gets
         // the control appended.
         this.mainCurvedPanel.Controls.Add(ctrl);
         this.subControls.Insert(index, ctrl);
      }
      /// <summary>
      /// Prefers the first visible sub control, and if that control has no defaultClickHandler the
      /// click does nothing. With none visible, a single sub control is still used; otherwise the
      /// menu opens, including when the list is empty.
      /// </summary>
      private void clickFirstVisibleSubControl(Object obj, EventArgs args)
      {
         int index = subControls.FindIndex(rpic => { return rpic.Visible; });
         if (index != -1)
         {
            if (subControls[index].defaultClickHandler != null)
            {
               subControls[index].defaultClickHandler(obj, args);
            }
         }
         else if(subControls.Count == 1)
         {
            if(subControls[0].defaultClickHandler != null)
            {
               subControls[0].defaultClickHandler(obj, args);
            }
         }
         else
         {
            popUpMenubutton_Click(obj, args);
         }
      }

      #endregion

      #region NoChangeTimer

      private void setNoChangeTimer(int time)
      {
         noChangeTimer.Interval = time;
      }

      /// <summary>
      /// Example: with the default 20000 interval, ShowForMilliseconds(3000) saves 20000 and sets
      /// 3000, and the next tick hides the popup and restores 20000. A second call before the tick
      /// keeps the saved 20000 because fixedTimer is already nonzero.
      /// </summary>
      public void ShowForMilliseconds(int time)
      {
         if (fixedTimer == 0)
         {
            fixedTimer = noChangeTimer.Interval;
         }

         setNoChangeTimer(time);
         // show highlights only a hidden popup, so statusChanged(true) also runs here to start the
         // timer when the popup is already shown.
         show(true);
         statusChanged(true);
         closeIfNotUpdated = true;
      }

      /// <summary>
      /// Ends active mode by restoring normal colours and stopping the timer. During a
      /// ShowForMilliseconds period it also restores the interval, clears fixedTimer, hides the
      /// popup and raises the timeout event.
      /// </summary>
      private void noChangeTimer_Tick(object sender, EventArgs e)
      {
         Profiler.Report("ResizablePopUp");
         statusChanged(false);
         if (closeIfNotUpdated)
         {
            setNoChangeTimer(fixedTimer);
            fixedTimer = 0;
            show(false);
            if (OnShowForMillisecondsTimeout != null)
            {
               OnShowForMillisecondsTimeout(this, null);
            }
            closeIfNotUpdated = false;
         }
      }

      #endregion

      /// <summary>
      /// Distance from the panel's left edge to its content: LeftMargin, plus SideArrowSize when a
      /// left corner is an arrow and SideArrowOffset is non-negative; otherwise it adds the radius
      /// of the first curved left corner, checking upper before lower.
      /// </summary>
      protected int LeftOffset
      {
         get
         {
            int offset = mainCurvedPanel.LeftMargin;
            if (mainCurvedPanel.UpperLeftCornerType == CornerTypes.Arrow
               || mainCurvedPanel.LowerLeftCornerType == CornerTypes.Arrow)
            {
               if (mainCurvedPanel.SideArrowOffset >= 0)
               {
                  offset += mainCurvedPanel.SideArrowSize;
               }
            }
            else if (mainCurvedPanel.UpperLeftCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.UpperLeftCornerRadius;
            }
            else if (mainCurvedPanel.LowerLeftCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.LowerLeftCornerRadius;
            }
            return offset;
         }
      }

      /// <summary>
      /// The top and bottom offsets add the arrow size only when SideArrowOffset is negative, the
      /// opposite of the side offsets. For the upper-right arrow with offset 40 in
      /// RFIDDetectedPopUp and a TopMargin of 6, this gives 6 and adds no corner radius.
      /// </summary>
      protected int TopOffset
      {

         get
         {
            int offset = mainCurvedPanel.TopMargin;
            if (mainCurvedPanel.UpperLeftCornerType == CornerTypes.Arrow
               || mainCurvedPanel.UpperRightCornerType == CornerTypes.Arrow)
            {
               if (mainCurvedPanel.SideArrowOffset < 0)
               {
                  offset += mainCurvedPanel.SideArrowSize;
               }
            }
            else if (mainCurvedPanel.UpperLeftCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.UpperLeftCornerRadius;
            }
            else if (mainCurvedPanel.UpperRightCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.UpperRightCornerRadius;
            }
            return offset;
         }
      }

      /// <summary>
      /// Same rule as LeftOffset, applied to the right corners, e.g. RightMargin 6 plus
      /// SideArrowSize 20 gives 26 for an upper-right arrow with offset 40.
      /// </summary>
      protected int RightOffset
      {
         get
         {
            int offset = mainCurvedPanel.RightMargin;
            if (mainCurvedPanel.UpperRightCornerType == CornerTypes.Arrow
               || mainCurvedPanel.LowerRightCornerType == CornerTypes.Arrow)
            {
               if (mainCurvedPanel.SideArrowOffset >= 0)
               {
                  offset += mainCurvedPanel.SideArrowSize;
               }
            }
            else if (mainCurvedPanel.UpperRightCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.UpperRightCornerRadius;
            }
            else if (mainCurvedPanel.LowerRightCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.LowerRightCornerRadius;
            }
            return offset;
         }
      }

      /// <summary>
      /// Only a lower-right arrow is checked here; otherwise the lower-left radius takes precedence
      /// over the lower-right one.
      /// </summary>
      protected int BottomOffset
      {

         get
         {
            int offset = mainCurvedPanel.BottomMargin;
            if (mainCurvedPanel.LowerRightCornerType == CornerTypes.Arrow)
            {
               if (mainCurvedPanel.SideArrowOffset < 0)
               {
                  offset += mainCurvedPanel.SideArrowSize;
               }
            }
            else if (mainCurvedPanel.LowerLeftCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.LowerLeftCornerRadius;
            }
            else if (mainCurvedPanel.LowerRightCornerType == CornerTypes.Curved)
            {
               offset += mainCurvedPanel.LowerRightCornerRadius;
            }
            return offset;
         }
      }
      /// <summary>
      /// Inverse of the positioning in Manikin_Resize: e.g. Location.Y 30 in a 300-high unpadded
      /// parent with yOffset 0 stores 0.1, which maps back to 30.
      /// </summary>
      private void ResizablePopUp_Resize(object sender, EventArgs e)
      {
         if (firstResize)
         {
            if (this.Parent != null)
            {
               firstResize = false;
               this.arrowRatio = 0;
               int width = Parent.Width - Parent.Padding.Left - Parent.Padding.Right;
               int height = Parent.Height - Parent.Padding.Top - Parent.Padding.Bottom;

               this.widthRatio = (double)this.Width / (double)width;
               this.heightRatio = (double)this.Height / (double)height;

               this.locXRatio = (double)(this.Location.X - Parent.Padding.Left + this.xOffset) / (double)width;
               this.locYRatio = (double)(this.Location.Y - Parent.Padding.Top + this.yOffset) / (double)height;
            }
         }
      }

      /// <summary>
      /// Sets both the header and the image and lays out again; a null image hides the image panel.
      /// </summary>
      public void ChangeHeaderAndImage(string header, Image newImage)
      {
         this.HeaderString = header;
         this.toolTip1.SetToolTip(headerLabel, headerLabel.Text);
         this.imageChanged(newImage);

         Manikin_Resize(this, null);
      }

      /// <summary>
      /// A null image only hides the panel and keeps the old FillImage, with no new layout or
      /// recolouring. A new image is laid out and highlights the popup.
      /// </summary>
      public void imageChanged(Image newImage)
      {
         imagePanel.Visible = (newImage != null) && this.showImage;
         if (newImage != null)
         {
            imagePanel.FillImage = newImage;
            Manikin_Resize(this, null);
            statusChanged(true);
         }
      }
      #region For GUI events button

      protected void popUpMenubutton_Click(object sender, EventArgs e)
      {
         // Opens the menu at the screen position of the button's top-right corner.
         this.popUpEventsMenu.Show(this.popUpMenubutton.PointToScreen(new Point(this.popUpMenubutton.Bounds.Width, 0)));
      }

      /// <summary>
      /// Hiding the button lets the next doLayout give the header the full inner width.
      /// </summary>
      public void clearMenuItems()
      {
         this.popUpEventsMenu.Items.Clear();
         this.popUpMenubutton.Visible = false;
      }

      /// <summary>
      /// The tag is stored on the item for the handler to read. Adding an item shows the menu
      /// button, lays out again and highlights the popup.
      /// </summary>
      public void addMenuItem(String text, String tag, EventHandler ev)
      {
         var menuItem = new ToolStripMenuItem(text);

         menuItem.Tag = tag;
         menuItem.Click += ev;
         menuItem.Checked = false;
         this.popUpEventsMenu.Items.Add(menuItem);
         this.popUpMenubutton.Visible = true;
         this.headerLabel.Width -= this.popUpMenubutton.Width;
         this.Manikin_Resize(this, null);

         statusChanged(true);
      }

      /// <summary>
      /// Does not show the menu button or lay out again.
      /// </summary>
      public void addMenuSeparator()
      {
         this.popUpEventsMenu.Items.Add(new ToolStripSeparator());
      }

      #endregion

      /// <summary>
      /// Recolours to the disabled or enabled colours while keeping the current active state.
      /// </summary>
      protected override void OnEnabledChanged(EventArgs e)
      {
         base.OnEnabledChanged(e);
         this.updateStatus();
      }

      #region Component Designer generated code

      private System.ComponentModel.IContainer components;
      /// <summary>
      /// The interval is 20000 ms by default: how long the popup stays in active colours after
      /// statusChanged(true) before the tick reverts it.
      /// </summary>
      protected System.Windows.Forms.Timer noChangeTimer;
      protected System.Windows.Forms.Label headerLabel;
      protected Microsoft.Samples.CurvedPanel mainCurvedPanel;
      protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;
      private System.Windows.Forms.ToolTip toolTip1;
      private Microsoft.Samples.CurvedPanel imagePanel;
      private Microsoft.Samples.RegionBuilder bubbleRegionBuilder;
      private System.Windows.Forms.Button popUpMenubutton;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Creates the child controls and adds the timer, menu, tooltip and region builder to
      /// components so that Dispose releases them; it also wires both resize handlers.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ResizablePopUp));
         this.mainCurvedPanel = new Microsoft.Samples.CurvedPanel();
         this.popUpMenubutton = new System.Windows.Forms.Button();
         this.imagePanel = new Microsoft.Samples.CurvedPanel();
         this.headerLabel = new System.Windows.Forms.Label();
         this.bubbleRegionBuilder = new Microsoft.Samples.RegionBuilder(this.components);
         this.noChangeTimer = new System.Windows.Forms.Timer(this.components);
         this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
         this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
         ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).BeginInit();
         this.mainCurvedPanel.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.imagePanel)).BeginInit();
         this.SuspendLayout();
         // 
         // mainCurvedPanel
         // 
         this.mainCurvedPanel.AddToFormRegion = true;
         this.mainCurvedPanel.BackColor = System.Drawing.Color.Transparent;
         resources.ApplyResources(this.mainCurvedPanel, "mainCurvedPanel");
         this.mainCurvedPanel.BottomMargin = 6;
         this.mainCurvedPanel.Controls.Add(this.popUpMenubutton);
         this.mainCurvedPanel.Controls.Add(this.imagePanel);
         this.mainCurvedPanel.Controls.Add(this.headerLabel);
         this.mainCurvedPanel.FillColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
         this.mainCurvedPanel.FillTransparency = 1D;
         this.mainCurvedPanel.ForeColor = System.Drawing.Color.Gold;
         this.mainCurvedPanel.LeftMargin = 6;
         this.mainCurvedPanel.LowerLeftCornerRadius = 16;
         this.mainCurvedPanel.LowerRightCornerRadius = 16;
         this.mainCurvedPanel.Name = "mainCurvedPanel";
         this.mainCurvedPanel.RightMargin = 6;
         this.mainCurvedPanel.SideArrowOffset = 50;
         this.mainCurvedPanel.SideArrowSize = 20;
         this.mainCurvedPanel.SideArrowWidth = 15;
         this.mainCurvedPanel.TopMargin = 6;
         this.mainCurvedPanel.UpperLeftCornerRadius = 16;
         this.mainCurvedPanel.UpperRightCornerRadius = 16;
         this.mainCurvedPanel.Resize += new System.EventHandler(this.mainCurvedPanel_Resize);
         // 
         // popUpMenubutton
         // 
         resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
         this.popUpMenubutton.Name = "popUpMenubutton";
         this.toolTip1.SetToolTip(this.popUpMenubutton, resources.GetString("popUpMenubutton.ToolTip"));
         this.popUpMenubutton.UseVisualStyleBackColor = true;
         this.popUpMenubutton.Click += new System.EventHandler(this.popUpMenubutton_Click);
         // 
         // imagePanel
         // 
         resources.ApplyResources(this.imagePanel, "imagePanel");
         this.imagePanel.ApplyRegionToControl = true;
         this.imagePanel.BottomMargin = 0;
         this.imagePanel.DrawBorder = false;
         this.imagePanel.FillColor = System.Drawing.Color.Blue;
         this.imagePanel.FillTransparency = 1D;
         this.imagePanel.ForeColor = System.Drawing.Color.White;
         this.imagePanel.LeftMargin = 0;
         this.imagePanel.LineThickness = 0;
         this.imagePanel.LowerLeftCornerRadius = 5;
         this.imagePanel.LowerRightCornerRadius = 5;
         this.imagePanel.Name = "imagePanel";
         this.imagePanel.RightMargin = 0;
         this.imagePanel.SideArrowOffset = 0;
         this.imagePanel.SideArrowWidth = 0;
         this.imagePanel.TopMargin = 0;
         this.imagePanel.UpperLeftCornerRadius = 5;
         this.imagePanel.UpperRightCornerRadius = 5;
         // 
         // headerLabel
         // 
         resources.ApplyResources(this.headerLabel, "headerLabel");
         this.headerLabel.AutoEllipsis = true;
         this.headerLabel.BackColor = System.Drawing.Color.Transparent;
         this.headerLabel.ForeColor = System.Drawing.Color.Black;
         this.headerLabel.Name = "headerLabel";
         this.headerLabel.UseCompatibleTextRendering = true;
         // 
         // bubbleRegionBuilder
         // 
         this.bubbleRegionBuilder.MakeFormRegion = true;
         this.bubbleRegionBuilder.ParentForm = this;
         // 
         // noChangeTimer
         // 
         this.noChangeTimer.Interval = 20000;
         this.noChangeTimer.Tick += new System.EventHandler(this.noChangeTimer_Tick);
         // 
         // popUpEventsMenu
         // 
         this.popUpEventsMenu.Name = "MiscellaneousMenu";
         resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
         // 
         // ResizablePopUp
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.BackColor = System.Drawing.Color.Transparent;
         this.Controls.Add(this.mainCurvedPanel);
         this.DoubleBuffered = true;
         this.Name = "ResizablePopUp";
         this.Resize += new System.EventHandler(this.ResizablePopUp_Resize);
         ((System.ComponentModel.ISupportInitialize)(this.mainCurvedPanel)).EndInit();
         this.mainCurvedPanel.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.imagePanel)).EndInit();
         this.ResumeLayout(false);
      }

      #endregion
   }
}
