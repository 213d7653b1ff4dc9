using System;
using System.Text;
using System.Windows.Forms;
using IPDect.CommonLibrary;

namespace IPDect.EncryptionLibrary
{
    /// <summary>
    /// The encryption of stored passwords and settings: a keyed, reversible encoding. An encrypted
    /// text is "~" followed by printable ASCII; each printable, non-space character is shifted
    /// within '!'..'~' by a key stream that depends on the key and its position, other characters
    /// are kept. The same text and key always give the same result.
    /// </summary>
    public static class EncryptionHandler
    {
        /// <summary>The mark that starts every encrypted text.</summary>
        private const char Mark = '~';

        /// <summary>The first character of the shifted range.</summary>
        private const char First = '!';

        /// <summary>The number of characters in the shifted range ('!'..'~').</summary>
        private const int Range = 94;

        /// <summary>The key used when the caller gives none.</summary>
        private const int DefaultKey = 0x1D5A7C3;

        /// <summary>True to trace each call.</summary>
        private static bool debug;

        /// <summary>
        /// Prepares the encryption.
        /// </summary>
        /// <param name="debugMode">True to trace each call (never the texts themselves).</param>
        public static void Initialize(bool debugMode)
        {
            debug = debugMode;
        }

        /// <summary>
        /// Encrypts a text with the built-in key.
        /// </summary>
        /// <param name="text">The plain text.</param>
        /// <returns>The encrypted text ("~..."); "" for an empty text.</returns>
        public static string EncryptPassword(string text)
        {
            return EncryptPassword(DefaultKey, text);
        }

        /// <summary>
        /// Encrypts a text with a key (e.g. the PARI of the system).
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The plain text.</param>
        /// <returns>The encrypted text ("~..."); "" for an empty text.</returns>
        public static string EncryptPassword(int key, string text)
        {
            return Transform(key, text, true);
        }

        /// <summary>
        /// Encrypts a text with a key; only its low 32 bits count, so it matches the int overloads.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The plain text.</param>
        /// <returns>The encrypted text ("~..."); "" for an empty text.</returns>
        public static string EncryptPassword(long key, string text)
        {
            return EncryptPassword(unchecked((int)key), text);
        }

        /// <summary>
        /// Decrypts a text encrypted with the built-in key.
        /// </summary>
        /// <param name="text">The encrypted text.</param>
        /// <returns>The plain text; a text without the leading "~" is given back as it is.</returns>
        public static string DecryptPassword(string text)
        {
            return DecryptPassword(DefaultKey, text);
        }

        /// <summary>
        /// Decrypts a text encrypted with a key.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The encrypted text.</param>
        /// <returns>The plain text; a text without the leading "~" is given back as it is.</returns>
        public static string DecryptPassword(int key, string text)
        {
            return Transform(key, text, false);
        }

        /// <summary>
        /// Decrypts a text encrypted with a key; only its low 32 bits count, so it matches the int overloads.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The encrypted text.</param>
        /// <returns>The plain text; a text without the leading "~" is given back as it is.</returns>
        public static string DecryptPassword(long key, string text)
        {
            return DecryptPassword(unchecked((int)key), text);
        }

        /// <summary>
        /// Checks that a password has only printable ASCII characters and no spaces; otherwise
        /// it tells the user.
        /// </summary>
        /// <param name="owner">The window that owns the message.</param>
        /// <param name="password">The password.</param>
        /// <returns>True when valid.</returns>
        public static bool ValidPasswordCharacters(IWin32Window owner, string password)
        {
            foreach (char c in password ?? string.Empty)
            {
                if ((c < First) || (c > Mark))
                {
                    MsgBox.Show(owner,
                                General.Format("Invalid character '{0}' in password!\n\nOnly letters, digits and printable symbols are allowed, no spaces.", c),
                                General.AppWarning,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Encrypts or decrypts.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="text">The text.</param>
        /// <param name="encrypt">True to encrypt, false to decrypt.</param>
        /// <returns>The result.</returns>
        private static string Transform(int key, string text, bool encrypt)
        {
            if (debug)
            {
                Diag.Trace(Diag.TraceLevels.Debug, encrypt ? "Encrypt" : "Decrypt", " text of length ", (text ?? string.Empty).Length.ToString(System.Globalization.CultureInfo.InvariantCulture));
            }

            if (string.IsNullOrEmpty(text))
            {
                return string.Empty;
            }

            if (!encrypt && (text[0] != Mark))
            {
                return text;
            }

            StringBuilder result = new StringBuilder(text.Length + 1);
            if (encrypt)
            {
                result.Append(Mark);
            }

            // A linear congruential key stream seeded by the key.
            uint state = unchecked((uint)key ^ 0x5DEECE6Du);
            for (int i = encrypt ? 0 : 1; i < text.Length; i++)
            {
                state = unchecked((state * 1103515245u) + 12345u);
                char c = text[i];
                if ((c >= First) && (c <= Mark))
                {
                    int shift = (int)((state >> 16) % Range);
                    int offset = (c - First + (encrypt ? shift : Range - shift)) % Range;
                    c = (char)(First + offset);
                }

                result.Append(c);
            }

            return result.ToString();
        }
    }
}
