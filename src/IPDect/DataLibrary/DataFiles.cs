using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The data library as a whole.
    /// </summary>
    public static class DataFiles
    {
        /// <summary>
        /// Starts the data library: records its name and version in the trace.
        /// </summary>
        public static void Initialize()
        {
            Diag.Trace(Diag.TraceLevels.Trace, General.Format("Data library {0}", typeof(DataFiles).Assembly.GetName()));
        }
    }
}
