/*
 * Hosts an embedded player control that plays a movie file and exposes it through IMediaPanel.
 * Navigate loads the file, and on failure the panel hides itself and returns false.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ElteNo
{
    public partial class SwfPanel : UserControl, IMediaPanel
    {
        protected string error = "";

        public SwfPanel()
        {
            // Any exception while creating the child controls is swallowed, so constructing the
            // panel still succeeds.
            try
            {
                InitializeComponent();
            }
            catch( System.Exception )
            {
            }
        }

        /// <summary>
        /// A missing file hides the panel and returns false. A load that throws makes the hidden
        /// link label visible, places its link over the first nine characters, and hides the panel.
        /// </summary>
        public bool initSwf( string aPath )
        {
            try
            {
                if (!File.Exists(aPath))
                {
                    Hide();
                    return false;
                }
                axSwf.LoadMovie(0, aPath);
            }
            catch( System.Exception )
            {
                lnkFlash.Visible = true;
                lnkFlash.Links.Clear();
                lnkFlash.Links.Add(0, 9, "http://www.adobe.com/products/flashplayer/");
                Hide();
                return false;
            }
            return true;
        }

        #region IMediaPanel Implementation

        /// <summary>
        /// Returns whatever initSwf returns; it adds no checks of its own.
        /// </summary>
        public bool Navigate( String file )
        {
            if (!initSwf(file)) 
            { 
                return false; 
            }
            return true;
        }

        public string GetError()
        {
            return error;
        }

        public void ShowPanel()
        {
            Visible = true;
            this.Show();
        }

        public void HidePanel()
        {
            Visible = false;
            this.Hide();
        }

        #endregion
    }
}
