/*
 * A popup row that shows one action's text; clicks on the button, the label or the control itself
 * open a one-item context menu, and that item's click is passed on through MenuClick.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Properties = ElteNo.Properties;

namespace ElteNo
{
    public partial class NeckInfoControl : ResizablePopupInfoControl
    {
        public event EventHandler MenuClick;

        public NeckInfoControl(string Action, string MenuText, string TagText)
        {
			
            InitializeComponent();

            this.actionLabel.Text = Action;
            if (String.IsNullOrEmpty(Action))
                throw new ArgumentNullException(MenuText);

            // TagText goes on both the control and its menu item, so a MenuClick handler can read
            // it from the sender, which is the menu item.
            this.Tag = TagText;

            actionToolStripMenuItem.Text = MenuText;
            actionToolStripMenuItem.Tag = TagText;

            this.Click += OpenPopup;
            actionLabel.Click += OpenPopup;

            this.defaultClickHandler += OpenPopup;
			
			GenericEventRegister(this.popUpEventsMenu,
                this.popUpMenubutton);
        }

        private void OpenPopup(Object sender, EventArgs e)
        {
            // The menu opens at the button's top-right corner, converted to screen coordinates.
            popUpEventsMenu.Show(popUpMenubutton.PointToScreen(new Point(popUpMenubutton.Bounds.Width, 0)));
        }

        private void toolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.MenuClick.Invoke(
                sender,
                e);
        }
    }
}
