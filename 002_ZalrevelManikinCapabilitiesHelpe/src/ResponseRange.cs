namespace Zalrevel.ManikinCapabilitiesHelper
{
    /// <summary>The lowest and highest value a response can take on a manikin type.</summary>
    public class ResponseRange
    {
        public double Min { get; }
        public double Max { get; }

        public ResponseRange(double min, double max)
        {
            Min = min;
            Max = max;
        }
    }
}
