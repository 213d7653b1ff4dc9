using System.Resources;

namespace DapConfigurator.Properties
{
    /// <summary>The program's string table (Resources/Strings.resx, embedded as DapConfigurator.Resources.Strings).</summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        /// <summary>Gets the resource manager of the string table.</summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("DapConfigurator.Resources.Strings", typeof(Resources).Assembly);
                }

                return resourceManager;
            }
        }
    }
}
