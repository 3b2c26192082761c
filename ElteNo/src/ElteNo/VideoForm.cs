/*
 * Plays a media file: the constructor sets the player URL and the form's Load handler starts
 * playback.
 */
using System;
using System.Windows.Forms;

namespace ElteNo {
    public partial class VideoForm : Form {

        public VideoForm(string sFilename) {
            InitializeComponent();
            mediaPlayer.URL = sFilename;
        }

        private void testformthatshouldbedeleted_Load(object sender, EventArgs e) {
            mediaPlayer.Ctlcontrols.play();
        }
    }
}
