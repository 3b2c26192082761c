/*
 * Wraps a discovered mDNS service item to expose its address list and a sender IP. Without an
 * item, the IP falls back to a value that only the setter stores.
 */
using System.Collections.Generic;
using MDNSServices;

namespace VoiceConf
{
    public class BaseServiceItem
    {
        public MDNSServiceItem item;
        string senderIP = "";

        public BaseServiceItem(MDNSServiceItem anItem)
        {
            item = anItem;
        }

        public BaseServiceItem()
        {
        }

        public List<MDNSServiceItemLocation> Addresses
        {
            get 
            {
                if (item == null)
                    return null;

                return item.Addresses;
            }
        }

        public string SenderIp
        {
            get
            {
                // With an item attached, its first address wins and the stored value is ignored.
                // An item with no addresses yields an empty string.
                if (item != null)
                {
                    if (item.Addresses.Count > 0)
                        return item.Addresses[0].ToString();
                    return "";
                }
                return senderIP;
            }
            set
            {
                senderIP = value;
            }
        }
    }
}
