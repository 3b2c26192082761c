// Stands in for the simulator-side state behind the SimulatorService services (outside library).
// The real services read and write the simulator's parameters; which parameters they use is not
// known from the program, so this stand-in keeps the values in memory, shared by all service
// instances of the process, and tells every instance when a value changes. Nothing reaches the
// simulator server.
using System;
using System.Collections.Generic;

namespace SimulatorService
{
    internal static class SimulatorState
    {
        private static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static event Action<string> Changed;

        public static bool Has(string key)
        {
            lock (values) { return values.ContainsKey(key); }
        }

        public static T Get<T>(string key, T defaultValue)
        {
            lock (values)
            {
                object value;
                return values.TryGetValue(key, out value) ? (T)value : defaultValue;
            }
        }

        public static void Set<T>(string key, T value)
        {
            lock (values)
            {
                object old;
                if (values.TryGetValue(key, out old) && Equals(old, value))
                {
                    return;
                }
                values[key] = value;
            }
            Changed?.Invoke(key);
        }

        /// <summary>Tells every instance about a key whose value did not change (a command).</summary>
        public static void Signal(string key)
        {
            Changed?.Invoke(key);
        }
    }
}
