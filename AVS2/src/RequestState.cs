using System;
using System.Net;
using System.Text;
using System.IO;

namespace AVS2
{
    public class RequestState
    {
        // This just says how much we'll read at a time
        const int BUFFER_SIZE = 1024;

        // StringBuilder to build up the request string
        public StringBuilder requestData;

        // Byte array with BUFFER_SIZE to store the response
        public byte[] BufferRead;

        // Boolean to decide if the intial status is wanted by user
        public bool GetInitialStatus { get; private set; }

        // Boolean to decide if the status request is only going to run once
        public bool RunOnce { get; private set; }

        // A filter to decide how the status request is going to filter the result
        public FilterType Filter { get; private set; }

        // The request object
        public HttpWebRequest request;

        // The response object
        public HttpWebResponse response;

        // The stream received
        public Stream streamResponse;

        /// <summary>
        /// The request is set to null and then to webRequest, so the passed request is always the
        /// one kept; the response and the stream stay null until assigned.
        /// </summary>
        public RequestState(bool getInitialStatus, bool runOnce, FilterType filter, HttpWebRequest webRequest)
        {
            // One fixed 1024-byte buffer per state object, so each read fills at most BUFFER_SIZE
            // bytes.
            BufferRead = new byte[BUFFER_SIZE];
            requestData = new StringBuilder(String.Empty);
            request = null;
            streamResponse = null;
            GetInitialStatus = getInitialStatus;
            RunOnce = runOnce;
            Filter = filter;
            request = webRequest;

        }
    }
}
