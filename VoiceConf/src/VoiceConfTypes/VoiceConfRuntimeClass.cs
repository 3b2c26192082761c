/*
 * Defines Attendee, a mutable record of one participant's name, status, type, IP and network name,
 * and Delegates, a holder for callback delegate types.
 */
using System;
using VoiceConfTypes;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Management;

namespace VoiceConfTypes
{
    public class Attendee
    {
        string mName;
        int mStatus;
        string mType;
        string mlocalIpAddress;
        string mNetworkName;

        /// <summary>
        /// The network name starts out equal to the attendee name until setNetworkName changes it.
        /// </summary>
        public Attendee(string attendeeName, int status, string type, string address)
        {
            mName = attendeeName;
            mStatus = (status);
            mType = type;
            mlocalIpAddress = address;
            mNetworkName = attendeeName;
        }

        /// <summary>
        /// Returns the same instance so calls can be chained.
        /// </summary>
        public Attendee setStatus(int s)
        {
            mStatus = s;
            return this;
        }

        public int getStatus()
        {
            return mStatus;
        }

        public string getType()
        {
            return mType;
        }

        /// <summary>
        /// Only status 1 counts as online; every other value reads as offline.
        /// </summary>
        public bool isOnline()
        {
                return mStatus == 1;
        }

        public string getName()
        {
            return mName;
        }

        public string getNetworkName()
        {
            return mNetworkName;
        }

        public string getIP()
        {
            return mlocalIpAddress;
        }

        public void setName(string name)
        {
            mName = name;
        }

        public void setNetworkName(string networkName)
        {
            mNetworkName = networkName;
        }
        public void setIP(string IP)
        {
            mlocalIpAddress = IP;
        }
    }

    public class Delegates
    {
        public Delegates() { }

        /// <summary>
        /// Delegates has no members besides these nested types, so they are referenced as
        /// Delegates.GUICallback and so on.
        /// </summary>
        public delegate void ReEvaluateBonjourData();
        public delegate void DisplayNewConnectionsCallback();
        public delegate void GUICallback();
        public delegate void LinkBoxPacketReceivedCallBack(String ip);
    }
}
