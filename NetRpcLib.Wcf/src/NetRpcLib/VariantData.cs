using System;

namespace NetRpcLib
{
    /// <summary>
    /// A parameter value on the wire. Text values prefixed "b64_" carry bytes; the proxy decodes them into mValueBytes.
    /// </summary>
    [Serializable]
    public class VariantData
    {
        public string mValue = "";
        public byte[] mValueBytes;

        public void SetValueBytes(byte[] bytes)
        {
            mValueBytes = bytes;
        }
    }
}
