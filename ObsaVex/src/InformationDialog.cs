/*
 * Shows a fixed-size, top-most dialog with a message, an optional scrollable list of strings and
 * either an OK button or a Yes/No pair, and reports which button closed it through DialogResult.
 * The parameterised constructor runs the designer layout first, then fills the label and list and
 * chooses the buttons; each click handler stores its result and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace ObsaVex
{
    /// <summary>
    /// Informational alert  dialog for license info window
    /// </summary>
    public partial class InformationDialog : Form
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public InformationDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for setting internal props externally
        /// </summary>
        /// <param name="title">Title text</param>
        /// <param name="text">Description text</param>
        /// <param name="list">List</param>
        /// <param name="buttons">Buttons</param>
        public InformationDialog(string title, string text, List<string> list, MessageBoxButtons buttons)
            : this()
        {
            // The result stays Cancel until a button handler replaces it with Yes, OK or No.
            DialogResult = DialogResult.Cancel;
            this.Text = title;

            // A null list hides the list box entirely; an empty list leaves it visible but blank.
            if (list != null)
            {
               foreach (string s in list)
                {
                    listBox1.Items.Add(s);
                }

            }
            else
            { 
               listBox1.Visible = false;
            }


            textLabel.Text = text;

            //Set followup buttons on top
            switch (buttons)
            {
                // OK shows only the OK button and YesNo shows only Yes and No; the three Cancel or
                // Retry variants throw, and any other value keeps the designer default of all
                // three buttons visible.
                case MessageBoxButtons.OK:
                    OKButton.Visible = true;
                    YesButton.Visible = false;
                    NoButton.Visible = false;
                    break;

                case MessageBoxButtons.OKCancel:
                    throw new Exception("Cancel not supported");

                case MessageBoxButtons.RetryCancel:
                    throw new Exception("Retry and cancel not supported");

                case MessageBoxButtons.YesNo:
                    OKButton.Visible = false;
                    YesButton.Visible = true;
                    NoButton.Visible = true;
                    break;

                case MessageBoxButtons.YesNoCancel:
                    throw new Exception("Cancel not supported");
            }
            this.BringToFront();
            TopMost = true;
        }

        private void YesButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            Close();
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void NoButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
    }
}
