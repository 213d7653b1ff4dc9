using System;
using System.Globalization;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// One DECT band setting: area, frequency table, carrier masks, power and, for some areas,
    /// the country. Its text form is "AA,FF,C1,C2,PP[,CC]" in hex.
    /// </summary>
    public class MultiBand : ICloneable
    {
        /// <summary>
        /// Parses "AA,FF,C1,C2,PP[,CC]" (hex); without the sixth field the country is Unknown.
        /// </summary>
        public MultiBand(string text)
        {
            string[] fields = (text ?? string.Empty).Split(',');
            if (fields.Length != 5 && fields.Length != 6)
            {
                throw new FormatException(General.Format("Invalid multiband setting '{0}'", text));
            }
            Area = (Dect.Areas)Hex(fields[0]);
            Frequency = (Dect.Frequencies)Hex(fields[1]);
            Carrier1 = Hex(fields[2]);
            Carrier2 = Hex(fields[3]);
            Power = Hex(fields[4]);
            Country = fields.Length == 6 ? (Dect.Countries)Hex(fields[5]) : Dect.Countries.Unknown;
        }

        /// <summary>DECT area.</summary>
        public Dect.Areas Area { get; set; }

        /// <summary>Frequency table.</summary>
        public Dect.Frequencies Frequency { get; set; }

        /// <summary>Carrier mask 1.</summary>
        public int Carrier1 { get; set; }

        /// <summary>Carrier mask 2.</summary>
        public int Carrier2 { get; set; }

        /// <summary>Transmit power.</summary>
        public int Power { get; set; }

        /// <summary>Country, Unknown when not given.</summary>
        public Dect.Countries Country { get; set; }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        private static int Hex(string field)
        {
            return int.Parse(field.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }
    }
}
