using System;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// Files chosen for import, copied into the data folder when the system is saved.
    /// </summary>
    public class Import : ICloneable
    {
        /// <summary>Creates an empty list.</summary>
        public Import()
        {
            Initialize();
        }

        /// <summary>cdsdata.xml or a *.backup file.</summary>
        public string CdsDataFullPath { get; set; }
        /// <summary>DAP firmware package (*.dwl).</summary>
        public string DapFirmwareFullPath { get; set; }
        /// <summary>rpnadm.txt.</summary>
        public string RpnAdmFullPath { get; set; }
        /// <summary>sm.xml.</summary>
        public string SMFullPath { get; set; }

        /// <summary>Clears all paths.</summary>
        public void Initialize()
        {
            CdsDataFullPath = DapFirmwareFullPath = RpnAdmFullPath = SMFullPath = string.Empty;
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>Returns 0 when equal.</summary>
        public int CompareTo(Import other)
        {
            bool same = other != null &&
                        string.Equals(CdsDataFullPath, other.CdsDataFullPath, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(DapFirmwareFullPath, other.DapFirmwareFullPath, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(RpnAdmFullPath, other.RpnAdmFullPath, StringComparison.OrdinalIgnoreCase) &&
                        string.Equals(SMFullPath, other.SMFullPath, StringComparison.OrdinalIgnoreCase);
            return same ? 0 : 1;
        }
    }
}
