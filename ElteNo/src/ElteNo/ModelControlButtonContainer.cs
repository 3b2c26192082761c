using System.Collections.Generic;
using System.Windows.Forms;

namespace ElteNo
{
    /// <summary>
    /// A row holding up to two model-control buttons, in columns 0 and 2 of TableLayoutPanel1; the
    /// buttons are kept by their controller's unique id so they can be removed again.
    /// </summary>
    public class ModelControlButtonContainer : UserControl
    {
        private readonly Dictionary<string, UserControl> userControls = new Dictionary<string, UserControl>();

        public ModelControlButtonContainer()
        {
            TableLayoutPanel1 = new TableLayoutPanel();
            TableLayoutPanel1.ColumnCount = 3;
            TableLayoutPanel1.RowCount = 1;
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 4));
            TableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            TableLayoutPanel1.Dock = DockStyle.Fill;
            Controls.Add(TableLayoutPanel1);
            Height = 30;
        }

        public TableLayoutPanel TableLayoutPanel1 { get; }

        public int NumberOfButtonsInContainer { get; set; }

        public void AddUserControlToArray(string id, UserControl control)
        {
            userControls[id] = control;
        }

        /// <summary>Removes the button of the id; false when this container does not hold it.</summary>
        public bool RemoveUserControl(string id)
        {
            UserControl control;
            if (!userControls.TryGetValue(id, out control))
                return false;
            userControls.Remove(id);
            TableLayoutPanel1.Controls.Remove(control);
            NumberOfButtonsInContainer--;
            return true;
        }

        public void RemoveAllUserControls()
        {
            foreach (UserControl control in userControls.Values)
                TableLayoutPanel1.Controls.Remove(control);
            userControls.Clear();
            NumberOfButtonsInContainer = 0;
        }
    }
}
