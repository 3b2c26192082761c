/*
 * Shows a tree node whose text is its translated label, prefixed with a count in parentheses once
 * the count is nonzero. Non-folder nodes with a count also switch all three image keys to the
 * green check mark. Folder nodes keep the folder image and ignore text updates.
 */
using System;
using System.Windows.Forms;
using SapsCommonResources;

namespace ElteNo
{
    public class EventRegistrationTreeNode : TreeNode
    {
       
        /// <summary>
        /// Number of times that this node has been clicked.
        /// </summary>
        private int clickCount=0;

        /// <summary>
        /// Untranslated label; it is also used as the node Name, so lookups by name use this text
        /// rather than the translated one.
        /// </summary>
        public string originalLabel;

        public bool IsFolder = false;

        public EventRegistrationTreeNode(String label)
        {
            originalLabel = label;
            Name = label;      
            Text = FormatLabel();
        }

        private string FormatLabel()
        {
            String formattedLabel = Translator.gettextTranslate(originalLabel);
            if (clickCount != 0)
            {
                // For example, a count of 3 gives "(3) " followed by the translated label.
                formattedLabel = "(" + clickCount + ") " + formattedLabel;
            }
            return formattedLabel;
        }

        public void UpdateTreeNodeText()
        {
            if (IsFolder)
                return;
            
            Text = FormatLabel();
            if (clickCount != 0)
            {
                this.StateImageKey = "greenCheckMark";
                this.SelectedImageKey = "greenCheckMark";
                this.ImageKey = "greenCheckMark";
            }
        }

        public void SetIsFolder()
        {
            IsFolder = true;
            ImageKey = "folderClosed";
        }

        public void SetCount(int count)
        {
            clickCount = count;
            UpdateTreeNodeText();
        }
    }
}
