/*
 * Groups common action rows under a category header and paints a vertical gray gradient behind
 * them. The header shows one of three icons or the first letter of the name, and a long label with
 * the full name when there is room. Rows are placed in a flow panel. Each time the panel's size
 * changes, the control stretches the rows to the panel's width and sets its own height to match.
 * split can divide the rows into two controls, the first within a height limit. The gradient range
 * is split at the same fraction, so the two pieces together look like one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ObsaVex;
using System.Collections.Generic;
using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
    public class commonActionUserControl : LleapBaseWinFormsUserControl
	{
        private bool showLongName;
        private double startGradient;
        public double dpiX;
        public double dpiY;

        private double StartGradient
        {
            set { startGradient = value; }
        }

        private double stopGradient = 1;
        private double StopGradient
        {
            set { stopGradient = value; }
        }

        private bool showHeader = true;

        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Label categoryLabel;
        private System.Windows.Forms.FlowLayoutPanel baseTablePanel;
        public System.Windows.Forms.Label categoryLongLabel;


        /// <summary>
        /// Reads the screen DPI first. If that fails, dpiX and dpiY stay 0 and addAction then skips
        /// DPI scaling.
        /// </summary>
        public commonActionUserControl(string _name)
        {
            try
            {
                Graphics g = this.CreateGraphics();
                dpiX = g.DpiX;
                dpiY = g.DpiY;
                g.Dispose();
            }
            catch { }
            InitializeComponent();

            // The names "X", "T" and "M" get an icon and no text. Any other name shows only its
            // first character.
            switch (_name)
            {
                case "X":
                    categoryLabel.Text = "";
                    categoryLabel.Image = ElteNo.Properties.Resources.common_events_icon_out_of_site;
                    break;
                case "T":
                    categoryLabel.Text = "";
                    categoryLabel.Image = ElteNo.Properties.Resources.common_events_icon_chronological;
                    break;
                case "M":
                    categoryLabel.Text = "";
                    categoryLabel.Image = ElteNo.Properties.Resources.common_events_icon_drugs;
                    break;
                default:
                    categoryLabel.Text = _name.Substring(0, 1);
                    categoryLabel.Image = null;
                    break;
            }

            initLongLabel(_name);
        }

        /// <summary>
        /// Used by split. This constructor does not read the DPI, so dpiY stays 0 here. With
        /// showHeader false the header is hidden and the rows move to the top, which gives a
        /// continuation piece.
        /// </summary>
        public commonActionUserControl(String _text, Image _image, bool showHeader)
        {
            this.showHeader = showHeader;
            InitializeComponent();
            if (_text.Length > 1)
                categoryLabel.Text = _text.Substring(0, 1);
            else
                categoryLabel.Text = _text;
            categoryLabel.Image = _image;
            if (!showHeader)
            {
                this.categoryLabel.Visible = false;
                this.baseTablePanel.Top = 0;
            }

            initLongLabel(_text);

        }

        /// <summary>
        /// Setting up the long header label
        /// </summary>
        /// <param name="_name"></param>
        private void initLongLabel(String _name)
        {
            // The full name is shown only if it is longer than one character and the header is
            // shown. The rows then move down 15 pixels to make room for it.
            showLongName = _name.Length > 1 && showHeader;
            categoryLongLabel.Visible = showLongName;
            categoryLongLabel.Text = _name;

            if (showLongName)
            {
                baseTablePanel.Location = new Point(baseTablePanel.Location.X, baseTablePanel.Location.Y + 15);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Skips painting when the area to redraw is empty.
            if (e.ClipRectangle == new Rectangle(0, 0, 0, 0))
                return;

            // Gradient ends are gray levels from 0 to 255. The defaults 0 and 1 give black at the
            // top and white at the bottom.
            int startColorSpan = (int)(startGradient * 255);
            int stopColorSpan = (int)(stopGradient * 255);

            System.Drawing.Drawing2D.LinearGradientBrush bgBrush =
                new System.Drawing.Drawing2D.LinearGradientBrush(this.ClientRectangle, Color.FromArgb(startColorSpan,
                startColorSpan, startColorSpan), Color.FromArgb(stopColorSpan, stopColorSpan, stopColorSpan),
                System.Drawing.Drawing2D.LinearGradientMode.Vertical);

            e.Graphics.FillRectangle(bgBrush, e.ClipRectangle);
        }

        /// <summary>
        /// Resizing the panel also resizes this control, so TotalHeight follows the number of rows.
        /// </summary>
        private void baseTablePanel_SizeChanged(object sender, EventArgs e)
        {
            this.baseTablePanel.SuspendLayout();

            foreach (Control subControl in this.baseTablePanel.Controls)
            {
                subControl.Width = this.baseTablePanel.Width;
            }
            this.Height = this.baseTablePanel.Bottom;
            this.baseTablePanel.ResumeLayout();
        }

        /// <summary>
        /// Creates a component for the action and adds it
        /// </summary>
        /// <param name="_action">the action to add</param>
        /// <param name="_actionClicked">called when the action is performed</param>
        public void addAction(CommonAction _action,
            CommonActionsManager.CommonActionsPerformDelegate _actionClicked)
        {
            commonActionGUIComponent tempComponent =
                new commonActionGUIComponent(_action, _actionClicked);
            tempComponent.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
             | AnchorStyles.Right)));
            tempComponent.TabStop = true;
            // Rows get tab indices in the order they are added. The 200 width is a start value
            // that baseTablePanel_SizeChanged widens to the panel's width.
            tempComponent.TabIndex = baseTablePanel.Controls.Count;
            tempComponent.Width = 200;

            baseTablePanel.Controls.Add(tempComponent);

            // Row height plus vertical margin, scaled from 96 DPI. Example: 24 + 6 = 30 at 144 DPI
            // gives 45. With two rows the panel is then 90 high, and a single row always gets 27.
            int addHeight = tempComponent.Height + tempComponent.Margin.Vertical;

            if (this.dpiY > 0)
                addHeight = (int)(addHeight * this.dpiY / 96);

            if (baseTablePanel.Controls.Count > 1)
                this.baseTablePanel.Height = baseTablePanel.Controls.Count * addHeight;
            else
                this.baseTablePanel.Height = 27;
        }

        /// <summary>
        /// Adds an existing action component
        /// </summary>
        /// <param name="_actionComponent">the component to add</param>
        public void addAction(commonActionGUIComponent _actionComponent)
        {

            // Same sizing as the other overload, but it keeps the component's own anchor and tab
            // settings.
            baseTablePanel.Controls.Add(_actionComponent);

            int addHeight = _actionComponent.Height + _actionComponent.Margin.Vertical;

            if (this.dpiY > 0)
                addHeight = (int)(addHeight * this.dpiY / 96);

            if (baseTablePanel.Controls.Count > 1)
                this.baseTablePanel.Height = baseTablePanel.Controls.Count * addHeight;
            else
                this.baseTablePanel.Height = 27;
        }

        /// <summary>
        /// Removes an action component
        /// </summary>
        /// <param name="_actionComponent"></param>
        public void removeAction(commonActionGUIComponent _actionComponent)
        {
            // When more than one row remains, subtracts the row's height without DPI scaling.
            // Otherwise the panel returns to the single-row height of 27.
            this.baseTablePanel.Controls.Remove(_actionComponent);
            if (baseTablePanel.Controls.Count > 1)
                this.baseTablePanel.Height -= _actionComponent.Height + _actionComponent.Margin.Vertical;
            else
                this.baseTablePanel.Height = 27;
        }

        public int TotalHeight
        {
            get
            {
                return this.Height + this.Margin.Vertical;
            }
        }
        public int ItemHeight
        {
            get
            {
                // The height of the first row, or 0 when there are no rows.
                return baseTablePanel.Controls.Count > 0 ? baseTablePanel.Controls[0].Height : 0;
            }
        }
        /// <summary>
        /// Splits the actions into two controls so the first fits within maxHeight
        /// </summary>
        /// <param name="maxHeight"></param>
        /// <returns></returns>
        public List<commonActionUserControl> split(int maxHeight)
        {
            //only splits if more than one action
            if (baseTablePanel.Controls.Count < 2)
                return null;

            List<commonActionUserControl> result = new List<commonActionUserControl>();

            // Built from the long label's full text, so the piece shows the same letter and long
            // name as this control. Its rows are new components that share each row's action and
            // handler.
            commonActionUserControl tempCA = new commonActionUserControl(this.categoryLongLabel.Text, this.categoryLabel.Image, true);
            tempCA.Margin = this.Margin;
            tempCA.TabStop = this.TabStop;
            tempCA.TabIndex = this.TabIndex;
            int firstCount = 0;
            for (int i = 0; i < this.baseTablePanel.Controls.Count; i++)
            {
                commonActionGUIComponent tempControl = (commonActionGUIComponent)this.baseTablePanel.Controls[i];
                commonActionGUIComponent newComponent =
                    new commonActionGUIComponent(tempControl.myAction, tempControl.getPerformAction());
                tempCA.addAction(newComponent);
                // Adds copies one at a time until the piece grows past maxHeight. It then takes
                // back the copy that did not fit, so firstCount rows fit.
                if (tempCA.TotalHeight > maxHeight)
                {
                    tempCA.removeAction(newComponent);
                    break;
                }
                firstCount++;
            }

            // Returns null when not even one row fits.
            if (firstCount < 1)
            {
                return null;
            }

            //if all elements were fitted in return this
            if ((this.baseTablePanel.Controls.Count - firstCount) < 1)
            {
                // When every row fits, returns this control alone and drops the copies.
                result.Clear();
                result.Add(this);
                return result;
            }
           // Example: 3 of 5 rows fit. The first piece fades from 0 to 0.6 (gray 0 to 153), and
           // the second starts at 0.6 and ends at 1.
           tempCA.StopGradient = (double)firstCount / (double)this.baseTablePanel.Controls.Count;
            result.Add(tempCA);

            // The second piece has no header and takes the remaining rows.
            tempCA = new commonActionUserControl(this.categoryLongLabel.Text, this.categoryLabel.Image, false);
            tempCA.Margin = this.Margin;
            tempCA.TabStop = this.TabStop;
            tempCA.TabIndex = this.TabIndex;
            for (int i = firstCount; i < this.baseTablePanel.Controls.Count; i++)
            {
                commonActionGUIComponent tempControl = (commonActionGUIComponent)this.baseTablePanel.Controls[i];
                commonActionGUIComponent newComponent =
                    new commonActionGUIComponent(tempControl.myAction, tempControl.getPerformAction());
                tempCA.addAction(newComponent);
            }
           tempCA.StartGradient = (double)firstCount / (double)this.baseTablePanel.Controls.Count;
            result.Add(tempCA);

            return result;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(commonActionUserControl));
			this.categoryLabel = new System.Windows.Forms.Label();
			this.baseTablePanel = new System.Windows.Forms.FlowLayoutPanel();
			this.categoryLongLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// categoryLabel
			// 
			this.categoryLabel.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.categoryLabel, "categoryLabel");
			this.categoryLabel.ForeColor = System.Drawing.Color.White;
			this.categoryLabel.Name = "categoryLabel";
            this.categoryLabel.UseCompatibleTextRendering = true;
			// 
			// baseTablePanel
			// 
			resources.ApplyResources(this.baseTablePanel, "baseTablePanel");
			this.baseTablePanel.BackColor = System.Drawing.Color.White;
			this.baseTablePanel.Name = "baseTablePanel";
			this.baseTablePanel.SizeChanged += new System.EventHandler(this.baseTablePanel_SizeChanged);
			// 
			// categoryLongLabel
			// 
            resources.ApplyResources(this.categoryLongLabel, "categoryLongLabel");
            this.categoryLongLabel.BackColor = System.Drawing.Color.Transparent;
			this.categoryLongLabel.ForeColor = System.Drawing.Color.White;
			this.categoryLongLabel.Name = "categoryLongLabel";
            this.categoryLongLabel.UseCompatibleTextRendering = true;
			// 
			// commonActionUserControl
			// 
			resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.LightGray;
			this.Controls.Add(this.categoryLabel);
			this.Controls.Add(this.baseTablePanel);
			this.Controls.Add(this.categoryLongLabel);
			this.MinimumSize = new System.Drawing.Size(100, 30);
			this.Name = "commonActionUserControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
