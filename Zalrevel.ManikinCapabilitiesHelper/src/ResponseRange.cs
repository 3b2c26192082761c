namespace Zalrevel.ManikinCapabilitiesHelper
{
    /// <summary>The lowest and highest value a response takes on a manikin type.</summary>
    public class ResponseRange
    {
        public double Min { get; set; }
        public double Max { get; set; }
    }
}
