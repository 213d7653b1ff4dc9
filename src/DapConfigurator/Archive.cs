using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Checksum;
using ICSharpCode.SharpZipLib.Zip;

using Microsoft.Win32;

using IPDect.CommonLibrary;
using static IPDect.CommonLibrary.Network;
using IPDect.DataLibrary;

namespace DapConfigurator
{
   /// <summary>
   /// Configurator archive class
   /// </summary>
   public class Archive
   {
      #region Constants

      /// <summary>
      /// Search pattern for compound configuration files
      /// </summary>
      private const string ConfigFiles = "*.config";

      /// <summary>
      /// DECT Messagging and Location Service's folder name
      /// </summary>
      private const string DmlsFolder = "DECT Messaging and Location Service";

      /// <summary>
      /// Produced events filename
      /// </summary>
      private const string EventLogFile = "Events.txt";

      /// <summary>
      /// Search pattern for ini files
      /// </summary>
      private const string IniFiles = "*.ini";

      /// <summary>
      /// Diag@Net install path registry key
      /// </summary>
      private const string RegDiagKey = @"SOFTWARE\Zentevik\Common\Diag@Net";

      /// <summary>
      /// Diag@Net install path registry value
      /// </summary>
      private const string RegDiagPathValue = "DiagDir";

      /// <summary>
      /// DECT FWU Service registry key
      /// </summary>
      private const string RegFWUDataDir = @"SOFTWARE\Zentevik\DECT FWU Service";

      /// <summary>
      /// Registry keys information filename
      /// </summary>
      private const string RegKeyFile = "Regkeys.txt";
      
      /// <summary>
      /// Executable's version information filename
      /// </summary>
      private const string VersionFile = "Versions.txt";

      #endregion Constants

      #region Variables

      /// <summary>
      /// DAP Controller data directory
      /// </summary>
      private string dataDir = string.Empty;

      /// <summary>
      /// Diag@Net folder
      /// </summary>
      private string diagFolder = string.Empty;

      /// <summary>
      /// Downloaded file name
      /// </summary>
      private string downloadFile = string.Empty;

      /// <summary>
      /// List of executable file extensions
      /// </summary>
      private ReadOnlyCollection<string> executableExtensions =
         new ReadOnlyCollection<string>(new string[] { ".exe", ".dll", ".ocx" });

      /// <summary>
      /// FWU Manager diag folder
      /// </summary>
      private string fwuDiagFolder = string.Empty;

      /// <summary>
      /// Installed program folder
      /// </summary>
      private string programFolder = string.Empty;

      #endregion Variables

      #region Constructors

      /// <summary>
      /// Archive class constructor, sets up path variables
      /// </summary>
      /// <param name="folder">DAP Controller data folder to archive</param>
      /// <param name="file">Downloaded file to archive</param>
      public Archive(string folder, string file)
      {
         // The diag root is read first because both diag subfolders are built from it.
         string path = GetPathToDiagFiles();

         this.dataDir = folder;

         this.downloadFile = file;

         this.diagFolder = Path.Combine(path, "DAP Controller");

         this.fwuDiagFolder = Path.Combine(path, "FWU Manager");

         this.programFolder = RegKeys.GetIniFilesDir;
      }

      #endregion Constructors

      #region Methods

