using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace IPDect.CommonLibrary
{
    /// <summary>
    /// General helpers: invariant formatting, the application captions, character and path
    /// conversions and input checks.
    /// </summary>
    public static class General
    {
        private static string appTitle = string.Empty;
        private static string appExeName = string.Empty;

        /// <summary>Caption of ordinary message boxes: the application title.</summary>
        public static string AppTitle
        {
            get { return appTitle; }
        }

        /// <summary>Caption of error message boxes.</summary>
        public static string AppError
        {
            get { return appTitle + " Error"; }
        }

        /// <summary>Caption of warning message boxes.</summary>
        public static string AppWarning
        {
            get { return appTitle + " Warning"; }
        }

        /// <summary>File name of the running program.</summary>
        public static string AppExeName
        {
            get { return appExeName; }
        }

        /// <summary>Sets the title the captions derive from and the program's file name.</summary>
        public static void SetApplicationTitle(string title, string exeFileName)
        {
            appTitle = title ?? string.Empty;
            appExeName = exeFileName ?? string.Empty;
        }

        /// <summary>String.Format with the invariant culture.</summary>
        public static string Format(string format, params object[] args)
        {
            return string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>Character code of the first character, or 0 for an empty string.</summary>
        public static int Asc(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : text[0];
        }

        /// <summary>The character with the given code, as a string.</summary>
        public static string Chr(int code)
        {
            return ((char)code).ToString();
        }

        /// <summary>Writes every character as two hex digits, e.g. "~a" gives "7E61".</summary>
        public static string ToAsciiHex(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text ?? string.Empty)
            {
                sb.Append(((int)c).ToString("X2", CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>The reverse of ToAsciiHex; an empty string gives an empty string.</summary>
        public static string FromAsciiHex(string hex)
        {
            var sb = new StringBuilder();
            for (int i = 0; i + 1 < (hex ?? string.Empty).Length; i += 2)
            {
                sb.Append((char)int.Parse(hex.Substring(i, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture));
            }
            return sb.ToString();
        }

        /// <summary>The file version of a file, or "" when the file or its version is missing.</summary>
        public static string GetFileVersionInfo(string path)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
            {
                return string.Empty;
            }
            return FileVersionInfo.GetVersionInfo(path).FileVersion ?? string.Empty;
        }

        /// <summary>True for the SIP PBX types: 0x06 SIP server, 0x08 SIP PBX, 0x09 combined SIP.</summary>
        public static bool IsSipPbx(int pbxType)
        {
            return pbxType == 0x06 || pbxType == 0x08 || pbxType == 0x09;
        }

        /// <summary>Adds a trailing directory separator when the path has none.</summary>
        public static string QualifyPath(string path)
        {
            if (string.IsNullOrEmpty(path) || path.EndsWith("\\", StringComparison.Ordinal) || path.EndsWith("/", StringComparison.Ordinal))
            {
                return path ?? string.Empty;
            }
            return path + Path.DirectorySeparatorChar;
        }

        /// <summary>Removes trailing directory separators; a root ("/", "C:\") stays as it is.</summary>
        public static string UnqualifyPath(string path)
        {
            string result = (path ?? string.Empty).TrimEnd('\\', '/');
            return (result.Length == 0 || result.EndsWith(":", StringComparison.Ordinal)) ? (path ?? string.Empty) : result;
        }

        /// <summary>Sleeps for the given number of milliseconds.</summary>
        public static void SleepNow(int milliseconds)
        {
            Thread.Sleep(milliseconds);
        }

        /// <summary>True when the given bit (0 = lowest) of value is set.</summary>
        public static bool TestBitSet(int value, int bit)
        {
            return ((value >> bit) & 1) == 1;
        }

        /// <summary>
        /// True when text holds dial digits 0..9 only. An empty text is valid only when emptyAllowed
        /// is set.
        /// </summary>
        public static bool ValidDigits(string text, bool emptyAllowed)
        {
            if (string.IsNullOrEmpty(text))
            {
                return emptyAllowed;
            }
            foreach (char c in text)
            {
                if (c < '0' || c > '9')
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks that the control's text is a whole number in min..max. Otherwise it shows a
        /// warning naming the value, focuses the control and returns false.
        /// </summary>
        public static bool ValidateValue(string valueName, Control ctrl, int min, int max)
        {
            int value;
            if (int.TryParse(ctrl.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value >= min && value <= max)
            {
                return true;
            }
            MsgBox.Show(ctrl.FindForm(), Format("{0} must be a value from {1} to {2}!", valueName, min, max), AppWarning, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            ctrl.Focus();
            return false;
        }
    }
}
