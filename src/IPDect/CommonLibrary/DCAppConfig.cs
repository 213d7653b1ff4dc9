using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// The product settings of this installation, read from dc_config.ini in the program's
    /// folder: [GENERAL] keys, [PBX_NAMES] and [FREQUENCIES]. Password and RunningInLabMode hold
    /// encrypted text as stored.
    /// </summary>
    public class DCAppConfig
    {
        /// <summary>OEM codes; the value is written to the DS OEM entry.</summary>
        public enum OemCodes
        {
            None = 0,
            DAPSIPDB = 1,
            DAPRSats = 2,
            hicom = 3,
            ACCESS = 4,
            SOLVILOR = 5,
            TALRIDOR = 6,
            Ascom = 7,
            ExpectaTbc = 8,
            HicomInternational = 9,
            MarconiEricsson = 10,
            Siemens = 11,
        }

        private const string FileName = "dc_config.ini";
        private const string General_ = "[GENERAL]";
        private const string PbxNamesSection = "[PBX_NAMES]";
        private const string FrequenciesSection = "[FREQUENCIES]";

        private readonly InputFile ini = new InputFile();

        /// <summary>Product name.</summary>
        public string ProductName { get; private set; } = string.Empty;
        /// <summary>Beta name, "" for a release.</summary>
        public string BetaName { get; private set; } = string.Empty;
        /// <summary>OEM name shown in messages.</summary>
        public string OemCodeName { get; private set; } = string.Empty;
        /// <summary>OEM name of the DAPs.</summary>
        public string OemDapName { get; private set; } = string.Empty;
        /// <summary>PBX types of this product, decimal, joined by ','.</summary>
        public string PbxTypes { get; private set; } = string.Empty;
        /// <summary>Two-letter country code.</summary>
        public string CountryCode { get; private set; } = string.Empty;
        /// <summary>PARI offered to new systems, "" for none.</summary>
        public string DemoPari { get; private set; } = string.Empty;
        /// <summary>Encrypted lab mode word, "" for none.</summary>
        public string RunningInLabMode { get; private set; } = string.Empty;
        /// <summary>Encrypted password.</summary>
        public string Password { get; set; } = string.Empty;
        /// <summary>The user must log in at start (key USER_MUST_LOGIN, on unless 0).</summary>
        public bool UserMustLogin { get; private set; } = true;
        /// <summary>The "More" button is shown.</summary>
        public bool ShowButtonMore { get; set; }
        /// <summary>PC-less mode is offered.</summary>
        public bool PCLessMode { get; private set; }
        /// <summary>Only PC-less systems are made.</summary>
        public bool PCLessOnlyMode { get; private set; }
        /// <summary>CDA settings are enabled.</summary>
        public bool EnableCda { get; private set; }
        /// <summary>Broadcast messaging is enabled.</summary>
        public bool EnableBroadcastMessaging { get; private set; }
        /// <summary>Handset name display is enabled.</summary>
        public bool EnableDisplayHandsetName { get; private set; }
        /// <summary>Local message relay override is enabled.</summary>
        public bool EnableLocalMessageRelayOverride { get; private set; }
        /// <summary>SMS presence is enabled.</summary>
        public bool EnableSmsPresence { get; private set; }
        /// <summary>Ring patterns are enabled.</summary>
        public bool EnableRingPattern { get; private set; }
        /// <summary>SIP authentication is enabled.</summary>
        public bool EnableSipAuthentication { get; private set; }
        /// <summary>Licensed DECT area.</summary>
        public Dect.Areas Area { get; private set; }
        /// <summary>Band settings on offer.</summary>
        public List<MultiBand> Frequencies { get; } = new List<MultiBand>();
        /// <summary>Band setting in use.</summary>
        public MultiBand MultiBand { get; set; }
        /// <summary>OEM code.</summary>
        public OemCodes OemCode { get; private set; }

        /// <summary>
        /// Returns the name of a PBX type (key NAME_xx in [PBX_NAMES], xx the type in two hex
        /// digits), or the type number when none is given.
        /// </summary>
        public string PbxNames(int pbx)
        {
            string name = ini.ReadIniSettings(PbxNamesSection, string.Format(CultureInfo.InvariantCulture, "NAME_{0:X2}", pbx));
            return name.Length > 0 ? name : string.Format(CultureInfo.InvariantCulture, "PBX type 0x{0:X2}", pbx);
        }

        /// <summary>
        /// Reads dc_config.ini from the program's folder.
        /// </summary>
        /// <param name="version">the file version this program needs ([GENERAL] VERSION)</param>
        /// <returns>False when the file is missing, of another version or invalid.</returns>
        public bool ReadFile(int version)
        {
            ini.FullPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName);
            if (!ini.FileExists)
            {
                Diag.Except(General.Format("File {0} is missing!", ini.FullPath));
                return false;
            }
            int fileVersion = InputFile.ToInt(Get("VERSION"), int.MinValue);
            if (fileVersion != version)
            {
                Diag.Except(General.Format("{0} has version {1}, version {2} is required", ini.FullPath, Get("VERSION"), version));
                return false;
            }
            try
            {
                ProductName = Get("PRODUCT_NAME");
                BetaName = Get("BETA_NAME");
                OemCode = (OemCodes)Enum.Parse(typeof(OemCodes), Get("OEM_CODE").Length > 0 ? Get("OEM_CODE") : "None", true);
                OemCodeName = Get("OEM_CODE_NAME");
                OemDapName = Get("OEM_DAP_NAME");
                PbxTypes = Get("PBX_TYPES");
                CountryCode = Get("COUNTRY_CODE");
                DemoPari = Get("DEMO_PARI");
                RunningInLabMode = Get("LAB_MODE");
                Password = Get("PASSWORD");
                UserMustLogin = InputFile.ToInt(Get("USER_MUST_LOGIN"), 1) != 0;
                ShowButtonMore = Flag("SHOW_BUTTON_MORE");
                PCLessMode = Flag("PCLESS_MODE");
                PCLessOnlyMode = Flag("PCLESS_ONLY_MODE");
                EnableCda = Flag("ENABLE_CDA");
                EnableBroadcastMessaging = Flag("ENABLE_BROADCAST_MESSAGING");
                EnableDisplayHandsetName = Flag("ENABLE_DISPLAY_HANDSET_NAME");
                EnableLocalMessageRelayOverride = Flag("ENABLE_LOCAL_MESSAGE_RELAY_OVERRIDE");
                EnableSmsPresence = Flag("ENABLE_SMS_PRESENCE");
                EnableRingPattern = Flag("ENABLE_RING_PATTERN");
                EnableSipAuthentication = Flag("ENABLE_SIP_AUTHENTICATION");
                Area = (Dect.Areas)InputFile.ToInt(Get("AREA"), int.MinValue);
                if (!Enum.IsDefined(typeof(Dect.Areas), Area))
                {
                    Diag.Except(General.Format("Invalid AREA in {0}", ini.FullPath));
                    return false;
                }

                Frequencies.Clear();
                int count = InputFile.ToInt(ini.ReadIniSettings(FrequenciesSection, "COUNT"));
                for (int i = 1; i <= count; i++)
                {
                    Frequencies.Add(new MultiBand(ini.ReadIniSettings(FrequenciesSection, General.Format("FREQUENCY_{0:00}", i))));
                }
                MultiBand = Frequencies.Count > 0 ? (MultiBand)Frequencies[0].Clone() : null;
                return true;
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is OverflowException)
            {
                Diag.Except(e);
                return false;
            }
        }

        private string Get(string key)
        {
            return ini.ReadIniSettings(General_, key);
        }

        private bool Flag(string key)
        {
            return InputFile.ToInt(Get(key)) != 0;
        }
    }
}
