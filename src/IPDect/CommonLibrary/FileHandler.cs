using System;
using System.IO;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// File helpers shared by the import, save and activation code.
    /// </summary>
    public static class FileHandler
    {
        /// <summary>
        /// The extension given to the previous copy of a file.
        /// </summary>
        private const string OldExtension = ".old";

        /// <summary>
        /// The result of reading a data file.
        /// </summary>
        public enum FileResult
        {
            /// <summary>Read without remarks.</summary>
            Ok,
            /// <summary>Read, with warnings.</summary>
            Warning,
            /// <summary>Read, but written by an older version.</summary>
            OldVersion,
            /// <summary>The file belongs to another system.</summary>
            SystemNameError,
            /// <summary>Not read.</summary>
            OtherError,
        }

        /// <summary>
        /// Gives the order in which imported files are handled: dapcfg.txt first, because the
        /// others (prebirfp.txt, the *.dwl packages) depend on it, the *.dwl packages last.
        /// </summary>
        /// <param name="path">The file.</param>
        /// <returns>The sort key; lower comes first.</returns>
        public static int GetFilePriority(string path)
        {
            string name = Path.GetFileName(path) ?? string.Empty;

            if (name.Equals("dapcfg.txt", StringComparison.InvariantCultureIgnoreCase))
            {
                return 0;
            }

            if (Path.GetExtension(name).Equals(".dwl", StringComparison.InvariantCultureIgnoreCase))
            {
                return 2;
            }

            return 1;
        }

        /// <summary>
        /// Keeps the present copy of a file as "&lt;name&gt;.old" (replacing an older one) before
        /// the file is rewritten.
        /// </summary>
        /// <param name="path">The file.</param>
        /// <returns>True when renamed or when there is no file; false when it failed.</returns>
        public static bool RenameCurrentFileToOld(string path)
        {
            Diag.TraceProgramFlow();
            try
            {
                if (File.Exists(path))
                {
                    string oldPath = path + OldExtension;
                    if (File.Exists(oldPath))
                    {
                        File.SetAttributes(oldPath, FileAttributes.Normal);
                        File.Delete(oldPath);
                    }

                    File.Move(path, oldPath);
                }

                return true;
            }
            catch (IOException ex)
            {
                Diag.Except(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                Diag.Except(ex);
            }

            return false;
        }

        /// <summary>
        /// Makes a new, empty folder in the temp folder.
        /// </summary>
        /// <returns>The folder, ending with a directory separator.</returns>
        public static string CreateTempFolder()
        {
            Diag.TraceProgramFlow();
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            return folder + Path.DirectorySeparatorChar;
        }
    }
}
