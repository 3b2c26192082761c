/*
 * Draws two animated eyes, each as a stack of overlaid picture boxes. There is one four-frame
 * stack per eye per pupil size, and each stack runs from closed (index 0) to wide open (index 3).
 * Two 5 ms timers step a shared frame index down for closing and up for opening. On each step
 * SwitchPicture brings the matching frame of the active stack to the front, adjusting each eye by
 * the eye service's eyelid status and its latest blink signal. SetupParameters initializes that
 * service and subscribes the examination and shutdown handlers. Resizing refits every frame to its
 * holder panel while keeping the image's aspect ratio.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Zalrevel.ScenarioFileLib.Enumerations;
using System.Drawing;
using ElteNo.Properties;
using SapsCommonResources;
using SimulatorService;
using System.ComponentModel;
using Color = System.Drawing.Color;

namespace ElteNo
{
	public class EyeControl : GenericUserControl
	{
		/// <summary>
		/// Six frame stacks, each indexed by the EYES* constants below. LeftEye and RightEye always
		/// point at one of these lists.
		/// </summary>
		protected List<OverlayPictureBox> LeftEyeSmallPupils;
		protected List<OverlayPictureBox> LeftEyeMediumPupils;
		protected List<OverlayPictureBox> LeftEyeBigPupils;
		protected List<OverlayPictureBox> RightEyeSmallPupils;
		protected List<OverlayPictureBox> RightEyeMediumPupils;
		protected List<OverlayPictureBox> RightEyeBigPupils;

		public delegate void TimerStopped();

		/// <summary>
		/// Invoked once, on the tick where the closing animation shows the closed frame and stops
		/// its timer.
		/// </summary>
		public TimerStopped CloseEyeTimerStopped;

		/// <summary>
		/// This timer is triggered when the animation should be run for
		/// eyes closing.
		/// </summary>
		protected System.Windows.Forms.Timer CloseEyesTimer;

		/// <summary>
		/// This timer is triggered when the animation should be run for
		/// eyes opening.
		/// </summary>
		protected System.Windows.Forms.Timer OpenEyesTimer;

		/// <summary>
		/// The right eye animation should be run this list of pictures as long as the
		/// eyes need to be animated.
		/// </summary>
		protected List<OverlayPictureBox> RightEye;

		/// <summary>
		/// The left eye animation should be run this list of pictures as long as the
		/// eyes need to be animated.
		/// </summary>
		protected List<OverlayPictureBox> LeftEye;

		/// <summary>
		/// One index shared by both eyes. Closing counts it down to EYESCLOSEDINDEX and opening
		/// counts it up to ImageIndexMax. SwitchPicture may show a lower frame per eye, but it
		/// never changes this value.
		/// </summary>
		protected int ImageIndex = EYESWIDEOPEN;
		protected int ImageIndexMax = EYESWIDEOPEN;
		/// <summary>
		/// Positions inside each four-frame stack. Index 1 has no constant and is only reached
		/// while stepping between 0 and 2.
		/// </summary>
		protected const int EYESCLOSEDINDEX = 0;
		protected const int EYESWIDEOPEN = 3;
		protected const int EYESOPEN50 = 2;
		private System.Windows.Forms.Timer RemoveExaminedLabelTimer;

		/// <summary>
		/// Supplies eyelid status, blink signal, lid status and the examination and shutdown
		/// events. It is only initialized in SetupParameters.
		/// </summary>
		protected EyeService eyeService = new EyeService(null);
		/// <summary>
		/// These are static, so every EyeControl instance shares them. Refitting is skipped
		/// whenever a panel's size equals the last size fitted by any instance.
		/// </summary>
		private static System.Drawing.SizeF lastLeftEyeSize;
		private static System.Drawing.SizeF lastRightEyeSize;
		private IContainer components = null;

		/// <summary>
		/// Builds only the designer controls. The frame stacks, timers and LeftEye/RightEye stay
		/// unset.
		/// </summary>
		public EyeControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Each stack gets its four frames in closed-to-open order, and then all of them are added
		/// to the eye's holder panel. The small-pupil stacks become the initial active sequences,
		/// and SelectPupilAnimation can swap in the medium or big ones. Frame 1 uses the same small
		/// resource in every stack.
		/// </summary>
		public EyeControl(Form parent)
			: base(parent)
		{
			InitializeComponent();
			//Fill the list and set anchor style
			LeftEyeSmallPupils = new List<OverlayPictureBox>();
			AddToList(Resources.ClosedEyesLeft, LeftEyeSmallPupils);
			AddToList(Resources._25SmallLeft, LeftEyeSmallPupils);
			AddToList(Resources._75SmallLeft, LeftEyeSmallPupils);
			AddToList(Resources._100SmallLeft, LeftEyeSmallPupils);
			AddListToEyePanel(LeftEyeHolderPanel, LeftEyeSmallPupils);
			SwitchAnimation(EyeService.Eye.LeftEye, LeftEyeSmallPupils);

			//Fill the list and set anchor style
			LeftEyeMediumPupils = new List<OverlayPictureBox>();
			AddToList(Resources.ClosedEyesLeft, LeftEyeMediumPupils);
			AddToList(Resources._25SmallLeft, LeftEyeMediumPupils);
			AddToList(Resources._75MediumLeft, LeftEyeMediumPupils);
			AddToList(Resources._100MediumLeft, LeftEyeMediumPupils);
			AddListToEyePanel(LeftEyeHolderPanel, LeftEyeMediumPupils);

			//Fill the list and set anchor style
			LeftEyeBigPupils = new List<OverlayPictureBox>();
			AddToList(Resources.ClosedEyesLeft, LeftEyeBigPupils);
			AddToList(Resources._25SmallLeft, LeftEyeBigPupils);
			AddToList(Resources._75BigLeft, LeftEyeBigPupils);
			AddToList(Resources._100BigPupilsLeft, LeftEyeBigPupils);
			AddListToEyePanel(LeftEyeHolderPanel, LeftEyeBigPupils);
			//EyeControl images and lists of images.
			RightEyeSmallPupils = new List<OverlayPictureBox>();
			AddToList(Resources.ClosedEyesRight, RightEyeSmallPupils);
			AddToList(Resources._25SmallRight, RightEyeSmallPupils);
			AddToList(Resources._75SmallRight, RightEyeSmallPupils);
			AddToList(Resources._100SmallRight, RightEyeSmallPupils);
			AddListToEyePanel(RightEyeHolderPanel, RightEyeSmallPupils);
			SwitchAnimation(EyeService.Eye.RightEye, RightEyeSmallPupils);

			//Fill the list and set anchor style
			RightEyeMediumPupils = new List<OverlayPictureBox>();
			AddToList(Resources.ClosedEyesRight, RightEyeMediumPupils);
			AddToList(Resources._25SmallRight, RightEyeMediumPupils);
			AddToList(Resources._75MediumRight, RightEyeMediumPupils);
			AddToList(Resources._100MediumRight, RightEyeMediumPupils);
			AddListToEyePanel(RightEyeHolderPanel, RightEyeMediumPupils);

			//Fill the list and set anchor style
			RightEyeBigPupils = new List<OverlayPictureBox>();
			AddToList(Resources.ClosedEyesRight, RightEyeBigPupils);
			AddToList(Resources._25SmallRight, RightEyeBigPupils);
			AddToList(Resources._75BigRight, RightEyeBigPupils);
			AddToList(Resources._100BigPupilsRight, RightEyeBigPupils);
			AddListToEyePanel(RightEyeHolderPanel, RightEyeBigPupils);

			//Create animation timers
			CloseEyesTimer = new System.Windows.Forms.Timer();
			CloseEyesTimer.Interval = 5;
			CloseEyesTimer.Tick += new EventHandler(AnimateCloseEyes);
			OpenEyesTimer = new System.Windows.Forms.Timer();
			OpenEyesTimer.Interval = 5;
			OpenEyesTimer.Tick += new EventHandler(AnimateOpenEyes);
			RemoveExaminedLabelTimer = new System.Windows.Forms.Timer()
			{
				Interval = 3000
			};
			RemoveExaminedLabelTimer.Tick += new EventHandler(RemoveExaminedLabelTimer_Tick);
			// Both events call the same handler. The last-size check in UpdateEyeSize makes the
			// second call do nothing.
			this.Resize += new EventHandler(EyeControl_Resize);
			this.SizeChanged += new EventHandler(EyeControl_Resize);
		}

		/// <summary>
		/// The service is initialized before the handlers are attached. Each call adds another
		/// subscription to the same events.
		/// </summary>
		public override void SetupParameters()
		{
			base.SetupParameters();
			eyeService.Initialize();

			eyeService.ExaminationStarted += OnExaminationStarted;
			eyeService.ExamimationStopped += OnExamimationStopped;
			eyeService.ShutdownChanged += OnShutdownChanged;
		}


		private void EyeControl_Resize(object sender, EventArgs e)
		{
			UpdateEyeSize();
		}

		/// <summary>
		/// Each panel is refitted only when its size differs from the last fitted size.
		/// SwitchPicture calls this on every frame, so the check keeps repeated calls cheap.
		/// </summary>
		private void UpdateEyeSize()
		{
			if (LeftEyeHolderPanel != null && LeftEyeHolderPanel.Controls != null && LeftEyeHolderPanel.Size != lastLeftEyeSize)
			{
				UpdateLeftEyeSize();
			}
			if (RightEyeHolderPanel != null && RightEyeHolderPanel.Controls != null && RightEyeHolderPanel.Size != lastRightEyeSize)
			{
				UpdateRightEyeSize();
			}
		}

		/// <summary>
		/// Each frame is first fitted to the panel width with its image's aspect ratio, then shrunk
		/// to the panel height if it is too tall. For example, a 200x80 panel with a 400x300 image
		/// gives 200x150; 150 exceeds 80, so the frame becomes 80 high and (int)(80/0.75)=106 wide.
		/// </summary>
		private void UpdateLeftEyeSize()
		{
			lastLeftEyeSize = LeftEyeHolderPanel.Size;
			SizeF eyeSize = new SizeF();
			foreach (var control in LeftEyeHolderPanel.Controls)
			{
				if (control is OverlayPictureBox)
				{
					var ctrl = control as OverlayPictureBox;
					ctrl.Dock = DockStyle.None;
					ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					ctrl.Width = LeftEyeHolderPanel.Width;
					ctrl.Height = (int)(ctrl.Width * ((double)ctrl.Image.Height / ctrl.Image.Width));
					if (ctrl.Height > LeftEyeHolderPanel.Height)
					{
						ctrl.Height = LeftEyeHolderPanel.Height;
						ctrl.Width = (int)(ctrl.Height / ((double)ctrl.Image.Height / ctrl.Image.Width));
					}
					eyeSize.Width = ctrl.Width *2;
					eyeSize.Height = ctrl.Height;					
					ctrl.Top = 0;
				}
			}
		}

		/// <summary>
		/// Same fit as the left eye, but starting one pixel wider than the panel. When height is
		/// the limit, the frame's Left is set to LeftEyeHolderPanel.Width minus the frame width;
		/// otherwise it sits at Left 0.
		/// </summary>
		private void UpdateRightEyeSize()
		{
			lastRightEyeSize = RightEyeHolderPanel.Size;
			foreach (var control in RightEyeHolderPanel.Controls)
			{
				if (control is OverlayPictureBox)
				{
					var ctrl = control as OverlayPictureBox;
					ctrl.Dock = DockStyle.None;
					ctrl.Anchor = AnchorStyles.Top | AnchorStyles.Left;
					ctrl.Width = RightEyeHolderPanel.Width + 1;
					ctrl.Height = (int)(ctrl.Width * ((double)ctrl.Image.Height / ctrl.Image.Width));
					if (ctrl.Height > RightEyeHolderPanel.Height)
					{
						ctrl.Height = RightEyeHolderPanel.Height;
						ctrl.Width = (int)(ctrl.Height / ((double)ctrl.Image.Height / ctrl.Image.Width));
						ctrl.Left = LeftEyeHolderPanel.Width - ctrl.Width;
					}
					else
					{
						ctrl.Left = 0;
					}
					ctrl.Top = 0;
				}
			}
		}


		/// <summary>
		/// Docking changes the panel sizes, so the frames are refitted afterwards.
		/// </summary>
		protected override void UndockControl()
		{
			base.UndockControl();
			UpdateEyeSize();
		}

		protected override void DockControl()
		{
			base.DockControl();
			UpdateEyeSize();
		}

		/// <summary>
		/// The pending clear is stopped so that a stop from an earlier examination cannot blank
		/// this new label.
		/// </summary>
		private void OnExaminationStarted(EyeService.Eye eye)
		{
			RemoveExaminedLabelTimer.Stop();
			if (eye == EyeService.Eye.LeftEye)
			{
				this.leftEyeExamineLabel.Text = Translator.gettextTranslate("EXAMINED", false);
			}
			else
			{
				this.rightEyeExamineLabel.Text = Translator.gettextTranslate("EXAMINED", false);
			}
		}

		/// <summary>
		/// Stop followed by Start restarts the full 3000 ms countdown, even if one was already
		/// running.
		/// </summary>
		private void OnExamimationStopped()
		{
			RemoveExaminedLabelTimer.Stop();
			RemoveExaminedLabelTimer.Start();
		}

		/// <summary>
		/// True shows the centered stop label and reset button; false hides them and calls
		/// EnableControls.
		/// </summary>
		private void OnShutdownChanged(bool shutdown)
		{
			if (shutdown)
			{
				enableStopControls();
			}
			else
			{
				disableStopControls();
			}
		}

		/// <summary>
		/// The current frame is drawn before the index moves. Starting at 3, four ticks show frames
		/// 3, 2, 1 and 0; the fourth tick stops the timer and raises CloseEyeTimerStopped without
		/// decrementing.
		/// </summary>
		private void AnimateCloseEyes(object sender, EventArgs e)
		{
			// anamation will be used to simulate gradually closing the eyes
			// Red reflactions change color and pupils will decrease in size down to zero
			SwitchPicture();

			if (ImageIndex == EYESCLOSEDINDEX)
			{
				CloseEyesTimer.Stop();
				CloseEyeTimerStopped?.Invoke();
			}

			if (ImageIndex > EYESCLOSEDINDEX)
			{
				ImageIndex--;
			}
		}

		/// <summary>
		/// While the lid status is CLOSED, the animation stops without drawing anything. Starting
		/// at 0 with a maximum of 3, ticks show frames 0, 1, 2 and 3, and the timer stops on the
		/// tick that shows 3.
		/// </summary>
		private void AnimateOpenEyes(object sender, EventArgs e)
		{
			// anamation will be used to simulate gradually openning the eyes
			// Red reflactions change color and pupils will increase in size to user defined level.
			if (eyeService.LidStatus == EyelidStatusEnum.CLOSED)
			{
				OpenEyesTimer.Stop();
				return;
			}

			SwitchPicture();

			if (ImageIndex == ImageIndexMax)
			{
				OpenEyesTimer.Stop();
			}
			if (ImageIndex < ImageIndexMax)
			{
				ImageIndex++;
			}
		}



		// This method will switch to the nextpicture accordingly with the image sequency
		protected void SwitchPicture()
		{
			if (!eyeService.SupportsEyelidStatus)
				return;
			string latestEyelidStatus = eyeService.EyelidStatus;
			int leftSequenceIndex = ImageIndex;
			if (latestEyelidStatus == EyelidStatusEnumToString(EyelidStatusEnum.CLOSED) ||
			    latestEyelidStatus == EyelidStatusEnumToString(EyelidStatusEnum.RIGHT_OPEN_LEFT_CLOSED))
			{
				leftSequenceIndex = EYESCLOSEDINDEX;
				// Raised here so a closed left lid shows even when the blink check below skips the
				// left eye.
				LeftEye[leftSequenceIndex].BringToFront();
			}
			else if (latestEyelidStatus == EyelidStatusEnumToString(EyelidStatusEnum.LeftHalfOpened))
			{
				if (leftSequenceIndex > EYESOPEN50)
				{
					leftSequenceIndex = EYESOPEN50;
				}
			}
			int rightSequenceIndex = ImageIndex;
			if (latestEyelidStatus == EyelidStatusEnumToString(EyelidStatusEnum.CLOSED) ||
			    latestEyelidStatus == EyelidStatusEnumToString(EyelidStatusEnum.RIGHT_CLOSED_LEFT_OPEN))
			{
				rightSequenceIndex = EYESCLOSEDINDEX;
				RightEye[rightSequenceIndex].BringToFront();
			}
			else if (latestEyelidStatus == EyelidStatusEnumToString(EyelidStatusEnum.RightHalfOpened))
			{
				if (rightSequenceIndex > EYESOPEN50)
				{
					rightSequenceIndex = EYESOPEN50;
				}
			}

			// A right-eye blink signal leaves the left eye's frame untouched, and a left-eye
			// signal leaves the right eye's frame untouched.
			if (eyeService.LatestBlinkSignal != EyeService.BlinkSignal.RightEye)
			{
				LeftEye[leftSequenceIndex].BringToFront();
			}
			if (eyeService.LatestBlinkSignal != EyeService.BlinkSignal.LeftEye)
			{
				RightEye[rightSequenceIndex].BringToFront();
			}
			// The examine labels are moved onto the chosen frames so they stay visible above the
			// front picture.
			this.leftEyeExamineLabel.Parent = LeftEye[leftSequenceIndex];
			this.leftEyeExamineLabel.BringToFront();
			this.rightEyeExamineLabel.Parent = RightEye[rightSequenceIndex];
			this.rightEyeExamineLabel.BringToFront();
			UpdateEyeSize();
		}


		/// <summary>
		/// Creates pictureboxes to put on top of the previous picturebox(es).
		/// </summary>
		/// <param name="bmp"></param>
		/// <param name="theList"></param>
		private void AddToList(Bitmap bmp, List<OverlayPictureBox> theList)
		{
			OverlayPictureBox temp = new OverlayPictureBox();
			temp.Image = bmp;
			temp.SizeMode = PictureBoxSizeMode.StretchImage;
			temp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			theList.Add(temp);
		}

		/// <summary>
		/// Adds a list of picturebox:es to the top of a result picturebox, i.e.
		/// the invisible layer to put the other layers on top of.
		/// </summary>
		/// <param name="eyePanel"></param>
		/// <param name="theList"></param>
		private void AddListToEyePanel(Panel eyePanel, List<OverlayPictureBox> theList)
		{
			//add the pupils onto the picturebox with the reflactions

			for (int i = 0; i < theList.Count; i++)
			{
				OverlayPictureBox listElement = theList[i];
				listElement.Size = eyePanel.Size;
				listElement.Location = new System.Drawing.Point() { X = 0, Y = 0 };
				eyePanel.Controls.Add(listElement);
				this.toolTipImproved1.SetToolTip(listElement, this.toolTipImproved1.GetToolTip(eyePanel));
			}
		}

		/// <summary>
		/// SwitchAnimation is the metod that will change the animation to be played;   
		/// </summary>
		/// <param name="eye"></param>
		/// <param name="newSequence"></param>
		public void SwitchAnimation(EyeService.Eye eye, List<OverlayPictureBox> newSequence)
		{
			if (eye == EyeService.Eye.RightEye)
			{
				RightEye = newSequence;
			}
			else
			{
				LeftEye = newSequence;
			}
			ImageIndexMax = EYESWIDEOPEN;
		}

		/// <summary>
		/// Swaps the active stack for one eye and leaves it unchanged for any other size value. The
		/// new stack is only drawn on the next SwitchPicture.
		/// </summary>
		protected void SelectPupilAnimation(EyeService.Eye eye, EyeService.PupilSize size)
		{
			if (eye == EyeService.Eye.LeftEye)
			{
				if (size == EyeService.PupilSize.Big)
				{
					LeftEye = LeftEyeBigPupils;
				}
				else if (size == EyeService.PupilSize.Medium)
				{
					LeftEye = LeftEyeMediumPupils;
				}
				else if (size == EyeService.PupilSize.Small)
				{
					LeftEye = LeftEyeSmallPupils;
				}
			}
			else if (eye == EyeService.Eye.RightEye)
			{
				if (size == EyeService.PupilSize.Big)
				{
					RightEye = RightEyeBigPupils;
				}
				else if (size == EyeService.PupilSize.Medium)
				{
					RightEye = RightEyeMediumPupils;
				}
				else if (size == EyeService.PupilSize.Small)
				{
					RightEye = RightEyeSmallPupils;
				}
			}
		}

		/// <summary>
		/// This handler never stops the timer, so it keeps clearing both labels every 3000 ms until
		/// a handler stops it.
		/// </summary>
		void RemoveExaminedLabelTimer_Tick(object sender, EventArgs e)
		{
			this.rightEyeExamineLabel.Text = "";
			this.leftEyeExamineLabel.Text = "";
		}


		// stopped indication
		public void enableStopControls()
		{
			DisableControls();

			// calculate location for the Image Stop button
			System.Drawing.Point no = LayoutTableHolderPanel.Location;
			no.X = no.X + (LayoutTableHolderPanel.Width / 2) - (this.stopLabel.Width / 2);
			no.Y = no.Y + (LayoutTableHolderPanel.Height / 2) - ((this.stopLabel.Height + this.resetButton.Height + 10) / 2);
			this.stopLabel.Location = no;

			//calculate the location for the Reset button
			no.Y = no.Y + this.stopLabel.Height + 10;
			this.resetButton.Location = no;

			this.stopLabel.Visible = true;
			this.stopLabel.BringToFront();
			this.stopLabel.Enabled = true;
			this.resetButton.Visible = true;
			this.resetButton.BringToFront();
			this.resetButton.Enabled = true;
		}

		/// <summary>
		/// Empty hooks that subclasses override to lock or unlock their own inputs around the stop
		/// indication.
		/// </summary>
		protected virtual void DisableControls()
		{
		}

		protected virtual void EnableControls()
		{
		}

		protected void disableStopControls()
		{
			EnableControls();
			this.stopLabel.Visible = false;
			this.resetButton.Visible = false;
		}

		/// <summary>
		/// The service handles the reset. This control only hides the stop controls once a
		/// ShutdownChanged(false) event arrives.
		/// </summary>
		private void resetButton_Click(object sender, EventArgs e)
		{
			eyeService.Reset();
		}

		/// <summary>
		/// Empty hooks for subclasses that can drive their settings programmatically.
		/// </summary>
		public virtual void SimulateUserChangedPupilSize(int leftIndex, int rightIndex)
		{
		}

		public virtual void SimulateUserChangedBlinkingFrequency(int freqIndex)
		{
		}

		public virtual void SimulateUserChangedBlinkingMode(int freqIndex)
		{
		}

		public virtual void SimulateUserChangedSensitivity(int index)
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

		/// <summary>
		/// topExtensionPanel and toolTipImproved1 are used here but not created, so they must
		/// already exist when this runs. Layout is suspended while children are added and resources
		/// applied, then resumed without an immediate relayout. The right eye goes in column 0 and
		/// the left eye in column 1.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(EyeControl));
			this.RightEyeHolderPanel = new Panel();
			this.rightEyeExamineLabel = new Label();
			this.LeftEyeHolderPanel = new Panel();
			this.leftEyeExamineLabel = new Label();
			this.resetButton = new Button();
			this.stopLabel = new Label();
			this.EyeTableLayoutPanel = new TableLayoutPanel();
			this.LayoutTableHolderPanel = new Panel();
			this.roundedBackgroundPanel = new Panel();
			this.tableLayoutHolderPanel = new Panel();
			this.topExtensionPanel.SuspendLayout();
			this.RightEyeHolderPanel.SuspendLayout();
			this.LeftEyeHolderPanel.SuspendLayout();
			this.EyeTableLayoutPanel.SuspendLayout();
			this.LayoutTableHolderPanel.SuspendLayout();
			this.SuspendLayout();
			this.topExtensionPanel.BackColor = Color.FromArgb(((int)(((byte)(244)))), ((int)(((byte)(244)))), ((int)(((byte)(244)))));
			this.topExtensionPanel.Controls.Add(this.tableLayoutHolderPanel);
			this.topExtensionPanel.Controls.Add(this.LayoutTableHolderPanel);
			this.topExtensionPanel.Controls.Add(this.roundedBackgroundPanel);
			resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
			this.RightEyeHolderPanel.BackColor = Color.Transparent;
			this.RightEyeHolderPanel.Controls.Add(this.rightEyeExamineLabel);
			resources.ApplyResources(this.RightEyeHolderPanel, "RightEyeHolderPanel");
			this.RightEyeHolderPanel.Name = "RightEyeHolderPanel";
			this.toolTipImproved1.SetToolTip(this.RightEyeHolderPanel, resources.GetString("RightEyeHolderPanel.ToolTip"));
			this.rightEyeExamineLabel.BackColor = Color.Transparent;
			resources.ApplyResources(this.rightEyeExamineLabel, "rightEyeExamineLabel");
			this.rightEyeExamineLabel.ForeColor = Color.Red;
			this.rightEyeExamineLabel.Name = "rightEyeExamineLabel";
			this.rightEyeExamineLabel.UseCompatibleTextRendering = true;
			this.LeftEyeHolderPanel.BackColor = Color.Transparent;
			this.LeftEyeHolderPanel.Controls.Add(this.leftEyeExamineLabel);
			resources.ApplyResources(this.LeftEyeHolderPanel, "LeftEyeHolderPanel");
			this.LeftEyeHolderPanel.Name = "LeftEyeHolderPanel";
			this.toolTipImproved1.SetToolTip(this.LeftEyeHolderPanel, resources.GetString("LeftEyeHolderPanel.ToolTip"));
			this.leftEyeExamineLabel.BackColor = Color.Transparent;
			resources.ApplyResources(this.leftEyeExamineLabel, "leftEyeExamineLabel");
			this.leftEyeExamineLabel.ForeColor = Color.Red;
			this.leftEyeExamineLabel.Name = "leftEyeExamineLabel";
			resources.ApplyResources(this.resetButton, "resetButton");
			this.resetButton.Name = "resetButton";
			this.resetButton.TabStop = false;
			this.resetButton.UseVisualStyleBackColor = true;
			this.resetButton.Click += new EventHandler(this.resetButton_Click);
			resources.ApplyResources(this.stopLabel, "stopLabel");
			this.stopLabel.BackColor = Color.Gray;
			this.stopLabel.BorderStyle = BorderStyle.FixedSingle;
			this.stopLabel.ForeColor = Color.Red;
			this.stopLabel.Name = "stopLabel";
			resources.ApplyResources(this.EyeTableLayoutPanel, "EyeTableLayoutPanel");
			this.EyeTableLayoutPanel.Controls.Add(this.RightEyeHolderPanel, 0, 0);
			this.EyeTableLayoutPanel.Controls.Add(this.LeftEyeHolderPanel, 1, 0);
			this.EyeTableLayoutPanel.Name = "EyeTableLayoutPanel";
			resources.ApplyResources(this.LayoutTableHolderPanel, "LayoutTableHolderPanel");
			this.LayoutTableHolderPanel.BackColor = Color.Transparent;
			this.LayoutTableHolderPanel.Controls.Add(this.EyeTableLayoutPanel);
			this.LayoutTableHolderPanel.Controls.Add(this.stopLabel);
			this.LayoutTableHolderPanel.Controls.Add(this.resetButton);
			this.LayoutTableHolderPanel.Name = "LayoutTableHolderPanel";
			resources.ApplyResources(this.roundedBackgroundPanel, "roundedBackgroundPanel");
			this.roundedBackgroundPanel.BackColor = Color.Black;
			this.roundedBackgroundPanel.BorderStyle = BorderStyle.FixedSingle;
			this.roundedBackgroundPanel.Name = "roundedBackgroundPanel";
			resources.ApplyResources(this.tableLayoutHolderPanel, "tableLayoutHolderPanel");
			this.tableLayoutHolderPanel.BackColor = Color.Transparent;
			this.tableLayoutHolderPanel.Name = "tableLayoutHolderPanel";
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.GradientColorEnd = Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(110)))), ((int)(((byte)(89)))));
			this.GradientColorStart = Color.FromArgb(((int)(((byte)(152)))), ((int)(((byte)(174)))), ((int)(((byte)(151)))));
			this.Name = "EyeControl";
			this.topExtensionPanel.ResumeLayout(false);
			this.RightEyeHolderPanel.ResumeLayout(false);
			this.LeftEyeHolderPanel.ResumeLayout(false);
			this.EyeTableLayoutPanel.ResumeLayout(false);
			this.LayoutTableHolderPanel.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Designer-built controls, exposed to subclasses and to the rest of the assembly.
		/// </summary>
		protected internal Panel LeftEyeHolderPanel;
		protected internal Panel RightEyeHolderPanel;		
		protected internal TableLayoutPanel EyeTableLayoutPanel;
		protected internal Label leftEyeExamineLabel;
		protected internal Label rightEyeExamineLabel;
		protected internal Panel LayoutTableHolderPanel;
		protected internal Panel roundedBackgroundPanel;
		protected internal Button resetButton;
		protected internal Label stopLabel;
		protected internal Panel tableLayoutHolderPanel;
	}
}