      /// <summary>
      /// Archiving relevant DAP Controller files and folders
      /// </summary>
      /// <param name="archivePath">Filename of the archive to create.</param>
      /// <param name="settings">The system settings</param>
      /// <param name="eventLogName">
      /// The event log name that the products uses for event logging.
      /// </param>
      /// <returns>
      /// True if the files are archived successfully, otherwise false.
      /// </returns>
      public bool ArchiveFiles(
         string archivePath, SystemSettings settings, string eventLogName)
      {
         bool processed = false;

         try
         {
            // Add all version infos into a file
            GetVersionInformation();
            
            // Query all DAP controller related registry key
            GetRegKeysInformation();

            // Query all log event from the system logs and our own log
            GetEventLogInformation(eventLogName);

            // Collection all relevant files and folders
            List<string> filesToArchive = new List<string>();

            // Collecting DAP Controller's specific data directory
            AddDirFilesToList(filesToArchive, dataDir);

            // Collecting Diag@Net specific data directory
            if (Directory.Exists(diagFolder))
            {
               AddDirFilesToList(filesToArchive, diagFolder);
            }

            // Collecting FWU Manager specific data directory
            if (Directory.Exists(fwuDiagFolder))
            {
               AddDirFilesToList(filesToArchive, fwuDiagFolder);
            }

            // All ini files and config files
            AddDirFilesToList(filesToArchive, RegKeys.GetIniFilesDir, IniFiles);
            // The same folder is scanned twice, once per pattern, because GetFiles accepts only
            // one search pattern.
            AddDirFilesToList(filesToArchive, RegKeys.GetIniFilesDir, ConfigFiles);
            
            // All config files from the configurator's directory
            AddDirFilesToList(filesToArchive, AppDomain.CurrentDomain.BaseDirectory, ConfigFiles);

            // Looking for dmls files.
            string dmlsFolder = Path.Combine(
               Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles), DmlsFolder);

            // The service folder is optional, so it is checked first to avoid the exception a
            // missing folder would cause.
            if (Directory.Exists(dmlsFolder))
            {
               AddDirFilesToList(filesToArchive, dmlsFolder, ConfigFiles);

               // Adding data directory if it exist.
               dmlsFolder = Path.Combine(dmlsFolder, "Data");

               if (Directory.Exists(dmlsFolder))
               {
                  AddDirFilesToList(filesToArchive, dmlsFolder);
               }
            }

            // Log file
            string logFile = System.IO.Path.Combine(
               System.IO.Path.GetTempPath(), "DAPController.log");

            if (File.Exists(logFile))
            {
               filesToArchive.Add(logFile);
            }

            // If the TFTP Server is running local then copy the
            // DapCfg.txt to this location.
            switch (settings.TftpServerType)
            {
               // Only a local TFTP server keeps dapcfg.txt in a folder reachable from here; the
               // path is added without checking the file, and a missing file is just skipped when
               // the zip is made.
               case TftpServerTypes.BuildIn:
               case TftpServerTypes.Tftp32Bit:

                  if (Directory.Exists(settings.TftpFolder))
                  {
                     filesToArchive.Add(Path.Combine(settings.TftpFolder, "dapcfg.txt"));
                  }

                  break;
            }

            processed = CreateArchiveFromFileList(filesToArchive, archivePath);
         }
         catch (Exception e)
         {
            Diag.Except(e);

            processed = false;
         }

         return processed;
      }

      /// <summary>
      /// Adds a file from the provided folder with search pattern to the
      /// given filesToArchive list
      /// </summary>
      /// <param name="filesToArchive">List of files to archive</param>
      /// <param name="folder">Folder to add files from</param>
      /// <param name="searchPattern">Search pattern for the files</param>
      private static void AddDirFilesToList(
         List<string> filesToArchive, string folder, string searchPattern)
      {
         string[] folderFiles = Directory.GetFiles(
            folder, searchPattern, SearchOption.AllDirectories);

         // GetFiles returns an empty array rather than null, so AddRange simply adds nothing when
         // no file matches.
         if (folderFiles != null)
         {
            filesToArchive.AddRange(folderFiles);
         }
      }      

