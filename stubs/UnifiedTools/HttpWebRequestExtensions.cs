// Stands in for the HttpWebRequest timeout extensions of UnifiedTools (outside library): the
// blocking calls made through the asynchronous ones, so that request.Timeout also bounds the wait
// for the request stream and the response; on timeout the request is aborted.
using System.Net;
using System.IO;

namespace UnifiedTools
{
    public static class HttpWebRequestExtensions
    {
        public static Stream GetRequestStreamWithTimeout(this HttpWebRequest request)
        {
            var result = request.BeginGetRequestStream(null, null);
            if (!result.AsyncWaitHandle.WaitOne(request.Timeout))
            {
                request.Abort();
                throw new WebException("The request stream timed out", WebExceptionStatus.Timeout);
            }
            return request.EndGetRequestStream(result);
        }

        public static WebResponse GetResponseWithTimeout(this HttpWebRequest request)
        {
            var result = request.BeginGetResponse(null, null);
            if (!result.AsyncWaitHandle.WaitOne(request.Timeout))
            {
                request.Abort();
                throw new WebException("The response timed out", WebExceptionStatus.Timeout);
            }
            return request.EndGetResponse(result);
        }
    }
}
