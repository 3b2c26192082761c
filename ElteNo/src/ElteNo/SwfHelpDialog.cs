/*
 * Shows a help file in a SwfPanel. It looks for a locale subfolder copy first and then the plain
 * file, across a fixed list of folders. If every path fails, it shows an error label; if building
 * the panel throws, it shows a link label instead. The window title comes from the HelpDialogId
 * passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo {
    public partial class SwfHelpDialog : System.Windows.Forms.Form {
        /// <summary>
        /// Holds the file name exactly as given. It is used in the path search and returned by
        /// getHelpFile.
        /// </summary>
        private string mHelpFile = "";
        public SwfHelpDialog(string aHelpSwfName, HelpDialogId id) {
            mHelpFile = aHelpSwfName;
            InitializeComponent();
            
            // Both fallbacks start hidden; at most one is made visible, depending on how loading
            // fails.
            lblFileError.Visible = false;
            lnkFlash.Visible = false;
            // Only exceptions reach this catch. A file missing from every path is not an exception
            // and is handled inside InitializeFlashComponent by the error label.
            try {
                InitializeFlashComponent();
            } catch (Exception ) {
                lnkFlash.Visible = true;
                // Makes the first nine characters of the label text clickable.
                // lnkFlash_LinkClicked reads this link data.
                lnkFlash.Links.Add(0, 9, @"http://www.adobe.com/products/flashplayer/");
            }
            
            this.Text = getTitle(id);
        }
               
        private void InitializeFlashComponent()
        {
            // Paths are built from the current working directory, which need not be the
            // executable's folder.
            string sBasePath = Environment.CurrentDirectory;
            SwfPanel sp = new SwfPanel();
            // The panel spans the close button's width and reaches down to the button's top.
            // Anchoring on all sides then lets it grow with the form.
            sp.Size = new Size(this.btnClose.Size.Width, this.btnClose.Location.Y);
            sp.Location = new Point(0, 0);
            sp.Visible = true;
            sp.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
            // Locale becomes a subfolder. With locale L and file F this is L\F.
            string sHelpFilenameWithlanguage = SapsCommonResources.Translator.Locale + "\\" + mHelpFile;
            // The first initSwf that returns true ends the search. With base B, it tries B\L\F,
            // then L\F, then four Documentation folders above B, then the same six places with F
            // alone.
            if (!sp.initSwf(sBasePath + "\\" + sHelpFilenameWithlanguage)) // making help work like html
                if (!sp.initSwf(sHelpFilenameWithlanguage)) // making help work like html
                    if (!sp.initSwf(sBasePath + "\\..\\Documentation\\" + sHelpFilenameWithlanguage))    // debug mode
                        if (!sp.initSwf(sBasePath + "\\..\\..\\Documentation\\" + sHelpFilenameWithlanguage))   // release mode
                            if (!sp.initSwf(sBasePath + "\\..\\..\\..\\..\\SapsClientBuild\\Documentation\\" + sHelpFilenameWithlanguage))    // compiled release mode
                                if (!sp.initSwf(sBasePath + "\\..\\..\\..\\..\\..\\SapsClientBuild\\Documentation\\" + sHelpFilenameWithlanguage))   // compiled debug mode
                                    if (!sp.initSwf(sBasePath + "\\" + mHelpFile)) // making help work like html
                                        if (!sp.initSwf(mHelpFile)) // making help work like html
                                            if (!sp.initSwf(sBasePath + "\\..\\Documentation\\" + mHelpFile))    // debug mode
                                                if (!sp.initSwf(sBasePath + "\\..\\..\\Documentation\\" + mHelpFile))   // release mode
                                                    if (!sp.initSwf(sBasePath + "\\..\\..\\..\\..\\SapsClientBuild\\Documentation\\" + mHelpFile))    // compiled release mode
                                                        if (!sp.initSwf(sBasePath + "\\..\\..\\..\\..\\..\\SapsClientBuild\\Documentation\\" + mHelpFile))   // compiled debug mode
                                                        {
                                                            // All twelve paths failed. The panel is never added,
                                                            // and only one of the tried paths is appended to the
                                                            // label text.
                                                            sp.Visible = false;
                                                            lblFileError.Visible = true;
                                                            lblFileError.Text += sBasePath + "\\..\\Documentation\\" + mHelpFile;
                                                            return;
                                                        }
            
            // Reached only when some initSwf call succeeded.
            this.Controls.Add(sp);
        }

        private string getTitle(HelpDialogId id)
        {
            switch (id) {
                case HelpDialogId.HelpAutoMode:
                    return ElteNo.Properties.Resources.HelpTitleAutoModeString;
                case HelpDialogId.HelpInstructorMode:
                    return ElteNo.Properties.Resources.HelpTitleInstructorModeString;
                case HelpDialogId.HelpOffline:
                    return ElteNo.Properties.Resources.HelpTitleOfflineModeString;
                case HelpDialogId.HelpMonitorClient:
                    return ElteNo.Properties.Resources.HelpTitleMonitorClientString;
                case HelpDialogId.HelpWlanSetup:
                    return ElteNo.Properties.Resources.HelpTitleWlanSetupString;
            }
            // An id without a case gives an empty title.
            return "";
        }
        
        public string getHelpFile(){
            return mHelpFile;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void lnkFlash_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Process.Start hands the link data to the shell to open, then the dialog closes.
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
            this.Close();
        }
    }
}
