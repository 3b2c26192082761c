using System;

namespace NetRpcLib
{
    /// <summary>
    /// Id and display name of a running trend or handler.
    /// </summary>
    [Serializable]
    public class NamedId
    {
        public int id;
        public string displayName = "";
    }
}
