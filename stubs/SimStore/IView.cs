// Stands in for SimStore.IView (outside library, the SimStore user interface).
namespace SimStore
{
    public interface IView
    {
        object DataContext { get; set; }
        void Close();
        void BringIntoView();
        void ShowModal();
    }
}
