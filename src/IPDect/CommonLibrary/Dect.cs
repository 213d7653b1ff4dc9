using System;
using System.Globalization;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// DECT system definitions: the ds.txt parameter list, the multiband areas, frequencies and
    /// countries, the bit numbers inside parameter entries, and the factory defaults.
    /// </summary>
    /// <remarks>
    /// File-format values, chosen here because the code does not hold them: a ParamList value is
    /// the entry's index in the ds.txt parameter list. The DECT settings page edits and compares
    /// entries 17..70, so every entry it edits lies there; the system entries that ProjectData and
    /// FrmGeneral set lie below 17. Names that the code sets under one name and reads under another
    /// share one index: PbxType = SYSTEMINFO (both hold the PBX type + 0x80), OemCode = COUNTRYCODE
    /// (both hold the OEM code) and ExtendedFeatures = FUNCTINFO1 (both decide the DAP port range
    /// through bit 5). Areas, Frequencies and Countries are the numbers written as hex into the
    /// Multiband registry string "AA,FF,C1,C2,PP[,CC]". SystemMode, SystemMode2, TestModeWords and
    /// ExtendedFeatures are bit numbers inside their entries. A DICF message is the ASCII bytes
    /// "DICF" followed by one byte holding the message type (3 = reboot).
    /// </remarks>
    public static class Dect
    {
        /// <summary>Indexes of the ds.txt parameter list.</summary>
        public enum ParamList
        {
            SYSTEMINFO = 1,
            PbxType = SYSTEMINFO,
            COUNTRYCODE = 2,
            OemCode = COUNTRYCODE,
            ENCQUALITY = 3,
            OTAPMASTER = 4,
            FUNCTINFO1 = 5,
            ExtendedFeatures = FUNCTINFO1,
            FUNCTINFO4 = 8,
            FUNCTINFO5 = 9,
            Centralized = 10,
            Frequencies = 11,
            CountryGroup = 17,
            SecMod = 18,
            AbsenceThreshold = 19,
            PageTimeout = 20,
            PollTime = 21,
            CarriersOnRadio0_1 = 22,
            CarriersRadio2_9 = 23,
            FrequencyTable = 24,
            TxPower = 25,
            FirstNonSyncingRadio = 26,
            MaximumGuardCritcalRSSI = 27,
            RtpStatisticsInterval = 28,
            PacketSize = 29,
            SystemMode = 30,
            SystemMode2 = 31,
            TestModeSelect = 32,
            G729Mode = 33,
            SipG729aPriority = 34,
            SipG729abPriority = 35,
            SplitRadioLoRpn = 36,
            SplitRadioHiRpn = 37,
            UtfEnabled = 38
        }

        /// <summary>Licensed DECT areas (dc_config.ini and the Multiband registry string).</summary>
        public enum Areas
        {
            Europe = 0,
            Us = 1,
            LatinAmerica = 2,
            Asia = 3,
            Israel = 4,
            Multiband = 5
        }

        /// <summary>Countries of a multiband entry; Unknown when the entry names none.</summary>
        public enum Countries
        {
            Unknown = -1,
            Europe = 0,
            Us = 1,
            LatinAmerica = 2,
            Japan = 4,
            Israel = 5
        }

        /// <summary>DECT frequency tables.</summary>
        public enum Frequencies
        {
            Europe = 0,
            Us = 1,
            LatinAmerica = 2,
            Advanced = 3,
            Japan = 4
        }

        /// <summary>G729 modes; the values are the G729 combo box indexes (255 = unset).</summary>
        public enum G729Modes
        {
            NotAvailable = 0,
            Optional = 1,
            Preferred = 2,
            Mandatory = 3
        }

        /// <summary>Bit numbers in ParamList.SystemMode.</summary>
        public enum SystemMode
        {
            BroadcastMessaging = 0,
            DateAndTimeUpdateDisabled = 1,
            LocalMessageRelayOverride = 2
        }

        /// <summary>Bit numbers in ParamList.SystemMode2 (bit 0 is SMS presence).</summary>
        public enum SystemMode2
        {
            DisableHandsetName = 1
        }

        /// <summary>Bit numbers in ParamList.TestModeSelect.</summary>
        public enum TestModeWords
        {
            PicoCell = 0,
            SiteSurvey = 1
        }

        /// <summary>UTF-8 modes; the index is stored in ParamList.UtfEnabled.</summary>
        public enum Utf8Modes
        {
            Disabled = 0,
            Enabled = 1
        }

        /// <summary>
        /// Factory default of a parameter entry, or int.MinValue (unset) for an entry without one.
        /// </summary>
        public static int GetDefaultValue(ParamList param)
        {
            switch (param)
            {
                case ParamList.AbsenceThreshold: return 12;          // 1 hour
                case ParamList.CarriersOnRadio0_1: return 0x03;      // carriers 0 and 1
                case ParamList.CarriersRadio2_9: return 0xFF;        // carriers 2..9
                case ParamList.PageTimeout: return 0x35;             // page 3, retry 5
                case ParamList.PollTime: return 4;
                case ParamList.FUNCTINFO1:
                case ParamList.FUNCTINFO5:
                case ParamList.FirstNonSyncingRadio:
                case ParamList.MaximumGuardCritcalRSSI:
                case ParamList.OTAPMASTER:
                case ParamList.PacketSize:
                case ParamList.RtpStatisticsInterval:
                case ParamList.SecMod:                               // cipher on, authentication on
                case ParamList.SystemMode:
                case ParamList.SystemMode2:
                case ParamList.TestModeSelect:
                    return 0;
                default:
                    return int.MinValue;
            }
        }

        /// <summary>
        /// English name of a two-letter country code, or the code itself when it is not known.
        /// </summary>
        public static string CountryName(string code)
        {
            try
            {
                return new RegionInfo(code.Trim()).EnglishName;
            }
            catch (ArgumentException)
            {
                return code;
            }
        }

        /// <summary>Builds a DICF message of the given type (3 = reboot) for a DAP.</summary>
        public static byte[] CreateDicfMessage(int type)
        {
            return new byte[] { (byte)'D', (byte)'I', (byte)'C', (byte)'F', (byte)type };
        }
    }

    /// <summary>
    /// Bit numbers in Dect.ParamList.ExtendedFeatures. ExpandedPPSConfiguration widens the DAP
    /// port range (the same bit 5 that ProjectData tests in FUNCTINFO1).
    /// </summary>
    public static class ExtendedFeatures
    {
        public const int ExpandedPPSConfiguration = 5;
    }
}
