using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

using General = IPDect.CommonLibrary.General;
using Caltetix.IPDect.DapController.DapConfigurator.Code;
using IPDect.EncryptionLibrary;
using Caltetix.IPDect.DapController.SystemLibrary.Dect;
using Caltetix.IPDect.DapController.SystemLibrary.Dect.File;

namespace Caltetix.IPDect.DapController.DapConfiguratorOxo.Code
{
  /// <summary>
  /// Object reference of the dapcfg.txt. It contains all the settings that are
  /// used in this file. Furthermore it contains the functionality to load and
  /// save settings from/to a dapcfg.txt file.
  /// </summary>
  internal class Dapcfg_txt : BaseFile
  {
    #region Constants - Private

    /// <summary>
    /// PabxTypeSipValue constant
    /// </summary>
    private const int PabxTypeSipValue = 134;

    /// <summary>
    /// OemCodeSipValue constant
    /// </summary>
    private const int OemCodeSipValue = 5;

    /// <summary>
    /// SystemType3SipValue constant
    /// </summary>
    private const int SystemType3SipValue = 10;

    /// <summary>
    /// SystemType4SipValue constant
    /// </summary>
    private const int SystemType4SipValue = 16;

    /// <summary>
    ///  Reserved79SipValue constant
    /// </summary>
    private const int Reserved79SipValue = 1;

    #endregion

    #region Constants - Public

    /// <summary>
    /// Section name for the dap image file section
    /// </summary>
    public const string DapImageSectionString = "[DAP-IMAGEFILE]";

    /// <summary>
    /// Section name for the ds section
    /// </summary>
    private const string DsSectionString = "[DS]";

    /// <summary>
    /// Section name for the dap section
    /// </summary>
    private const string DapSectionString = "[DAP]";

    /// <summary>
    /// Section name for the gk section
    /// </summary>
    private const string GkSectionString = "[GK]";

    /// <summary>
    /// Section name for the cda section
    /// </summary>
    private const string CdaSectionString = "[CDA]";

    /// <summary>
    /// Section name for the xds section
    /// </summary>
    private const string XdsSectionString = "[XDS]";

    /// <summary>
    /// Section name for the config section
    /// </summary>
    private const string ConfigSectionString = "[CONFIG]";

    /// <summary>
    /// Section name for the rpnadm section
    /// </summary>
    private const string RpnAdmSectionString = "[RPNADM]";

    /// <summary>
    /// Section name for the pari section
    /// </summary>
    private const string PariSectionString = "[PARI]";

    /// <summary>
    /// Section name for the parameter section
    /// </summary>
    private const string ParameterSectionString = "[PARAM DEV LIST]";

    /// <summary>
    /// Section name for the QoS global section
    /// </summary>
    private const string QosGlobalSectionString = "[QOSGLOBAL]";

    /// <summary>
    /// Section name for the DECT 8252 section
    /// </summary>
    private const string Dect8252SectionString = "[8252DECT]";

    #endregion

    #region Variables - Construction properties

    /// <summary>
    /// A list of sip parameters, int key with value
    /// </summary>
    private SortedDictionary<int, int> sipParameters;

    /// <summary>
    /// A list sip settings. Name with string format value.
    /// </summary>
    public List<SipSetting> SipSettings;

    /// <summary>
    /// A list sip advanced settings. Name with string format value.
    /// </summary>
    public List<SipSetting> AdvancedSipSettings;

    #endregion

    #region Properties - Public

    /// <summary>
    /// Gets or sets the split rpn number
    /// </summary>
    public string SplitRpn
    {
      get
      {
        // The value is stored under the high attribute only. The getter reads that alone and
        // ignores the low attribute.
        if (sipParameters.ContainsKey((int)SipAttributes.UsprSplitHigh))
        {
          // Uppercase hex with no padding, so 26 reads back as "1A".
          return sipParameters[(int)SipAttributes.UsprSplitHigh].ToString("X");
        }

        return string.Empty;
      }

      set
      {
        // An empty string removes both attributes, so neither is written to the parameter section.
        if (value != string.Empty)
        {
          // Throws on text that is not hex; "1A" gives 26.
          int intValue = int.Parse(value, NumberStyles.HexNumber);
          // The low half is always reset to 0 whenever a split value is set.
          sipParameters[(int)SipAttributes.UsprSplitLow] = 0;
          sipParameters[(int)SipAttributes.UsprSplitHigh] = intValue;
        }
        else
        {
          sipParameters.Remove((int)SipAttributes.UsprSplitLow);
          sipParameters.Remove((int)SipAttributes.UsprSplitHigh);
        }
      }
    }

