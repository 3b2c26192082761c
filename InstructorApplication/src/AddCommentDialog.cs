/*
 * Shows a comment control in a fixed-size dialog and turns the control's close event into the
 * form's dialog result. The constructor builds the designer controls, then restyles the control
 * and subscribes OnClose. Callers can preset the text and focus the text box first. When the
 * control closes, OnClose sets OK or Cancel and then closes the form.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace InstructorApplication
{
	public class AddCommentDialog : System.Windows.Forms.Form
	{		
        private System.ComponentModel.IContainer components;
        private ImageList moodImages;
        private ElteNo.CommentControl commentControl1;

        /// <summary>
        /// These settings are applied after InitializeComponent and override the designer values,
        /// including AllowCloseAfterPost and the transparent background.
        /// </summary>
        public AddCommentDialog()
        {
            // Required to instantiate the .NET WinForms forms. Never delete!
            InitializeComponent();

            commentControl1.PaintBevel = false;
            commentControl1.PaintGradient = false;
            commentControl1.DisplayStyle = ElteNo.GenericUserControl.DisplayStyleEnum.NoHeaderStyle;
            commentControl1.BackColor = System.Drawing.Color.White;
            commentControl1.AllowCloseAfterPost = true;
            // Without this subscription, closing the control would neither set DialogResult nor
            // close the form.
            commentControl1.OnClose += OnClose;
        }

        public void FocusTextBox()
        {
            commentControl1.FocusTextBox();
        }

        /// <summary>
        /// A cancelled dialog tells the keyboard layer to ignore the next keys before closing.
        /// </summary>
        void OnClose(bool ok)
        {
            if(ok)
                this.DialogResult = DialogResult.OK;
            else
            {
                KeyboardLib.IgnoreNextKeys();
                this.DialogResult = DialogResult.Cancel;
            }
            // DialogResult is set in both branches before Close, so callers read OK or Cancel
            // afterwards.
            Close();
        }

        /// <summary>
        /// The control exists only after the constructor's InitializeComponent call, so this is
        /// valid on any constructed dialog.
        /// </summary>
        public void SetPresetComment(string presetComment)
        {
            commentControl1.SetPresetComment(presetComment);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only when disposing explicitly, never from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddCommentDialog));
            this.moodImages = new System.Windows.Forms.ImageList(this.components);
            this.commentControl1 = new ElteNo.CommentControl();
            this.SuspendLayout();
            // 
            // moodImages
            // 
            this.moodImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("moodImages.ImageStream")));
            this.moodImages.TransparentColor = System.Drawing.Color.Transparent;
            this.moodImages.Images.SetKeyName(0, "icon negative.png");
            this.moodImages.Images.SetKeyName(1, "icon neutral.png");
            this.moodImages.Images.SetKeyName(2, "icon positive.png");
            // 
            // commentControl1
            // 
            this.commentControl1.AllowCloseAfterPost = false;
            this.commentControl1.AllowUndock = false;
            resources.ApplyResources(this.commentControl1, "commentControl1");
            this.commentControl1.BackColor = System.Drawing.Color.Transparent;
            this.commentControl1.BaseColor = System.Drawing.Color.Transparent;
            this.commentControl1.CornerRadius = 6;
            this.commentControl1.DisplayName = null;
            this.commentControl1.DisplayStyle = ElteNo.GenericUserControl.DisplayStyleEnum.NoHeaderStyle;
            this.commentControl1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.commentControl1.GradientColorEnd = System.Drawing.Color.Empty;
            this.commentControl1.GradientColorStart = System.Drawing.Color.Empty;
            this.commentControl1.Hidden = false;
            this.commentControl1.IsActiveTab = false;
            this.commentControl1.IsTabbed = false;
            this.commentControl1.LinkboxDisconnected = false;
            this.commentControl1.Name = "commentControl1";
            this.commentControl1.OriginalControl = null;
            this.commentControl1.PaintBevel = false;
            this.commentControl1.PaintGradient = false;
            this.commentControl1.Paused = false;
            this.commentControl1.ShowCaptionBarButtons = false;
            this.commentControl1.ShowWarning = false;
            this.commentControl1.TabLeft = 12;
            this.commentControl1.ToolStripEnable = true;
            this.commentControl1.Undocked = false;
            // 
            // AddCommentDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::InstructorApplication.Properties.Resources.DialogBackground;
            this.Controls.Add(this.commentControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddCommentDialog";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
