/*
 * Checks the general helpers of the support library that the jobs rely on. It covers General's
 * digit, path, hex, bit and format helpers and the warning ValidateValue shows through MsgBox. It
 * also covers Diag's log file and its start-once rule, MessageHandler's message indexes and entry
 * ownership, and MyForm's guard on combo box indexes. Each fact is checked on its own. A test that
 * replaces MsgBox.Answer or subscribes to MessageHandler's static events undoes that in finally,
 * because those hooks are shared by every test in the process.
 */
using System;
using System.IO;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>Rules of the support library's general part that the jobs rest on.</summary>
    public class CommonLibraryRulesTests
    {
        [Fact]
        public void GeneralConversionsAndChecks()
        {
            // Dial digits: empty passes only when allowed; anything but 0..9 fails.
            Assert.True(General.ValidDigits("0123", false));
            // "12*" fails even though empty input is allowed here, so the flag only relaxes the
            // empty case.
            Assert.False(General.ValidDigits("12*", true));
            Assert.False(General.ValidDigits("", false));
            Assert.True(General.ValidDigits("", true));

            // Trailing separators are added once and removed again, with either slash.
            Assert.Equal("/tmp/sys" + Path.DirectorySeparatorChar, General.QualifyPath("/tmp/sys"));
            // A path that already ends in a backslash keeps its single separator, and QualifyPath
            // adds no second one.
            Assert.Equal("C:\\data\\", General.QualifyPath("C:\\data\\"));
            Assert.Equal("/tmp/sys", General.UnqualifyPath(General.QualifyPath("/tmp/sys")));
            // GetFileName returns "sys" only because the trailing slash is gone; with the slash
            // left on it would return an empty name.
            Assert.Equal("sys", Path.GetFileName(General.UnqualifyPath("/data/sys/")));
            Assert.Equal("C:\\data", General.UnqualifyPath("C:\\data\\"));

            // The stored multiband text round-trips; an empty setting (first run) stays empty.
            string encrypted = "~aqWf(bvX*0pM\" b'Y$=sB";
            // '~' is 0x7E and 'a' is 0x61, so each character becomes two uppercase hex digits and
            // "~a" gives "7E61".
            Assert.Equal("7E61", General.ToAsciiHex("~a"));
            Assert.Equal(encrypted, General.FromAsciiHex(General.ToAsciiHex(encrypted)));
            // Empty input gives empty output rather than an error.
            Assert.Equal(string.Empty, General.FromAsciiHex(string.Empty));

            // An unset DS entry (int.MinValue) has no low bits set.
            Assert.False(General.TestBitSet(int.MinValue, 1));
            // 0x22 is binary 100010, so bit 5 tests true only if bits are counted from 0 at the
            // lowest (0x20).
            Assert.True(General.TestBitSet(0x22, 5));
            // The placeholders are filled as string.Format fills them.
            Assert.Equal("1,5", General.Format("{0},{1}", 1, 5));
        }

        [Fact]
        public void ValidateValueWarnsThroughMsgBoxOutsideRange()
        {
            string shown = null;
            // The hook replaces the real dialog: it records the text and answers OK, so the
            // warning can be checked without a window.
            MsgBox.Answer = (text, caption, buttons) => { shown = text; return DialogResult.OK; };
            try
            {
                // The application title is set before the first ValidateValue call.
                General.SetApplicationTitle("Title", "dapconf.exe");
                using (var box = new TextBox { Text = "255" })
                {
                    // 255 is one above the upper bound of 254, so the check fails and the warning
                    // names the field.
                    Assert.False(General.ValidateValue("Last octet", box, 1, 254));
                    Assert.Contains("Last octet", shown);
                    shown = null;
                    box.Text = "x";
                    // Text that is not a number also fails, with a warning.
                    Assert.False(General.ValidateValue("Last octet", box, 1, 254));
                    Assert.NotNull(shown);
                    shown = null;
                    box.Text = "254";
                    // 254 is the inclusive upper bound, so it passes and no box is shown.
                    Assert.True(General.ValidateValue("Last octet", box, 1, 254));
                    Assert.Null(shown);
                }
            }
            finally
            {
                // The hook is cleared so later tests get the normal MsgBox behaviour.
                MsgBox.Answer = null;
            }
        }

        [Fact]
        public void DiagExceptAndThrowLogsAndThrowsForTheUser()
        {
            // The trace starts before the exception, so the log holds both the caller's name and
            // the message.
            Diag.TraceProgramFlow();
            var ex = Assert.Throws<DiagException>(() => Diag.ExceptAndThrow("Area mismatch! 42"));
            Assert.Equal("Area mismatch! 42", ex.Message);
            Diag.Stop();
            // The log is read only after Stop, from DAPController.log in the temp folder.
            string log = File.ReadAllText(Path.Combine(Path.GetTempPath(), "DAPController.log"));
            Assert.Contains("Area mismatch! 42", log);
            // TraceProgramFlow names its caller itself.
            Assert.Contains("CommonLibraryRulesTests.DiagExceptAndThrowLogsAndThrowsForTheUser", log);

            // Only the first Start of a run starts the trace (and the start-up chain).
            Assert.True(Diag.Start());
            // A second Start in the same run returns false.
            Assert.False(Diag.Start());
            Diag.Stop();
        }

        [Fact]
        public void MessageHandlerIndexesClaimsAndReleases()
        {
            MessageEventArgs sent = null, failed = null;
            EventHandler<MessageEventArgs> onSend = (s, e) => sent = e;
            EventHandler<MessageEventArgs> onFail = (s, e) => failed = e;
            // The events are static, so the handlers are attached here and removed in finally.
            MessageHandler.SendMessage += onSend;
            MessageHandler.ExecutionFailed += onFail;
            try
            {
                // OnSendMessage returns the index of the new message and fills the placeholder
                // from the argument.
                int first = MessageHandler.OnSendMessage(this, "Reading {0}", "ds.txt");
                Assert.Equal("Reading ds.txt", sent.Message);
                Assert.Equal(first, sent.Index);
                // With false as the argument, the text is passed on as written, placeholder
                // included.
                int second = MessageHandler.OnSendMessage(this, "Keep {0} as is", false);
                Assert.Equal("Keep {0} as is", sent.Message);
                Assert.NotEqual(first, second);

                // An entry nobody has claimed reports int.MinValue as its owner.
                Assert.Equal(int.MinValue, MessageHandler.GetOwner(first));
                MessageHandler.ClaimEntry(first, 7);
                Assert.Equal(7, MessageHandler.GetOwner(first));
                // A release by owner 8 leaves owner 7 in place; only 7 can free the entry.
                MessageHandler.ReleaseEntry(first, 8);
                Assert.Equal(7, MessageHandler.GetOwner(first));
                MessageHandler.ReleaseEntry(first, 7);
                Assert.Equal(int.MinValue, MessageHandler.GetOwner(first));

                // The index of an earlier message and the Optional flag both reach ExecutionFailed
                // handlers.
                MessageHandler.OnExecutionFailed(this, second, "Optional file not present", true);
                Assert.True(failed.Optional);
                Assert.Equal(second, failed.Index);
            }
            finally
            {
                MessageHandler.SendMessage -= onSend;
                MessageHandler.ExecutionFailed -= onFail;
            }
        }

        [Fact]
        public void SetComboBoxListIndexRefusesIndexesOutsideTheList()
        {
            using (var combo = new ComboBox())
            {
                combo.Items.AddRange(new object[] { "a", "b", "c" });
                // Index 2 is the last of the three items and is accepted.
                Assert.True(MyForm.SetComboBoxListIndex(combo, 2));
                // Index 3 is one past the end, so it is refused and the selection stays at 2.
                Assert.False(MyForm.SetComboBoxListIndex(combo, 3));
                Assert.False(MyForm.SetComboBoxListIndex(combo, -1));
                Assert.False(MyForm.SetComboBoxListIndex(combo, int.MinValue));
                Assert.Equal(2, combo.SelectedIndex);
            }
        }
    }
}
