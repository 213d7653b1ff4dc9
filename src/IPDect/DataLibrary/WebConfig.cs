using System;
using System.Globalization;
using System.IO;
using System.Xml;
using IPDect.CommonLibrary;

namespace IPDect.DataLibrary
{
    /// <summary>
    /// Settings of the DC web (performance and alarm) application, kept as appSettings in its
    /// web.config. The data folder holds a copy of the installed web.config with this system's
    /// values, the data folder and the file names filled in.
    /// </summary>
    public class WebConfig : ICloneable
    {
        /// <summary>Alarm notification, in the order of the form's combo box.</summary>
        public enum AlarmAction
        {
            /// <summary>No notifications.</summary>
            None,
            /// <summary>Send email.</summary>
            Email,
            /// <summary>Write to event log.</summary>
            EventLog,
            /// <summary>Send email and write to event log.</summary>
            EmailAndEventLog,
        }

        /// <summary>What saving must do about the installed and the data folder's web.config.</summary>
        public enum WebCfgAction
        {
            /// <summary>Nothing to do.</summary>
            NoAction,
            /// <summary>The installed file has another version: rewrite the copy from it.</summary>
            CopyAndWrite,
            /// <summary>The data folder in the file is not the system's folder.</summary>
            UpdateDataDir,
            /// <summary>The file names in the file are not the system's files.</summary>
            UpdateFileNames,
            /// <summary>The installed web.config is missing.</summary>
            FileNotFound,
        }

        private const string FileName = "web.config";
        private const string DataDirKey = "DataDir";
        private const string RpnAdmFileKey = "RpnAdmFile";
        private const string DsFileKey = "DsFile";
        private const string DateFormat = "yyyy-MM-dd HH:mm";

        private bool[] archiveDays = new bool[7];
        private bool[] pcrDays = new bool[7];
        private string dataDir = string.Empty;
        private string rpnAdmFile = string.Empty;
        private string dsFile = string.Empty;

        /// <summary>Channel occupation alarm threshold (%).</summary>
        public int AlarmChannelOcc { get; set; }
        /// <summary>Channel occupation alarm time (s).</summary>
        public int AlarmChannelOccTime { get; set; }
        /// <summary>Alarm reaction time (h).</summary>
        public int AlarmReactionTime { get; set; }
        /// <summary>Largest archive (MB).</summary>
        public int ArchiveMaxSize { get; set; }
        /// <summary>HTTP execution time-out (s).</summary>
        public int ExecutionTimeOut { get; set; }
        /// <summary>Days to keep performance data.</summary>
        public int PcrDaysToKeep { get; set; }
        /// <summary>EPM interval (min).</summary>
        public int PcrEpmInterval { get; set; }
        /// <summary>UPM interval (min).</summary>
        public int PcrUpmInterval { get; set; }
        /// <summary>Sender of alarm mails.</summary>
        public string AlarmEmailFrom { get; set; } = string.Empty;
        /// <summary>SMTP server of alarm mails.</summary>
        public string AlarmEmailSmtp { get; set; } = string.Empty;
        /// <summary>Event log name of alarms.</summary>
        public string AlarmEventLogName { get; set; } = string.Empty;
        /// <summary>Receivers of alarm mails.</summary>
        public string AlarmSendTo { get; set; } = string.Empty;
        /// <summary>Receivers of archive mails.</summary>
        public string ArchiveSendTo { get; set; } = string.Empty;
        /// <summary>Version of the web.config the values were read from.</summary>
        public string VersionId { get; set; } = string.Empty;
        /// <summary>Mail the archive.</summary>
        public bool ArchiveEmail { get; set; }
        /// <summary>Use the client's screen resolution.</summary>
        public bool UseClientResolution { get; set; }
        /// <summary>Last archive day.</summary>
        public DateTime ArchiveEndDate { get; set; }
        /// <summary>Daily start of performance recording.</summary>
        public DateTime PcrStartDate { get; set; }
        /// <summary>Daily stop of performance recording.</summary>
        public DateTime PcrStopDate { get; set; }
        /// <summary>Alarm notification.</summary>
        public AlarmAction AlarmNotification { get; set; }
        /// <summary>Address of the FWU service (the DC address).</summary>
        public string FwuIPAddress { private get; set; } = string.Empty;
        /// <summary>Port of the FWU service.</summary>
        public int FwuPort { private get; set; }
        /// <summary>TFTP folder.</summary>
        public string TftpFolder { private get; set; } = string.Empty;

