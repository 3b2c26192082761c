namespace ObsaVex
{
    /// <summary>
    /// A drug of the simulator's drug list; a Concentration refers to the drug it belongs to.
    /// </summary>
    public class Drug
    {
    }
}
