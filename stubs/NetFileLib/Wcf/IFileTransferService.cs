// Stand-in for NetFileLib (outside library): contract of the simulator server's file transfer
// service (http://{host}:15023/...FileTransferService...). Paths are relative to the server's
// installation folder.
using System.ServiceModel;

namespace NetFileLib.Wcf
{
    [ServiceContract(Name = "FileTransferService")]
    public interface IFileTransferService
    {
        /// <summary>True when the service is up; used to test a new connection.</summary>
        [OperationContract]
        bool IsAlive();

        [OperationContract]
        byte[] DownloadFile(string remoteFileName);

        [OperationContract]
        void UploadFile(string remoteFileName, byte[] content);
    }
}
