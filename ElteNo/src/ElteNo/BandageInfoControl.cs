/*
 * A WinForms popup control that stacks a bandage location label over a bandage type label, with an
 * optional divider line below them. It also has a button that opens a context menu holding a
 * remove item. Setting either text, or toggling the separator, calls updateLayout to recompute the
 * height and positions. The control stays hidden while the type text is empty. Clicks on the
 * panel, labels and button open the same menu, and a click on the menu item is forwarded through
 * MenuClick. The base class's active mode decides which of two divider images is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;

namespace ElteNo
{
    public class BandageInfoControl : ResizablePopupInfoControl
    {
        /// <summary>
        /// Whether the separator is wanted; setActiveMode and showSeparator use it to pick which
        /// divider picture box to show.
        /// </summary>
        private bool showDivider = false;
        const int spacing = 2;

		public event EventHandler MenuClick;

        public BandageInfoControl()
        {
			InitializeComponent();
			updateLayout();
            connectHandlers();
			GenericEventRegister(popUpMenubutton, popUpEventsMenu);
			MenuClick += this.LocalClickEventHandler;
		}

        /// <summary>
        /// Chains to the parameterless constructor first, so the child controls exist before the
        /// label texts are set.
        /// </summary>
        public BandageInfoControl(string LocationTag, string BandageLocation): this()
        {
            this.bandageLocation = BandageLocation;
            this.bandageType = "";

			this.Tag = LocationTag;
            updateLayout();
            connectHandlers();
        }

		/// <summary>
		/// Replaces the remove item's Tag, which defaults to "RemoveBandage"; MenuClick receives
		/// that item as sender, so handlers can read the tag.
		/// </summary>
		public void setRemoveTag(string tag)
		{
			removeToolStripMenuItem.Tag = tag;
		}

        private void connectHandlers()
        {
            mainPanel.Click += new EventHandler(popUpMenubutton_Click);
            bandageLocationLabel.Click += new EventHandler(popUpMenubutton_Click);
            bandageTypeLabel.Click += new EventHandler(popUpMenubutton_Click);

			defaultClickHandler += new EventHandler(popUpMenubutton_Click);
        }

        /// <summary>
        /// Height is the button height plus the type label height plus spacing, plus the divider
        /// height and spacing when shown. For example, a 20px button, 13px label and 2px divider
        /// give 35 without the divider or 39 with it.
        /// </summary>
        private int getHeight()
        {
            int tmp = popUpMenubutton.Height;
            tmp += bandageTypeLabel.Height + spacing;
            if (showDivider)
                tmp += dividingLinePictureBox.Height + spacing;

            return tmp;
        }

        private void updateLayout()
        {
            Height = getHeight();

            popUpMenubutton.Top = 0;
            // Right-aligns the button with a 2px gap. The location label is centred vertically on
            // the button row, and the type label sits beneath it, indented 4px.
            popUpMenubutton.Left = Width - popUpMenubutton.Width - spacing;

            bandageLocationLabel.Left = 0;
            bandageLocationLabel.Top = popUpMenubutton.Top + (popUpMenubutton.Height - bandageLocationLabel.Height) / 2;

            bandageTypeLabel.Left = bandageLocationLabel.Left + 4;
            bandageTypeLabel.Top = popUpMenubutton.Bottom;          

            dividingLinePictureBox.Top = bandageTypeLabel.Bottom + spacing;
            dividingLinePictureBox.Width = Width;
            // The normal divider copies the active divider's bounds, so switching modes swaps the
            // images in place.
            dividingLineNormalPictureBox.Location = dividingLinePictureBox.Location; ;
            dividingLineNormalPictureBox.Bounds = dividingLinePictureBox.Bounds;

            // An empty type hides the whole control.
            Visible = (bandageType != "");
        }

        public override void setActiveMode(bool active, Color color)
        {
            base.setActiveMode(active, color);

            // Active mode uses dividingLinePictureBox and inactive mode uses the normal one;
            // neither shows while showDivider is false.
            if (activeMode)
            {
                dividingLinePictureBox.Visible = showDivider;
                dividingLineNormalPictureBox.Visible = false;
            }
            else
            {
                dividingLinePictureBox.Visible = false;
                dividingLineNormalPictureBox.Visible = showDivider;
            }
        }

        public void showSeparator(bool show)
        {
            // Returns early when nothing changes, which avoids a needless relayout.
            if (show == showDivider)
                return;

            showDivider = show;

            dividingLinePictureBox.Visible = (showDivider && activeMode);
            dividingLineNormalPictureBox.Visible = (showDivider && !activeMode);

            updateLayout();
        }

        private void popUpMenubutton_Click(object sender, EventArgs e)
        {
            // Opens the menu at the button's top-right corner, converted to screen coordinates.
            popUpEventsMenu.Show(popUpMenubutton.PointToScreen(new Point(popUpMenubutton.Bounds.Width, 0)));
        }

        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
			// The constructor subscribes LocalClickEventHandler, so the event has a handler when
			// this fires.
			MenuClick(sender, e);
        }

        public string bandageType
        {
            get
            {
                return bandageTypeLabel.Text;
            }
            set
            {
                // Compares before assigning, so an unchanged value triggers no layout pass.
                if (value != bandageTypeLabel.Text)
                {
                    bandageTypeLabel.Text = value;
                    updateLayout();
                }
            }
        }

        public string bandageLocation
        {
            get
            {
                return bandageLocationLabel.Text;
            }
            set
            {
                if (value != bandageLocationLabel.Text)
                {
                    bandageLocationLabel.Text = value;
                    updateLayout();
                }
            }
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        protected System.Windows.Forms.Button popUpMenubutton;
        private System.Windows.Forms.PictureBox dividingLineNormalPictureBox;
        private System.Windows.Forms.PictureBox dividingLinePictureBox;
        protected System.Windows.Forms.Label bandageTypeLabel;
        protected System.Windows.Forms.Label bandageLocationLabel;
        protected System.Windows.Forms.ContextMenuStrip popUpEventsMenu;
        private System.Windows.Forms.ToolStripMenuItem removeToolStripMenuItem;

        /// <summary>
        /// Disposes the designer container, which owns the context menu created in
        /// InitializeComponent.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BandageInfoControl));
            this.mainPanel = new Panel();
            this.popUpMenubutton = new Button();
            this.dividingLineNormalPictureBox = new PictureBox();
            this.dividingLinePictureBox = new PictureBox();
            this.bandageTypeLabel = new Label();
            this.bandageLocationLabel = new Label();
            this.popUpEventsMenu = new ContextMenuStrip(this.components);
            this.removeToolStripMenuItem = new ToolStripMenuItem();
            this.mainPanel.SuspendLayout();
            ((ISupportInitialize)(this.dividingLineNormalPictureBox)).BeginInit();
            ((ISupportInitialize)(this.dividingLinePictureBox)).BeginInit();
            this.popUpEventsMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.Transparent;
            this.mainPanel.Controls.Add(this.popUpMenubutton);
            this.mainPanel.Controls.Add(this.dividingLineNormalPictureBox);
            this.mainPanel.Controls.Add(this.dividingLinePictureBox);
            this.mainPanel.Controls.Add(this.bandageTypeLabel);
            this.mainPanel.Controls.Add(this.bandageLocationLabel);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // popUpMenubutton
            // 
            resources.ApplyResources(this.popUpMenubutton, "popUpMenubutton");
            this.popUpMenubutton.Name = "popUpMenubutton";
            this.popUpMenubutton.UseVisualStyleBackColor = true;
            this.popUpMenubutton.Click += new EventHandler(this.popUpMenubutton_Click);
            // 
            // dividingLineNormalPictureBox
            // 
            resources.ApplyResources(this.dividingLineNormalPictureBox, "dividingLineNormalPictureBox");
            this.dividingLineNormalPictureBox.Name = "dividingLineNormalPictureBox";
            this.dividingLineNormalPictureBox.TabStop = false;
            // 
            // dividingLinePictureBox
            // 
            resources.ApplyResources(this.dividingLinePictureBox, "dividingLinePictureBox");
            this.dividingLinePictureBox.Name = "dividingLinePictureBox";
            this.dividingLinePictureBox.TabStop = false;
            // 
            // bandageTypeLabel
            // 
            resources.ApplyResources(this.bandageTypeLabel, "bandageTypeLabel");
            this.bandageTypeLabel.ForeColor = Color.Black;
            this.bandageTypeLabel.Name = "bandageTypeLabel";
            // 
            // bandageLocationLabel
            // 
            resources.ApplyResources(this.bandageLocationLabel, "bandageLocationLabel");
            this.bandageLocationLabel.ForeColor = Color.Black;
            this.bandageLocationLabel.Name = "bandageLocationLabel";
            // 
            // popUpEventsMenu
            // 
            this.popUpEventsMenu.Items.AddRange(new ToolStripItem[] {
                this.removeToolStripMenuItem});
            this.popUpEventsMenu.Name = "MiscellaneousMenu";
            resources.ApplyResources(this.popUpEventsMenu, "popUpEventsMenu");
            // 
            // removeToolStripMenuItem
            // 
            this.removeToolStripMenuItem.Name = "removeToolStripMenuItem";
            resources.ApplyResources(this.removeToolStripMenuItem, "removeToolStripMenuItem");
            this.removeToolStripMenuItem.Tag = "RemoveBandage";
            this.removeToolStripMenuItem.Click += new EventHandler(this.toolStripMenuItem_Click);
            // 
            // BandageInfoControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.mainPanel);
            this.Name = "BandageInfoControl";
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((ISupportInitialize)(this.dividingLineNormalPictureBox)).EndInit();
            ((ISupportInitialize)(this.dividingLinePictureBox)).EndInit();
            this.popUpEventsMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
