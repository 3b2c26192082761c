/*
 * Picks between two serialized forms: Binary is 0, Document is 1.
 */
namespace ObsaVex
{
    public enum SerializedFormat
    {
        Binary,
        Document
    }
}
