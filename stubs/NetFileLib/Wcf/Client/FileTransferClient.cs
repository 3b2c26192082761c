// Stand-in for NetFileLib (outside library): client of the simulator server's file transfer
// service (IFileTransferService). ConnectToServer throws unless the service answers.
using System;
using System.IO;
using System.ServiceModel;
using System.Threading;

namespace NetFileLib.Wcf.Client
{
    public class FileTransferClient
    {
        public delegate void FileTransferCompleteDelegate(string file, object data, bool success);

        public enum TransferDirection
        {
            Upload,
            Download,
        }

        public delegate void TransferProgressDelegate(TransferDirection direction, string fileName, long bytes, long length);

        /// <summary>Told when a transfer starts (0 bytes) and when it has moved all bytes.</summary>
        public TransferProgressDelegate TransferProgress;

        private ChannelFactory<IFileTransferService> mChannelFactory;
        private IFileTransferService mService;

        public void ConnectToServer(string aAddress, TimeSpan aTimeout)
        {
            DisconnectAll();
            ChannelFactory<IFileTransferService> factory = new ChannelFactory<IFileTransferService>(FileTransferBinding.Create(aTimeout), new EndpointAddress(aAddress));
            try
            {
                IFileTransferService service = factory.CreateChannel();
                ((IContextChannel)service).OperationTimeout = aTimeout;
                if (!service.IsAlive())
                    throw new CommunicationException("FileTransferService at " + aAddress + " is not ready");
                mChannelFactory = factory;
                mService = service;
            }
            catch (Exception)
            {
                factory.Abort();
                throw;
            }
        }

        public void DisconnectAll()
        {
            if (mService != null)
                ((IClientChannel)mService).Abort();
            mService = null;
            if (mChannelFactory != null)
                mChannelFactory.Abort();
            mChannelFactory = null;
        }

        public bool UploadFileAndWait(string localFileName, string remoteFileName)
        {
            byte[] content = File.ReadAllBytes(localFileName);
            Progress(TransferDirection.Upload, remoteFileName, 0, content.Length);
            Service.UploadFile(remoteFileName, content);
            Progress(TransferDirection.Upload, remoteFileName, content.Length, content.Length);
            return true;
        }

        public bool DownloadFileAndWait(string remoteFileName, string localFileName)
        {
            Progress(TransferDirection.Download, remoteFileName, 0, 0);
            byte[] content = Service.DownloadFile(remoteFileName);
            if (content == null)
                return false;
            File.WriteAllBytes(localFileName, content);
            Progress(TransferDirection.Download, remoteFileName, content.Length, content.Length);
            return true;
        }

        public void UploadFile(string localFileName, string remoteFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            CheckConnected();
            ThreadPool.QueueUserWorkItem(delegate
            {
                bool success = Run(delegate { return UploadFileAndWait(localFileName, remoteFileName); });
                if (transferComplete != null)
                    transferComplete(remoteFileName, data, success);
            });
        }

        public void DownloadFile(string remoteFileName, string localFileName, FileTransferCompleteDelegate transferComplete, object data)
        {
            CheckConnected();
            ThreadPool.QueueUserWorkItem(delegate
            {
                bool success = Run(delegate { return DownloadFileAndWait(remoteFileName, localFileName); });
                if (transferComplete != null)
                    transferComplete(localFileName, data, success);
            });
        }

        private void CheckConnected()
        {
            if (mService == null)
                throw new InvalidOperationException("FileTransferClient is not connected");
        }

        private IFileTransferService Service
        {
            get
            {
                CheckConnected();
                return mService;
            }
        }

        private static bool Run(Func<bool> transfer)
        {
            try
            {
                return transfer();
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void Progress(TransferDirection direction, string fileName, long bytes, long length)
        {
            TransferProgressDelegate handler = TransferProgress;
            if (handler != null)
                handler(direction, fileName, bytes, length);
        }
    }
}
