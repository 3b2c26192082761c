using System.Collections.Generic;
using System.IO;
using NetClientLib;

namespace ObsaVex
{
    /// <summary>
    /// Holds the local user's id, which sessions are started and restarted under, and the users whose
    /// folders were checked.
    /// </summary>
    public class UserManager
    {
        private static UserManager mInstance;
        private INetClient netClient;

        public string localUserId = "";
        private readonly List<string> users = new List<string>();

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

        /// <summary>Makes sure the user's scenario folder is there and counts the user in.</summary>
        public void userCheck(string user)
        {
            Directory.CreateDirectory(FolderManager.get().getLocalScenarioDirectoryForUser(user));
            if (!users.Contains(user))
            {
                users.Add(user);
            }
        }

        /// <summary>The users whose folders were checked.</summary>
        public List<string> getAllUsers()
        {
            return new List<string>(users);
        }

        public void ConnectionObtained(INetClient initializedNetClient)
        {
            netClient = initializedNetClient;
        }
    }
}
