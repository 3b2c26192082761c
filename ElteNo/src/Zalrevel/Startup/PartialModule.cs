namespace Zalrevel.Startup
{
    /// <summary>
    /// One module in the simulator's status answer (e.g. idmodule "LLEAP" with its version).
    /// </summary>
    public class PartialModule
    {
        public string idmodule { get; set; }
        public string version { get; set; }
    }
}
