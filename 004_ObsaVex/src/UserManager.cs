using NetClientLib;

namespace ObsaVex
{
    /// <summary>
    /// Holds the local user's id, which sessions are started and restarted under.
    /// </summary>
    public class UserManager
    {
        private static UserManager mInstance;
        private INetClient netClient;

        public string localUserId = "";

        public static UserManager get()
        {
            if (mInstance == null)
            {
                mInstance = new UserManager();
            }
            return mInstance;
        }

        public void init(string _localUserId)
        {
            localUserId = _localUserId;
        }

        public void ConnectionObtained(INetClient initializedNetClient)
        {
            netClient = initializedNetClient;
        }
    }
}
