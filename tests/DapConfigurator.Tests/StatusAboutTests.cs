using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using Xunit;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// J6-J14, J21-J25: the status page and the About box of dapconf on a saved system, with the
    /// stand-ins of stubs/bin/setup.sh (services, programs) set up for the program's copy. Each test
    /// starts dapconf through StartupRunner ("call"); at Home the runner hands the main window to one
    /// of the In* methods below, which drive FrmStatus and FrmAbout as FrmMain does and return lines.
    /// </summary>
    public class StatusAboutTests : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private static Form main;
        private static Form status;
        private static List<string> messages;
        private readonly StartupTests start = new StartupTests();
        private readonly string services;
        private readonly string log;

        public StatusAboutTests()
        {
            string repo = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.."));
            services = Path.Combine(start.Program, "services");
            log = Path.Combine(start.Program, "programs.log");
            Environment.SetEnvironmentVariable("DAPCONF_SERVICES", services);
            Environment.SetEnvironmentVariable("DAPCONF_PROGRAMS_LOG", log);
            Environment.SetEnvironmentVariable("PATH", Path.Combine(start.Program, "tools", "path") + ":" + Environment.GetEnvironmentVariable("PATH"));
            Process setup = Process.Start(new ProcessStartInfo("sh", Path.Combine(repo, "stubs", "bin", "setup.sh") + " " + start.Program) { UseShellExecute = false });
            setup.WaitForExit();
            Assert.Equal(0, setup.ExitCode);
        }

        public void Dispose()
        {
            start.Dispose();
        }

        [Fact]
        public void StatusShowsServicesProgramsAndDaps()
        {
            File.WriteAllText(Path.Combine(services, "DAP-DDS"), "Status=Running\n");
            File.Delete(Path.Combine(services, "DAP-PCR"));
            List<string> lines = Call(nameof(InStatus));
            Assert.Equal(new[] { "Service running ()", "Service not installed", "Service not running", "Program not running", "2" }, lines);
        }

        public static IEnumerable<string> InStatus(Form home)
        {
            Status(home);
            yield return Text("TextBoxApp1");
            yield return Text("TextBoxApp2");
            yield return Text("TextBoxApp3");
            yield return Text("TextBoxApp6");
            File.WriteAllLines(Path.Combine(Data(), "rpnadm.txt"), new[] { "01 00:01:02:03:04:05 127.0.0.1", "02 00:01:02:03:04:06 127.0.0.1" });
            yield return Wait(() => Text("TextBoxNbrOfDaps") == "2") ? "2" : Text("TextBoxNbrOfDaps");
            Click(status, "ButtonHome");
        }

        #region In dapconf

        /// <summary>New system, General filled in, local DHCP and this PC as DAP controller, Save; then the status page.</summary>
        private static void Status(Form home)
        {
            main = home;
            messages = new List<string>();
            MsgBox.Answer = (text, caption, buttons) => { messages.Add(text); return buttons == MessageBoxButtons.OK ? DialogResult.OK : DialogResult.Yes; };
            FormMsgBox.Answer = box => FormMsgBox.Buttons.No;
            Click(home, "ButtonNewSystem");
            Form general = Page("frmGeneral", "FrmGeneral_Activated");
            Control<TextBox>(general, "TextBoxSystemName").Text = "Status";
            Control<TextBox>(general, "TextBoxDapPackage").Text = "4910c425.dwl";
            Invoke(general, "ApplyChanges");
            object data = Get(home, "PrjData");
            Set(Get(data, "Settings"), "LocalDhcpServer", true);
            Set(Get(Get(data, "Dapcfg"), "DC"), "IPAddress", Get(home, "MyIPAddress"));
            Click(home, "ButtonSaveSystem");
            Invoke(home, "ButtonStatus_Click", Control<Button>(home, "ButtonStatus"), EventArgs.Empty);
            status = Page("frmStatus", "FrmStatus_Activated");
            messages.Clear();
        }

        private static string Data()
        {
            return (string)Get(main, "DataDir");
        }

        private static bool Wait(Func<bool> done)
        {
            for (int i = 0; i < 50 && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            return done();
        }

        private static string Text(string name)
        {
            return Control<Control>(status, name).Text;
        }

        private static List<string> Output()
        {
            return Control<ListView>(status, "ListViewActions").Items.Cast<ListViewItem>()
                .Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToList();
        }

        private static Button RowButton(string field, string app)
        {
            foreach (DictionaryEntry entry in (IDictionary)Get(status, field))
            {
                if (entry.Value.ToString() == app)
                {
                    return (Button)entry.Key;
                }
            }
            throw new ArgumentException(app);
        }

        private static List<string> Take()
        {
            List<string> taken = messages.Select(m => "MSG:" + m.Replace("\n", "\\n")).ToList();
            messages.Clear();
            return taken;
        }

        private static Form Page(string field, string activated)
        {
            Form page = (Form)Get(main, field);
            Invoke(page, activated, page, EventArgs.Empty);
            return page;
        }

        private static void Click(Form form, string button)
        {
            Control<Button>(form, button).PerformClick();
            Application.DoEvents();
        }

        private static T Control<T>(object form, string name)
        {
            return (T)Get(form, name);
        }

        private static object Get(object target, string name)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null)
                {
                    return field.GetValue(target);
                }
                PropertyInfo property = type.GetProperty(name, Any);
                if (property != null)
                {
                    return property.GetValue(target);
                }
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        private static void Set(object target, string name, object value)
        {
            target.GetType().GetProperty(name, Any).SetValue(target, value);
        }

        private static object Invoke(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethods(Any).FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
                if (method != null)
                {
                    return method.Invoke(target, args);
                }
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        #endregion In dapconf

        private List<string> Call(string method)
        {
            string dll = typeof(StatusAboutTests).Assembly.Location;
            List<string> lines = start.Run("call", dll, typeof(StatusAboutTests).FullName, method);
            Assert.Equal("HOME", lines.First());
            Assert.Equal("ENDED", lines.Last());
            lines.RemoveAll(l => l.StartsWith("Can't find custom attr", StringComparison.Ordinal));
            return lines.Skip(1).Take(lines.Count - 2).ToList();
        }
    }
}
