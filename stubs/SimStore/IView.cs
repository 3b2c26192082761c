// Stands in for SimStore's view interface (outside library): a window showing a view model.
namespace SimStore
{
    public interface IView
    {
        object DataContext { get; set; }
        void ShowModal();
        void BringIntoView();
        void Close();
    }
}
