using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using NetParamLibCS;

namespace ElteNo
{
    /// <summary>
    /// Logs the values of named parameters of the process's parameter lists (ParameterManager) while
    /// LoggingEnabled is set: each logger keeps every change it sees with its time. ParameterLoggerGUI
    /// adds, resets, deletes and exports the loggers.
    /// </summary>
    public class ParameterLogger
    {
        /// <summary>What one parameter did while it was logged; shown in a property grid and exported as XML.</summary>
        public class ParameterLoggerItem
        {
            public class LoggedValue
            {
                public DateTime Time { get; set; }
                public string Value { get; set; }
            }

            public string ParameterName { get; set; }
            public int NumberOfChanges { get; set; }
            public string LastValue { get; set; }
            public DateTime FirstChange { get; set; }
            public DateTime LastChange { get; set; }
            /// <summary>Shortest and longest time between two changes, in milliseconds (-1 before the second change).</summary>
            public double MinIntervalMs { get; set; } = -1;
            public double MaxIntervalMs { get; set; } = -1;
            public List<LoggedValue> Values { get; set; } = new List<LoggedValue>();

            internal void Log(string value, DateTime time)
            {
                if (NumberOfChanges == 0)
                {
                    FirstChange = time;
                }
                else
                {
                    double interval = (time - LastChange).TotalMilliseconds;
                    MinIntervalMs = MinIntervalMs < 0 ? interval : Math.Min(MinIntervalMs, interval);
                    MaxIntervalMs = Math.Max(MaxIntervalMs, interval);
                }
                NumberOfChanges++;
                LastValue = value;
                LastChange = time;
                Values.Add(new LoggedValue { Time = time, Value = value });
            }

            internal void Reset()
            {
                NumberOfChanges = 0;
                LastValue = null;
                FirstChange = LastChange = default(DateTime);
                MinIntervalMs = MaxIntervalMs = -1;
                Values = new List<LoggedValue>();
            }

            public override string ToString()
            {
                return ParameterName;
            }
        }

        /// <summary>How often the logged parameters are read, in milliseconds.</summary>
        private const int READINTERVAL = 100;

        private static ParameterLogger instance;
        private readonly BindingList<ParameterLoggerItem> logItems = new BindingList<ParameterLoggerItem>();
        private readonly Timer timer;
        private bool loggingEnabled;

        private ParameterLogger()
        {
            timer = new Timer(s => ReadValues());
        }

        public static ParameterLogger Get()
        {
            if (instance == null)
            {
                instance = new ParameterLogger();
            }
            return instance;
        }

        /// <summary>The loggers, in the order they were added.</summary>
        public BindingList<ParameterLoggerItem> LogItems
        {
            get { return logItems; }
        }

        public bool LoggingEnabled
        {
            get { return loggingEnabled; }
            set
            {
                loggingEnabled = value;
                timer.Change(value ? 0 : Timeout.Infinite, value ? READINTERVAL : Timeout.Infinite);
            }
        }

        /// <summary>Starts logging the named parameter (once per name).</summary>
        public void AddLogging(string parameterName)
        {
            lock (logItems)
            {
                if (GetLogging(parameterName) == null)
                {
                    logItems.Add(new ParameterLoggerItem { ParameterName = parameterName });
                }
            }
        }

        public ParameterLoggerItem GetLogging(string parameterName)
        {
            lock (logItems)
            {
                foreach (ParameterLoggerItem item in logItems)
                {
                    if (item.ParameterName == parameterName)
                    {
                        return item;
                    }
                }
                return null;
            }
        }

        public void DeleteLogging(string parameterName)
        {
            lock (logItems)
            {
                logItems.Remove(GetLogging(parameterName));
            }
        }

        /// <summary>Forgets what the named logger has seen; it goes on logging.</summary>
        public void ResetLogging(string parameterName)
        {
            lock (logItems)
            {
                GetLogging(parameterName)?.Reset();
            }
        }

        private void ReadValues()
        {
            lock (logItems)
            {
                if (!loggingEnabled)
                {
                    return;
                }
                DateTime now = DateTime.Now;
                foreach (ParameterLoggerItem item in logItems)
                {
                    string value = ParameterManager.sGet().GetParameterValue(item.ParameterName, ParameterType.Shared);
                    if (value != null && (item.NumberOfChanges == 0 || value != item.LastValue))
                    {
                        item.Log(value, now);
                    }
                }
            }
        }
    }
}
