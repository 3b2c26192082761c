/*
 * Implements one row of a trend list, showing the trend's name, a progress bar, a running-status
 * icon and play/pause, restart and remove picture buttons. The owning trend pushes state in
 * through setName, setCompletion, setRunningStatus and setGuiState. Mouse handlers swap button
 * images for hover and press feedback, highlight the row, and on release send integer command
 * codes back through caller.guiCall. The isRunning flag, set only by setRunningStatus, decides
 * whether play/pause sends PAUSE or RESUME and which play image set is shown. When disposed, the
 * row removes its picture boxes from the tooltip passed to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    public partial class trendInfoLine : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Owner that receives every command this row sends through guiCall.
        /// </summary>
        private trend caller;
        /// <summary>
        /// Command codes passed to caller.guiCall; the handlers below send PAUSE, RESUME, RESTART
        /// and STOP.
        /// </summary>
        private const int PLAY = 0;
        private const int PAUSE = 1;
        private const int STOP = 2;
        private const int RESTART = 3;
        private const int RESUME = 4;
        /// <summary>
        /// Changed only by setRunningStatus; read by the play/pause handlers and by the
        /// PAUSEDBYSCENARIO branch of setGuiState.
        /// </summary>
        private bool isRunning = false;

        private Color textColorEnabled;
        private Color textColorDisabled;

        /// <summary>
        /// Tooltip supplied by the constructor's caller; it is used only to unregister the picture
        /// boxes on dispose, while the designer's tooltips go to toolTipImproved1.
        /// </summary>
        private ToolTipImproved dynamicToolTip;

        /// <summary>
        /// Cached once so setGuiState can compare playPauseButton.Image against them; Image has no
        /// overloaded equality, so those checks are by reference and match only images assigned
        /// from these fields.
        /// </summary>
        private Image ButtonPlayActiveMouseOver;
        private Image ButtonPlayActive;
        private Image ButtonPlayInactiveMouseOver;
        private Image ButtonPlayInactive;

        /// <summary>
        /// Adds an extended window style flag to whatever the base class returns; it is read when
        /// the window handle is created.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }

        }

        /// <summary>
        /// InitializeComponent must run before InitializeUserDefinedComponent, which sets the font
        /// on trendName and would fail if the label did not exist yet.
        /// </summary>
        public trendInfoLine(trend _caller, ToolTipImproved toolTip)
        {
            caller = _caller;
            dynamicToolTip = toolTip;
            InitializeComponent();
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, false);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            InitializeUserDefinedComponent();

            Disposed += new EventHandler(trendInfoLine_Disposed);

            base.GenericEventRegister(removeTrend, new Control[] { restartButton, playPauseButton, runningStatus });
        }

        /// <summary>
        /// Exposes the row's own designer tooltip, not the one passed to the constructor.
        /// </summary>
        public ToolTipImproved ToolTip
        {
            get{ return toolTipImproved1; }
        }

        /// <summary>
        /// Sets the enabled and disabled text colours used by setGuiState and loads the four play
        /// images into the cached fields.
        /// </summary>
        private void InitializeUserDefinedComponent()
        {
            textColorEnabled = Color.Black;
            textColorDisabled = Color.DimGray;

            //Set styles
            trendName.Font = CommonStyles.generalFont;

            //Buttons
            ButtonPlayActiveMouseOver = Properties.Resources.ButtonPlayActiveMouseOver;
            ButtonPlayActive = Properties.Resources.ButtonPlayActive;
            ButtonPlayInactiveMouseOver = Properties.Resources.ButtonPlayInactiveMouseOver;
            ButtonPlayInactive = Properties.Resources.ButtonPlayInactive;
        }

        /// <summary>
        /// Skips everything when no tooltip was supplied; otherwise unregisters the four picture
        /// boxes from it.
        /// </summary>
        private void trendInfoLine_Disposed(object sender, EventArgs e)
        {
            if (dynamicToolTip != null)
            {
                dynamicToolTip.Remove(restartButton);
                dynamicToolTip.Remove(playPauseButton);
                dynamicToolTip.Remove(runningStatus);
                dynamicToolTip.Remove(removeTrend);
            }
        }

        /// <summary>
        /// Runs only when the text changes; the tooltip entry is removed and set again so it shows
        /// the new name, e.g. renaming "A" to "B" replaces the old tooltip text "A".
        /// </summary>
        public void setName(string name)
        {
            if (name != trendName.Text){
                trendName.Text = name;
                toolTipImproved1.Remove(trendName);
                toolTipImproved1.SetToolTip(trendName, trendName.Text);
            }
        }

        /// <summary>
        /// Writes the bar only when the value differs, so repeated updates with the same number do
        /// nothing.
        /// </summary>
        public void setCompletion(int newValue)
        {
            if (newValue != customProgressBar1.Value){
                customProgressBar1.Value = newValue;
            }
        }

        /// <summary>
        /// Only stores the flag; no image changes until setGuiState runs or the pointer enters or
        /// leaves the play button.
        /// </summary>
        public void setRunningStatus(bool status)
        {
            if (status != isRunning)
            {
                isRunning = status;
            }
        }


        /// <summary>
        /// In each state, sets the status icon, progress bar enable, text colour and button
        /// visibility, then relays out to the current width. The image checks keep a hover image in
        /// place, e.g. in RUNNING with the pointer over the button, ButtonPlayActiveMouseOver
        /// stays, while any other image becomes ButtonPlayActive.
        /// </summary>
        public void setGuiState(trendHandlerController.runningStates runningState)
        {
            switch (runningState)
            {
                case trendHandlerController.runningStates.RUNNING:
                    {
                        if (playPauseButton.Image != ButtonPlayActiveMouseOver)
                        {
                            playPauseButton.Image = ButtonPlayActive;
                        }
                        runningStatus.Image = Properties.Resources.IconTrendActive;
                        customProgressBar1.Enable = true;
                        trendName.ForeColor = textColorEnabled;
                        playPauseButton.Visible = true;
                        restartButton.Visible = true;
                    }
                    break;

                // PAUSEDBYUSER and FROZEN differ only in the label given to setDisabledLabel
                // before the bar is disabled.
                case trendHandlerController.runningStates.PAUSEDBYUSER:
                    {
                        if (playPauseButton.Image != ButtonPlayInactiveMouseOver)
                        {
                            playPauseButton.Image = ButtonPlayInactive;
                        }
                        runningStatus.Image = Properties.Resources.IconTrendInactive;
                        customProgressBar1.setDisabledLabel(customProgressBar.disableString.paused);
                        customProgressBar1.Enable = false;
                        trendName.ForeColor = textColorDisabled;
                        playPauseButton.Visible = true;
                        restartButton.Visible = true;
                    }
                    break;

                case trendHandlerController.runningStates.FROZEN:
                    {
                        if (playPauseButton.Image != ButtonPlayInactiveMouseOver)
                        {
                            playPauseButton.Image = ButtonPlayInactive;
                        }
                        runningStatus.Image = Properties.Resources.IconTrendInactive;
                        customProgressBar1.setDisabledLabel(customProgressBar.disableString.frozen);
                        customProgressBar1.Enable = false;
                        trendName.ForeColor = textColorDisabled;
                        playPauseButton.Visible = true;
                        restartButton.Visible = true;
                    }
                    break;

                // Hides both buttons and picks the icon from isRunning; the play image and the
                // bar's disabled label are left as they were.
                case trendHandlerController.runningStates.PAUSEDBYSCENARIO:
                    {
                        if (isRunning)
                        {
                            runningStatus.Image = Properties.Resources.IconTrendActive;
                        }
                        else
                        {
                            runningStatus.Image = Properties.Resources.IconTrendInactive;
                        }
                        customProgressBar1.Enable = false;
                        trendName.ForeColor = textColorDisabled;
                        playPauseButton.Visible = false;
                        restartButton.Visible = false;
                    }
                    break;
            }

            //Calculate sizes to fit in width
            int widthOffset = 3;
            // Pins the remove button to the right edge and stretches the bar up to it, e.g. Width
            // 300, button width 16: button X = 300 - 16 - 3 = 281; a bar at X 100 gets width 281 -
            // 100 - 3 = 178.
            removeTrend.Location = new Point(this.Width - removeTrend.Width - widthOffset, removeTrend.Location.Y);
            customProgressBar1.Width =  removeTrend.Location.X - customProgressBar1.Location.X - widthOffset;
        }

        /// <summary>
        /// Shared by every button's enter and leave handlers so hovering any button tints the whole
        /// row.
        /// </summary>
        private void highLightMe(bool enable)
        {
            if (enable)
            {
                this.BackColor = Color.LightGray;
            }
            else
            {
                this.BackColor = Color.Transparent;
            }
        }

        /// <summary>
        /// Press feedback appears only when paused; pressing while running leaves the image
        /// unchanged.
        /// </summary>
        private void playPauseButton_MouseDown(object sender, MouseEventArgs e)
        {
            if (!isRunning)
            {
                playPauseButton.Image = ButtonPlayActive; 
            }
        }
        /// <summary>
        /// Sends PAUSE when running, otherwise RESUME, and isRunning is not changed here. With no
        /// bounds check, a press that is released elsewhere still sends the command, since the
        /// button receives the release.
        /// </summary>
        private void playPauseButton_MouseUp(object sender, MouseEventArgs e)
        {
            if (isRunning)
            {
                playPauseButton.Image = ButtonPlayInactive;
                caller.guiCall(PAUSE);
            }
            else
            {
                caller.guiCall(RESUME);
            }
        }

        /// <summary>
        /// Picks the hover image that matches isRunning, which setGuiState then preserves.
        /// </summary>
        private void playPauseButton_MouseEnter(object sender, EventArgs e)
        {
            if (isRunning)
            {
                playPauseButton.Image = ButtonPlayActiveMouseOver;
            }
            else
            {
                playPauseButton.Image = ButtonPlayInactiveMouseOver;
            }
            highLightMe(true);
        }

        /// <summary>
        /// Restores the non-hover image matching isRunning and clears the row highlight.
        /// </summary>
        private void playPauseButton_MouseLeave(object sender, EventArgs e)
        {
            if (isRunning)
            {
                playPauseButton.Image = ButtonPlayActive;
            }

            else
            {
                playPauseButton.Image = ButtonPlayInactive;
            }
            highLightMe(false);
        }

        private void restartButton_MouseEnter(object sender, EventArgs e)
        {
            restartButton.Image = Properties.Resources.ButtonRewindMouseOver;
            highLightMe(true);
        }

        private void restartButton_MouseLeave(object sender, EventArgs e)
        {
            restartButton.Image = Properties.Resources.ButtonRewind;
            highLightMe(false);
        }

        private void restartButton_MouseDown(object sender, MouseEventArgs e)
        {
            restartButton.Image = Properties.Resources.ButtonRewindDown; 
        }

        /// <summary>
        /// Returns to the hover image and sends RESTART; like play/pause, it does not check where
        /// the button was released.
        /// </summary>
        private void restartButton_MouseUp(object sender, MouseEventArgs e)
        {
            restartButton.Image = Properties.Resources.ButtonRewindMouseOver;
            caller.guiCall(RESTART);
        }

        private void removeTrend_MouseEnter(object sender, EventArgs e)
        {
            removeTrend.Image = Properties.Resources.IconRemoveOver;
            highLightMe(true);
        }

        private void removeTrend_MouseLeave(object sender, EventArgs e)
        {
            removeTrend.Image = Properties.Resources.IconRemove;
            highLightMe(false);
        }

        /// <summary>
        /// Pressed image only; the command is sent on release.
        /// </summary>
        private void removeTrend_MouseDown(object sender, MouseEventArgs e)
        {
            removeTrend.Image = Properties.Resources.IconRemoveDown;
        }

        private void removeTrend_MouseUp(object sender, MouseEventArgs e)
        {
            // guiCall(STOP), sent only on a release over the button, comes first; the image reset
            // after it still runs even if the owner removes this row in response.
            if (removeTrend.ClientRectangle.Contains(e.Location))
                caller.guiCall(STOP);
            removeTrend.Image = Properties.Resources.IconRemove;
        }

        /// <summary>
        /// Activates the tooltip and shows the full name at once, useful when AutoEllipsis has cut
        /// the label short.
        /// </summary>
        private void trendName_MouseEnter(object sender, EventArgs e)
        {
            toolTipImproved1.Active = true;
            toolTipImproved1.Show(trendName.Text, this);
            
        }

        /// <summary>
        /// Deactivating the tooltip hides it until the next MouseEnter activates it again.
        /// </summary>
        private void trendName_MouseLeave(object sender, EventArgs e)
        {
            toolTipImproved1.Active = false;
        }
    }
}
