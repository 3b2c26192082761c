using NetFileLib.Wcf;

namespace NetRpcLibWcf.Tests
{
    /// <summary>In-test file transfer service: answers the connection probe only.</summary>
    public class TestFileTransferService : IFileTransferService
    {
        public bool IsAlive() { return true; }
        public byte[] DownloadFile(string remoteFileName) { return null; }
        public void UploadFile(string remoteFileName, byte[] content) { }
    }
}
