using System;
using System.Collections.Generic;
using System.Globalization;
using IPDect.EncryptionLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// SIP settings, the SIP part of section [XDS] of dapcfg.txt ("key=value" lines). The config
    /// items are the "name=value" settings of the SIP server; a line of [XDS] is taken as one when
    /// its name is the name of an item of the SIP defaults.
    /// </summary>
    public class SipConfig : IComparable<SipConfig>
    {
        /// <summary>
        /// SIP servers; the values are the server numbers of dc_config.ini ([SIP_SERVER_nn]).
        /// </summary>
        public enum SipServer
        {
            /// <summary>No SIP server.</summary>
            NoSipServer = 0,
            /// <summary>Generic SIP server.</summary>
            Generic = 1,
            /// <summary>OpenSER.</summary>
            OpenSER = 2,
            /// <summary>OCM generic proxy.</summary>
            OcmGenericProxy = 3,
            /// <summary>Class 4 server.</summary>
            Class4 = 4,
            /// <summary>Nortel MCS.</summary>
            NortelMcs = 5,
            /// <summary>OpenScape MCS.</summary>
            OpenScapeMcs = 6,
            /// <summary>Generic proxy and registrar.</summary>
            GenericProxyAndRegistrar = 7,
            /// <summary>OXO/OXE SIP (Elan).</summary>
            OxoOxeSipExElan = 8,
            /// <summary>Terminals only: the PC-less (DAP Lite) system.</summary>
            TerminalsOnly = 9,
            /// <summary>Central SIP proxy: the PC-less system, same server as TerminalsOnly.</summary>
            CentralSIPProxy = TerminalsOnly
        }

        /// <summary>Number of config item slots.</summary>
        private const int MaxConfigItems = 100;

        private readonly Defaults defData;
        private string[] configItems = new string[MaxConfigItems];

        /// <summary>Creates empty SIP settings.</summary>
        /// <param name="defData">Defaults; their SIP items name the config items</param>
        public SipConfig(Defaults defData)
        {
            this.defData = defData;
            InitializeConfigItems();
        }

        /// <summary>SIP domain.</summary>
        public string Domain { get; set; } = string.Empty;
        /// <summary>Local time zone "hh:mm".</summary>
        public string LocalTimeZone { get; set; } = string.Empty;
        /// <summary>Realm 1.</summary>
        public string Realm1 { get; set; } = string.Empty;
        /// <summary>Realm 2.</summary>
        public string Realm2 { get; set; } = string.Empty;
        /// <summary>Realm 3.</summary>
        public string Realm3 { get; set; } = string.Empty;
        /// <summary>Realm 4.</summary>
        public string Realm4 { get; set; } = string.Empty;
        /// <summary>Realm 5.</summary>
        public string Realm5 { get; set; } = string.Empty;
        /// <summary>User 1.</summary>
        public string User1 { get; set; } = string.Empty;
        /// <summary>User 2.</summary>
        public string User2 { get; set; } = string.Empty;
        /// <summary>User 3.</summary>
        public string User3 { get; set; } = string.Empty;
        /// <summary>User 4.</summary>
        public string User4 { get; set; } = string.Empty;
        /// <summary>User 5.</summary>
        public string User5 { get; set; } = string.Empty;
        /// <summary>Password 1: plain, or encrypted with the PARI ("~..."), as stored in the file.</summary>
        public string Password1 { get; set; } = string.Empty;
        /// <summary>Password 2 (see Password1).</summary>
        public string Password2 { get; set; } = string.Empty;
        /// <summary>Password 3 (see Password1).</summary>
        public string Password3 { get; set; } = string.Empty;
        /// <summary>Password 4 (see Password1).</summary>
        public string Password4 { get; set; } = string.Empty;
        /// <summary>Password 5 (see Password1).</summary>
        public string Password5 { get; set; } = string.Empty;
        /// <summary>Proxy IP address.</summary>
        public string ProxyIPAddress { get; set; } = string.Empty;
        /// <summary>Proxy port.</summary>
        public int ProxyPort { get; set; }
        /// <summary>Registrar IP address, "" when the proxy is the registrar.</summary>
        public string RegistrarIPAddress { get; set; } = string.Empty;
        /// <summary>Registrar port.</summary>
        public int RegistrarPort { get; set; }
        /// <summary>True when the config items are used (and written).</summary>
        public bool ConfigItemsPresent { get; set; }

        /// <summary>Config item "name=value" of a slot, "" when empty.</summary>
        public string GetConfigItem(int index)
        {
            return configItems[index];
        }

        /// <summary>The config item named name, "" when there is none.</summary>
        public string GetConfigItem(string name)
        {
            foreach (string item in configItems)
            {
                if (item.Length > 0 && ItemName(item).Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return item;
                }
            }

            return string.Empty;
        }

        /// <summary>Sets the config item of a slot.</summary>
        public void SetConfigItem(int index, string item)
        {
            configItems[index] = item ?? string.Empty;
        }

        /// <summary>Empties all config item slots.</summary>
        public void InitializeConfigItems()
        {
            for (int i = 0; i < MaxConfigItems; i++)
            {
                configItems[i] = string.Empty;
            }
        }

        /// <summary>0 when equal, otherwise 1.</summary>
        public int CompareTo(SipConfig other)
        {
            if (other == null || other.ConfigItemsPresent != ConfigItemsPresent || other.ProxyPort != ProxyPort || other.RegistrarPort != RegistrarPort)
            {
                return 1;
            }

            string[] mine = Texts(), theirs = other.Texts();
            for (int i = 0; i < mine.Length; i++)
            {
                if (!string.Equals(mine[i], theirs[i], StringComparison.InvariantCulture))
                {
                    return 1;
                }
            }

            for (int i = 0; i < MaxConfigItems; i++)
            {
                if (!CdaConfig.Same(configItems[i], other.configItems[i]))
                {
                    return 1;
                }
            }

            return 0;
        }

        internal SipConfig Clone()
        {
            var copy = (SipConfig)MemberwiseClone();
            copy.configItems = (string[])configItems.Clone();
            return copy;
        }

        /// <summary>
        /// Writes the SIP lines of [XDS]: the fields that are not empty, then the config items.
        /// Passwords not yet encrypted are encrypted with the PARI.
        /// </summary>
        internal void WriteLines(List<string> lines, string pari)
        {
            int key;
            bool encrypt = int.TryParse(pari ?? string.Empty, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out key);
            string[] texts = Texts();
            for (int i = 0; i < Keys.Length; i++)
            {
                string value = texts[i];
                if (value.Length > 0 && encrypt && Keys[i].StartsWith("pwd", StringComparison.Ordinal) && !value.StartsWith("~", StringComparison.Ordinal))
                {
                    value = EncryptionHandler.EncryptPassword(key, value);
                }

                if (value.Length > 0)
                {
                    lines.Add(Keys[i] + "=" + value);
                }
            }

            if (ProxyPort != 0)
            {
                lines.Add("sip_proxy_port=" + ProxyPort.ToString(CultureInfo.InvariantCulture));
            }

            if (RegistrarPort != 0)
            {
                lines.Add("sip_registrar_port=" + RegistrarPort.ToString(CultureInfo.InvariantCulture));
            }

            if (ConfigItemsPresent)
            {
                foreach (string item in configItems)
                {
                    if (item.Length > 0)
                    {
                        lines.Add(item);
                    }
                }
            }
        }

        /// <summary>Takes one "key=value" line of [XDS]; false when it is not SIP data.</summary>
        internal bool ReadLine(string key, string value, string line)
        {
            int index = Array.IndexOf(Keys, key.ToLowerInvariant());
            int number;
            if (index >= 0)
            {
                SetText(index, value);
                return true;
            }

            switch (key.ToLowerInvariant())
            {
                case "sip_proxy_port":
                    if (!CdaConfig.TryInt(value, out number)) return false;
                    ProxyPort = number;
                    return true;
                case "sip_registrar_port":
                    if (!CdaConfig.TryInt(value, out number)) return false;
                    RegistrarPort = number;
                    return true;
            }

            if (!IsItemName(key))
            {
                return false;
            }

            int slot = Array.IndexOf(configItems, string.Empty);
            if (slot < 0)
            {
                return false;
            }

            configItems[slot] = line;
            ConfigItemsPresent = true;
            return true;
        }

        /// <summary>[XDS] keys of the text fields, in the order of Texts().</summary>
        private static readonly string[] Keys =
        {
            "sip_domain", "sip_local_tz", "sip_proxy_ip", "sip_registrar_ip",
            "realm1", "realm2", "realm3", "realm4", "realm5",
            "user1", "user2", "user3", "user4", "user5",
            "pwd1", "pwd2", "pwd3", "pwd4", "pwd5"
        };

        private string[] Texts()
        {
            return new[]
            {
                Domain, LocalTimeZone, ProxyIPAddress, RegistrarIPAddress,
                Realm1, Realm2, Realm3, Realm4, Realm5,
                User1, User2, User3, User4, User5,
                Password1, Password2, Password3, Password4, Password5
            };
        }

        private void SetText(int index, string value)
        {
            switch (index)
            {
                case 0: Domain = value; break;
                case 1: LocalTimeZone = value; break;
                case 2: ProxyIPAddress = value; break;
                case 3: RegistrarIPAddress = value; break;
                case 4: Realm1 = value; break;
                case 5: Realm2 = value; break;
                case 6: Realm3 = value; break;
                case 7: Realm4 = value; break;
                case 8: Realm5 = value; break;
                case 9: User1 = value; break;
                case 10: User2 = value; break;
                case 11: User3 = value; break;
                case 12: User4 = value; break;
                case 13: User5 = value; break;
                case 14: Password1 = value; break;
                case 15: Password2 = value; break;
                case 16: Password3 = value; break;
                case 17: Password4 = value; break;
                default: Password5 = value; break;
            }
        }

        private bool IsItemName(string name)
        {
            if (defData == null)
            {
                return false;
            }

            for (int i = 0; i < defData.Sip.ItemCount; i++)
            {
                string[] fields = defData.Sip.GetItem(i).Split(',');
                if (fields.Length > 3 && fields[3].Trim().Equals(name, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        private static string ItemName(string item)
        {
            int pos = item.IndexOf('=');
            return pos < 0 ? item : item.Substring(0, pos);
        }
    }
}
