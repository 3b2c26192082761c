// Stand-in for NetDataLib.WarningBehaviourData (outside library): what the client does with one
// kind of warning - write it to the log, send it on, show it. The program keeps the list as one
// settings string: "name,log,send,show;..." with 1/0 for each flag.
using System.Collections.Generic;
using System.Linq;

namespace NetDataLib
{
    public class WarningBehaviourData
    {
        public string Name;
        public bool Log = true;
        public bool Send = true;
        public bool Show = true;

        public static string ToString(List<WarningBehaviourData> behaviours)
        {
            return string.Join(";", behaviours.Select(b => b.Name + "," + (b.Log ? 1 : 0) + "," + (b.Send ? 1 : 0) + "," + (b.Show ? 1 : 0)));
        }
    }
}
