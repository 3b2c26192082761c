/*
 * Counts how many times each named point in the code is reported, so that loops can be profiled at
 * run time. All members share one static dictionary keyed by name, and every access to it is made
 * under a lock on that dictionary. Report does nothing until Enabled is set. GetEntries,
 * GetDescription and Clear read or reset what has been gathered so far.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NetClientLib;
using System.Threading;




namespace ObsaVex
{
    /// <summary>
    /// Used to profile loops.
    /// </summary>
    public class ProfileEntry
    {
        public string Name { get; set; }
        public int ThreadId { get; set; }
        public int Count { get; set; }
        public override string ToString()
        {
            // Formats as name, then the id of the thread that first reported it, then the count,
            // so a point hit 42 times from thread 7 prints as "render(7,42)".
            return String.Format("{0}({1},{2})", Name, ThreadId, Count);
        }
    }
    public static class Profiler
    {
        public static ProfileEntry[] GetEntries()
        {
            lock (entries)
            {
                // The array is a new snapshot of the dictionary's values, but the ProfileEntry
                // objects in it are shared, so later Report calls still change their Count.
                return entries.Values.ToArray();
            }
        }
        public static void Clear()
        {
            lock (entries)
            {
                entries.Clear();
            }
        }
        public static string GetDescription()
        {
            lock (entries)
            {
                List<string> entryTexts = new List<string>();
                foreach (ProfileEntry item in entries.Values)
                {
                    entryTexts.Add(item.ToString());
                }
                // Entries are separated by two spaces, and an empty dictionary gives an empty
                // string.
                return String.Join("  ", entryTexts.ToArray());
            }
        }
        public static bool Enabled { get; set; }
        public static void Report(string name)
        {
            // Enabled is read before the lock is taken, so turning it off stops counting but keeps
            // what was gathered until Clear is called.
            if (!Enabled)
            {
                return;
            }
            lock (entries)
            {
                ProfileEntry entry;
                // A repeated name only raises the count, and ThreadId stays that of the first
                // reporter even when another thread reports later.
                if (entries.TryGetValue(name, out entry))
                {
                    ++entry.Count;
                }
                else
                {
                    entry = new ProfileEntry();
                    entry.Name = name;
                    entry.Count = 1;
                    entry.ThreadId = Thread.CurrentThread.ManagedThreadId;
                    entries.Add(name, entry);
                }
            }
        }
        /// <summary>
        /// Doubles as the lock object for every member, so it must never be replaced.
        /// </summary>
        private static Dictionary<String, ProfileEntry> entries = new Dictionary<string, ProfileEntry>();
    }

}