        /// <summary>Archive on day 0 (Sunday) .. 6.</summary>
        public bool GetArchiveDay(int day) { return archiveDays[day]; }
        /// <summary>Sets archiving on a day.</summary>
        public void SetArchiveDay(int day, bool on) { archiveDays[day] = on; }
        /// <summary>Record performance on day 0 (Sunday) .. 6.</summary>
        public bool GetPcrDay(int day) { return pcrDays[day]; }
        /// <summary>Sets performance recording on a day.</summary>
        public void SetPcrDay(int day, bool on) { pcrDays[day] = on; }

        /// <summary>
        /// Takes the default values.
        /// </summary>
        public void Initialize(Defaults defData)
        {
            WebConfig def = defData.Web;
            AlarmChannelOcc = def.AlarmChannelOcc;
            AlarmChannelOccTime = def.AlarmChannelOccTime;
            AlarmReactionTime = def.AlarmReactionTime;
            ArchiveMaxSize = def.ArchiveMaxSize;
            ExecutionTimeOut = def.ExecutionTimeOut;
            PcrDaysToKeep = def.PcrDaysToKeep;
            PcrEpmInterval = def.PcrEpmInterval;
            PcrUpmInterval = def.PcrUpmInterval;
            AlarmEmailFrom = def.AlarmEmailFrom;
            AlarmEmailSmtp = def.AlarmEmailSmtp;
            AlarmEventLogName = string.Empty;
            AlarmSendTo = string.Empty;
            ArchiveSendTo = string.Empty;
            VersionId = string.Empty;
            ArchiveEmail = false;
            UseClientResolution = false;
            ArchiveEndDate = DateTime.Today;
            PcrStartDate = def.PcrStartDate;
            PcrStopDate = def.PcrStopDate;
            AlarmNotification = AlarmAction.None;
            archiveDays = (bool[])def.archiveDays.Clone();
            pcrDays = (bool[])def.pcrDays.Clone();
            dataDir = rpnAdmFile = dsFile = string.Empty;
        }

        /// <summary>Returns a copy.</summary>
        public object Clone()
        {
            var copy = (WebConfig)MemberwiseClone();
            copy.archiveDays = (bool[])archiveDays.Clone();
            copy.pcrDays = (bool[])pcrDays.Clone();
            return copy;
        }

        /// <summary>Returns 0 when the settings the user edits are equal.</summary>
        public int CompareTo(WebConfig other)
        {
            return (other != null && ToText() == other.ToText()) ? 0 : 1;
        }

