/*
 * Hosts a comment-entry panel: the user types a comment or picks one from the popular or recent
 * lists, chooses a correctness category and an optional grade, and registers it. Setup builds the
 * lists and the category combo from a LoggedComments store and reads the close-after-post
 * preference from app settings. Each registration stores non-blank text in that store, sends the
 * text and category (plus grade when picked) through NetClientManager, rebuilds both lists and
 * saves the store. The OnClose event lets the host close the panel after posting or on Escape.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.Forms;
using Lleap.Ui.Base.Presentation;
using NetClientLib;
using NetDataLib;
using NetRpcLib;
using ImageComboBox;
using SapsCommonResources;

namespace ElteNo {
	public class CommentControl:GenericUserControl {
        /// <summary>
        /// Raised with true after a post when closing is allowed and the checkbox is ticked, and
        /// with false when Escape is pressed in the text box; it is only invoked when at least one
        /// handler is attached.
        /// </summary>
        public event Action<bool> OnClose;

	    /// <summary>
	    /// Drives the brief "posted" notice: ShowPosted starts it, and its first tick stops it and
	    /// hides the label again.
	    /// </summary>
	    private Timer postedTimer;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label popularLabel;
		private ImageComboBox.ImageComboBox popularComboBox;
		private System.Windows.Forms.Label recentlyLabel;
		private ImageComboBox.ImageComboBox recentlyComboBox;
		private System.Windows.Forms.Label postAsLabel;
		private ImageComboBox.ImageComboBox postAsComboBox;
		private System.Windows.Forms.Button registerButton;
		private System.Windows.Forms.TextBox commentTextBox;
		private System.Windows.Forms.ImageList moodImages;
		/// <summary>
		/// Loaded once in Setup and shared by both list rebuilds and by registerButton_Click, which
		/// adds to it and saves it after every post.
		/// </summary>
		private LoggedComments commentLog;
		private System.Windows.Forms.Label postedLabel;
		private System.Windows.Forms.CheckBox closeAfterPost;
        /// <summary>
        /// Backing field for AllowCloseAfterPost; kept apart from the checkbox so the option can be
        /// hidden while its checked state is kept.
        /// </summary>
        private bool _allowCloseAfterPost;
	    /// <summary>
	    /// Filled by ReloadGrades; item 0 is always a blank entry with no Tag, so index 0 means "no
	    /// grade" everywhere below.
	    /// </summary>
	    private ImageComboBox.ImageComboBox stringGradeCombo;
		private System.Windows.Forms.PictureBox softKeyboardButton;
		private System.Windows.Forms.Panel buttonPanel;

		#region Constructors
        /// <summary>
        /// Setting Text raises TextChanged, so a non-empty preset also enables the register button.
        /// </summary>
        public void SetPresetComment(string presetComment)
        {
            commentTextBox.Text = presetComment;
        }

        protected override void OnPausedChanged(bool paused)
        {
         
        }

		public CommentControl() {
			InitializeComponent();
			// Setup must follow InitializeComponent because it fills and configures the controls
			// that InitializeComponent creates.
			this.Setup();
		}
        public CommentControl(System.Windows.Forms.Form parent)
            : base(parent)
		{
			InitializeComponent();
			this.Setup();
        }

		/// <summary>
		/// Also shows or hides the checkbox, so the close-after-post option appears only where the
		/// host supports closing.
		/// </summary>
		public bool AllowCloseAfterPost
        {
            get { return _allowCloseAfterPost; }
		    set
		    {
		        _allowCloseAfterPost = value;
                closeAfterPost.Visible = value;
		    }
        }
		
		#endregion
		#region Setup

		private void Setup() {
			// Hidden by default; a host that can close the panel opts in by setting this to true.
			AllowCloseAfterPost = false;

            softKeyboardButton.Visible = SoftKeyboardHandler.HasTouchInput;

			// Starts as true, so a missing key leaves the box ticked; a value bool.Parse rejects
			// throws, is reported, and also leaves true.
			bool closeAfter = true;
			
			try {
				string boolString = System.Configuration.ConfigurationManager.AppSettings.Get("closeOnRegister");
                if (boolString != null)
                    closeAfter = bool.Parse(boolString);
				// The resolved value is written back so the setting holds a valid bool string
				// for later reads; where the app settings are read-only (Mono) that is reported too.
				System.Configuration.ConfigurationManager.AppSettings.Set("closeOnRegister", closeAfter.ToString());
			} catch (Exception e) {
				NetDataLib.ClientWarningManager.@get().reportException(e);
			}
			// The designer already ticks this box, so CheckedChanged, and with it the settings
			// write, fires here only when the resolved value is false.
			this.closeAfterPost.Checked = closeAfter;

			this.postedTimer = new Timer();
			this.postedTimer.Interval = 1000;
			this.postedTimer.Tick += new System.EventHandler(this.HidePosted);

			this.commentLog = LoggedComments.Load();

			// Set up moods
			ImageList i = new ImageList();
			foreach (string s in Enum.GetNames(typeof(CorrectnessEnum)))
				i.Images.Add(LogViewControl.getMarkerImage((CorrectnessEnum)Enum.Parse(typeof(CorrectnessEnum), s)));
			this.popularComboBox.ImageList = i;
			
			foreach (Comment c in this.commentLog.PopularSort) {
				// The item's image index is the enum's numeric value, except that UNKNOWN is
				// shifted down by one before being used.
				int mappedValue = (int)c.Type;
				if ((int)(c.Type)==(int)CorrectnessEnum.UNKNOWN)
					mappedValue=(int)(CorrectnessEnum.UNKNOWN)-1;

				ImageComboBoxItem item = new ImageComboBoxItem(mappedValue, c.Text, 0);
				item.Tag = c;
				this.popularComboBox.Items.Insert(this.popularComboBox.Items.Count, item);
				// Stops once MAX_SHOWN items are in the list, so the dropdown never shows more
				// than that many popular comments.
				if (this.popularComboBox.Items.Count >= LoggedComments.MAX_SHOWN)
					break;
			}

			this.recentlyComboBox.ImageList = i;
			// Lists recent comments in the order DateSort.Values yields them, capped at MAX_SHOWN
			// like the popular list.
			foreach (Comment c in this.commentLog.DateSort.Values) {
				int mappedValue = (int)c.Type;
				if ((int)(c.Type)==(int)CorrectnessEnum.UNKNOWN)
					mappedValue=(int)(CorrectnessEnum.UNKNOWN)-1;

				ImageComboBoxItem item = new ImageComboBoxItem(mappedValue, c.Text, 0);
				item.Tag = c;
				this.recentlyComboBox.Items.Insert(this.recentlyComboBox.Items.Count, item);
				if (this.recentlyComboBox.Items.Count >= LoggedComments.MAX_SHOWN)
					break;
			}
			this.commentTextBox.Text = "";

			this.postAsComboBox.ImageList = i;
            int index = 0;
            foreach (string str in Enum.GetNames(typeof(CorrectnessEnum)))
            {
				string enummedString = SapsCommonResources.Translator.gettextTranslate("CorrectnessEnum_"+str,false);
                // index tracks each name's position, but the UNKNOWN entry gets image index -1 so
                // it is drawn without a marker.
                ImageComboBoxItem item = new ImageComboBoxItem(str==CorrectnessEnum.UNKNOWN.ToString() ? -1 : index, enummedString, 0);
                // The Tag holds the enum value itself; registerButton_Click casts it back to
                // CorrectnessEnum and logs its ToString.
                item.Tag = Enum.Parse(typeof(CorrectnessEnum), str);
                this.postAsComboBox.Items.Add(item);
                index++;
            }
			this.postAsComboBox.SelectedIndex = 0;

			GenericEventRegister(popularComboBox,
				recentlyComboBox,
				postAsComboBox,
				registerButton,
				closeAfterPost,
				stringGradeCombo,
				softKeyboardButton,commentTextBox);
		}
		#endregion

		#region logic
		private void ShowPosted()
		{
			this.postedTimer.Start();
			this.postedLabel.Visible = true;
		}
		private void HidePosted(object sender, EventArgs e)
		{
			this.postedTimer.Stop();
			this.postedLabel.Visible = false;
		}

		public void FocusTextBox()
		{
			this.commentTextBox.Focus();
		}
		#endregion
		#region Comboboxes

		private void popularCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (this.popularComboBox.SelectedIndex != -1) {
				Comment comment = (Comment)((ImageComboBoxItem)this.popularComboBox.SelectedItem).Tag;
				this.commentTextBox.Text = comment.Text;
				// Picks the category entry whose position equals the comment's numeric type, so
				// this relies on postAsComboBox keeping the enum order it was built in.
				this.postAsComboBox.SelectedIndex = (int)(comment.Type);
                // A stored grade is looked up by its text; if no item matches, the grade combo
                // keeps whatever it showed before.
                if (comment.StringGrade != null)
                {
                    foreach (ImageComboBoxItem item in stringGradeCombo.Items)
                    {
                        if (item.Text == comment.StringGrade)
                        {
                            stringGradeCombo.SelectedItem = item;
                            return;
                        }
                    }
                }
                else if (this.stringGradeCombo.Items.Count > 0)
                {
                    this.stringGradeCombo.SelectedIndex = 0;
                }
			}
		}

		private void recentCombo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (recentlyComboBox.SelectedIndex != -1) {
				Comment comment = (Comment)((ImageComboBoxItem)recentlyComboBox.SelectedItem).Tag;
				commentTextBox.Text = comment.Text;
				postAsComboBox.SelectedIndex = (int)(comment.Type);
				if (this.stringGradeCombo.Items.Count > 0)
				{
					// Unlike the popular list, this first resets to the blank entry, so an
					// unmatched stored grade ends up as no grade.
					this.stringGradeCombo.SelectedIndex = 0;
                    if (comment.StringGrade != null)
                    {
                        foreach (ImageComboBoxItem item in stringGradeCombo.Items)
                        {
                            if (item.Text == comment.StringGrade)
                            {
                                stringGradeCombo.SelectedItem = item;
                                return;
                            }
                        }
                    }
                }
			}
		}

		#endregion

		private void registerButton_Click(object sender, System.EventArgs e) {
			// Only non-blank text is stored locally; a failure while building or adding the
			// comment is reported and the rest of the method still runs.
			if (this.commentTextBox.Text.Trim().Length > 0) {
				try {
					string stringGrade = null;
					// A grade is kept only when a real entry is picked and the combo is shown;
					// e.g. with grades A and B, picking B gives index 2 and Tag "B".
					if (stringGradeCombo.SelectedIndex != 0 && stringGradeCombo.Visible)
						stringGrade = ((ImageComboBoxItem)stringGradeCombo.SelectedItem).Tag as string;
					Comment comment = new Comment(this.commentTextBox.Text.Trim(), (CorrectnessEnum)((ImageComboBoxItem)this.postAsComboBox.SelectedItem).Tag, stringGrade);
					this.commentLog.AddRecentComment(comment);
				} catch (Exception ex) {
					NetDataLib.ClientWarningManager.@get().reportException(ex);
				}
			}

			List<LogArgument> args = new List<LogArgument>();
			LogArgument arg = new LogArgument();
			arg.name = "CorrectnessEnum";
			// The category is always sent, as the name of the selected enum value.
			arg.value = ((ImageComboBoxItem)this.postAsComboBox.SelectedItem).Tag.ToString();
			args.Add(arg);

			// Visibility is not checked here, so a grade picked before the combo was hidden is
			// still sent to the server.
			if (this.stringGradeCombo.SelectedIndex > 0)
			{
				arg = new LogArgument();
				arg.name = "StringGrade";
				arg.value = ((ImageComboBoxItem)this.stringGradeCombo.SelectedItem).Tag as string;
				args.Add(arg);
			}


			// The untrimmed text is sent, while the local store got the trimmed copy.
			NetClientManager.sGet().logComment(this.commentTextBox.Text, args.ToArray());
			// Both lists are rebuilt from the store so the new comment can appear in them at once.
			this.popularComboBox.Items.Clear();
			foreach (Comment c in this.commentLog.PopularSort) {
				ImageComboBoxItem item = new ImageComboBoxItem((int)(c.Type==CorrectnessEnum.UNKNOWN ? CorrectnessEnum.UNKNOWN-1 : c.Type),
					c.Text,
					0);
				item.Tag = c;
				this.popularComboBox.Items.Insert(this.popularComboBox.Items.Count, item);
				if (this.popularComboBox.Items.Count >= LoggedComments.MAX_SHOWN)
					break;
			}

			this.recentlyComboBox.Items.Clear();
			foreach (Comment c in this.commentLog.DateSort.Values) {
				ImageComboBoxItem item = new ImageComboBoxItem((int)(c.Type==CorrectnessEnum.UNKNOWN ? CorrectnessEnum.UNKNOWN-1 : c.Type),
					c.Text,
					0);
				item.Tag = c;
				this.recentlyComboBox.Items.Insert(this.recentlyComboBox.Items.Count, item);
				if (this.recentlyComboBox.Items.Count >= LoggedComments.MAX_SHOWN)
					break;
			}

			// Clearing the text also disables the register button through TextChanged.
			this.commentTextBox.Text = string.Empty;

			ShowPosted();

			commentLog.Save();
            // All three conditions are needed; a null check guards against raising the event with
            // no handlers.
            if (AllowCloseAfterPost && closeAfterPost.Checked && OnClose!=null)
                OnClose(true);
		}

		private void commentTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Enter with no modifier keys posts the comment instead of typing a line break.
			if (ModifierKeys==Keys.None)
			{
				if (e.KeyChar=='\r' || e.KeyChar=='\r')
				{
					e.Handled=true;
					registerButton.PerformClick();
				}
			}
			if (ModifierKeys==Keys.None)
			{
				// Character 27 is Escape: with no modifiers it closes the panel through
				// OnClose(false) without posting.
				if (e.KeyChar==27)
				{
					e.Handled=true;
					if (OnClose!=null)
                        OnClose(false);
				}
			}
		}
		private void commentTextBox_KeyDown(object sender, KeyEventArgs e)
		{
		}

		private void commentTextBox_TextChanged(object sender, EventArgs e)
		{
			// The button needs at least one character, though whitespace-only text still enables
			// it.
			registerButton.Enabled = commentTextBox.Text.Length > 0;
		}

		public override void ConnectionObtained(NetClientLib.INetClient initializedNetClient)
		{

		}
		public void ReloadGrades()
		{

			// Only the dictionary keys are used, as both the shown text and the logged grade; the
			// values are ignored.
			Dictionary<string, string> grades = SessionResources.Get().CommentScales;
			if (grades.Count > 0)
			{
				this.stringGradeCombo.Visible=true;
				this.stringGradeCombo.Items.Clear();
				// Blank placeholder with no Tag, so selecting it means no grade and the
				// "SelectedIndex > 0" checks skip it.
				this.stringGradeCombo.Items.Add(new ImageComboBoxItem(-1, "   ", 0));
				foreach (KeyValuePair<string, string> kvp in grades)
				{
					ImageComboBoxItem imageComboBoxItem = new ImageComboBoxItem(-1, kvp.Key, 0);
					imageComboBoxItem.Tag = kvp.Key;
					this.stringGradeCombo.Items.Add(imageComboBoxItem);
				}
				this.stringGradeCombo.SelectedIndex = 0;
			}
			else
			{
                // With no scales the combo is hidden, and registerButton_Click then keeps no grade
                // in the stored comment.
                this.stringGradeCombo.Visible=false;
			}
       
		}

		private void closeAfterPost_CheckedChanged(object sender, EventArgs e)
		{
			// Writes the preference back so it stays consistent with the value Setup reads on
			// start.
			System.Configuration.ConfigurationManager.AppSettings.Set("closeOnRegister", closeAfterPost.Checked.ToString());
		}

        private void softKeyboardButton_Click(object sender, EventArgs e)
        {
            SoftKeyboardHandler.OpenKeyboardCommand.Execute(this.commentTextBox);
            // Brings this control to the front after the keyboard opens so it stays visible.
            base.BringToFront();
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CommentControl));
			this.popularLabel = new System.Windows.Forms.Label();
			this.recentlyLabel = new System.Windows.Forms.Label();
			this.commentTextBox = new System.Windows.Forms.TextBox();
			this.postAsLabel = new System.Windows.Forms.Label();
			this.registerButton = new System.Windows.Forms.Button();
			this.moodImages = new System.Windows.Forms.ImageList(this.components);
			this.postAsComboBox = new ImageComboBox.ImageComboBox();
			this.recentlyComboBox = new ImageComboBox.ImageComboBox();
			this.popularComboBox = new ImageComboBox.ImageComboBox();
			this.postedLabel = new System.Windows.Forms.Label();
			this.closeAfterPost = new System.Windows.Forms.CheckBox();
			this.stringGradeCombo = new ImageComboBox.ImageComboBox();
			this.softKeyboardButton = new System.Windows.Forms.PictureBox();
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.topExtensionPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.softKeyboardButton)).BeginInit();
			this.SuspendLayout();
			// 
			// topExtensionPanel
			// 
			this.topExtensionPanel.Controls.Add(this.softKeyboardButton);
			this.topExtensionPanel.Controls.Add(this.closeAfterPost);
			this.topExtensionPanel.Controls.Add(this.postedLabel);
			this.topExtensionPanel.Controls.Add(this.registerButton);
			this.topExtensionPanel.Controls.Add(this.commentTextBox);
			this.topExtensionPanel.Controls.Add(this.stringGradeCombo);
			this.topExtensionPanel.Controls.Add(this.postAsLabel);
			this.topExtensionPanel.Controls.Add(this.postAsComboBox);
			this.topExtensionPanel.Controls.Add(this.recentlyLabel);
			this.topExtensionPanel.Controls.Add(this.recentlyComboBox);
			this.topExtensionPanel.Controls.Add(this.popularLabel);
			this.topExtensionPanel.Controls.Add(this.popularComboBox);
			this.topExtensionPanel.Controls.Add(this.buttonPanel);
			resources.ApplyResources(this.topExtensionPanel, "topExtensionPanel");
			// 
			// popularLabel
			// 
			resources.ApplyResources(this.popularLabel, "popularLabel");
			this.popularLabel.Name = "popularLabel";
			// 
			// recentlyLabel
			// 
			resources.ApplyResources(this.recentlyLabel, "recentlyLabel");
			this.recentlyLabel.Name = "recentlyLabel";
			// 
			// commentTextBox
			// 
			resources.ApplyResources(this.commentTextBox, "commentTextBox");
			this.commentTextBox.Name = "commentTextBox";
			this.commentTextBox.Tag = "ConsumesSpace";
			this.commentTextBox.TextChanged += new System.EventHandler(this.commentTextBox_TextChanged);
			this.commentTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commentTextBox_KeyDown);
			this.commentTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.commentTextBox_KeyPress);
			// 
			// postAsLabel
			// 
			resources.ApplyResources(this.postAsLabel, "postAsLabel");
			this.postAsLabel.Name = "postAsLabel";
			// 
			// registerButton
			// 
			resources.ApplyResources(this.registerButton, "registerButton");
			this.registerButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.registerButton.Name = "registerButton";
			this.registerButton.UseVisualStyleBackColor = true;
			this.registerButton.Click += new System.EventHandler(this.registerButton_Click);
			// 
			// moodImages
			// 
			this.moodImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("moodImages.ImageStream")));
			this.moodImages.TransparentColor = System.Drawing.Color.Transparent;
			this.moodImages.Images.SetKeyName(0, "icon negative.png");
			this.moodImages.Images.SetKeyName(1, "icon neutral.png");
			this.moodImages.Images.SetKeyName(2, "icon positive.png");
			// 
			// postAsComboBox
			// 
			resources.ApplyResources(this.postAsComboBox, "postAsComboBox");
			this.postAsComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.postAsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.postAsComboBox.ImageList = null;
			this.postAsComboBox.Indent = 0;
			this.postAsComboBox.Name = "postAsComboBox";
			// 
			// recentlyComboBox
			// 
			resources.ApplyResources(this.recentlyComboBox, "recentlyComboBox");
			this.recentlyComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.recentlyComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.recentlyComboBox.ImageList = null;
			this.recentlyComboBox.Indent = 0;
			this.recentlyComboBox.Name = "recentlyComboBox";
			this.recentlyComboBox.SelectedIndexChanged += new System.EventHandler(this.recentCombo_SelectedIndexChanged);
			// 
			// popularComboBox
			// 
			resources.ApplyResources(this.popularComboBox, "popularComboBox");
			this.popularComboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.popularComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.popularComboBox.ImageList = null;
			this.popularComboBox.Indent = 0;
			this.popularComboBox.Name = "popularComboBox";
			this.popularComboBox.SelectedIndexChanged += new System.EventHandler(this.popularCombo_SelectedIndexChanged);
			// 
			// postedLabel
			// 
			resources.ApplyResources(this.postedLabel, "postedLabel");
			this.postedLabel.ForeColor = System.Drawing.Color.Gray;
			this.postedLabel.Name = "postedLabel";
			// 
			// closeAfterPost
			// 
			resources.ApplyResources(this.closeAfterPost, "closeAfterPost");
			this.closeAfterPost.Checked = true;
			this.closeAfterPost.CheckState = System.Windows.Forms.CheckState.Checked;
			this.closeAfterPost.Name = "closeAfterPost";
			this.closeAfterPost.UseVisualStyleBackColor = true;
			this.closeAfterPost.CheckedChanged += new System.EventHandler(this.closeAfterPost_CheckedChanged);
			// 
			// stringGradeCombo
			// 
			resources.ApplyResources(this.stringGradeCombo, "stringGradeCombo");
			this.stringGradeCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.stringGradeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.stringGradeCombo.ImageList = null;
			this.stringGradeCombo.Indent = 0;
			this.stringGradeCombo.Name = "stringGradeCombo";
			// 
			// softKeyboardButton
			// 
			resources.ApplyResources(this.softKeyboardButton, "softKeyboardButton");
			this.softKeyboardButton.Image = ElteNo.Properties.Resources.keyboard;
			this.softKeyboardButton.Name = "softKeyboardButton";
			this.softKeyboardButton.TabStop = false;
			this.softKeyboardButton.Click += new System.EventHandler(this.softKeyboardButton_Click);
			// 
			// buttonPanel
			// 
			resources.ApplyResources(this.buttonPanel, "buttonPanel");
			this.buttonPanel.Name = "buttonPanel";
			// 
			// CommentControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "CommentControl";
			this.PaintBevel = false;
			this.topExtensionPanel.ResumeLayout(false);
			this.topExtensionPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.softKeyboardButton)).EndInit();
			this.ResumeLayout(false);
		}
    }
}
