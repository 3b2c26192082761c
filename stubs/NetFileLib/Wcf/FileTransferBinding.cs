// Stand-in for NetFileLib (outside library): the binding both ends of the file transfer service
// use (plain HTTP, whole files as byte arrays).
using System;
using System.ServiceModel;

namespace NetFileLib.Wcf
{
    public static class FileTransferBinding
    {
        public static BasicHttpBinding Create(TimeSpan aTimeout)
        {
            BasicHttpBinding binding = new BasicHttpBinding(BasicHttpSecurityMode.None);
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.MaxBufferSize = int.MaxValue;
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            binding.SendTimeout = aTimeout;
            binding.ReceiveTimeout = aTimeout;
            binding.OpenTimeout = aTimeout;
            return binding;
        }
    }
}
