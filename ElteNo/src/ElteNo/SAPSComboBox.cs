/*
 * A combo box that remembers the selected index when its list opens. On mouse release, if the
 * index has changed, it raises TextChanged and SelectedIndexChanged again, then clears the
 * remembered index.
 */
using System;
using System.Windows.Forms;

namespace ElteNo
{
    public class SAPSComboBox : ComboBox
    {
        /// <summary>
        /// Marks that no drop-down is open.
        /// </summary>
        private const int InvalidIndex = -100;
        private int indexAtDropDown = InvalidIndex;

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            indexAtDropDown = SelectedIndex;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (indexAtDropDown != InvalidIndex && SelectedIndex != indexAtDropDown)
            {
                EventArgs eventArgs = new EventArgs();

                base.OnTextChanged(eventArgs);
                base.OnSelectedIndexChanged(eventArgs);
            }

            indexAtDropDown = InvalidIndex;
        }
    }
}