    /// <summary>
    /// Gets or sets the system name
    /// </summary>
    public string SystemName { get; set; }

    /// <summary>
    /// Gets or sets the packages that need to be send to the DAP's
    /// </summary>
    public string[] Packages { get; set; }

    /// <summary>
    /// Gets or sets the rpn and pari codes setting
    /// </summary>
    public Dictionary<string, string> RpnAdm { get; private set; }

    /// <summary>
    /// Gets or sets the DS IP address
    /// </summary>
    public string DsIpAddress { get; set; }

    /// <summary>
    /// Gets or sets the DS first port setting
    /// </summary>
    public string DsFirstPort { get; set; }

    /// <summary>
    /// Gets or sets the DS last port setting
    /// </summary>
    public string DsLastPort { get; set; }

    /// <summary>
    /// Gets or sets the DAP multicast IP address
    /// </summary>
    public string DapMulticastAddress { get; set; }

    /// <summary>
    /// Gets or sets the DAP first port setting
    /// </summary>
    public string DapFirstPort { get; set; }

    /// <summary>
    /// Gets or sets the DAP last port setting
    /// </summary>
    public string DapLastPort { get; set; }

    /// <summary>
    /// Gets or sets the dap Ttl setting
    /// </summary>
    public string DapTtl { get; set; }

    /// <summary>
    /// Gets or sets the gk IP address
    /// </summary>
    public string GkIpAddress { get; private set; }

    /// <summary>
    /// Gets or sets the gk port number
    /// </summary>
    public string GkPortNumber { get; private set; }

    /// <summary>
    /// Gets or sets the cda IP address
    /// </summary>
    public string CdaIpAddress { get; set; }

    /// <summary>
    /// Gets or sets the cda port number
    /// </summary>
    public string CdaPortNumber { get; set; }

    /// <summary>
    /// Gets or sets the subscriber pari
    /// </summary>
    public string Pari { get; set; }

    /// <summary>
    /// Gets or sets the SIP domain for the DAP
    /// </summary>
    public string SipDomain { get; private set; }

    /// <summary>
    /// Gets or sets the SIP realm for the DAP
    /// </summary>
    public string SipRealm { get; set; }

    /// <summary>
    /// Gets or sets the SIP username for the DAP
    /// </summary>
    public string SipUsername { get; set; }

    /// <summary>
    /// Gets or sets the SIP password for the DAP
    /// </summary>
    public string SipPassword { get; set; }

    /// <summary>
    /// Gets or sets the Web Username for the DAP
    /// </summary>
    public string WebUsername { get; set; }

    /// <summary>
    /// Gets or sets the Web Password for the DAP
    /// </summary>
    public string WebPassword { get; set; }

    /// <summary>
    /// Gets or sets the Country code
    /// </summary>
    public string CountryCode
    {
      get
      {
        // The country is stored as the numeric value of the DectCountry enum and shown by its
        // name.
        int sipAttribute = (int)SipAttributes.LocationAreaCountry;
        if (sipParameters.ContainsKey(sipAttribute))
        {
          return ((Dect.DectCountry)sipParameters[sipAttribute]).ToString();
        }

        return string.Empty;
      }

      set
      {
        int key = (int)SipAttributes.LocationAreaCountry;
        // Enum.Parse is case-sensitive here and throws on a name the enum does not define.
        int num = (int)Enum.Parse(typeof(Dect.DectCountry), value);
        sipParameters[key] = num;

        // Set the Oxo Country code
        key = (int)SipAttributes.Oxoh323Region;
        sipParameters[key] = num;
      }
    }

    /// <summary>
    /// Gets or sets the G729 setting.
    /// </summary>
    public Dect.G729Mode G72Mode
    {
      get
      {
        int idSipAttribute = (int)SipAttributes.ActivatedG729;
        if (sipParameters.ContainsKey(idSipAttribute))
        {
          return (Dect.G729Mode)sipParameters[idSipAttribute];
        }

        // An absent attribute reads as Default but is not added to the parameters until the setter
        // runs.
        return Dect.G729Mode.Default;
      }

      set
      {
        int idSipAttribute = (int)SipAttributes.ActivatedG729;
        int sipAttributeValue = (int)value;
        sipParameters[idSipAttribute] = sipAttributeValue;
      }
    }

