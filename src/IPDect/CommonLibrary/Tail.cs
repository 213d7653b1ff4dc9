using System;
using System.IO;
using System.Text;
using System.Threading;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// The text appended to a followed file.
    /// </summary>
    public class TailEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TailEventArgs"/> class.
        /// </summary>
        /// <param name="message">The appended text.</param>
        public TailEventArgs(string message)
        {
            this.Message = message;
        }

        /// <summary>Gets the appended text, possibly several lines.</summary>
        public string Message { get; }
    }

    /// <summary>
    /// Follows a text file like "tail -f": after <see cref="Start"/> it polls the file (which may
    /// not exist yet) and raises <see cref="MoreData"/> on a worker thread with each piece of text
    /// appended to it. A file that gets shorter is read again from its start.
    /// </summary>
    public class Tail : IDisposable
    {
        /// <summary>The poll interval in milliseconds.</summary>
        private const int PollTime = 500;

        /// <summary>The followed file.</summary>
        private readonly string path;

        /// <summary>Set to end the worker.</summary>
        private readonly ManualResetEvent stopEvent = new ManualResetEvent(false);

        /// <summary>The worker; null when not started.</summary>
        private Thread worker;

        /// <summary>The length of the file already reported.</summary>
        private long position;

        /// <summary>
        /// Initializes a new instance of the <see cref="Tail"/> class.
        /// </summary>
        /// <param name="path">The file to follow.</param>
        public Tail(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Raised on a worker thread with the text appended to the file.
        /// </summary>
        public event EventHandler<TailEventArgs> MoreData;

        /// <summary>
        /// Starts following the file; text already in it is not reported.
        /// </summary>
        public void Start()
        {
            if (this.worker != null)
            {
                return;
            }

            this.position = File.Exists(this.path) ? new FileInfo(this.path).Length : 0;
            this.stopEvent.Reset();
            this.worker = new Thread(this.Run) { IsBackground = true, Name = "Tail " + Path.GetFileName(this.path) };
            this.worker.Start();
        }

        /// <summary>
        /// Stops following the file.
        /// </summary>
        public void Stop()
        {
            Thread thread = this.worker;
            if (thread != null)
            {
                this.stopEvent.Set();
                if (thread != Thread.CurrentThread)
                {
                    thread.Join();
                }

                this.worker = null;
            }
        }

        /// <summary>
        /// Stops following the file and frees the resources.
        /// </summary>
        public void Dispose()
        {
            this.Stop();
            this.stopEvent.Close();
        }

        /// <summary>
        /// The worker: polls the file until stopped.
        /// </summary>
        private void Run()
        {
            while (!this.stopEvent.WaitOne(PollTime))
            {
                try
                {
                    string text = this.ReadAppended();
                    if (text.Length > 0)
                    {
                        this.MoreData?.Invoke(this, new TailEventArgs(text));
                    }
                }
                catch (IOException ex)
                {
                    Diag.Trace(Diag.TraceLevels.Debug, ex);
                }
                catch (UnauthorizedAccessException ex)
                {
                    Diag.Trace(Diag.TraceLevels.Debug, ex);
                }
            }
        }

        /// <summary>
        /// Reads what was appended since the last call.
        /// </summary>
        /// <returns>The text, "" when nothing was added.</returns>
        private string ReadAppended()
        {
            if (!File.Exists(this.path))
            {
                this.position = 0;
                return string.Empty;
            }

            using (FileStream stream = new FileStream(this.path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                if (stream.Length < this.position)
                {
                    this.position = 0;
                }

                if (stream.Length == this.position)
                {
                    return string.Empty;
                }

                stream.Seek(this.position, SeekOrigin.Begin);
                byte[] buffer = new byte[stream.Length - this.position];
                int read = 0;
                while (read < buffer.Length)
                {
                    int count = stream.Read(buffer, read, buffer.Length - read);
                    if (count == 0)
                    {
                        break;
                    }

                    read += count;
                }

                this.position += read;
                return Encoding.Default.GetString(buffer, 0, read);
            }
        }
    }
}
