using System;

namespace NetRpcLib
{
    /// <summary>
    /// One entry of a server parameter list, as paged by GetParameterListEntries.
    /// </summary>
    [Serializable]
    public class ParameterListEntry
    {
        public VariantData mData = new VariantData();
    }
}
