namespace IPDect.CommonLibrary
{
    /// <summary>
    /// Names of PBX type numbers (the numbers of dc_config.ini's PBX_TYPES and of the DS SYSTEMINFO
    /// entry, less 128). The SIP types 0x06, 0x08 and 0x09 are not named here (General.IsSipPbx).
    /// </summary>
    public static class Welcome
    {
        /// <summary>PBX types whose defaults differ (boot options, gatekeeper port, multiline mode).</summary>
        public enum PbxTypes
        {
            Enhanced = 0x02,
            EnhancedPlus = 0x03,
            CND = 0x05,
            IGW = 0x0A,
            DCPlus = 0x0B,
            ISGW = 0x0C,
            IPBS = 0x0D
        }
    }

    /// <summary>
    /// PBX types of the demonstration systems whose DECT settings are restricted.
    /// </summary>
    public static class DemoData
    {
        /// <summary>PBX type numbers.</summary>
        public enum Pbxs
        {
            SdsDccu = 0x01,
            Mitel5000 = 0x04,
            DirectSip = 0x06
        }
    }
}
