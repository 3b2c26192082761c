using System;

namespace NetRpcLib
{
    /// <summary>
    /// A named argument of a logged comment.
    /// </summary>
    [Serializable]
    public class LogArgument
    {
        public string name = "";
        public string value = "";
    }
}
