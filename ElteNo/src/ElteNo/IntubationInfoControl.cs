using ElteNo.Properties;
using ObsaVex;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// One airway entry in the intubation popup, with a menu to stop it and, for some types, to
    /// edit it.
    /// </summary>
    public class IntubationInfoControl : ResizablePopupInfoControl
    {
        #region Constructors and Initialization

        public Intubation intubationType;
        
        private string menuTag;

        private bool showLabel = false;

        private bool singleTube = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.Label tubeNameLabel;
        protected System.Windows.Forms.Button popUpMenubutton;
        protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;

        private int spacing = 2;


        public IntubationInfoControl(Intubation intubationType_, EventHandler ev) 
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            intubationType = intubationType_;
            // The enum name is the key IntubationPopUp uses to find this control, so it must stay
            // unique per airway type.
            menuTag = intubationType.ToString();

            ToolStripMenuItem item = new ToolStripMenuItem(Resources.StopString);
            // The stop handler tells which airway to stop from the suffix, e.g.
            // "StopIntubationalma".
            item.Tag = "StopIntubation" + intubationType.ToString();
            item.Click += ev;
            item.Checked = false;
            popUpEventsMenu.Items.Add(item);

            // These airway types get only a stop action; the others also get edit and a visible
            // menu button. IntubationPopUp uses the same list to decide which airways count for
            // its edit entry.
            if (intubationType != Intubation.Alma &&
                intubationType != Intubation.BagMask &&
                intubationType != Intubation.Extraglottic   &&
                intubationType != Intubation.SurgicalAirway &&
                intubationType != Intubation.Checklist &&
                intubationType != Intubation.Etco2)
            {
                item = new ToolStripMenuItem(Resources.EditString);
                item.Tag = "OpenIntubationDialog";
                item.Click += ev;
                item.Checked = false;
                popUpEventsMenu.Items.Add(item);
                popUpMenubutton.Visible = true;
            }

            tubeNameLabel.Text = IntubationDialog.getTubeText(intubationType);

            updateLayout();

            // it's easier and prettier to add events after the generic click event..
            Click += new EventHandler(popUpMenubutton_Click);
            tubeNameLabel.Click += new EventHandler(popUpMenubutton_Click);
            defaultClickHandler += new EventHandler(popUpMenubutton_Click);

            GenericEventRegister(this, tubeNameLabel, popUpEventsMenu);
        }

        #endregion

        #region UI stuff

        private void updateLayout()
        {
            popUpMenubutton.Top = 0;
            popUpMenubutton.Left = Width - popUpMenubutton.Width;

            // Centres the label vertically on the menu button, shifted down by the spacing.
            tubeNameLabel.Top = spacing + (popUpMenubutton.Height - tubeNameLabel.Height) / 2;
            tubeNameLabel.Left = 0;
            // Stops the label short of the menu button by the spacing, e.g. a 100 pixel button
            // start gives a 98 pixel label.
            tubeNameLabel.Width = popUpMenubutton.Left - spacing;

            // the label is embedded so its height is disregarded when setting the height of the control
            Height = popUpMenubutton.Bottom + spacing;
        }

        /// <summary>
        /// Popup menu
        /// </summary>
        private void popUpMenubutton_Click(object sender, EventArgs e)
        {
            // Opens the menu at the button's top-right corner in screen coordinates.
            popUpEventsMenu.Show(popUpMenubutton.PointToScreen(new Point(popUpMenubutton.Bounds.Width, 0)));
        }


        /// <summary>
        /// the part of the tag which should be matched to check if a control is associated with the action
        /// </summary>
        public string MenuTag
        {
            get { return menuTag; }
        }


        /// <summary>
        /// Do we want to display the tube label?
        /// </summary>
        public bool ShowLabel
        {
            get { return showLabel; }
            set
            {
                showLabel = value;
                tubeNameLabel.Visible = showLabel;
            }
        }

        /// <summary>
        /// override tube terminology since we no longer distinguish between multiple tubes.
        /// </summary>
        public bool SingleTube
        {
            get { return singleTube; }
            set
            {
                singleTube = value;
                // When on, every airway shows the same generic label instead of its own tube name.
                if (singleTube)
                {
                    tubeNameLabel.Text = Resources.IntubationString;
                }
                else
                {
                    tubeNameLabel.Text = IntubationDialog.getTubeText(intubationType);
                }
            }
        }

        /// <summary>
        /// Parent has been resized, check if the control needs to be resized
        /// </summary>
        private void IntubationInfoControl_Resize(object sender, EventArgs e)
        {
            updateLayout();
        }
        #endregion

        #region Dispose and initializer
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IntubationInfoControl));
            this.tubeNameLabel = new System.Windows.Forms.Label();
            this.popUpMenubutton = new System.Windows.Forms.Button();
            this.popUpEventsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // tubeNameLabel
            // 
            this.tubeNameLabel.AutoEllipsis = true;
            resources.ApplyResources(this.tubeNameLabel, "tubeNameLabel");
            this.tubeNameLabel.ForeColor = System.Drawing.Color.Black;
            this.tubeNameLabel.Name = "tubeNameLabel";
            // 
            // popUpMenubutton
            // 
            resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
            this.popUpMenubutton.Name = "popUpMenubutton";
            this.popUpMenubutton.UseVisualStyleBackColor = true;
            this.popUpMenubutton.Click += new System.EventHandler(this.popUpMenubutton_Click);
            // 
            // popUpEventsMenu
            // 
            this.popUpEventsMenu.Name = "MiscellaneousMenu";
            resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
            // 
            // IntubationInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tubeNameLabel);
            this.Controls.Add(this.popUpMenubutton);
            this.Name = "IntubationInfoControl";
            this.Resize += new System.EventHandler(this.IntubationInfoControl_Resize);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
