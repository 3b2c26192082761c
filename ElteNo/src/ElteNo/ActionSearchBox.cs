using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;

namespace ElteNo
{
    /// <summary>
    /// Search field of the event registration pane: every menu item of the event menus (and each
    /// added action) is listed under its text; choosing an entry clicks that item.
    /// </summary>
    public class ActionSearchBox : LleapBaseWinFormsUserControl
    {
        /// <summary>
        /// Raised when space is typed while the field is empty.
        /// </summary>
        public event EventHandler SpacePressedInEmptySearchBox;

        private readonly Dictionary<string, ToolStripItem> actions = new Dictionary<string, ToolStripItem>(StringComparer.OrdinalIgnoreCase);
        private ComboBox keywordBox;

        public ActionSearchBox()
        {
            keywordBox = new ComboBox();
            keywordBox.Dock = DockStyle.Fill;
            keywordBox.DropDownStyle = ComboBoxStyle.DropDown;
            keywordBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            keywordBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            keywordBox.Sorted = true;
            keywordBox.KeyDown += new KeyEventHandler(keywordBox_KeyDown);
            keywordBox.KeyPress += new KeyPressEventHandler(keywordBox_KeyPress);
            keywordBox.SelectionChangeCommitted += new EventHandler(keywordBox_SelectionChangeCommitted);
            Controls.Add(keywordBox);
            Height = keywordBox.Height;
        }

        public void clearActionList()
        {
            actions.Clear();
            keywordBox.Items.Clear();
        }

        public void ClearText()
        {
            keywordBox.Text = "";
        }

        /// <summary>
        /// Lists every clickable item of the menus, including those in submenus.
        /// </summary>
        public void LoadEventMenu(List<ContextMenuStrip> menus)
        {
            foreach (ContextMenuStrip menu in menus)
            {
                AddItems(menu.Items);
            }
        }

        private void AddItems(ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                ToolStripMenuItem menuItem = item as ToolStripMenuItem;
                if (menuItem != null && menuItem.HasDropDownItems)
                {
                    AddItems(menuItem.DropDownItems);
                }
                else if (!(item is ToolStripSeparator))
                {
                    AddAction(item.Text, item);
                }
            }
        }

        /// <summary>
        /// Each keyword becomes another name of the listed item whose Tag is the given tag.
        /// </summary>
        public void AddAliasList(string tag, List<string> keywords)
        {
            ToolStripItem target = null;
            foreach (ToolStripItem item in actions.Values)
            {
                if (tag.Equals(item.Tag as string))
                {
                    target = item;
                    break;
                }
            }

            if (target == null)
                return;

            foreach (string keyword in keywords)
            {
                AddAction(keyword, target);
            }
        }

        public void AddAction(string text, ToolStripItem item)
        {
            if (string.IsNullOrEmpty(text) || actions.ContainsKey(text))
                return;

            actions.Add(text, item);
            keywordBox.Items.Add(text);
        }

        /// <summary>
        /// Clicks the item listed under the text; false when none is.
        /// </summary>
        public bool PerformAction(string text)
        {
            ToolStripItem item;
            if (text == null || !actions.TryGetValue(text.Trim(), out item))
                return false;

            ClearText();
            item.PerformClick();
            return true;
        }

        private void keywordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                PerformAction(keywordBox.Text);
                e.Handled = true;
            }
        }

        private void keywordBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ' && keywordBox.Text.Length == 0)
            {
                e.Handled = true;
                if (SpacePressedInEmptySearchBox != null)
                    SpacePressedInEmptySearchBox(this, EventArgs.Empty);
            }
        }

        private void keywordBox_SelectionChangeCommitted(object sender, EventArgs e)
        {
            PerformAction(keywordBox.SelectedItem as string);
        }
    }
}
