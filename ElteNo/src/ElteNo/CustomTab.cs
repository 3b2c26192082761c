/*
 * Draws one tab header as a rounded shape in the active or passive colour, holding a name button
 * and an undock icon that stays hidden until AllowUndock is set. Clicks on the button or on the
 * tab go to TabClicked. An icon click or a double click goes to UndockClicked, but only while
 * undocking is allowed. SetName and AllowUndock both size the tab to the button's width, plus the
 * icon's width when the icon is shown. OnPaint pins the icon to the right edge, and calls the
 * parent's UpdateTabs when the icon is shown but the width still matches the button alone.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace ElteNo
{
    public class CustomTab : UserControl
    {
        /// <summary>
        /// Plain field that OnPaint reads to pick the fill colour and to decide whether the
        /// outline's bottom edge is drawn; a change shows only on the next paint.
        /// </summary>
        public bool IsActiveTab;
        public delegate void TabClickedDelegate(CustomTab clickedTab);
        /// <summary>
        /// Both click handlers invoke this with no null check, so it must be assigned before the
        /// tab can be clicked.
        /// </summary>
        public TabClickedDelegate TabClicked;
        public delegate void UndockClickedDelegate(CustomTab tab);
        /// <summary>
        /// Invoked only while allowUndock is true, so it must be assigned before AllowUndock is set
        /// to true.
        /// </summary>
        public UndockClickedDelegate UndockClicked;

        Button undockIcon;
        Button nameButton;

        public GenericUserControl TabSpecificControl;

        public bool IsHidden;

        public bool IsDocked = true;

        private bool manuallyUndocked;

        private ToolTipImproved toolTip;
        
        private BaseTabControl parentTabControl;

        /// <summary>
        /// When true, OnPaint moves the undock icon to the right edge; only the reattachableTabs
        /// constructor can set it to false.
        /// </summary>
        private bool dockable = true;

        /// <summary>
        /// Gates UndockClicked and, through the AllowUndock setter, the icon's visibility and the
        /// tab width.
        /// </summary>
        private bool allowUndock;

        /// <summary>
        /// The parameterless constructor keeps these defaults; the other constructors overwrite
        /// both.
        /// </summary>
        Color activeColor = Color.Khaki;
        Color passiveColor = Color.LightGray;

        public CustomTab()
        {
            this.InitializeComponent();
        }

        public CustomTab(Color ActiveColor, Color PassiveColor, ToolTipImproved toolTip)
        {
            this.ActiveColor = ActiveColor;
            this.PassiveColor = PassiveColor;
            this.toolTip = toolTip;
            InitializeComponent();
        }

        /// <summary>
        /// Leaves toolTip unset, so the ToolTip property returns null for tabs made this way.
        /// </summary>
        public CustomTab(Color ActiveColor, Color PassiveColor, bool reattachableTabs)
        {
            this.ActiveColor = ActiveColor;
            this.PassiveColor = PassiveColor;
            this.dockable = reattachableTabs;
            InitializeComponent();
        }

        /// <summary>
        /// Builds both buttons from resources. The icon starts hidden, and a double click on the
        /// tab itself goes to the icon's handler, so it also obeys allowUndock.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomTab));
            this.nameButton = new System.Windows.Forms.Button();
            this.undockIcon = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // nameButton
            // 
            resources.ApplyResources(this.nameButton, "nameButton");
            this.nameButton.BackColor = System.Drawing.Color.Transparent;
            this.nameButton.FlatAppearance.BorderSize = 0;
            this.nameButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.nameButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.nameButton.ForeColor = System.Drawing.Color.Black;
            this.nameButton.Name = "nameButton";
            this.nameButton.Text = this.Name;
            this.nameButton.UseVisualStyleBackColor = false;
            this.nameButton.Click += new System.EventHandler(this.OnTabClick);
            // 
            // undockIcon
            // 
            this.undockIcon.BackColor = System.Drawing.Color.Transparent;
            this.undockIcon.FlatAppearance.BorderSize = 0;
            this.undockIcon.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.undockIcon.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.undockIcon, "undockIcon");
            this.undockIcon.Image = global::ElteNo.ZalrevelUserControlResource.IconUndockBlack12x12;
            this.undockIcon.Name = "undockIcon";
            this.undockIcon.UseVisualStyleBackColor = false;
            this.undockIcon.Visible = false;
            this.undockIcon.Click += new System.EventHandler(this.OnUndockIconClick);
            // 
            // CustomTab
            // 
            this.Controls.Add(this.nameButton);
            this.Controls.Add(this.undockIcon);
            this.Name = "CustomTab";
            this.DoubleClick += new System.EventHandler(this.OnUndockIconClick);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public Color ActiveColor
        {
            get
            {
                return this.activeColor;
            }
            set
            {
                this.activeColor = value;
            }
        }

        public Color PassiveColor
        {
            get
            {
                return this.passiveColor;
            }
            set
            {
                this.passiveColor = value;
            }
        }

        public BaseTabControl ParentTabControl
        {
            get
            {
                return this.parentTabControl;
            }
            set
            {
                this.parentTabControl = value;
            }
        }

        public bool Hidden
        {
            get
            {
                return this.IsHidden;
            }
        }

        public bool ManuallyUndocked
        {
            get
            {
                return this.manuallyUndocked;
            }
            set
            {
                this.manuallyUndocked = value;
            }
        }


        /// <summary>
        /// Uses an as-cast, so it yields null when the stored form is not an UndockedControlForm;
        /// TabSpecificControl must be set before this is read.
        /// </summary>
        public UndockedControlForm UndockedForm
        {
            get
            {
                return this.TabSpecificControl.undockedControlForm as UndockedControlForm;
            }
        }
        public ToolTipImproved ToolTip
        {
            get
            {
                return this.toolTip;
            }
        }

        /// <summary>
        /// With borderSize 4 the drawing rectangle moves one pixel right and one pixel down and
        /// loses two pixels of width, keeping its height: an 80×20 tab draws into (1, 1, 78, 20).
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            float borderSize = 4;
            RectangleF rect = new RectangleF(new Point(0, 0), this.Size);

            rect.X += borderSize / 4;
            rect.Y += borderSize / 4;
            rect.Width -= borderSize / 2;

            // Fill and outline are built as separate paths, so the fill is always closed while the
            // active tab's outline stays open at the bottom.
            e.Graphics.FillPath(new SolidBrush(this.IsActiveTab ? this.ActiveColor : this.PassiveColor), this.CreateBackPath(rect, 4));
            e.Graphics.DrawPath(new Pen(Color.Black), this.CreatePath(rect, 4, this.IsActiveTab));

            // A width equal to the name button alone means the icon's width has not been added
            // yet; ParentTabControl must be set, because it is called here.
            if (undockIcon.Visible && (this.Width == nameButton.Width))
            {
                ParentTabControl.UpdateTabs();
            }

            if (this.dockable)
            {
                undockIcon.Location = new Point(this.Width - undockIcon.Width, 1);
            }
        }

        /// <summary>
        /// Traces the left side, the top-left arc from 180° to 270°, the top-right arc from 270° to
        /// 360°, then the right side. For rect (1, 1, 78, 20) and radius 4, the left line runs from
        /// (1, 19) to (1, 4), the arcs sit in 8×8 boxes at (1, 1) and (71, 1), and the right line
        /// runs from (79, 4) to (79, 19). Only an inactive tab gets the closing bottom line.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath CreatePath(RectangleF rect, float radius, bool Active)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.AddLine(1, rect.Height - 1, rect.X, rect.Y + radius - 1);
            path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
            path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y, radius * 2, radius * 2, 270, 90);
            path.AddLine(rect.X + rect.Width, rect.Y + radius - 1, rect.Width + 1, rect.Height - 1);

            if (!Active)
            {
                path.CloseFigure();
            }

            return path;
        }

        /// <summary>
        /// Same shape, but ending one pixel lower at the bottom and at the arc joints, and always
        /// closed so FillPath covers the whole tab.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath CreateBackPath(RectangleF rect, float radius)
        {
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.AddLine(1, rect.Height, rect.X, rect.Y + radius);
            path.AddArc(rect.X, rect.Y, radius * 2, radius * 2, 180, 90);
            path.AddArc(rect.X + rect.Width - (radius * 2), rect.Y, radius * 2, radius * 2, 270, 90);
            path.AddLine(rect.X + rect.Width, rect.Y + radius, rect.Width + 1, rect.Height);

            path.CloseFigure();

            return path;
        }

        private void OnTabClick(object sender, System.EventArgs e)
        {
            this.TabClicked(this);
        }

        /// <summary>
        /// Clicks on the bare tab area reach the same delegate as clicks on the name button.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            this.TabClicked(this);
        }

        private void OnUndockIconClick(object sender, System.EventArgs e)
        {
            if (allowUndock)
            {
                this.UndockClicked(this);
            }
        }
        

        /// <summary>
        /// Doubles each ampersand so the button shows it literally instead of as a mnemonic prefix:
        /// "A&amp;B" becomes "A&amp;&amp;B" and displays as A&amp;B. The width is then taken from
        /// the name button as it stands after the text change.
        /// </summary>
        public void SetName(string newName)
        {
            this.Name = newName;
            if (this.Name != null)
                this.nameButton.Text = this.Name.Replace("&", "&&");
            else
                this.nameButton.Text = this.Name;
            

            int totalWidth = nameButton.Width;

            if (undockIcon.Visible)
                totalWidth += undockIcon.Width;

            this.Width = totalWidth;
        }

        public bool AllowUndock
        {
            get
            {
                return this.allowUndock;
            }
            // Showing or hiding the icon changes the width: a 60-pixel name button with a 14-pixel
            // icon gives a 74-pixel tab, or 60 pixels when undocking is off.
            set
            {
                this.allowUndock = value;
                this.undockIcon.Visible = this.allowUndock;

                int totalWidth = nameButton.Width;

                if (undockIcon.Visible)
                    totalWidth += undockIcon.Width;

                this.Width = totalWidth;
            }
        }
    }
}
