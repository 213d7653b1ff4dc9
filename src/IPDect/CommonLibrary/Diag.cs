using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Program-flow and diagnostic trace. Every line goes to the trace file
    /// %TEMP%\DAPController.log (the file Archive collects). All members are thread-safe.
    /// </summary>
    public static class Diag
    {
        /// <summary>Trace levels. ERROR and Error are distinct names.</summary>
        public enum TraceLevels
        {
            Debug,
            Diag,
            ERROR,
            Error,
            Exception,
            Info,
            Level1,
            Method,
            Normal,
            SHOW_FUNCTION_CALL,
            Terse,
            Trace
        }

        private static readonly object padlock = new object();
        private static StreamWriter writer;
        private static bool started;

        /// <summary>Full path of the trace file.</summary>
        private static string TraceFile
        {
            get { return Path.Combine(Path.GetTempPath(), "DAPController.log"); }
        }

        /// <summary>
        /// Starts the trace. Returns true when this call started it and false when it was already
        /// started, so only the first caller runs the start-up chain.
        /// </summary>
        public static bool Start()
        {
            lock (padlock)
            {
                if (started)
                {
                    return false;
                }
                started = true;
                Write("Start", "Trace started");
                return true;
            }
        }

        /// <summary>Closes the trace file; a later Start returns true again.</summary>
        public static void Stop()
        {
            lock (padlock)
            {
                if (started)
                {
                    Write("Stop", "Trace stopped");
                }
                started = false;
                if (writer != null)
                {
                    writer.Dispose();
                    writer = null;
                }
            }
        }

        /// <summary>Traces the calling method's name, followed by any text given.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TraceProgramFlow(params string[] text)
        {
            var method = new StackFrame(1, false).GetMethod();
            string name = (method == null) ? "?" : (method.DeclaringType == null ? method.Name : method.DeclaringType.Name + "." + method.Name);
            Write(TraceLevels.Method.ToString(), name + " " + string.Concat(text ?? new string[0]));
        }

        /// <summary>Traces the concatenation of the parts at the given level.</summary>
        public static void Trace(TraceLevels level, params string[] parts)
        {
            Write(level.ToString(), string.Concat(parts ?? new string[0]));
        }

        /// <summary>Traces an exception at the given level.</summary>
        public static void Trace(TraceLevels level, Exception ex)
        {
            Write(level.ToString(), ex == null ? string.Empty : ex.ToString());
        }

        /// <summary>Records an exception.</summary>
        public static void Except(Exception ex)
        {
            Trace(TraceLevels.Exception, ex);
        }

        /// <summary>Records an exceptional condition.</summary>
        public static void Except(string text)
        {
            Write(TraceLevels.Exception.ToString(), text);
        }

        /// <summary>Records the message, then throws a DiagException carrying it for the user.</summary>
        public static void ExceptAndThrow(string text)
        {
            Except(text);
            throw new DiagException(text);
        }

        /// <summary>Records a notable event.</summary>
        public static void Event(string text)
        {
            Write("Event", text);
        }

        private static void Write(string level, string text)
        {
            lock (padlock)
            {
                try
                {
                    if (writer == null)
                    {
                        writer = new StreamWriter(new FileStream(TraceFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) { AutoFlush = true };
                    }
                    writer.WriteLine("{0} [{1}] {2}: {3}",
                        DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture),
                        Thread.CurrentThread.ManagedThreadId, level, text);
                }
                catch (IOException)
                {
                    // The trace must never stop the program.
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
        }
    }

    /// <summary>An error whose message is meant to be shown to the user.</summary>
    [Serializable]
    public class DiagException : Exception
    {
        public DiagException(string message) : base(message)
        {
        }
    }
}
