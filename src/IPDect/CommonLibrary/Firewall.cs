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

namespace IPDect.CommonLibrary.Firewall
{
    /// <summary>
    /// The Windows firewall exceptions of the DAP controller's programs, set through the firewall
    /// tool netsh. Errors are traced and swallowed: a firewall that cannot be reached must not
    /// stop a save.
    /// </summary>
    public static class WindowsFirewall
    {
        /// <summary>
        /// Opens (adds an inbound allow rule for) or closes (deletes the rule of) one program.
        /// </summary>
        /// <param name="action">open or close</param>
        /// <param name="ruleName">name of the rule, e.g. the service name</param>
        /// <param name="program">full path of the program's exe</param>
        /// <returns>true when the firewall tool succeeded</returns>
        public static bool Configure(Action action, string ruleName, string program)
        {
            string arguments = (action == Action.Open)
                ? General.Format("advfirewall firewall add rule name=\"{0}\" dir=in action=allow program=\"{1}\" enable=yes", ruleName, program)
                : General.Format("advfirewall firewall delete rule name=\"{0}\" program=\"{1}\"", ruleName, program);
            string output;
            return Network.RunNetsh(arguments, out output);
        }
    }
}
