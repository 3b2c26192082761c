/*
 * A keyword combo box with a pop-up, owner-drawn result list that searches the ListEntry trees in
 * searchEntries. Each user edit rebuilds the list from matches under every root. The control grows
 * to fit the list, or shrinks to the combo box size when there is no text or no match. Picking a
 * non-folder result copies its name into the combo box, hides the list and raises TextChange;
 * Enter in the combo box raises it with the typed text. Enter in the combo box and mouse picks
 * also add the text to the dropdown history once.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Lleap.Ui.Base.Bases.UserControls;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ElteNo
{
    public partial class SearchBox : LleapBaseWinFormsUserControl
    {
        public delegate void TextChanged(string newText);
        public event TextChanged TextChange;
        /// <summary>
        /// The size recorded at Load; its width is reused whenever the list is shown.
        /// </summary>
        private System.Drawing.Size controlSize;

        /// <summary>
        /// The root nodes to search. Callers fill this list; the control itself never changes it.
        /// </summary>
        public List<ListEntry> searchEntries  = new List<ListEntry>();

        public SearchBox()
        {
            InitializeComponent();
            GenericEventRegister(keywordBox, resultBox);
        }

        public void Clear()
        {
            keywordBox.Text = "";
        }
        private void keywordBox_TextUpdate(object sender, EventArgs e)
        {
            // Empty text, or text with no matches, collapses the control.
            if (keywordBox.Text.Length > 0)
            {
                UpdateResultBox();

                if (resultBox.Items.Count > 0)
                {
                    ResultBoxShow();
                    return;
                }
            }
            ResultBoxHide();
        }

        private void resultBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            System.Drawing.Brush myBrush = Brushes.Black;


            ListEntry entry = (ListEntry)resultBox.Items[e.Index];
            Font printFont = new Font("Verdana", e.Font.Size);

            string display = entry.name;
            int level = entry.getLevel();

            // The name is indented by one space per depth level, so "Pulse" at level 2 is drawn as
            // "  Pulse".
            display = display.PadLeft(display.Length + level, ' ');

            // Folders are drawn in bold and leaf entries in italic, which tells group headers from
            // selectable items.
            if (entry.isFolder)
                printFont = new Font("Verdana", e.Font.Size, FontStyle.Bold);
            else
                printFont = new Font("Verdana", e.Font.Size, FontStyle.Italic);
            e.Graphics.DrawString(display, printFont, myBrush, e.Bounds, StringFormat.GenericDefault);
        }

        /// <summary>
        /// Update the items that are being displayed.
        /// </summary>
        private void UpdateResultBox()
        {
            // The list is rebuilt from scratch on each call; nothing from the previous keyword is
            // kept.
            resultBox.Items.Clear();
            string sKeyword = keywordBox.Text;

            // Go through all entries, start by checking root level
            foreach (ListEntry entry in searchEntries)
            {
                // returns a list of search results relevant to this node
                List<ListEntry> matchingEntries = SearchSubEntryList(sKeyword, entry.subEntries);

                // If any, then add entry and subitems
                if (matchingEntries.Count > 0)
                {
                    // The root goes in just before its matching descendants, as a header for them.
                    // A folder root never shows on its own without a matching descendant.
                    resultBox.Items.Add(entry);

                    foreach (ListEntry subEntry in matchingEntries)
                    {
                        resultBox.Items.Add(subEntry);
                    }
                }

                // A matching root level entry that is not a folder is added as well
                if (entry.isFolder == false && entry.name.ToUpper().Contains(sKeyword.ToUpper()))
                {
                    resultBox.Items.Add(entry);
                }

            }
        }

        /// <summary>
        /// Search each level for sub entries matching keyword
        /// </summary>
        /// <param name="sKeyword"></param>
        /// <param name="entries"></param>
        /// <returns></returns>
        private List<ListEntry> SearchSubEntryList(string sKeyword, List<ListEntry> entries)
        {
            // Walks the tree depth-first and puts each match before the matches beneath it. For
            // root A with child B and grandchild C, both named with the keyword, the result is [B,
            // C].
            List<ListEntry> results = new List<ListEntry>();
            // Check 1st level of sub nodes
            foreach (ListEntry subEntry in entries)
            {
                // Matching is a case-insensitive substring test through ToUpper. An empty keyword
                // would match every name, but UpdateResultBox is reached only with non-empty text.
                if (subEntry.name.ToUpper().Contains(sKeyword.ToUpper()))
                    results.Add(subEntry);

                //Recursive, loop through next levels
                results.AddRange(SearchSubEntryList(sKeyword, subEntry.subEntries));
            }
            return results;
        }

        /// <summary>
        /// Someone has selected an entry in the result box
        /// </summary>
        private void resultBox_SelectedValueChanged(object sender, EventArgs e)
        {
            // A selection change, including one made with the arrow keys, already copies the name
            // into the combo box. It does not hide the list or raise TextChange; a click or Enter
            // does that.
            ProcessNewListboxSelection();
        }

        private void keywordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Down moves focus into the list only while it is shown and has items.
                if (resultBox.Visible && resultBox.Items.Count > 0)
                    resultBox.Focus();
            }
            if (e.KeyCode == Keys.Return)
            {
                if(!keywordBox.Items.Contains(keywordBox.Text))
                    keywordBox.Items.Add(keywordBox.Text);
                TextChange?.Invoke(keywordBox.Text);
                
            }
        }
        private void ResultBoxHide()
        {
            Size = this.keywordBox.Size;
            resultBox.Hide();
        }

        private void ResultBoxShow()
        {
            // The height is the combo box, plus one row per item, plus the list's vertical margin.
            // For example, 21 + 5 × 13 + 6 = 92 pixels.
            int height = keywordBox.Height + (resultBox.Items.Count * resultBox.ItemHeight) + resultBox.Margin.Vertical;
            this.Size = new System.Drawing.Size(controlSize.Width, height);
            resultBox.Show();
            // This brings the expanded control in front of sibling controls so the list draws over
            // them.
            BringToFront();
        }

        private void SearchBox_Load(object sender, EventArgs e)
        {
            // The designer size must be recorded before ResultBoxHide shrinks the control to the
            // combo box size.
            controlSize = Size;
            ResultBoxHide();
        }

        private void SearchBox_Leave(object sender, EventArgs e)
        {
            ResultBoxHide();
        }

        private void resultBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (ProcessNewListboxSelectionAndHide())
            {
                if (!keywordBox.Items.Contains(keywordBox.Text))
                    keywordBox.Items.Add(keywordBox.Text);
                TextChange?.Invoke(keywordBox.Text);
            }
                
        }
        /// <summary>
        /// Returns true only for a non-folder selection. Folder headers can be highlighted but
        /// leave the text unchanged.
        /// </summary>
        private bool ProcessNewListboxSelection()
        {
            // Nothing is selected, keep searching
            if (resultBox.SelectedItem == null)
                return false;

            // Don't let folders get selected unnecessarily
            if (((ListEntry)resultBox.SelectedItem).isFolder)
                return false;

            keywordBox.Text = resultBox.SelectedItem.ToString();

            return true;

        }
        private bool ProcessNewListboxSelectionAndHide()
        {
            if(ProcessNewListboxSelection())
            {
                ResultBoxHide();
                return true;
            }
            return false;

        }

        private void resultBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Unlike a mouse pick, Enter in the list does not add the text to the dropdown
            // history.
            if (e.KeyCode == Keys.Return)
                if(ProcessNewListboxSelectionAndHide())
                    TextChange?.Invoke(keywordBox.Text);
        }

    }
}
