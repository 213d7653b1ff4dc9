using System;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// Raised when a data file holds a line that cannot be read.
    /// </summary>
    [Serializable]
    public class DataFileException : Exception
    {
        /// <summary>
        /// Creates the exception.
        /// </summary>
        /// <param name="message">What is wrong</param>
        /// <param name="inputFile">Full path of the file</param>
        /// <param name="inputLine">The line that could not be read</param>
        public DataFileException(string message, string inputFile, string inputLine)
            : base(message)
        {
            InputFile = inputFile ?? string.Empty;
            InputLine = inputLine ?? string.Empty;
        }

        /// <summary>Full path of the file.</summary>
        public string InputFile { get; private set; }

        /// <summary>The line that could not be read.</summary>
        public string InputLine { get; private set; }
    }
}