    #endregion

    #region Variables - Private

    /// <summary>
    /// Holds the all the lines in the dapcfg.txt file and is the main
    /// container while parsing and writing the dapcfg.txt file.
    /// </summary>
    private List<string> sections = new List<string>();

    #endregion

    #region Construction

    /// <summary>
    /// Initializes a new instance of the <see cref="Dapcfg_txt"/> class.
    /// </summary>
    public Dapcfg_txt()
    {
      // These defaults go in before any file is read. ParseParameterSection overwrites any of them
      // the file also lists.
      sipParameters = new SortedDictionary<int, int>();
      sipParameters.Add((int)SipAttributes.PabxType, PabxTypeSipValue);
      sipParameters.Add((int)SipAttributes.OemCode, OemCodeSipValue);
      sipParameters.Add((int)SipAttributes.SystemType3, SystemType3SipValue);
      sipParameters.Add((int)SipAttributes.ShelfMax5CommFromPanelcfg, SystemType4SipValue);
      sipParameters.Add((int)SipAttributes.Reserved79, Reserved79SipValue);

      RpnAdm = new Dictionary<string, string>();
      // This fills sixteen slots keyed "0F" down to "00" in two-digit hex, all empty. Empty slots
      // are skipped when writing.
      for (int i = 0; i < SystemType4SipValue; i++)
      {
        string rpnString = General.Format("{0:X2}", SystemType4SipValue - i - 1);
        RpnAdm.Add(rpnString, string.Empty);
      }

      // Initialize the encryption algorithm
      EncryptionHandler.Initialize(false);
    }

    #endregion

    #region Handling

    /// <summary>
    /// Sip domain string.
    /// </summary>
    private const string SipDomainString = "sip_domain";

    /// <summary>
    /// Sip realm string.
    /// </summary>
    private const string SipRealmString = "realm1";

    /// <summary>
    /// Sip username string.
    /// </summary>
    private const string SipUsernameString = "user1";

    /// <summary>
    /// Sip password string.
    /// </summary>
    private const string SipPasswordString = "pwd1";

    /// <summary>
    /// Web username string.
    /// </summary>
    private const string WeUsernameString = "web_usr";

    /// <summary>
    /// Web password string.
    /// </summary>
    private const string WebPasswordString = "web_pwd";

    /// <summary>
    /// Checks the PARI code in the dapcfg.txt file. This function
    /// should be run before calling the InitializeBaseSettings function.
    /// </summary>
    /// <param name="path">
    /// File path
    /// </param>
    /// <param name="found">
    /// Information found
    /// </param>
    /// <param name="noGui">
    /// When set to <c>true</c> [no gui].
    /// </param>
    /// <returns>
    /// Status
    /// </returns>
    internal string CheckFileForPari(string path, out bool found, bool noGui)
    {
      // Only the PARI section is parsed here. The lines come from a separate array, not the shared
      // sections list.
      found = false;
      string result = string.Empty;

      try
      {
        // Read all the file lines and give it back to the caller
        string[] lines = File.ReadAllLines(path);

        // Parse the pari section
        ParsePariSection(GetSectionAsList(PariSectionString, lines), noGui);

        // Inform the caller information has been found
        found = !string.IsNullOrEmpty(Pari);
      }
      catch (Exception e)
      {
        // Errors are returned as text rather than thrown; an empty result means the read
        // succeeded.
        result = General.Format("The application could not read: \"{0}\"\n\n{1}", path, e.ToString());
      }

      return result;
    }

