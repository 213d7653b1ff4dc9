namespace Caltetix.IPDect.DapController.SystemLibrary.Dect.File
{
  /// <summary>
  /// Ids of the attributes in the [PARAM DEV LIST] section of the dapcfg.txt.
  /// </summary>
  public enum SipAttributes
  {
    PabxType = 1,
    OemCode = 2,
    SystemType3 = 3,
    ShelfMax5CommFromPanelcfg = 5,
    LocationAreaCountry = 10,
    Oxoh323Region = 11,
    ActivatedG729 = 20,
    UsprSplitHigh = 30,
    UsprSplitLow = 31,
    UsprAttributes = 32,
    Reserved79 = 79
  }

  /// <summary>
  /// Bits of the UsprAttributes attribute.
  /// </summary>
  public enum SipAttributeBits
  {
    Dect8252 = 0x01
  }
}
