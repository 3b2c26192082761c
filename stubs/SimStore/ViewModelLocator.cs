// Stands in for SimStore.ViewModelLocator (outside library, the SimStore user interface): makes
// the view of a view model; here a plain Windows Forms window.
using System.Windows.Forms;

namespace SimStore
{
    public class ViewModelLocator
    {
        public static readonly ViewModelLocator Instance = new ViewModelLocator();

        public IView CreateView<T>()
        {
            return new FormView { Text = typeof(T).Name };
        }

        private class FormView : Form, IView
        {
            public object DataContext { get; set; }
            public void BringIntoView() { BringToFront(); }
            public void ShowModal() { ShowDialog(); }
        }
    }
}
