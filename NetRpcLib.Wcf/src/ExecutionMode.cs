namespace NetRpcLib.Wcf
{
    /// <summary>
    /// How the server runs the current session, as returned by getExecutionMode.
    /// </summary>
    public enum ExecutionMode
    {
        UNKNOWN = 0,
        PATIENTCASEMODE = 1,
        CHANGEMODE = 2,
        ScenarioExecutor = 3,
    }
}
