/*
 * Converts a VCA service description to and from the flat key/value text records carried by mDNS.
 * The Records getter flattens sender, type, channels and connect-back ids into indexed keys with
 * count entries. The setter parses such a dictionary back into those fields, replacing both lists.
 * Building from a discovered item feeds its TXT dictionary through that setter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MDNSServices;
using NetDataLib;

namespace VoiceConf
{
    public class VcaServiceItem : BaseServiceItem
    {
        string _vcaType;
        string _sender;
        List<ChannelStatus> _channels = new List<ChannelStatus>();
        List<string> connectBackTo = new List<string>();

        public VcaServiceItem(MDNSServiceItem anItem)
            : base(anItem)
        {
            Records = anItem.TxtDictionary;
        }

        public VcaServiceItem()
        {

        }

        public string VcaType
        {
            get
            {
                return _vcaType;
            }
            set
            {
                if (_vcaType == value)
                    return;

                _vcaType = value;
            }
        }

        public Dictionary<string, string> Records
        {
            get
            {
                // A new dictionary is built on every read, so callers may change it without
                // affecting this item. Example: two channels and one id give textvers, src, type,
                // ch_cnt=2, ch0, ch0status, ch1, ch1status, cr_cnt=1 and cr0.
                Dictionary<string, string> records = new Dictionary<string, string>();
                records["textvers"] = "1";
                records["src"] = Sender;
                records["type"] = VcaType;

                records["ch_cnt"] = _channels.Count.ToString();
                int idx = 0;
                foreach (ChannelStatus cs in _channels)
                {
                    records["ch" + idx] = cs.mName;
                    records["ch" + idx + "status"] = cs.mStatus.ToString();
                    idx++;
                }

                records["cr_cnt"] = connectBackTo.Count.ToString();
                idx = 0;
                foreach (string id in connectBackTo)
                {
                    records["cr" + idx] = id;
                    idx++;
                }
                return records;
            }
            set
            {
                Dictionary<string, string> records = value;

                string textVersion = "0";
                // A missing textvers key, or a value of "0", rejects the whole set before any
                // field changes, so earlier values stay.
                if (!records.TryGetValue("textvers", out textVersion) || textVersion == "0")
                {
                    System.Console.WriteLine("Invalid Bonjour data received");
                    return;
                }

                // A missing src or type key sets the field to null, because TryGetValue writes the
                // default on failure.
                records.TryGetValue("src", out _sender);
                records.TryGetValue("type", out _vcaType);

                string sCount;
                int nCount = 0;
                _channels.Clear();
                // A missing or unparsable ch_cnt leaves the channel list empty. An index whose
                // name or status is absent, or whose status is not a byte, is skipped, so later
                // channels move down a position.
                if (records.TryGetValue("ch_cnt", out sCount) && int.TryParse(sCount, out nCount))
                {
                    for (int i = 0; i < nCount; ++i)
                    {
                        string channel = null; byte status;

                        if (records.TryGetValue("ch" + i, out channel)
                            && records.TryGetValue("ch" + i + "status", out sCount) && byte.TryParse(sCount, out status))
                        {
                            _channels.Add(new ChannelStatus() { mName = channel, mStatus = status });
                        }
                    }
                }

                int cnt = 0;
                connectBackTo.Clear();
                // cr_cnt is handled the same way: absent indexes are skipped, and duplicate ids
                // are kept as given.
                if (records.TryGetValue("cr_cnt", out sCount) && int.TryParse(sCount, out cnt))
                {
                    for (int i = 0; i < cnt; ++i)
                    {
                        string id = "";

                        if (records.TryGetValue("cr" + i, out id))
                        {
                            // Ids replace the existing list, as channels do.
                            this.connectBackTo.Add(id);
                        }
                    }
                }
            }
        }



        public string Sender
        {
            get { return _sender; }
            set { _sender = value; }
        }

        /// <summary>
        /// The getter returns a copy, so editing the array leaves the item unchanged. Assigning
        /// null just empties the list.
        /// </summary>
        public ChannelStatus[] Channels
        {
            get { return _channels.ToArray(); }
            set
            {
                _channels.Clear();

                if (value != null)
                {
                    _channels.AddRange(value);
                }
            }
        }

        /// <summary>
        /// This returns the live list, so changes made through it show up in the next Records read.
        /// </summary>
        public List<string> ConnectBackTo
        {
            get { return this.connectBackTo; }
        }

        public void RemoveConnectBack(string id)
        {
            if (connectBackTo.Contains(id))
            {
                connectBackTo.Remove(id);
            }
        }

        /// <summary>
        /// The id is added only if it is not already present, keeping ids added through this method
        /// unique.
        /// </summary>
        public void AddConnectBack(string id)
        {
            if (!connectBackTo.Contains(id))
            {
                connectBackTo.Add(id);
            }
        }
    }
}
