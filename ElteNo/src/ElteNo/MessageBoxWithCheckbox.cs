/*
 * Shows a modal warning or question box with an icon, a message, up to two buttons and a checkbox
 * that suppresses it in future. Each instance is tied to a unique name, used as a value name under
 * a per-user registry key. showMeModal first asks showThisDialog whether that value reads false,
 * and if so returns OK without showing anything. Callers create the box with an owner, call set to
 * fill the caption, message, button texts and icon, and then call showMeModal. Either button
 * stores False when the checkbox is ticked, records its result and hides the form, which ends the
 * modal call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using NetCommonLib;


namespace ElteNo
{
    public class messageBoxWithCheckbox : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox myCheckBox;
        private System.Windows.Forms.PictureBox iconBox;
        private System.Windows.Forms.Label message;
        private XCtrls.BitmapButton customButton1;
        private XCtrls.BitmapButton customButton2;
        /// <summary>
        /// Reopened and closed on each read or write, so no handle stays open between calls.
        /// </summary>
        private RegistryKey myRegKey;
        private string uniqueName;
        /// <summary>
        /// Set only by the two button handlers; if the form is closed another way it keeps its last
        /// value, which is DialogResult.None on a fresh instance.
        /// </summary>
        private DialogResult returnValue;

        #region Form stuff
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(messageBoxWithCheckbox));
            myCheckBox = new System.Windows.Forms.CheckBox();
            iconBox = new System.Windows.Forms.PictureBox();
            message = new System.Windows.Forms.Label();
            customButton2 = new XCtrls.BitmapButton();
            customButton1 = new XCtrls.BitmapButton();
            ((System.ComponentModel.ISupportInitialize)(iconBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myCheckBox
            // 
            resources.ApplyResources(myCheckBox, "myCheckBox");
            myCheckBox.Name = "myCheckBox";
            myCheckBox.UseVisualStyleBackColor = true;
            // 
            // iconBox
            // 
            iconBox.BackColor = Color.Transparent;
            resources.ApplyResources(iconBox, "iconBox");
            iconBox.Name = "iconBox";
            iconBox.TabStop = false;
            // 
            // message
            // 
            resources.ApplyResources(message, "message");
            message.Name = "message";
            message.SizeChanged += new System.EventHandler(message_SizeChanged);
            // 
            // customButton2
            // 
            resources.ApplyResources(customButton2, "customButton2");
            customButton2.BorderColor = Color.DarkBlue;
            customButton2.FocusRectangleEnabled = true;
            customButton2.ImageBorderColor = Color.Chocolate;
            customButton2.ImageBorderEnabled = true;
            customButton2.ImageDropShadow = true;
            customButton2.ImageFocused = null;
            customButton2.ImageInactive = null;
            customButton2.ImageMouseOver = null;
            customButton2.ImageNormal = null;
            customButton2.ImagePressed = null;
            customButton2.InnerBorderColor = Color.LightGray;
            customButton2.InnerBorderColor_Focus = Color.LightBlue;
            customButton2.InnerBorderColor_MouseOver = Color.Gold;
            customButton2.Name = "customButton2";
            customButton2.OffsetPressedContent = true;
            customButton2.PaddingBMP = 5;
            customButton2.StretchImage = false;
            customButton2.TextDropShadow = false;
            customButton2.UseVisualStyleBackColor = false;
            customButton2.Click += new System.EventHandler(customButton2_Click);
            // 
            // customButton1
            // 
            customButton1.BorderColor = Color.DarkBlue;
            customButton1.FocusRectangleEnabled = true;
            resources.ApplyResources(customButton1, "customButton1");
            customButton1.ImageBorderColor = Color.Chocolate;
            customButton1.ImageBorderEnabled = true;
            customButton1.ImageDropShadow = true;
            customButton1.ImageFocused = null;
            customButton1.ImageInactive = null;
            customButton1.ImageMouseOver = null;
            customButton1.ImageNormal = null;
            customButton1.ImagePressed = null;
            customButton1.InnerBorderColor = Color.LightGray;
            customButton1.InnerBorderColor_Focus = Color.LightBlue;
            customButton1.InnerBorderColor_MouseOver = Color.Gold;
            customButton1.Name = "customButton1";
            customButton1.OffsetPressedContent = true;
            customButton1.PaddingBMP = 5;
            customButton1.StretchImage = false;
            customButton1.TextDropShadow = false;
            customButton1.UseVisualStyleBackColor = false;
            customButton1.Click += new System.EventHandler(customButton1_Click);
            // 
            // $this
            // 
            this.BackColor = Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            resources.ApplyResources(this, "$this");
            this.Controls.Add(customButton2);
            this.Controls.Add(customButton1);
            this.Controls.Add(message);
            this.Controls.Add(iconBox);
            this.Controls.Add(myCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "messageBoxWithCheckbox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(iconBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Right-hand padding added after the message label when message_SizeChanged widens the
        /// form.
        /// </summary>
        private int offset = 25;
        /// <summary>
        /// All suppression flags share this subkey under the current user, one value per
        /// uniqueName.
        /// </summary>
        private string regKeyName = CommonStyles.registryName + "\\customMessageBox";

        public messageBoxWithCheckbox(Form parent, string _uniqueName)
        {
            uniqueName = _uniqueName;
            InitializeComponent();
            this.Owner = parent;
            // Runs after InitializeComponent so the shared fonts and the translated checkbox text
            // override the resource values.
            setGUIVariables();
        }
        
        /// <summary>
        /// set fonts, color and text of checkbox
        /// </summary>
        private void setGUIVariables()
        {
            message.Font = CommonStyles.generalFont;
            customButton1.Font = CommonStyles.generalFont;
            customButton2.Font = CommonStyles.generalFont;
            Font = CommonStyles.generalFont;
            myCheckBox.Font = CommonStyles.generalFontSmalNormal;


            iconBox.Image = SystemIcons.Exclamation.ToBitmap();
            myCheckBox.Text = NetParamLibCS.CultureConverter.translate("Don't show this warning again");
        }


        /// <summary>
        /// used for setting a Warning 
        /// reuses two buttons 
        /// </summary>
        /// <param name="_caption">he caption</param>
        /// <param name="_message">the message</param>
        /// <param name="_button1Text">is the text on the left button, Show Never in Warnings and Errors</param>
        /// <param name="_button2Text">is the text on the right button, normally OK or Yes, ok in Errors</param>
        /// <param name="_icon">should be Warning or question</param>
        public void set(string _caption, string _message, string _button1Text, string _button2Text, Icon _icon)
        {
            Text = _caption;
            message.Text = _message;
            // A null first-button text hides that button, leaving a single-button box.
            if (_button1Text == null){
                customButton1.Visible = false;
            }
            else{
                customButton1.Visible = true;
                customButton1.Text = _button1Text;
            }
            customButton2.Text = _button2Text;
            // Replaces the exclamation icon set in setGUIVariables; a null icon throws here.
            iconBox.Image = _icon.ToBitmap();
        }
        

        /// <summary>
        /// shows the Warning window, if the window should be shown, otherwise returns OK
        /// </summary>
        /// <returns></returns>
        public DialogResult showMeModal()
        {
            if (showThisDialog() == false)
                return DialogResult.OK;
            else{
                this.ShowDialog();
                return returnValue;
            }
        }

        /// <summary>
        /// checks regKey for current state, if it is true or unset, returns true else false
        /// </summary>
        /// <returns></returns>
        public bool showThisDialog()
        {
            // Starts as the sentinel, so a registry failure falls through to the default branch
            // and the box is shown.
            object returnValue = "notSetYet";
            try
            {
                // CreateSubKey opens the key or creates it, so a first run finds an empty key and
                // gets the sentinel default.
                myRegKey = Registry.CurrentUser.CreateSubKey(regKeyName);
                returnValue = myRegKey.GetValue(uniqueName, "notSetYet");
                myRegKey.Close();
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "messageBoxWithCheckbox.showThisDialog: " + ex.Message);
            }
            // The comparison ignores case, so the False that setRegKey writes through
            // bool.ToString matches; any value other than true or false means show.
            if (returnValue.ToString().ToLower() == "true")
                return true;
            else if (returnValue.ToString().ToLower() == "false")
                return false;
            else // default , never saved will show the Warning = true
                return true;
        }

        
        /// <summary>
        /// sets the registry value to true or false
        /// </summary>
        /// <param name="newValue"></param>
        private void setRegKey(bool newValue)
        {
            try{
                myRegKey = Registry.CurrentUser.CreateSubKey(regKeyName);
                myRegKey.SetValue(uniqueName, newValue.ToString());
                myRegKey.Close();
            }
            catch (Exception ex){
                NetDataLib.ClientWarningManager.get().reportException(ex, "messageBoxWithCheckbox.setRegKey: " + ex.Message);
            }
        }

        /// <summary>
        /// reuses the button1, when the showNeverButton is set to true
        /// </summary>
        private void customButton1_Click(object sender, EventArgs e)
        {
            // Ticking the box only ever stores false, meaning do not show again; no code here
            // writes true back.
            if (myCheckBox.Checked)
                setRegKey(false);
            returnValue = DialogResult.OK;
            Hide();
        }

        /// <summary>
        /// usually the "yes/no" or "OK" button
        /// </summary>
        private void customButton2_Click(object sender, EventArgs e)
        {
            if (myCheckBox.Checked)
                setRegKey(false);
            // Reports Cancel, while customButton1 reports OK.
            returnValue = DialogResult.Cancel;
            Hide();
        }

        /// <summary>
        /// size the form to fit the message
        /// </summary>
        private void message_SizeChanged(object sender, EventArgs e)
        {
            // Grows the form to the label's right edge plus offset, with a floor of 344. A label
            // at X 60 that is 300 wide gives 385, and one that is 200 wide gives 285, which is
            // raised to 344.
            Width = message.Location.X + message.Width + offset;
            if (Width < 344)
                Width = 344;
        }

        
        
    }
}
