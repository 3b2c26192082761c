// Stands in for CtgGUI's CTG set-up view model (outside library): the titled set-up of the fetal
// heart rate (CTG) presets, shown by the program's own view.
namespace CtgGUI.Ctg
{
    public class CtgSetup_VM
    {
        public CtgSetup_VM(string title, bool applyDirectly)
        {
            Title = title;
            ApplyDirectly = applyDirectly;
        }

        public string Title { get; }

        /// <summary>Whether a chosen preset is sent to the simulator at once.</summary>
        public bool ApplyDirectly { get; }
    }
}
