// Stands in for simmanager_lib's SimManager (client of the SimManager cloud web service, outside
// library). The service is not reachable here: no access token is given, and every search
// completes with a "not available" error and no result.
using System;
using System.Net;
using System.Threading.Tasks;

namespace simmanager_lib
{
    public static class SimManager
    {
        private const string NotAvailable = "The SimManager service is not available";

        public delegate void GetInstitutionsEventHandler(InstitutionEventArgs e);
        public delegate void GetScheduledSessionsEventHandler(ScheduledSessionsEventArgs e);
        public delegate void GetSessionEventHandler(SessionEventArgs e);

        public static event GetInstitutionsEventHandler OnGetInstitutionsCompletedEventHandler;
        public static event GetScheduledSessionsEventHandler OnGetScheduledSessionsCompletedEventHandler;
        public static event GetSessionEventHandler OnGetSessionCompletedEventHandler;

        public static string GetAccessToken(string username, string password, string organization)
        {
            throw new WebException(NotAvailable, WebExceptionStatus.ConnectFailure);
        }

        public static void GetInstitutionsAsync(string filter, int page, int pageSize)
        {
            Task.Run(() => OnGetInstitutionsCompletedEventHandler?.Invoke(new InstitutionEventArgs { Error = Response.ErrorType.NO_CONNECTION, ErorMessage = NotAvailable }));
        }

        public static void GetScheduledSessionsAsync(string username, string password, string organization, string accessToken, bool thisDevice, bool today)
        {
            Task.Run(() => OnGetScheduledSessionsCompletedEventHandler?.Invoke(new ScheduledSessionsEventArgs { Error = Response.ErrorType.NO_CONNECTION, ErorMessage = NotAvailable }));
        }

        public static void GetSessionAsync(Guid sessionId)
        {
            Task.Run(() => OnGetSessionCompletedEventHandler?.Invoke(new SessionEventArgs { Error = Response.ErrorType.NO_CONNECTION, ErorMessage = NotAvailable }));
        }
    }
}