    /// <summary>
    /// Read the file
    /// </summary>
    /// <param name="path">
    /// File path
    /// </param>
    /// <returns>
    /// Status
    /// </returns>
    public string ReadFile(string path)
    {
      string result = string.Empty;

      try
      {
        // Read all the file lines and give it back to the caller
        sections.AddRange(File.ReadAllLines(path));

        // The header must go before parsing, so the written header is not duplicated when the file
        // is saved again.
        RemoveHeader();

        // Parse the dapcfg.txt file
        ParseDapImageFileSection(GetSectionAsList(DapImageSectionString, sections));
        ParseDsSection(GetSectionAsList(DsSectionString, sections));
        ParseDapSection(GetSectionAsList(DapSectionString, sections));
        ParseGkSection(GetSectionAsList(GkSectionString, sections));
        ParseCdaSection(GetSectionAsList(CdaSectionString, sections));
        ParseRpnAdmSection(GetSectionAsList(RpnAdmSectionString, sections));
        ParsePariSection(GetSectionAsList(PariSectionString, sections));
        ParseParameterSection(GetSectionAsList(ParameterSectionString, sections));
        // SipSettings must already be assigned before ReadFile runs; ParseXdsSection walks and
        // adds to it.
        ParseXdsSection(GetSectionAsList(XdsSectionString, sections));
      }
      catch (Exception e)
      {
        // A malformed line (for example a missing port range) ends the parse at that section. The
        // sections already parsed keep their values.
        result = General.Format("The application could not read: \"{0}\"\n\n{1}", path, e.ToString());
      }

      return result;
    }

    /// <summary>
    /// Removes the file header, used mainly in Operation mode.
    /// </summary>
    private void RemoveHeader()
    {
      int index = 0;
      foreach (string line in sections)
      {
        // Drops every line above the first one with '['. With no '[' at all the index stays 0 and
        // nothing is removed.
        if (line.IndexOf('[') > -1)
        {
          index = sections.IndexOf(line);
          break;
        }
      }

      // Everything above the first section header is removed here, including the comment lines
      // written by WriteHeaderSection.
      sections.RemoveRange(0, index);
    }

    /// <summary>
    /// Saves the file.
    /// </summary>
    /// <param name="fullPath">
    /// The full path.
    /// </param>
    /// <returns>
    /// Indicator of success
    /// </returns>
    public bool SaveFile(string fullPath)
    {
      bool result = true;

      try
      {
        // Write the dapcfg.txt file header
        WriteHeaderSection();

        // Write the dapcfg.txt file sections
        WriteDapImageSection();
        WriteDsSection();
        WriteDapSection();
        WriteGkSection();
        WriteCdaSection();
        WriteRpnAdmSection();
        WritePariSection();
        WriteParameterSection();
        WriteXdsSection();
        WriteConfigSection();

        // Write the lines to the file
        File.WriteAllLines(fullPath, sections.ToArray());
      }
      catch
      {
        // Any failure, including an empty Pari in WriteXdsSection, is reported only as false.
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Parses the DAP image file section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseDapImageFileSection(List<string> section)
    {
      // Every Parse method ends like this: it drops the section's body lines from just below the
      // header line and keeps the header. The matching Write method can then insert fresh lines at
      // the same spot.
      sections.RemoveRange(GetSectionIndex(DapImageSectionString), section.Count);
    }

    /// <summary>
    /// Parses the DS section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseDsSection(List<string> section)
    {
      string[] values;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          values = line.Split(' ');
          // Expects "address first-last"; if several non-empty lines exist, the last one wins.
          DsIpAddress = values[0];
          DsFirstPort = values[1].Split('-')[0];
          DsLastPort = values[1].Split('-')[1];
        }
      }

      sections.RemoveRange(GetSectionIndex(DsSectionString), section.Count);
    }

    /// <summary>
    /// Parses the DAP section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseDapSection(List<string> section)
    {
      string[] values;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          values = line.Split(' ');
          DapMulticastAddress = values[0];
          DapFirstPort = values[1].Split('-')[0];
          DapLastPort = values[1].Split('-')[1];
          // The third field is the TTL. The trailing ";" that WriteDapSection adds lands in a
          // fourth field and is ignored.
          DapTtl = values[2];
        }
      }

