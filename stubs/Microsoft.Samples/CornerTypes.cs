// Stands in for Microsoft.Samples' CornerTypes (outside sample library): how a CurvedPanel draws
// a corner. Curved, Round and Convex are quarter circles of the corner's radius, Softened one of
// half the radius, Cut a straight bevel, Sided a square corner; Arrow is a square corner whose
// side carries the panel's side arrow.
namespace Microsoft.Samples
{
    public enum CornerTypes
    {
        Curved,
        Round,
        Convex,
        Softened,
        Cut,
        Sided,
        Arrow
    }
}
