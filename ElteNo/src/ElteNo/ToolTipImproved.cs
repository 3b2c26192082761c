/*
 * Extends the WinForms ToolTip with a list of the controls given a tip through it. The list lets
 * every tip be copied to another instance, and lets one control's tip be taken away by rebuilding
 * the others.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElteNo
{
    public class ToolTipImproved : ToolTip
    {
        private LinkedList<Control> tips;

        public ToolTipImproved()
        {
            this.init();
        }

        public ToolTipImproved(System.ComponentModel.IContainer cont)
            : base(cont)
        {
            this.init();
        }

        private void init()
        {
            this.tips = new LinkedList<Control>();
        }


        public int Count
        {
            get
            {
                return this.tips.Count;
            }
        }

        public LinkedList<Control> Tips
        {
            get
            {
                return this.tips;
            }
        }

        /// <summary>
        /// Hides the base method with new, so a call through a ToolTip-typed reference skips the
        /// list. A control already listed is not added twice; only its caption is replaced.
        /// </summary>
        public new void SetToolTip(Control control, string caption)
        {
            if (!this.tips.Contains(control))
            {
                this.tips.AddLast(control);
            }
            base.SetToolTip(control, caption);
        }

        public void SetToolTip(ToolTipImproved copyAllTips)
        {
            foreach (Control control in copyAllTips.Tips)
            {
                this.SetToolTip(control, copyAllTips.GetToolTip(control));
            }
        }

        public void Remove(Control control)
        {
            if (this.tips.Contains(control))
            {
                // The remaining captions are copied out before base.RemoveAll, because RemoveAll
                // drops them all; they are then set back, and the temporary copy is disposed.
                ToolTipImproved copyOfTheOtherTips = new ToolTipImproved();
                this.tips.Remove(control);

                copyOfTheOtherTips.SetToolTip(this);
                this.tips.Clear();
                base.RemoveAll();

                this.SetToolTip(copyOfTheOtherTips); // set prev tips
                copyOfTheOtherTips.Dispose();
            }
        }

        public new void RemoveAll()
        {
            this.tips.Clear();
            base.RemoveAll();
        }
    }
}
