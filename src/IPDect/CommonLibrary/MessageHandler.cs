using System;
using System.Collections.Generic;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Progress-report bus: a step is announced with OnSendMessage, which returns its entry index,
    /// and later reported with OnExecutionSuccess or OnExecutionFailed. A subscriber binds an entry
    /// to its own row with ClaimEntry. Safe to call from any thread.
    /// </summary>
    public static class MessageHandler
    {
        private static readonly object padlock = new object();
        private static readonly Dictionary<int, int> owners = new Dictionary<int, int>();
        private static int lastIndex;

        /// <summary>Raised for every new step.</summary>
        public static event EventHandler<MessageEventArgs> SendMessage;

        /// <summary>Raised when a step succeeded.</summary>
        public static event EventHandler<MessageEventArgs> ExecutionSuccess;

        /// <summary>Raised when a step failed.</summary>
        public static event EventHandler<MessageEventArgs> ExecutionFailed;

        /// <summary>Resets the entry counter and the claims.</summary>
        public static void Initialize()
        {
            lock (padlock)
            {
                owners.Clear();
                lastIndex = 0;
            }
        }

        /// <summary>Formats and announces a step; returns its entry index.</summary>
        public static int OnSendMessage(object sender, string format, params object[] args)
        {
            return Send(sender, (args == null || args.Length == 0) ? format : General.Format(format, args));
        }

        /// <summary>
        /// Announces a line as it is; trackResult false means no success or failure follows.
        /// Returns its entry index.
        /// </summary>
        public static int OnSendMessage(object sender, string message, bool trackResult)
        {
            return Send(sender, message);
        }

        /// <summary>Reports that the step succeeded.</summary>
        public static void OnExecutionSuccess(object sender, int index)
        {
            Raise(ExecutionSuccess, sender, new MessageEventArgs(index, string.Empty, false));
        }

        /// <summary>Reports that the step failed.</summary>
        public static void OnExecutionFailed(object sender, int index)
        {
            OnExecutionFailed(sender, index, string.Empty, false);
        }

        /// <summary>Reports that the step failed, with the reason.</summary>
        public static void OnExecutionFailed(object sender, int index, string message)
        {
            OnExecutionFailed(sender, index, message, false);
        }

        /// <summary>Reports that the step failed; an optional step does not count as a failure.</summary>
        public static void OnExecutionFailed(object sender, int index, string message, bool optional)
        {
            if (!string.IsNullOrEmpty(message))
            {
                Diag.Trace(Diag.TraceLevels.Error, "Step ", index.ToString(System.Globalization.CultureInfo.InvariantCulture), " failed: ", message);
            }
            Raise(ExecutionFailed, sender, new MessageEventArgs(index, message ?? string.Empty, optional));
        }

        /// <summary>Binds an entry to the owner's row.</summary>
        public static void ClaimEntry(int index, int ownerRow)
        {
            lock (padlock)
            {
                owners[index] = ownerRow;
            }
        }

        /// <summary>The row that claimed the entry, or int.MinValue when none did.</summary>
        public static int GetOwner(int index)
        {
            lock (padlock)
            {
                int row;
                return owners.TryGetValue(index, out row) ? row : int.MinValue;
            }
        }

        /// <summary>Releases the entry when ownerRow holds it.</summary>
        public static void ReleaseEntry(int index, int ownerRow)
        {
            lock (padlock)
            {
                int row;
                if (owners.TryGetValue(index, out row) && row == ownerRow)
                {
                    owners.Remove(index);
                }
            }
        }

        private static int Send(object sender, string message)
        {
            int index;
            lock (padlock)
            {
                index = ++lastIndex;
            }
            Diag.Trace(Diag.TraceLevels.Info, message);
            Raise(SendMessage, sender, new MessageEventArgs(index, message, false));
            return index;
        }

        private static void Raise(EventHandler<MessageEventArgs> handler, object sender, MessageEventArgs e)
        {
            if (handler != null)
            {
                handler(sender, e);
            }
        }
    }

    /// <summary>Data of a MessageHandler event.</summary>
    public class MessageEventArgs : EventArgs
    {
        public MessageEventArgs(int index, string message, bool optional)
        {
            Index = index;
            Message = message;
            Optional = optional;
        }

        /// <summary>The entry index.</summary>
        public int Index { get; private set; }

        /// <summary>The step's text, or the failure reason.</summary>
        public string Message { get; private set; }

        /// <summary>True when a failure of this step is not an error.</summary>
        public bool Optional { get; private set; }
    }
}