      sections.RemoveRange(GetSectionIndex(DapSectionString), section.Count);
    }

    /// <summary>
    /// Parses the Gk section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseGkSection(List<string> section)
    {
      string[] values;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          values = line.Split(' ');
          GkIpAddress = values[0];
          GkPortNumber = values[1];
        }
      }

      sections.RemoveRange(GetSectionIndex(GkSectionString), section.Count);
    }

    /// <summary>
    /// Parses the Cda section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseCdaSection(List<string> section)
    {
      string[] values;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          values = line.Split(' ');
          CdaIpAddress = values[0];
          CdaPortNumber = values[1];
        }
      }

      sections.RemoveRange(GetSectionIndex(CdaSectionString), section.Count);
    }

    /// <summary>
    /// Parses the rpnadm section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseRpnAdmSection(List<string> section)
    {
      string[] values;
      string key, value;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          values = line.Split(' ');
          // The first character is stripped because WriteRpnAdmSection adds a leading "0": "00F"
          // on disk becomes key "0F".
          key = values[0].Remove(0, 1);
          // Dashes and dots become colons, so "12-34.56" is stored as "12:34:56".
          value = Regex.Replace(values[1], "[-.]", ":");
          RpnAdm[key] = value;
        }
      }

      sections.RemoveRange(GetSectionIndex(RpnAdmSectionString), section.Count);
    }

    /// <summary>
    /// Parses the pari section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    /// <param name="noGui">When set to <c>true</c> [no gui].</param>
    private void ParsePariSection(List<string> section, bool noGui = false)
    {
      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          // Only the first non-empty line is taken as the PARI.
          Pari = line;
          break;
        }
      }

      // Check if the GUI is used
      if (!noGui)
      {
        // With noGui the section was read from a separate array, so nothing is removed from the
        // shared list.
        sections.RemoveRange(GetSectionIndex(PariSectionString), section.Count);
      }
    }

    /// <summary>
    /// Parses the parameter section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseParameterSection(List<string> section)
    {
      string[] values;
      int key, value;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          values = line.Split(' ');
          // Both fields are decimal integers. A non-numeric field throws and ends the whole read.
          key = int.Parse(values[0]);
          value = int.Parse(values[1]);

          // A key the file repeats, or one with a constructor default, takes the last value read.
          if (sipParameters.ContainsKey(key))
          {
            sipParameters[key] = value;
          }
          else
          {
            sipParameters.Add(key, value);
          }
        }
      }

      sections.RemoveRange(GetSectionIndex(ParameterSectionString), section.Count);
    }

    /// <summary>
    /// Parses the xds section.
    /// </summary>
    /// <param name="section">A list with section data.</param>
    private void ParseXdsSection(List<string> section)
    {
      string[] values;
      string key, value;
      bool found;
      long pari, encryptionCode;

      foreach (string line in section)
      {
        if (!string.IsNullOrEmpty(line))
        {
          // The line is split on the first '=' only, so values may contain '='. A line with no '='
          // throws.
          values = line.Split(new char[1] { '=' }, 2);
          key = values[0];
          value = values[1];
          found = false;

          switch (key)
          {
            case SipDomainString:
              SipDomain = value;
              // "continue" skips the generic SIP-setting handling below for the known keys.
              continue;
            case SipRealmString:
              SipRealm = value;
              continue;
            case SipUsernameString:
              SipUsername = value;
              continue;
            case SipPasswordString:
              // A password is decrypted only when a PARI is known. Otherwise the property keeps
              // its earlier value.
              if (value != string.Empty && !string.IsNullOrEmpty(Pari))
              {
                // The PARI is hex text; its numeric value is the decryption key.
                pari = long.Parse(Pari, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                SipPassword = EncryptionHandler.DecryptPassword(pari, value);
              }

              continue;
            case WeUsernameString:
              WebUsername = value;
              continue;
            case WebPasswordString:
              if (value != string.Empty && !string.IsNullOrEmpty(Pari))
              {
                encryptionCode = long.Parse(Pari, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
                WebPassword = EncryptionHandler.DecryptPassword(encryptionCode, value);
              }

              continue;
          }

          // Check in the SIP parameters
          foreach (SipSetting setting in SipSettings)
          {
            // This matches when the setting name starts with the key, so the first setting whose
            // name has this prefix takes the value.
            if (setting.Name.IndexOf(key) == 0)
            {
              setting.Value = value;
              setting.Enabled = true;
              found = true;
              break;
            }
          }

          // Unknown keys are kept as new enabled settings, so they are written back on save.
          if (!found)
          {
            SipSetting sip = new SipSetting();
            sip.Name = key;
            sip.Value = value;
            sip.Enabled = true;

            SipSettings.Add(sip);
          }
        }
      }

      sections.RemoveRange(GetSectionIndex(XdsSectionString), section.Count);
    }

    /// <summary>
    /// Writes the header section.
    /// </summary>
    private void WriteHeaderSection()
    {
      // Insert the main header
      sections.InsertRange(0, new List<string> { ";", General.Format("; {0} for system {1}", "dapcfg.txt", SystemName), General.Format("; Created by DapConf.exe on {0}", DateTime.Now), ";", "; Please do not modify this file!!", ";", string.Empty });
    }

    /// <summary>
    /// Writes the dap image section.
    /// </summary>
    private void WriteDapImageSection()
    {
      List<string> newSection = new List<string>();

      // The header line is added only when the section is absent. Otherwise the lines go right
      // below the existing header.
      if (!SectionExists(DapImageSectionString, sections))
      {
        newSection.Add(DapImageSectionString);
      }

      // Packages must be set; each entry becomes one line of the section.
      newSection.AddRange(Packages);
      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(DapImageSectionString), newSection);
    }

    /// <summary>
    /// Writes the DS section.
    /// </summary>
    private void WriteDsSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(DsSectionString, sections))
      {
        newSection.Add(DsSectionString);
      }

      newSection.Add(General.Format("{0} {1}-{2}", DsIpAddress, DsFirstPort, DsLastPort));
      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(DsSectionString), newSection);
    }

    /// <summary>
    /// Writes the DAP section.
    /// </summary>
    private void WriteDapSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(DapSectionString, sections))
      {
        newSection.Add(DapSectionString);
      }

      // The trailing ";" is part of the line format that ParseDapSection reads back.
      newSection.Add(General.Format("{0} {1}-{2} {3} ;", DapMulticastAddress, DapFirstPort, DapLastPort, DapTtl));
      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(DapSectionString), newSection);
    }

    /// <summary>
    /// Writes the Gk section.
    /// </summary>
    private void WriteGkSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(GkSectionString, sections))
      {
        newSection.Add(GkSectionString);
      }

      newSection.Add(General.Format("{0} {1}", GkIpAddress, GkPortNumber));
      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(GkSectionString), newSection);
    }

    /// <summary>
    /// Writes the Cda section.
    /// </summary>
    private void WriteCdaSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(CdaSectionString, sections))
      {
        newSection.Add(CdaSectionString);
      }

      newSection.Add(General.Format("{0} {1}", CdaIpAddress, CdaPortNumber));
      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(CdaSectionString), newSection);
    }

    /// <summary>
    /// Writes the RPNAdm section.
    /// </summary>
    private void WriteRpnAdmSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(RpnAdmSectionString, sections))
      {
        newSection.Add(RpnAdmSectionString);
      }

      foreach (KeyValuePair<string, string> rpnAdm in RpnAdm)
      {
        // Slots still empty from the constructor are left out of the file.
        if (rpnAdm.Value != string.Empty)
        {
          // The extra "0" makes key "0F" appear as "00F"; ParseRpnAdmSection removes it on
          // reading.
          newSection.Add(General.Format("0{0} {1}", rpnAdm.Key, rpnAdm.Value));
        }
      }

      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(RpnAdmSectionString), newSection);
    }

    /// <summary>
    /// Writes the pari section.
    /// </summary>
    private void WritePariSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(PariSectionString, sections))
      {
        newSection.Add(PariSectionString);
      }

      newSection.Add(Pari);
      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(PariSectionString), newSection);
    }

    /// <summary>
    /// Writes the parameter section.
    /// </summary>
    private void WriteParameterSection()
    {
      List<string> newSection = new List<string>();

      if (!SectionExists(ParameterSectionString, sections))
      {
        newSection.Add(ParameterSectionString);
      }

      // If we do not yet have a Dect 8252 attribute but do have a dect 8252 section, i.e. we
      // have loaded a file that was created before we had the Dect 8252 attribute, add the Dect
      // 8252 attribute.
      if (!sipParameters.ContainsKey((int)SipAttributes.UsprAttributes) && SectionExists(Dect8252SectionString, sections))
      {
        sipParameters.Add((int)SipAttributes.UsprAttributes, (int)SipAttributeBits.Dect8252);
      }

      int value;

      // SortedDictionary writes the parameters in ascending key order.
      foreach (KeyValuePair<int, int> sipParameter in sipParameters)
      {
        value = sipParameter.Value;

        if (sipParameter.Key == (int)SipAttributes.UsprAttributes)
        {
          // The bit always follows the presence of the [8252DECT] section, whatever value was
          // loaded.
          if (SectionExists(Dect8252SectionString, sections))
          {
            // If we are using a DECT 8252 file, make sure the Dect 8252
            // bit in the usp.attributes attribute is set.
            value = value | (int)SipAttributeBits.Dect8252;
          }
          else
          {
            // Not using a DECT 8252 file, make sure the Dect 8252 bit in the 
            // usp.attributes attribute is clear
            value = value & (0xFF & ~(int)SipAttributeBits.Dect8252);
          }
        }

        newSection.Add(General.Format("{0} {1}", sipParameter.Key, value));
      }

      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(ParameterSectionString), newSection);
    }

    /// <summary>
    /// Writes the xds section.
    /// </summary>
    private void WriteXdsSection()
    {
      List<string> newSection = new List<string>();
      // Pari must hold valid hex here; an empty or null Pari throws and SaveFile returns false.
      long encryptionKeyValue = long.Parse(Pari, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
      string password = string.Empty;

      if (!SectionExists(XdsSectionString, sections))
      {
        newSection.Add(XdsSectionString);
      }

      // Empty fields are left out entirely rather than written as "key=".
      if (!string.IsNullOrEmpty(SipDomain))
      {
        newSection.Add(General.Format("{0}={1}", SipDomainString, SipDomain));
      }

      if (!string.IsNullOrEmpty(SipRealm))
      {
        newSection.Add(General.Format("{0}={1}", SipRealmString, SipRealm));
      }

      if (!string.IsNullOrEmpty(SipUsername))
      {
        newSection.Add(General.Format("{0}={1}", SipUsernameString, SipUsername));
      }

      if (!string.IsNullOrEmpty(SipPassword))
      {
        // The same PARI-derived key is used for both passwords, matching the decryption in
        // ParseXdsSection.
        password = EncryptionHandler.EncryptPassword(encryptionKeyValue, SipPassword);
        newSection.Add(General.Format("{0}={1}", SipPasswordString, password));
      }

      if (!string.IsNullOrEmpty(WebUsername))
      {
        newSection.Add(General.Format("{0}={1}", WeUsernameString, WebUsername));
      }

      if (!string.IsNullOrEmpty(WebPassword))
      {
        password = EncryptionHandler.EncryptPassword(encryptionKeyValue, WebPassword);
        newSection.Add(General.Format("{0}={1}", WebPasswordString, password));
      }

      foreach (SipSetting sip in SipSettings)
      {
        // Disabled settings are dropped from the file.
        if (sip.Enabled)
        {
          newSection.Add(sip.FileSettingString);
        }
      }

      newSection.Add(string.Empty);
      sections.InsertRange(GetSectionIndex(XdsSectionString), newSection);
    }

    /// <summary>
    /// Writes the config section.
    /// </summary>
    private void WriteConfigSection()
    {
      List<string> newSection = new List<string>();

      // An existing CONFIG section is never rewritten. Its lines stay in the list untouched,
      // because ReadFile does not parse or remove it.
      if (!SectionExists(ConfigSectionString, sections))
      {
        newSection.Add(ConfigSectionString);
        newSection.Add("CONFIGFILE=erase");
        newSection.Add("IPCONFIG=erase");
        newSection.Add(string.Empty);
        sections.InsertRange(GetSectionIndex(ConfigSectionString), newSection);
      }
    }

    /// <summary>
    /// Gets the index of the section.
    /// </summary>
    /// <param name="section">Section name to search for</param>
    /// <returns>Index of the section found</returns>
    private int GetSectionIndex(string section)
    {
      int sectionIndex;
      foreach (string sectionName in sections)
      {
        // Blank lines and lines shorter than the name cannot hold the header and are skipped.
        if (string.IsNullOrEmpty(sectionName) || sectionName.Length < section.Length)
        {
          continue;
        }

        // The name must sit at the start of the line, so a header followed by a trailing comment
        // still matches.
        if (sectionName.Substring(0, section.Length).IndexOf(section) > -1)
        {
          // This returns the position just below the header, which is where sections are inserted
          // and removed.
          sectionIndex = sections.IndexOf(sectionName) + 1;
          return sectionIndex;
        }
      }

      // If the section is absent, this returns the list end, so new sections are appended.
      return sections.Count;
    }

    #endregion
  }
}
