namespace ObsaVex
{
    /// <summary>
    /// The simulator's drug list, cached by DrugManager.AllDrugs.
    /// </summary>
    public class DrugList
    {
    }
}
