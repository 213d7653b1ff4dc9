/*
 * Holds six customer text fields in one array, indexed by position in Names, and each property
 * reads or writes one slot with null stored as "". ReadFile picks the format by file extension. An
 * ".ini" file is read from the [CUSTOMER] section through IniText, and any other file as XML
 * through SystemSettings. SaveFile always writes XML, with a SystemName element followed by the
 * six fields. Only I/O, XML and access exceptions are caught and turned into false; other
 * exceptions reach the caller.
 */
using System;
using System.IO;
using System.Xml;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The customer of a system (customer.xml; older systems keep it in the [CUSTOMER] section of
    /// system.ini).
    /// </summary>
    public class Customer : ICloneable
    {
        private const string Root = "Customer";
        private const string IniSection = "CUSTOMER";
        /// <summary>
        /// The order here must match the property indices 0 to 5, because values[i] is read and
        /// written under Names[i].
        /// </summary>
        private static readonly string[] Names = { "CustomerName", "Address", "ContactPerson", "PhoneNumber", "EmailAddress", "Comments" };

        private string[] values = new string[Names.Length];

        /// <summary>Creates an empty customer.</summary>
        public Customer()
        {
            Initialize();
        }

        /// <summary>Customer name.</summary>
        public string CustomerName { get { return values[0]; } set { values[0] = value ?? string.Empty; } }
        /// <summary>Address.</summary>
        public string Address { get { return values[1]; } set { values[1] = value ?? string.Empty; } }
        /// <summary>Contact person.</summary>
        public string ContactPerson { get { return values[2]; } set { values[2] = value ?? string.Empty; } }
        /// <summary>Phone number.</summary>
        public string PhoneNumber { get { return values[3]; } set { values[3] = value ?? string.Empty; } }
        /// <summary>E-mail address.</summary>
        public string EmailAddress { get { return values[4]; } set { values[4] = value ?? string.Empty; } }
        /// <summary>Comments.</summary>
        public string Comments { get { return values[5]; } set { values[5] = value ?? string.Empty; } }

        /// <summary>Clears all values.</summary>
        public void Initialize()
        {
            for (int i = 0; i < values.Length; i++) values[i] = string.Empty;
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            // MemberwiseClone alone would leave both objects sharing one array, so the array is
            // copied as well.
            var copy = (Customer)MemberwiseClone();
            copy.values = (string[])values.Clone();
            return copy;
        }

        /// <summary>Returns 0 when equal.</summary>
        public int CompareTo(Customer other)
        {
            if (other == null) return 1;
            for (int i = 0; i < values.Length; i++)
            {
                // The != operator compares the strings ordinally and case-sensitively.
                if (values[i] != other.values[i]) return 1;
            }
            return 0;
        }

        /// <summary>
        /// Reads customer.xml, or the [CUSTOMER] section of a legacy system.ini.
        /// </summary>
        /// <returns>False when the file is missing or unreadable.</returns>
        public bool ReadFile(string path)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }
                // The values are cleared only after the file is known to exist. A missing file
                // leaves the data untouched, but a failure after this point leaves all fields
                // empty.
                Initialize();
                // The extension check ignores case, so "SYSTEM.INI" is also read as INI.
                if (Path.GetExtension(path).Equals(".ini", StringComparison.OrdinalIgnoreCase))
                {
                    IniText ini = IniText.Read(path);
                    // A legacy file without the section returns false with the fields already
                    // cleared.
                    if (!ini.Has(IniSection)) return false;
                    for (int i = 0; i < Names.Length; i++) values[i] = ini.Get(IniSection, Names[i]);
                }
                else
                {
                    XmlElement root = SystemSettings.Load(path);
                    for (int i = 0; i < Names.Length; i++) values[i] = SystemSettings.Child(root, Names[i]);
                }
                return true;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>
        /// Writes customer.xml.
        /// </summary>
        public bool SaveFile(string path, string systemName)
        {
            try
            {
                var doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
                XmlElement root = doc.CreateElement(Root);
                doc.AppendChild(root);
                // SystemName is written for the file's benefit only; ReadFile reads just the six
                // Names fields and skips it.
                SystemSettings.Add(root, "SystemName", systemName);
                for (int i = 0; i < Names.Length; i++) SystemSettings.Add(root, Names[i], values[i]);
                // The current file goes to FileHandler.RenameCurrentFileToOld before the new
                // document is saved to the same path.
                FileHandler.RenameCurrentFileToOld(path);
                doc.Save(path);
                return true;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                Diag.Except(e);
                return false;
            }
        }
    }
}
