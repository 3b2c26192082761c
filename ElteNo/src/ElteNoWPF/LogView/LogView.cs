/*
 * Builds the log view in code: the list bound to Elements fills the space the button, docked at
 * the bottom and bound to AddCommentCommand, leaves. Both bindings resolve against the
 * DataContext.
 */
using System.Windows.Controls;
using System.Windows.Data;

namespace ElteNoWPF.LogView
{
    /// <summary>The session log lines and an "Add comment" button (DataContext: LogElements_VM).</summary>
    public class LogView : UserControl
    {
        public LogView()
        {
            ListBox lines = new ListBox();
            lines.SetBinding(ItemsControl.ItemsSourceProperty, new Binding("Elements"));
            Button addComment = new Button { Content = "Add comment" };
            addComment.SetBinding(Button.CommandProperty, new Binding("AddCommentCommand"));
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(addComment, Dock.Bottom);
            panel.Children.Add(addComment);
            // Because the list is added last, it becomes the DockPanel's filling child.
            panel.Children.Add(lines);
            Content = panel;
        }
    }
}
