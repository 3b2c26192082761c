/*
 * Gives each PaneBase item the configured PaneStyle and leaves every other item to the base
 * StyleSelector.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstructorApplication
{
    class PaneStyleSelector : StyleSelector
    {
        public Style PaneStyle { get; set; }
        public override Style SelectStyle(object item, DependencyObject container)
        {
            if (item is PaneBase)
                return PaneStyle;
            return base.SelectStyle(item, container);
        }
    }
}
