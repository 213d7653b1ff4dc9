/*
 * Checks the encryption of stored passwords in its plain form and in a form keyed by a number such
 * as the PARI, and the character check that shows a message. In the cases shown, encrypted text
 * begins with "~", uses only printable ASCII, and decrypts back to the input. MsgBox.Answer is
 * swapped for a stub so the check's message is recorded instead of shown, and it is reset in
 * finally.
 */
using System.Linq;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.EncryptionLibrary;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>The stored passwords' encryption.</summary>
    public class EncryptionTests
    {
        [Fact]
        public void EncryptionIsDeterministicReversibleAndMarked()
        {
            EncryptionHandler.Initialize(false);
            // The inputs include '~' itself, a comma and a space, so the marker character and
            // separators inside the text must survive the round trip.
            foreach (string plain in new[] { "secret", "IpDectRuleZ", "01,1F", "a b~!" })
            {
                string encrypted = EncryptionHandler.EncryptPassword(plain);
                Assert.StartsWith("~", encrypted);
                // Every character lies between space and '~', the printable ASCII range.
                Assert.True(encrypted.All(c => c >= ' ' && c <= '~'));
                Assert.NotEqual("~" + plain, encrypted);
                // The same input gives the same output on each call.
                Assert.Equal(encrypted, EncryptionHandler.EncryptPassword(plain));
                Assert.Equal(plain, EncryptionHandler.DecryptPassword(encrypted));
            }

            // Empty text stays empty both ways, with no marker added.
            Assert.Equal(string.Empty, EncryptionHandler.EncryptPassword(string.Empty));
            Assert.Equal(string.Empty, EncryptionHandler.DecryptPassword(string.Empty));
            // A text that was never encrypted is given back as it is.
            Assert.Equal("plain", EncryptionHandler.DecryptPassword("plain"));
        }

        [Fact]
        public void KeyedEncryptionDependsOnTheKey()
        {
            // Keyed with 0x1234: only the same key decrypts it, and the result differs from the
            // plain form.
            string byPari = EncryptionHandler.EncryptPassword(0x1234, "sipPass1");
            Assert.StartsWith("~", byPari);
            Assert.Equal("sipPass1", EncryptionHandler.DecryptPassword(0x1234, byPari));
            Assert.NotEqual("sipPass1", EncryptionHandler.DecryptPassword(0x1235, byPari));
            Assert.NotEqual(EncryptionHandler.EncryptPassword("sipPass1"), byPari);
            // The other program passes the PARI as a long.
            Assert.Equal(byPari, EncryptionHandler.EncryptPassword(0x1234L, "sipPass1"));
            // The long key 0xFFFFFFFF and the int key -1 share one 32-bit pattern and act as the
            // same key.
            Assert.Equal("pw", EncryptionHandler.DecryptPassword(-1, EncryptionHandler.EncryptPassword(0xFFFFFFFFL, "pw")));
        }

        [Fact]
        public void PasswordCharactersAreCheckedWithAMessage()
        {
            string shown = null;
            // The stub records the message text and answers OK, so no dialog opens during the
            // test.
            MsgBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
            try
            {
                // '#' and '~' are accepted; a space or the non-ASCII é is refused, and for é the
                // message names that character.
                Assert.True(EncryptionHandler.ValidPasswordCharacters(null, "Abc#123~"));
                Assert.Null(shown);
                Assert.False(EncryptionHandler.ValidPasswordCharacters(null, "two words"));
                Assert.NotNull(shown);
                shown = null;
                Assert.False(EncryptionHandler.ValidPasswordCharacters(null, "caf\u00e9"));
                Assert.Contains("\u00e9", shown);
            }
            finally
            {
                MsgBox.Answer = null;
            }
        }
    }
}
