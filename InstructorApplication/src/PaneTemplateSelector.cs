/*
 * Chooses the data template for a docked item by its type, falling back to the base selector for
 * unknown items.
 */
using System.Windows;
using System.Windows.Controls;

namespace InstructorApplication
{
    class PaneTemplateSelector : DataTemplateSelector
    {
        public PaneTemplateSelector()
        {
        }

        public DataTemplate ContentPresenterTemplate
        {
            get;
            set;
        }

        public DataTemplate WinFormsPaneTemplate
        {
            get;
            set;
        }

        public DataTemplate PaneViewTemplate
        {
            get;
            set;
        }

        /// <summary>
        /// The checks run in order, so an item that is both a WinForms pane and pane content gets
        /// the WinForms template, and a PaneBase gets the view template only when neither interface
        /// matches.
        /// </summary>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is IWinFormsPane)
                return WinFormsPaneTemplate;

            if (item is IPaneContent)
                return this.ContentPresenterTemplate;

            if (item is PaneBase)
                return PaneViewTemplate;

            return base.SelectTemplate(item, container);
        }
    }
}