        /// <summary>
        /// Reads the values from a web.config; values the file lacks keep the defaults.
        /// </summary>
        public bool ReadFile(string path, Defaults defData)
        {
            try
            {
                if (!File.Exists(path))
                {
                    return false;
                }
                Initialize(defData);
                XmlDocument doc = Load(path);
                VersionId = Get(doc, "VersionId", VersionId);
                dataDir = Get(doc, DataDirKey, dataDir);
                rpnAdmFile = Get(doc, RpnAdmFileKey, rpnAdmFile);
                dsFile = Get(doc, DsFileKey, dsFile);
                AlarmChannelOcc = ToInt(Get(doc, "AlarmChannelOcc", null), AlarmChannelOcc);
                AlarmChannelOccTime = ToInt(Get(doc, "AlarmChannelOccTime", null), AlarmChannelOccTime);
                AlarmReactionTime = ToInt(Get(doc, "AlarmReactionTime", null), AlarmReactionTime);
                ArchiveMaxSize = ToInt(Get(doc, "ArchiveMaxSize", null), ArchiveMaxSize);
                PcrDaysToKeep = ToInt(Get(doc, "PcrDaysToKeep", null), PcrDaysToKeep);
                PcrEpmInterval = ToInt(Get(doc, "PcrEpmInterval", null), PcrEpmInterval);
                PcrUpmInterval = ToInt(Get(doc, "PcrUpmInterval", null), PcrUpmInterval);
                AlarmEmailFrom = Get(doc, "AlarmEmailFrom", AlarmEmailFrom);
                AlarmEmailSmtp = Get(doc, "AlarmEmailSmtp", AlarmEmailSmtp);
                AlarmEventLogName = Get(doc, "AlarmEventLogName", AlarmEventLogName);
                AlarmSendTo = Get(doc, "AlarmSendTo", AlarmSendTo);
                ArchiveSendTo = Get(doc, "ArchiveSendTo", ArchiveSendTo);
                ArchiveEmail = Get(doc, "ArchiveEmail", "false") == "true";
                UseClientResolution = Get(doc, "UseClientResolution", "false") == "true";
                AlarmNotification = (AlarmAction)ToInt(Get(doc, "AlarmNotification", null), 0);
                ArchiveEndDate = ToDate(Get(doc, "ArchiveEndDate", null), ArchiveEndDate);
                PcrStartDate = ToDate(Get(doc, "PcrStartDate", null), PcrStartDate);
                PcrStopDate = ToDate(Get(doc, "PcrStopDate", null), PcrStopDate);
                ToDays(Get(doc, "ArchiveDays", null), archiveDays);
                ToDays(Get(doc, "PcrDays", null), pcrDays);
                var runtime = doc.SelectSingleNode("//system.web/httpRuntime") as XmlElement;
                if (runtime != null)
                {
                    ExecutionTimeOut = ToInt(runtime.GetAttribute("executionTimeout"), ExecutionTimeOut);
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
        /// Writes dataFolder\web.config: the installed web.config with this system's values, the
        /// data folder and file names. In lab mode the web application compiles with debug info.
        /// </summary>
        public bool SaveFile(string dataFolder, string installedWebConfig, bool labMode)
        {
            try
            {
                XmlDocument doc = Load(installedWebConfig);
                string target = Path.Combine(dataFolder, FileName);
                dataDir = dataFolder;
                rpnAdmFile = Path.Combine(dataFolder, "rpnadm.txt");
                dsFile = Path.Combine(dataFolder, "ds.txt");
                VersionId = Get(doc, "VersionId", string.Empty);

                Set(doc, DataDirKey, dataDir);
                Set(doc, RpnAdmFileKey, rpnAdmFile);
                Set(doc, DsFileKey, dsFile);
                Set(doc, "TftpFolder", TftpFolder);
                Set(doc, "FwuIPAddress", FwuIPAddress);
                Set(doc, "FwuPort", FwuPort.ToString(CultureInfo.InvariantCulture));
                foreach (string[] pair in Pairs())
                {
                    Set(doc, pair[0], pair[1]);
                }
                XmlElement systemWeb = Element(doc, doc.DocumentElement, "system.web");
                Element(doc, systemWeb, "httpRuntime").SetAttribute("executionTimeout", ExecutionTimeOut.ToString(CultureInfo.InvariantCulture));
                Element(doc, systemWeb, "compilation").SetAttribute("debug", labMode ? "true" : "false");

                FileHandler.RenameCurrentFileToOld(target);
                doc.Save(target);
                return File.Exists(target);
            }
            catch (Exception e) when (e is IOException || e is XmlException || e is UnauthorizedAccessException)
            {
                Diag.Except(e);
                return false;
            }
        }

        /// <summary>
        /// Returns the VersionId of a web.config, "" when the file is missing or has none.
        /// </summary>
        public static string ReadFileVersion(string path)
        {
            try
            {
                return File.Exists(path) ? Get(Load(path), "VersionId", string.Empty) : string.Empty;
            }
            catch (XmlException e)
            {
                Diag.Except(e);
                return string.Empty;
            }
        }

        /// <summary>
        /// Compares the installed web.config's version and the read file's folder and file names
        /// with the system's data folder.
        /// </summary>
        /// <param name="installedVersion">ReadFileVersion of the installed web.config</param>
        /// <param name="dataFolder">the system's data folder</param>
        public WebCfgAction CheckFileVersions(string installedVersion, string dataFolder)
        {
            if (string.IsNullOrEmpty(installedVersion))
            {
                return WebCfgAction.FileNotFound;
            }
            if (!installedVersion.Equals(VersionId, StringComparison.OrdinalIgnoreCase))
            {
                return WebCfgAction.CopyAndWrite;
            }
            if (!dataDir.Equals(dataFolder, StringComparison.OrdinalIgnoreCase))
            {
                return WebCfgAction.UpdateDataDir;
            }
            if (!rpnAdmFile.Equals(Path.Combine(dataFolder, "rpnadm.txt"), StringComparison.OrdinalIgnoreCase) ||
                !dsFile.Equals(Path.Combine(dataFolder, "ds.txt"), StringComparison.OrdinalIgnoreCase))
            {
                return WebCfgAction.UpdateFileNames;
            }
            return WebCfgAction.NoAction;
        }

        private string[][] Pairs()
        {
            return new[]
            {
                new[] { "AlarmChannelOcc", AlarmChannelOcc.ToString(CultureInfo.InvariantCulture) },
                new[] { "AlarmChannelOccTime", AlarmChannelOccTime.ToString(CultureInfo.InvariantCulture) },
                new[] { "AlarmReactionTime", AlarmReactionTime.ToString(CultureInfo.InvariantCulture) },
                new[] { "ArchiveMaxSize", ArchiveMaxSize.ToString(CultureInfo.InvariantCulture) },
                new[] { "PcrDaysToKeep", PcrDaysToKeep.ToString(CultureInfo.InvariantCulture) },
                new[] { "PcrEpmInterval", PcrEpmInterval.ToString(CultureInfo.InvariantCulture) },
                new[] { "PcrUpmInterval", PcrUpmInterval.ToString(CultureInfo.InvariantCulture) },
                new[] { "AlarmEmailFrom", AlarmEmailFrom },
                new[] { "AlarmEmailSmtp", AlarmEmailSmtp },
                new[] { "AlarmEventLogName", AlarmEventLogName },
                new[] { "AlarmSendTo", AlarmSendTo },
                new[] { "ArchiveSendTo", ArchiveSendTo },
                new[] { "ArchiveEmail", ArchiveEmail ? "true" : "false" },
                new[] { "UseClientResolution", UseClientResolution ? "true" : "false" },
                new[] { "AlarmNotification", ((int)AlarmNotification).ToString(CultureInfo.InvariantCulture) },
                new[] { "ArchiveEndDate", ArchiveEndDate.ToString(DateFormat, CultureInfo.InvariantCulture) },
                new[] { "PcrStartDate", PcrStartDate.ToString(DateFormat, CultureInfo.InvariantCulture) },
                new[] { "PcrStopDate", PcrStopDate.ToString(DateFormat, CultureInfo.InvariantCulture) },
                new[] { "ArchiveDays", FromDays(archiveDays) },
                new[] { "PcrDays", FromDays(pcrDays) },
            };
        }

        private string ToText()
        {
            var text = new System.Text.StringBuilder();
            foreach (string[] pair in Pairs())
            {
                text.Append(pair[0]).Append('=').Append(pair[1]).Append('\n');
            }
            return text.Append(ExecutionTimeOut).Append(VersionId).ToString();
        }

        private static XmlDocument Load(string path)
        {
            var doc = new XmlDocument { XmlResolver = null };
            doc.Load(path);
            return doc;
        }

        private static XmlElement Element(XmlDocument doc, XmlElement parent, string name)
        {
            var element = parent.SelectSingleNode(name) as XmlElement;
            if (element == null)
            {
                element = doc.CreateElement(name);
                parent.AppendChild(element);
            }
            return element;
        }

        private static string Get(XmlDocument doc, string key, string defaultValue)
        {
            var add = doc.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "//appSettings/add[@key='{0}']", key)) as XmlElement;
            return add != null ? add.GetAttribute("value") : defaultValue;
        }

        private static void Set(XmlDocument doc, string key, string value)
        {
            var add = doc.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "//appSettings/add[@key='{0}']", key)) as XmlElement;
            if (add == null)
            {
                add = doc.CreateElement("add");
                add.SetAttribute("key", key);
                Element(doc, doc.DocumentElement, "appSettings").AppendChild(add);
            }
            add.SetAttribute("value", value ?? string.Empty);
        }

        private static int ToInt(string text, int defaultValue)
        {
            return InputFile.ToInt(text, defaultValue);
        }

        private static DateTime ToDate(string text, DateTime defaultValue)
        {
            DateTime value;
            return DateTime.TryParseExact(text, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out value) ? value : defaultValue;
        }

        private static string FromDays(bool[] days)
        {
            var text = new char[7];
            for (int i = 0; i < 7; i++) text[i] = days[i] ? '1' : '0';
            return new string(text);
        }

        private static void ToDays(string text, bool[] days)
        {
            if (text != null && text.Length == 7)
            {
                for (int i = 0; i < 7; i++) days[i] = text[i] == '1';
            }
        }
    }
}
