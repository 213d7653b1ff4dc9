using System;
using System.IO;
using System.Xml;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// The subscription data file sm.xml. Only its PARI is used: the first element or attribute
    /// named "PARI" (any case).
    /// </summary>
    public class SM
    {
        /// <summary>PARI of the subscriptions, "" when unknown.</summary>
        public string Pari { get; private set; } = string.Empty;

        /// <summary>
        /// Reads sm.xml.
        /// </summary>
        /// <returns>False when the file is missing, unreadable or has no PARI.</returns>
        public bool ReadFile(string path)
        {
            Pari = string.Empty;
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }
                var doc = new XmlDocument { XmlResolver = null };
                doc.Load(path);
                XmlNode node = doc.SelectSingleNode("//*[translate(local-name(),'pari','PARI')='PARI'] | //@*[translate(local-name(),'pari','PARI')='PARI']");
                Pari = node != null ? (node.InnerText ?? string.Empty).Trim() : string.Empty;
                return Pari.Length > 0;
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                Diag.Except(e);
                return false;
            }
        }
    }
}
