/*
 * Formats each entry as local time with milliseconds, a level word and the message, sends it to
 * Trace, and appends it to the file at FilePath, creating its folder first. Every Error overload
 * ends in Error(string), which sets IsError; it stays true until a caller resets it. File writes
 * are serialized by a lock. IO and access failures on the file are ignored, so a log call does not
 * throw from them.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ElteNoPublic.Tools
{
    /// <summary>
    /// The program's log: one line per entry, with time and level, appended to FilePath and written to
    /// the trace listeners. IsError tells that an error was logged since it was last cleared.
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();

        public static string FilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zalrevel", "ElteNo.log");

        public static bool IsError { get; set; }

        public static void Info(string message, params object[] args)
        {
            // The message is treated as a format string only when arguments are given: Info("{0}
            // files", 3) writes "3 files", while a message with braces and no arguments is written
            // as it is.
            Write("INFO", args != null && args.Length > 0 ? string.Format(message, args) : message);
        }

        public static void Info(Exception exception, string message)
        {
            // The exception's ToString, with its type, message and stack trace, follows a colon.
            Info(message + ": " + exception);
        }

        public static void Warning(string message)
        {
            Write("WARN", message);
        }

        public static void Warning(Exception exception, string message)
        {
            Write("WARN", message + ": " + exception);
        }

        public static void Error(string message)
        {
            IsError = true;
            Write("ERROR", message);
        }

        public static void Error(Exception exception, string message)
        {
            Error(message + ": " + exception);
        }

        public static void Error(Exception exception)
        {
            Error(exception.ToString());
        }

        public static void Error(string message, Exception exception)
        {
            Error(exception, message);
        }

        private static void Write(string level, string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + level + " " + message;
            // The Trace output happens before the lock, so it does not wait for another thread's
            // file write.
            Trace.WriteLine(line);
            lock (sync)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                    File.AppendAllText(FilePath, line + Environment.NewLine);
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }
}
