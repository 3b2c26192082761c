// Stands in for simmanager_lib's completion arguments (SimManager web service client, outside
// library): the result of an asynchronous call, or its error.
using HSTM.OS.API;

namespace simmanager_lib
{
    public class SimManagerEventArgs<T> : System.EventArgs
    {
        public Response.ErrorType Error { get; set; }
        public string ErorMessage { get; set; }
        public T result { get; set; }
    }

    public class InstitutionEventArgs : SimManagerEventArgs<SearchResultDTO<InstitutionDTO>>
    {
    }

    public class ScheduledSessionsEventArgs : SimManagerEventArgs<SearchResultDTO<ClassSessionSearchResultDTO>>
    {
    }

    public class SessionEventArgs : SimManagerEventArgs<ClassSessionDTO>
    {
    }
}
