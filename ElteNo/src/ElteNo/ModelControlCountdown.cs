/*
 * Shows one named countdown as a row with a label, an editable mm:ss field and a start/stop
 * button; the code here never decrements the value. User actions leave through callbacks: the
 * arrows request the current value plus or minus 10 seconds, typed text is parsed into seconds,
 * and the button requests the opposite run state. The owner pushes results back through newValue
 * and newRunState. The nested field tracks focus and typing so that incoming values don't
 * overwrite an edit in progress. A drop from 1 to 0 starts a timed flash of the row.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using UnifiedTools_CS;

using System.Collections.Generic;


namespace ElteNo
{
	public class ModelControlCountdown : Lleap.Ui.Base.Bases.UserControls.LleapBaseWinFormsUserControl
	{
		public delegate bool TextChanged (string text);
		public delegate void UpDownClicked();

		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolTip toolTip1;

		private System.Windows.Forms.Timer  countDownDoneVisualIndicationTimer;
		private System.DateTime             countDownDoneVisualIndicationStartTime;
		/// <summary>
		/// Value passed to the previous newValue call, or 1 when downClicked forces it; makeString
		/// starts the flash only when it sees 1 here and a new value of 0.
		/// </summary>
		private int                         lastCountDownValue;

		/// <summary>
		/// Seconds last accepted through newValue; the arrows step from this, not from the field's
		/// text.
		/// </summary>
		protected int countdownValue;
		protected bool running;
		protected CountdownChanged changeCallback;
		protected CountdownRunningChanged runChangeCallback;

		/// <summary>
		/// Edit field whose arrows and confirmed typing call back into the owner instead of
		/// changing the value. setUpDownCallback must run before any arrow click or validation.
		/// </summary>
		public class CountdownControl : System.Windows.Forms.DomainUpDown
		{
			protected new UpDownClicked upCallback;
			protected new UpDownClicked downCallback;
			protected TextChanged textChangedCallback;
			private string oldText = null;
			private bool _userChange;
			/// <summary>
			/// True from entering the field until an arrow click or validation; while it is true,
			/// newValue leaves the text alone.
			/// </summary>
			private bool _userFocus;

			public CountdownControl() : base()
			{
				_userFocus = false;
				_userChange = false;
			}

			public override void DownButton()
			{
				// An arrow click is not a typed edit, so clearing the flag lets newValue refresh
				// the text without that refresh being submitted.
				_userFocus = false;
				downCallback();
			}

			public override void UpButton()
			{
				_userFocus = false;
				upCallback();
			}

			protected override void OnChanged(Object source, EventArgs e)
			{
				if (_userFocus == true) 
				{
					_userChange = true;
				}

				base.OnChanged(source, e);
			}

			protected override void OnEnter(EventArgs e) 
			{
				oldText = this.Text;
				_userFocus = true;
				base.OnEnter(e);
			}

			protected override void OnKeyUp(KeyEventArgs e) 
			{
				// Enter marks the edit for submission and Escape cancels it; both then move focus
				// to the parent so validation runs.
				if (e.KeyCode == Keys.Return)
				{
					_userChange = true;
					this.Parent.Focus();
				}
				else if (e.KeyCode == Keys.Escape)
				{
					_userChange = false;
					this.Parent.Focus();
				}
				else
				{
					base.OnKeyUp(e);
				}
			}

			protected override void OnValidating(System.ComponentModel.CancelEventArgs e) 
			{
				if (_userChange == true) 
				{
					// Only user edits are parsed. If the parser rejects the text, e.g. "99:99",
					// the field reverts to the text saved on entry.
					if (textChangedCallback(this.Text) == false)
					{
						this.Text = oldText;
					}
				}

				base.OnValidating (e);
			}

			protected override void OnValidated(EventArgs e) 
			{
				_userChange = false;
				_userFocus = false;

				base.OnValidated(e);
			}

			public void setUpDownCallback(UpDownClicked _upcallback, UpDownClicked _downcallback, TextChanged textChangedCallback)
			{
				this.upCallback = _upcallback;
				this.downCallback = _downcallback;
				this.textChangedCallback = textChangedCallback;
			}

			public void DiscardChanges()
			{
				_userChange = false;
				// remove focus
				this.Parent.Focus();
			}


			public bool UserFocus
			{
				get
				{
					return _userFocus;
				}
			}

		}

		public ModelControlCountdown(string _name, CountdownChanged _changeCallback, CountdownRunningChanged _runChangeCallback, ToolTipImproved toolTip)
		{
			InitializeComponent();
			DoubleBuffered = true;			
			this.DoubleBuffered = true;
			countdownName.Text = _name;
			countdownValue = 0;
			running = false;
			changeCallback = _changeCallback;
			runChangeCallback = _runChangeCallback;
			Countdown.setUpDownCallback(new UpDownClicked(upClicked), new UpDownClicked(downClicked), new TextChanged(this.OnTextChanged));

			string toolTipText  = toolTip1.GetToolTip(btnModelControlCountdown);
			toolTipText        += " ";
			toolTipText        += _name;
			toolTip1.SetToolTip(btnModelControlCountdown , toolTipText);
			// With a shared tooltip supplied, the local one is switched off, and the shared one
			// also shows the full name that the label may cut off.
			if (toolTip != null)
			{
				toolTip1.Active = false;
				toolTip.SetToolTip(btnModelControlCountdown, toolTipText);
				toolTip.SetToolTip(countdownName, countdownName.Text);
			}

			countDownDoneVisualIndicationTimer = new Timer();
			countDownDoneVisualIndicationTimer.Tick += OnCountDownDoneVisualIndication;
			countDownDoneVisualIndicationTimer.Interval = 50; // ms

			GenericEventRegister(Countdown, btnModelControlCountdown);
		}

		public virtual string CountdownName
		{
			get
			{
				return countdownName.Text;
			}

			set
			{
				countdownName.Text = value;
			}
		}

		public void setNewButton(UserControl newButton)
		{
			// Remove the existing user control and add the new one


			this.tableLayoutPanelOuter.Controls.Remove(this.modelControlButton1);
			newButton.Anchor = (AnchorStyles.Bottom);
			newButton.Margin = new Padding(0, 5, 0, 0);

			this.tableLayoutPanelOuter.Controls.Add(newButton, 1, 0);

		}

		public ModelControlButton setNewButtonGray(ModelControlButton newButton)
		{
			newButton.SetGrayCross();
			return newButton;
		}

		/// <summary>
		/// Disable the button and the send button
		/// </summary>
		public void disAbleButton()
		{
			if (this.modelControlButton1 != null)
			{
				this.modelControlButton1.Enabled = false;
			}
			btnModelControlCountdown.Enabled = false;
	
		}

		/// <summary>
		/// remove the button and collapse its column
		/// </summary>
		public void removeOldButton()
		{
			// If modelControlButton1 is not in the table, whatever sits in column 3 of the only
			// row is removed instead.
			bool hasnewbutton = this.tableLayoutPanelOuter.Contains(this.modelControlButton1);
			this.tableLayoutPanelOuter.Controls.Remove(this.modelControlButton1);
			if (!hasnewbutton)
			{
				this.tableLayoutPanelOuter.Controls.Remove(this.tableLayoutPanelOuter.GetControlFromPosition(3, 0));
			}
			// Inserting shifts the existing 128-pixel style to index 4, beyond ColumnCount, so
			// column 3 ends up zero wide.
			this.tableLayoutPanelOuter.ColumnStyles.Insert(3, new ColumnStyle(SizeType.Absolute, 0));
	
		}

		public void disAbleCountDown()
		{
			Countdown.Enabled = false;
			btnModelControlCountdown.Enabled = false;
		}

		/// <summary>
		/// enable the countdown and the send button
		/// </summary>
		public void enbleCountDown()
		{
			Countdown.Enabled = true;
			btnModelControlCountdown.Enabled = true;
		}

		public void newValue(int value)
		{
			// Incoming values are skipped while the user is editing, except 0, which is always
			// shown and discards the edit through makeString.
			if (Countdown.UserFocus == false || value == 0)
			{
				countdownValue = value;			
				Countdown.Text = makeString(countdownValue);
			}

			// Stored after makeString so that makeString still sees the previous value when
			// deciding whether to flash.
			lastCountDownValue = value;
		}

		System.Drawing.Image getImageByName(string imageName)
		{

			System.Drawing.Image image;

			imageName = "ElteNo.Resources." + imageName;
			System.IO.Stream filestream = GetType().Module.Assembly.GetManifestResourceStream(imageName);

			if (filestream != null)
			{ 
				image = System.Drawing.Image.FromStream(filestream);
			}
			else
				return null;

			return image;
		}

		public void newRunState(bool _running)
		{
			running = _running;
			if (running == true)
				btnModelControlCountdown.Image = getImageByName("playpauseknappOn.png");
			else 	
				btnModelControlCountdown.Image = getImageByName("playpauseknapp.png");
		}

		public void upClicked()
		{
			// Steps from the last value given to newValue, so several clicks before the owner
			// answers all request the same value.
			changeCallback(countdownValue + 10);

			countdownName.Focus();
		}

		public void downClicked()
		{
			int change = countdownValue - 10;
			// Below 10 seconds the request is clamped to 0, e.g. 5 becomes 0. Setting
			// lastCountDownValue to 1 makes a following newValue(0) start the flash.
			if (change < 0)
			{
				change = 0;
				lastCountDownValue = 1;
			}

			changeCallback(change);

			countdownName.Focus();
		}

		/// <summary>
		/// Tries four formats in turn: "05:07" matches mm:ss, "5:07" only m:ss, "45" ss and "7" %s.
		/// Each part must be 0 to 59, so "75" fails. For example, 5:07 becomes 307 seconds.
		/// </summary>
		public bool OnTextChanged(string text)
		{
			bool ok = false;
			IFormatProvider nyfp = new CultureInfo("en-US", true);
			DateTime time = new DateTime();

			try
			{
				time = DateTime.ParseExact(text, "mm\\:ss", nyfp);
				ok = true;
			}
			catch
			{
			}

			if (ok == false)
			{
				try
				{
					time = DateTime.ParseExact(text, "m\\:ss", nyfp);
					ok = true;
				}
				catch
				{
				}
			}

			if (ok == false)
			{
				try
				{
					time = DateTime.ParseExact(text, "ss", nyfp);
					ok = true;
				}
				catch
				{
				}
			}

			if (ok == false)
			{
				try
				{
					time = DateTime.ParseExact(text, "%s", nyfp);
					ok = true;
				}
				catch
				{
				}
			}


			if (ok == true)
			{
				// convert new time to seconds
				int value = time.Minute * 60 + time.Second;
				// A total of 0, e.g. "00:00", is rejected, so OnValidating restores the previous
				// text.
				if (value <= 0)
					return false;

				changeCallback(value);
			}

			countdownName.Focus();

			return ok;
		}

		protected string makeString(int value)
		{
			string valStr;

			// Pads both parts to two digits, e.g. 125 gives "02:05"; minutes are not capped, so
			// 3725 gives "62:05".
			int min = value / 60;
			int sec = value % 60;

			if (value > 0)
			{
				string minStr;
				string secStr;

				if (min < 10) {
					minStr = "0" + min.ToString();
				} else {
					minStr = min.ToString();
				}

				if (sec < 10) {
					secStr = "0" + sec.ToString();
				} else {
					secStr = sec.ToString();
				}

				valStr = minStr + ":" + secStr;
			}
			else
			{
				// Zero and negative values show "--:--"; only 0 after a previous value of 1 starts
				// the flash.
				valStr = "--:--";

				if (value == 0)
				{
					if (lastCountDownValue == 1)
					{
						countDownDoneVisualIndicationStartTime = DateTime.Now;
						countDownDoneVisualIndicationTimer.Start();
					}
				}
				Countdown.DiscardChanges();
			}

			return valStr;
		}

		/// <summary>
		/// Each tick recomputes the row colour from the time since the flash began. It restarts the
		/// timer until 3500 ms have passed, then restores the default colours.
		/// </summary>
		void OnCountDownDoneVisualIndication(object sender, EventArgs eventArgs)
		{
			ObsaVex.Profiler.Report("ModelControlCountdown");
			
			countDownDoneVisualIndicationTimer.Stop();

			System.Drawing.Color newcolor;
			var timespan = DateTime.Now - countDownDoneVisualIndicationStartTime;
			if (timespan.TotalMilliseconds < 3500)
			{
				double factor = visualFlashFunction(timespan.TotalMilliseconds);
				// Blends from (255, 213, 43) at factor 1 to (165, 165, 165) at factor 0; a factor
				// of 0.5 gives (210, 189, 104).
				int r = (int)(factor * 255 + (1 - factor) * 165);
				int g = (int)(factor * 213 + (1 - factor) * 165);
				int b = (int)(factor * 43 + (1 - factor) * 165);
				newcolor = Color.FromArgb(255, r, g, b);

				if (factor > 0.9)
				{
					Countdown.BackColor = Color.Black;
					Countdown.ForeColor = Color.White;
				}
				else
				{
					Countdown.BackColor = Color.White;
					Countdown.ForeColor = Color.Black;
				}

				countDownDoneVisualIndicationTimer.Start();
			}
			else
			{
				newcolor = Color.Transparent;
				Countdown.BackColor = Color.White;
				Countdown.ForeColor = Color.Black;
			}

			if (tableLayoutPanelOuter.BackColor != newcolor)
			{
				tableLayoutPanelOuter.BackColor = newcolor;
			}
		}

		/// <summary>
		/// Alternates 1 and 0 in 291.67 ms slots for seven slots (up to 2041.67 ms), starting at 1,
		/// then fades linearly from 1. The fade is cut off at 3500 ms, at about 0.43. For example,
		/// 300 ms gives 0 and 2800 ms gives about 0.70.
		/// </summary>
		double visualFlashFunction(double msec)
		{
			if (msec < 0)
			{
				return 0;
			}
			else if (msec < 7 * 291.6666666666667)
			{
				return Convert.ToInt32(Math.Floor(msec / 291.6666666666667)) % 2 == 0 ? 1 : 0;
			}
			else if (msec < 3500)
			{
				return Math.Min(1, Math.Max(0, 1 - (msec - 7 * 291.6666666666667) / (1.25 * 7 * 291.6666666666667)));
			}
			else
			{
				return 0;
			}
		}

		private void TimeChanged(object sender, System.EventArgs e)
		{
			
		}

		private void btnModelControlCountdown_Click(object sender, EventArgs e)
		{
			// Requests the opposite of the last state given to newRunState; the image changes only
			// when the owner calls newRunState.
			runChangeCallback(!running);

		}
		#region Component Designer generated code
		private System.ComponentModel.IContainer components = null;
		private ModelControlCountdown.CountdownControl Countdown;
		private Button btnModelControlCountdown;
		private Label countdownName;
		private ModelControlButtonGray modelControlButton1;
		private TableLayoutPanel tableLayoutPanelOuter;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelControlCountdown));
			this.panel1 = new System.Windows.Forms.Panel();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnModelControlCountdown = new System.Windows.Forms.Button();
			this.Countdown = new ElteNo.ModelControlCountdown.CountdownControl();
			this.countdownName = new System.Windows.Forms.Label();
			this.tableLayoutPanelOuter = new System.Windows.Forms.TableLayoutPanel();
			this.tableLayoutPanelOuter.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.SystemColors.ControlDarkDark;
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 30);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(403, 2);
			this.panel1.TabIndex = 0;
			// 
			// btnModelControlCountdown
			// 
			this.btnModelControlCountdown.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.btnModelControlCountdown.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.btnModelControlCountdown.Image = ((System.Drawing.Image)(resources.GetObject("btnModelControlCountdown.Image")));
			this.btnModelControlCountdown.Location = new System.Drawing.Point(230, 5);
			this.btnModelControlCountdown.MinimumSize = new System.Drawing.Size(43, 0);
			this.btnModelControlCountdown.Name = "btnModelControlCountdown";
			this.btnModelControlCountdown.Size = new System.Drawing.Size(43, 22);
			this.btnModelControlCountdown.TabIndex = 3;
			this.toolTip1.SetToolTip(this.btnModelControlCountdown, "Start/stop countdown to");
			this.btnModelControlCountdown.UseVisualStyleBackColor = false;
			this.btnModelControlCountdown.Click += new System.EventHandler(this.btnModelControlCountdown_Click);
			// 
			// Countdown
			// 
			this.Countdown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.Countdown.Location = new System.Drawing.Point(164, 7);
			this.Countdown.Margin = new System.Windows.Forms.Padding(0, 5, 4, 3);
			this.Countdown.MinimumSize = new System.Drawing.Size(57, 0);
			this.Countdown.Name = "Countdown";
			this.Countdown.Size = new System.Drawing.Size(59, 20);
			this.Countdown.TabIndex = 0;
			this.Countdown.Text = "00:00";
			this.Countdown.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.Countdown.SelectedItemChanged += new System.EventHandler(this.TimeChanged);
			// 
			// countdownName
			// 
			this.countdownName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.countdownName.AutoEllipsis = true;
			this.countdownName.BackColor = System.Drawing.Color.Transparent;
			this.countdownName.Font = new System.Drawing.Font("Tahoma", 9F);
			this.countdownName.Location = new System.Drawing.Point(3, 9);
			this.countdownName.Name = "countdownName";
			this.countdownName.Size = new System.Drawing.Size(158, 14);
			this.countdownName.TabIndex = 0;
			this.countdownName.Text = "Label";
			this.countdownName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tableLayoutPanelOuter
			// 
			this.tableLayoutPanelOuter.ColumnCount = 4;
			this.tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 63F));
			this.tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 48F));
			this.tableLayoutPanelOuter.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 128F));
			this.tableLayoutPanelOuter.Controls.Add(this.countdownName, 0, 0);
			this.tableLayoutPanelOuter.Controls.Add(this.btnModelControlCountdown, 2, 0);
			this.tableLayoutPanelOuter.Controls.Add(this.Countdown, 1, 0);
			this.tableLayoutPanelOuter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanelOuter.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanelOuter.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanelOuter.Name = "tableLayoutPanelOuter";
			this.tableLayoutPanelOuter.RowCount = 1;
			this.tableLayoutPanelOuter.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanelOuter.Size = new System.Drawing.Size(403, 32);
			this.tableLayoutPanelOuter.TabIndex = 8;
			// 
			// ModelControlCountdown
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tableLayoutPanelOuter);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ModelControlCountdown";
			this.Size = new System.Drawing.Size(403, 32);
			this.tableLayoutPanelOuter.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
