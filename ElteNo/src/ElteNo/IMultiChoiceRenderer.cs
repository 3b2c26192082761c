/*
 * Contract for laying out the labels of a multi-choice control and adding or removing its child
 * controls. It also supplies fore and back colors for the selected and unselected states, and a
 * short-mode flag.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ElteNo
{
    public interface IMultiChoiceRenderer
    {
        void RepositionLabels(List<Label> aLabelList);
        void AddControl(Control aControl);
        void RemoveControl(Control aControl);

        bool UseShortMode { get; }

        Color SelectedBackColor
        {
            get;
        }

        Color UnselectedBackColor
        {
            get;
        }

        Color SelectedForeColor
        {
            get;
        }

        Color UnselectedForeColor
        {
            get;
        }
    }

}
