using System;
using System.Collections.Generic;
using System.Globalization;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// PBX (XDS) settings, section [XDS] of dapcfg.txt ("key=value" lines; the keys are listed
    /// at Keys). Lines of [XDS] that are neither XDS nor SIP data are kept in UnknownData and
    /// written back.
    /// </summary>
    public class XdsConfig : IComparable<XdsConfig>
    {
        /// <summary>Multi-line modes; the values are the combo box indexes.</summary>
        public enum MultiLineTypes
        {
            /// <summary>No multi-line support.</summary>
            None,
            /// <summary>Multi-line enabled, call pickup mode (e.g. for MRG).</summary>
            CallPickup,
            /// <summary>Multi-line with line pre-selection.</summary>
            multilineWithLinPreSelection,
            /// <summary>Multi-line with delayed set up and release for MRG.</summary>
            MultipleRingGroups,
            /// <summary>Multi-line with line pre-selection only.</summary>
            multilineWithLinePreSelectionOnly
        }

        /// <summary>[XDS] keys, in the order of Values().</summary>
        private static readonly string[] Keys =
        {
            "conf_id", "conf_ip", "hs_close_sign", "hs_sharing", "hs_prefix", "max_tone_duration", "multiline_mode",
            "mwi_mode", "no_cli", "not_reachable_action", "own_number", "reject_action", "ring_pattern", "softkeys",
            "swap_g711", "three_party_conf_digit"
        };

        /// <summary>Creates the default settings.</summary>
        public XdsConfig(Defaults defData)
        {
            Initialize(defData);
        }

        /// <summary>Conference id.</summary>
        public string ConferenceId { get; set; }
        /// <summary>Conference IP address.</summary>
        public string ConferenceIPAddress { get; set; }
        /// <summary>Handset sharing close sign ("0".."9", "*", "#").</summary>
        public string HandsetSharingCloseSign { get; set; }
        /// <summary>Handset sharing enabled.</summary>
        public bool HandsetSharingEnabled { get; set; }
        /// <summary>Handset sharing prefix.</summary>
        public string HandsetSharingPrefix { get; set; }
        /// <summary>Maximum tone duration, int.MinValue when off.</summary>
        public int MaxToneDuration { get; set; }
        /// <summary>Multi-line mode (MultiLineTypes).</summary>
        public int MultiLineMode { get; set; }
        /// <summary>MWI mode (combo index).</summary>
        public int MwiMode { get; set; }
        /// <summary>Text shown when there is no CLI.</summary>
        public string NoCli { get; set; }
        /// <summary>Not reachable action (combo index).</summary>
        public int NotReachableAction { get; set; }
        /// <summary>Show own number.</summary>
        public bool OwnNumber { get; set; }
        /// <summary>Reject action (combo index).</summary>
        public int RejectAction { get; set; }
        /// <summary>Ring pattern (combo index, -1 = none).</summary>
        public int RingPattern { get; set; }
        /// <summary>Softkeys "d-i,d-i".</summary>
        public string Softkeys { get; set; }
        /// <summary>Swap the G711 codecs.</summary>
        public bool SwapG711Codec { get; set; }
        /// <summary>Three-party conference digit.</summary>
        public string ThreePartyConferenceDigit { get; set; }
        /// <summary>Unrecognised [XDS] lines.</summary>
        public List<string> UnknownData { get; private set; }

        /// <summary>Resets to the defaults, without unknown data.</summary>
        public void Initialize(Defaults defData)
        {
            ConferenceId = string.Empty;
            ConferenceIPAddress = string.Empty;
            HandsetSharingCloseSign = defData == null ? string.Empty : defData.Xds.HandsetSharingCloseSign;
            HandsetSharingEnabled = false;
            HandsetSharingPrefix = string.Empty;
            MaxToneDuration = int.MinValue;
            MultiLineMode = 0;
            MwiMode = 0;
            NoCli = string.Empty;
            NotReachableAction = 0;
            OwnNumber = false;
            RejectAction = 0;
            RingPattern = 0;
            Softkeys = string.Empty;
            SwapG711Codec = false;
            ThreePartyConferenceDigit = defData == null ? string.Empty : defData.Xds.ThreePartyConferenceDigit;
            UnknownData = new List<string>();
        }

        /// <summary>Removes all unknown data.</summary>
        public void RemoveUnknownData()
        {
            UnknownData.Clear();
        }

        /// <summary>Removes one unknown line; false when it is not there.</summary>
        public bool RemoveUnknownData(string item)
        {
            return UnknownData.Remove(item);
        }

        /// <summary>0 when equal (unknown data included), otherwise 1.</summary>
        public int CompareTo(XdsConfig other)
        {
            if (other == null || other.UnknownData.Count != UnknownData.Count)
            {
                return 1;
            }

            string[] mine = Values(), theirs = other.Values();
            for (int i = 0; i < mine.Length; i++)
            {
                if (!string.Equals(mine[i], theirs[i], StringComparison.InvariantCulture))
                {
                    return 1;
                }
            }

            for (int i = 0; i < UnknownData.Count; i++)
            {
                if (!string.Equals(UnknownData[i], other.UnknownData[i], StringComparison.InvariantCulture))
                {
                    return 1;
                }
            }

            return 0;
        }

        internal XdsConfig Clone()
        {
            var copy = (XdsConfig)MemberwiseClone();
            copy.UnknownData = new List<string>(UnknownData);
            return copy;
        }

        /// <summary>Writes all XDS keys (max_tone_duration only when on), then the unknown lines.</summary>
        internal void WriteLines(List<string> lines)
        {
            string[] values = Values();
            for (int i = 0; i < Keys.Length; i++)
            {
                if (values[i] != null)
                {
                    lines.Add(Keys[i] + "=" + values[i]);
                }
            }

            lines.AddRange(UnknownData);
        }

        /// <summary>Takes one "key=value" line of [XDS]; false when the key is not an XDS key.</summary>
        internal bool ReadLine(string key, string value)
        {
            int index = Array.IndexOf(Keys, key.ToLowerInvariant());
            int number = 0;
            bool yes = value.Equals("yes", StringComparison.OrdinalIgnoreCase);
            bool isNumber = CdaConfig.TryInt(value, out number);
            switch (index)
            {
                case 0: ConferenceId = value; return true;
                case 1: ConferenceIPAddress = value; return true;
                case 2: HandsetSharingCloseSign = value; return true;
                case 3: HandsetSharingEnabled = yes; return true;
                case 4: HandsetSharingPrefix = value; return true;
                case 5: if (isNumber) MaxToneDuration = number; return isNumber;
                case 6: if (isNumber) MultiLineMode = number; return isNumber;
                case 7: if (isNumber) MwiMode = number; return isNumber;
                case 8: NoCli = value; return true;
                case 9: if (isNumber) NotReachableAction = number; return isNumber;
                case 10: OwnNumber = yes; return true;
                case 11: if (isNumber) RejectAction = number; return isNumber;
                case 12: if (isNumber) RingPattern = number; return isNumber;
                case 13: Softkeys = value; return true;
                case 14: SwapG711Codec = yes; return true;
                case 15: ThreePartyConferenceDigit = value; return true;
                default: return false;
            }
        }

        /// <summary>File values in the order of Keys; null for a value that is not written.</summary>
        private string[] Values()
        {
            return new[]
            {
                ConferenceId, ConferenceIPAddress, HandsetSharingCloseSign, YesNo(HandsetSharingEnabled), HandsetSharingPrefix,
                MaxToneDuration == int.MinValue ? null : Number(MaxToneDuration), Number(MultiLineMode), Number(MwiMode), NoCli,
                Number(NotReachableAction), YesNo(OwnNumber), Number(RejectAction), Number(RingPattern), Softkeys,
                YesNo(SwapG711Codec), ThreePartyConferenceDigit
            };
        }

        private static string YesNo(bool value)
        {
            return value ? "yes" : "no";
        }

        private static string Number(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
