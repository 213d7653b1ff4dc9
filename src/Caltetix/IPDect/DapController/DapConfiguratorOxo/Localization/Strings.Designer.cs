using System.Resources;

namespace Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization
{
  /// <summary>
  /// Accessor for the strings in Strings.resx.
  /// </summary>
  internal static class Strings
  {
    private static ResourceManager resourceMan;

    /// <summary>
    /// Gets the resource manager of this class.
    /// </summary>
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (resourceMan == null)
        {
          resourceMan = new ResourceManager("Caltetix.IPDect.DapController.DapConfiguratorOxo.Localization.Strings", typeof(Strings).Assembly);
        }
        return resourceMan;
      }
    }

    /// <summary>
    /// Looks up a localized string similar to Invalid characters in password.
    /// </summary>
    internal static string InvalidCharactersInPassword
    {
      get { return ResourceManager.GetString("InvalidCharactersInPassword"); }
    }

    /// <summary>
    /// Looks up a localized string similar to XML section.
    /// </summary>
    internal static string XmlSection
    {
      get { return ResourceManager.GetString("XmlSection"); }
    }

    /// <summary>
    /// Looks up a localized string similar to Character.
    /// </summary>
    internal static string Character
    {
      get { return ResourceManager.GetString("Character"); }
    }

    /// <summary>
    /// Looks up a localized string similar to This program will terminate..
    /// </summary>
    internal static string ThisProgramWillTerminate
    {
      get { return ResourceManager.GetString("ThisProgramWillTerminate"); }
    }

    /// <summary>
    /// Looks up a localized string similar to Error.
    /// </summary>
    internal static string Error
    {
      get { return ResourceManager.GetString("Error"); }
    }

    /// <summary>
    /// Looks up a localized string similar to RPN.
    /// </summary>
    internal static string Rpn
    {
      get { return ResourceManager.GetString("Rpn"); }
    }

    /// <summary>
    /// Looks up a localized string similar to MAC address.
    /// </summary>
    internal static string MacAddress
    {
      get { return ResourceManager.GetString("MacAddress"); }
    }

    /// <summary>
    /// Looks up a localized string similar to Clear entry.
    /// </summary>
    internal static string ClearEntry
    {
      get { return ResourceManager.GetString("ClearEntry"); }
    }

    /// <summary>
    /// Looks up a localized string similar to Paste.
    /// </summary>
    internal static string Paste
    {
      get { return ResourceManager.GetString("Paste"); }
    }

    /// <summary>
    /// Looks up a localized string similar to Invalid MAC address.
    /// </summary>
    internal static string InvalidMacAddress
    {
      get { return ResourceManager.GetString("InvalidMacAddress"); }
    }
  }
}
