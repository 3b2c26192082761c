// Stands in for CtgGUI's CTG preset library view model (outside library): the presets chosen for the
// generated CTG history. The stand-in has no preset library, so nothing is chosen and nothing is sent.
namespace CtgGUI.Ctg
{
    public class CtgLibraryViewModel
    {
        /// <summary>Whether a chosen preset is sent to the simulator at once, or held until ApplySelections.</summary>
        public bool ApplyDirectly { get; set; } = true;

        /// <summary>Connects the library to the simulator's CTG parameters (none without a library).</summary>
        public void SetupParameters()
        {
        }

        /// <summary>Sends the held selections (none without a library).</summary>
        public void ApplySelections()
        {
        }
    }
}
