namespace Caltetix.IPDect.DapController.SystemLibrary.Dect
{
  /// <summary>
  /// DECT values that the dapcfg.txt stores as numbers.
  /// </summary>
  public class Dect
  {
    /// <summary>
    /// The DECT country, named by its two-letter code as DapConf.xml gives it. The number is
    /// written to the [PARAM DEV LIST] section.
    /// </summary>
    public enum DectCountry
    {
      AT, BE, CH, CZ, DE, DK, ES, FI, FR, GB, GR, IE, IT, LU, NL, NO, PL, PT, SE
    }

    /// <summary>
    /// The G.729 codec mode; Default is used while the file holds none.
    /// </summary>
    public enum G729Mode
    {
      Default
    }
  }
}