      /// <summary>
      /// Create an archive with zip from list of files
      /// </summary>
      /// <param name="filesToArchive">List of files to archive</param>
      /// <param name="archiveFileName">Filename of the produced archive file</param>
      /// <returns>True if no errors were found</returns>
      private static bool CreateArchiveFromFileList(
         List<string> filesToArchive, string archiveFileName)
      {
         bool retVal = false;

         // A file that fails to open or read is logged and skipped, so one locked or vanished file
         // never aborts the whole archive; the result is true once at least one entry was written.
         try
         {
            ZipOutputStream zipOutput = new ZipOutputStream(File.Create(archiveFileName));
            zipOutput.SetLevel(9);
            // With Zip64 off, no entry or archive may pass the classic zip 4 GB limits; writing
            // past them makes the stream throw and the outer catch returns false.
            zipOutput.UseZip64 = UseZip64.Off;
            zipOutput.SetComment(
               General.Format("Created by the {0} version {1}",
               General.AppTitle, Application.ProductVersion));

            Crc32 crc32 = new Crc32();

            foreach (string s in filesToArchive)
            {
               try
               {
                  // FileShare.ReadWrite lets files still held open for writing by running
                  // services, such as live logs, be read rather than throwing a sharing violation.
                  FileStream fileStream = new FileStream(s,
                     FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

                  // The whole file is read into memory in one call, so each entry costs its full
                  // file size in memory; a zero-length file gives an empty buffer and an empty
                  // entry.
                  byte[] buffer = new byte[
                     (fileStream.Length > 0) ? fileStream.Length : 0];

                  fileStream.Read(buffer, 0, buffer.Length);

                  // CleanName turns the absolute path into a relative zip name by dropping the
                  // drive and using forward slashes, so the folder layout survives in the archive.
                  ZipEntry entry = new ZipEntry(ZipEntry.CleanName(s));

                  entry.DateTime = DateTime.Now;

                  if (fileStream.Length == 0)
                  {
                     entry.Size = 0;
                  }

                  fileStream.Close();

                  // Little bit with the crc
                  crc32.Reset();
                  // The CRC is set on the entry before PutNextEntry from the buffered bytes, which
                  // the whole-file read makes possible.
                  crc32.Update(buffer);

                  entry.Crc = crc32.Value;

                  zipOutput.PutNextEntry(entry);
                  zipOutput.Write(buffer, 0, buffer.Length);

                  retVal = true;
               }

               catch (Exception ex)
               {
                  Diag.Except(ex);
               }
            }

            zipOutput.Finish();
            zipOutput.Flush();
            zipOutput.Close();

            // Finish writes the central directory; without it the zip cannot be opened. The check
            // then requires both at least one entry and the file on disk.
            retVal = retVal && File.Exists(archiveFileName);
         }
         catch (Exception e)
         {
            Diag.Except(e);

            retVal = false;
         }

         return retVal;
      }

      /// <summary>
      /// Queries the Diag@Net's install/data path from the registry
      /// </summary>
      /// <returns>Diag@Net install path or empty string</returns>
      private static string GetPathToDiagFiles()
      {
         RegistryKey localKey = Registry.LocalMachine.OpenSubKey(RegDiagKey);

         if (localKey == null)
         {
            return string.Empty;
         }

         // The fallback path is only used when the key exists but the value is missing; with no
         // key the result is empty, and the diag folders then become the relative "DAP Controller"
         // and "FWU Manager".
         return localKey.GetValue(RegDiagPathValue, @"C:\Zentevik\Diagnostic Files").ToString();
      }

      /// <summary>
      /// Adds files from the given folder to the list of files to archive,
      /// with some file type filters
      /// </summary>
      /// <param name="filesToArchive">List of files to archive</param>
      /// <param name="folder">Folder to add files from</param>
      private void AddDirFilesToList(List<string> filesToArchive, string folder)
      {
         string[] folderFiles = Directory.GetFiles(
            folder, "*.*", System.IO.SearchOption.AllDirectories);

         // Earlier diagnostic archives are skipped so each run does not pack all the previous ones
         // into itself.
         Regex archiveFileRegex = new Regex(@"^archive_.*\.zip$", RegexOptions.IgnoreCase);

         // Files named "f" plus seven word characters and a three-digit extension are treated as
         // licence files and left out, for example "fabc1234.001".
         Regex licenseFileRegex = new Regex(@"^f\w{7}\.\d{3}$", RegexOptions.IgnoreCase);

         foreach (string s in folderFiles)
         {
            // Exclude this to avoid recursive 'zipping'
            if (archiveFileRegex.IsMatch(Path.GetFileName(s)))
            {
               continue;
            }

            // Exclude the license files.
            if (licenseFileRegex.IsMatch(Path.GetFileName(s)))
            {
               continue;
            }
            
            // Filter all file
            switch (Path.GetExtension(s).ToLowerInvariant())
            {
               case ".bin": // Firmwares
               case ".pdf": // Product documentation
               case ".wav": // Logo greetings & melodies
               case ".zip": // Configurator, multi & pairing licenses & archive files
                  continue;

               // Of all ".dwl" files only the one whose name equals the downloaded file, ignoring
               // case, is kept; with an empty download name none are kept.
               case ".dwl":
                  // Downloaded file
                  if (downloadFile.Length > 0 &&
                      Path.GetFileName(s).Equals(
                      downloadFile, StringComparison.InvariantCultureIgnoreCase))
                  {
                     filesToArchive.Add(s);

                     continue;
                  }

                  continue;
            }

            filesToArchive.Add(s);
         }
      }

      /// <summary>
      /// Extracts version info from the given folder of executable files
      /// </summary>
      /// <param name="folder">Folder to query files from</param>
      /// <param name="tw">Writer to write the version infos to</param>
      private void ExtractVersionInfos(string folder, TextWriter tw)
      {
         // Only the physical files, 
         // possible inner executables won't be listed!
         string[] outerFiles = Directory.GetFiles(folder);

         tw.WriteLine(string.Empty);
         tw.WriteLine(string.Empty.PadRight(50, '-'));
         tw.WriteLine(string.Empty);
         tw.WriteLine(General.Format("Within path: {0}", folder));
         tw.WriteLine(string.Empty);

         // Listing files
         foreach (string s in outerFiles.Where(
            files => executableExtensions.Contains(System.IO.Path.GetExtension(files).ToLowerInvariant())))
         {
            tw.WriteLine(
               General.Format("File: {0}, version: {1}",
               System.IO.Path.GetFileName(s),
               System.Diagnostics.FileVersionInfo.GetVersionInfo(s).FileVersion));
         }
      }

      /// <summary>
      /// Queries the OS's event log and our own event log
      /// for related events
      /// </summary>
      /// <param name="ourEventLog">Our event log name</param>
      private void GetEventLogInformation(string ourEventLog)
      {
         try
         {
            using (StreamWriter sw = new StreamWriter(Path.Combine(dataDir, EventLogFile)))
            {
               // Log program start time
               EventLog log = new EventLog("Application");
               
               sw.WriteLine(General.Format("Started: {0}", DateTime.Now.ToLongTimeString()));
               sw.WriteLine(string.Empty);
               sw.WriteLine("Application Events:");

               // The whole Application log is scanned, so the time taken grows with its size.
               if (log.Entries.Count > 0)
               {
                  string[] sources = {"DAP-DDS", 
                                      "DAP-PCR", 
                                      "3CTftpSvc",
                                      "ASP-NET",
                                      "Diag@Net",
                                      "FWUService"};

                  // Log all relevant system log events with source or wanted entry
                  foreach (EventLogEntry e in log.Entries)
                  {
                     for (int i = 0; i <= sources.GetUpperBound(0); i++)
                     {
                        // A source matches when it contains the listed name anywhere, ignoring
                        // case; break stops after the first match so an entry is written only
                        // once.
                        if (e.Source.IndexOf(sources[i], StringComparison.InvariantCultureIgnoreCase) != -1)
                        {
                           // The matched name is padded to 10 characters to line up the report
                           // columns.
                           StringBuilder sb = new StringBuilder(sources[i].PadRight(10));

                           sb.AppendFormat(" {0} {1}",
                                           e.TimeGenerated,
                                           e.Message.Trim());

                           sw.WriteLine(sb.ToString());
                           break;
                        }
                     }
                  }
               }
               else
               {
                  sw.WriteLine("No entries found!");
               }

               log.Dispose();

               // Check if the Diag@Net's eventlog is on the system, if any, log
               // all relevant events.
               if (EventLog.Exists("Diag@Net"))
               {
                  log = new EventLog("Diag@Net");

                  sw.WriteLine(string.Empty);
                  sw.WriteLine("CALTETIX System Status Events:");

                  if (log.Entries.Count > 0)
                  {
                     foreach (EventLogEntry e in log.Entries)
                     {
                        sw.WriteLine(General.Format(
                           "{0} {1} {2}",
                           e.Source,
                           e.TimeGenerated,
                           e.Message.Trim()));
                     }
                  }
                  else
                  {
                     sw.WriteLine("No entries found!");
                  }

                  log.Dispose();
               }

               // Check if our eventlog is on the system
               if (!string.IsNullOrEmpty(ourEventLog) && EventLog.Exists(ourEventLog))
               {
                  log = new EventLog(ourEventLog);

                  sw.WriteLine(string.Empty);
                  sw.WriteLine(General.Format("{0}:", ourEventLog));

                  if (log.Entries.Count > 0)
                  {
                     foreach (EventLogEntry e in log.Entries)
                     {
                        sw.WriteLine(General.Format(
                           "{0} {1} {2}",
                           e.Source,
                           e.TimeGenerated,
                           e.Message.Trim()));
                     }
                  }
                  else
                  {
                     sw.WriteLine("No entries found!");
                  }

                  log.Dispose();
               }

               // Save finishing time
               sw.WriteLine(string.Empty);
               sw.WriteLine(General.Format(
                  "Finished: {0}", DateTime.Now.ToLongTimeString()));
            }
         }
         catch (Exception e)
         {
            Diag.Except(e);
         }
      }

      // Query registry keys from the system
      private void GetRegKeysInformation()
      {
         try
         {
            // The report overwrites any earlier copy in the data directory; a write failure is
            // only logged, so archiving still goes on.
            TextWriter tw = File.CreateText(Path.Combine(dataDir, RegKeyFile));

            // DAP Controller registry keys
            tw.WriteLine(@"HKEY_LOCAL_MACHINE\SOFTWARE\Zentevik\DAP Controller");
            tw.WriteLine("".PadRight(50, '-'));
            tw.WriteLine(General.Format("DataDir       = {0}", RegKeys.GetDataDir));
            tw.WriteLine(General.Format("IniFilesDir   = {0}", RegKeys.GetIniFilesDir));
            tw.WriteLine(General.Format("Multiband     = {0}", RegKeys.GetMultiBand));
            tw.WriteLine(General.Format("System Folder = {0}", RegKeys.GetSystemFolder));
            tw.WriteLine(General.Format("System Type   = {0}", RegKeys.GetSystemType));
            tw.WriteLine(General.Format("Version       = {0}", RegKeys.GetVersion));
            tw.WriteLine(string.Empty);

            // DAP FWU registry keys
            tw.WriteLine(@"HKEY_LOCAL_MACHINE\SOFTWARE\Zentevik\DECT FWU Service");
            // The rule is 52 characters wide to match the longer key path above it.
            tw.WriteLine("".PadRight(52, '-'));
            tw.WriteLine(General.Format("DataDir       = {0}", RegKeys.GetDataDirFwu));
            tw.WriteLine(General.Format("System Folder = {0}", RegKeys.GetSystemFolderFwu));
            
            tw.Close();
         }
         catch (Exception e)
         {
            Diag.Except(e);
         }
      }

      /// <summary>
      /// Queries version infos from the main running executable and from
      /// every executable file in the IIS's bin folder
      /// </summary>
      private void GetVersionInformation()
      {
         try
         {
            // The IIS bin folder must exist; if it does not, GetFiles throws and the version
            // report loses that section and is not closed.
            string iisFolder = System.IO.Path.Combine(RegKeys.GetPathWwwRoot, @"cds\bin");

            TextWriter tw = File.CreateText(Path.Combine(dataDir, VersionFile));

            tw.WriteLine("DAP CONTROLLER EXECUTABLE FILES VERSIONS:");

            // Application directory, config
            ExtractVersionInfos(programFolder, tw);

            // Common IIS bin directory, service
            ExtractVersionInfos(iisFolder, tw);

            tw.Close();
         }
         catch (Exception e)
         {
            Diag.Except(e);
         }
      }

      #endregion Methods
   }
}
