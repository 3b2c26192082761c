/*
 * Serializable record of one exception: when it happened, its message, source, stack trace, target
 * site, parameters and destination, plus a priority and a type classification. Every property is a
 * plain get/set over a private backing field with no validation, so any value, including null
 * strings, is stored exactly as given.
 */
using System;

namespace LordaLor
{
    /// <summary>
    /// Runtime serialization works on the nine private fields below, so renaming or removing one
    /// changes the serialized shape of this record.
    /// </summary>
    [Serializable]
    public class ExceptionData
    {
        private DateTime dateTime;
        private string destination;
        private string message;
        private string parameters;
        private ExceptionDataPriorityType priority;
        private string source;
        private string stackTrace;
        /// <summary>
        /// Kept as text rather than a reflection object, so the record holds only strings, a
        /// DateTime and two enum values.
        /// </summary>
        private string targetSite;
        private ExceptionDataType type;

        public DateTime DateTime
        {
            get { return dateTime; }
            set
            { 
                dateTime = value;
            }
        }

        public string Destination
        {
            get { return destination; }
            set
            {
                destination = value;
            }
        }

        public string Message
        {
            get { return message; }
            set
            {
                message = value;
            }
        }

        public string Parameters
        {
            get { return parameters; }
            set
            {
                parameters = value;
            }
        }

        public ExceptionDataPriorityType Priority
        {
            get { return priority; }
            set
            {
                priority = value;
            }
        }

        public string Source
        {
            get { return source; }
            set
            {
                source = value;
            }
        }

        public string StackTrace
        {
            get { return stackTrace; }
            set
            {
                stackTrace = value;
            }
        }

        public string TargetSite
        {
            get { return targetSite; }
            set
            {
                targetSite = value;
            }
        }

        public ExceptionDataType Type
        {
            get { return type; }
            set
            {
                type = value;
            }
        }
    }
}
