// Stand-in for NetDataLib's warning behaviours (outside library): the WarningBehaviourData of each
// kind of warning the ClientWarningManager reports, changed from the program's settings string.
using System;
using System.Collections.Generic;
using System.Linq;

namespace NetDataLib
{
    public class WarningBehaviours
    {
        private readonly List<WarningBehaviourData> mBehaviours;

        public WarningBehaviours(IEnumerable<string> names)
        {
            mBehaviours = names.Select(n => new WarningBehaviourData { Name = n }).ToList();
        }

        public List<WarningBehaviourData> GetBehaviourList()
        {
            return mBehaviours;
        }

        public WarningBehaviourData Get(string name)
        {
            return mBehaviours.FirstOrDefault(b => b.Name == name);
        }

        /// <summary>Takes the flags of the kinds named in a settings string (WarningBehaviourData.ToString); others stay as they are.</summary>
        public void ChangeBehaviour(string settings)
        {
            foreach (string item in (settings ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] parts = item.Split(',');
                WarningBehaviourData behaviour = parts.Length == 4 ? Get(parts[0]) : null;
                if (behaviour == null)
                    continue;
                behaviour.Log = parts[1] == "1";
                behaviour.Send = parts[2] == "1";
                behaviour.Show = parts[3] == "1";
            }
        }
    }
}
