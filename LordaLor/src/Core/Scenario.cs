namespace LordaLor.Scenario
{
    /// <summary>
    /// Responses of the simulator by number. No member is named here: the capabilities data
    /// (ManikinCapabilities) gives each response its number and name.
    /// </summary>
    public enum ResponseEnum
    {
    }
}
