// Stands in for CtgGUI's CTG monitor view model (outside library): the titled chart of the fetal
// heart rate and the contractions, shown by the program's own view.
namespace CtgGUI.Ctg
{
    public class CtgMonitor_VM
    {
        public CtgMonitor_VM(string title)
        {
            Title = title;
        }

        public string Title { get; }
    }
}
