namespace Zalrevel.Startup
{
    /// <summary>
    /// The kind of server a simulator runs: the simulation engine, or SmartTrain (no minimum version applies to it).
    /// </summary>
    public enum UsedServer
    {
        RiApp,
        Smarttrain,
    }
}
