namespace IPDect.CommonLibrary.Firewall
{
    /// <summary>
    /// What to do with the firewall exceptions of the DAP controller's programs.
    /// </summary>
    public enum Action
    {
        /// <summary>Let the programs through.</summary>
        Open,

        /// <summary>Remove the exceptions.</summary>
        Close,
    }
}
