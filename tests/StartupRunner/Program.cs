using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using IPDect.CommonLibrary;
using IPDect.EncryptionLibrary;

namespace DapConfigurator.Tests
{
    /// <summary>
    /// Test helper of StartupTests, copied beside dapconf.exe so the program finds its files there.
    /// "start [password]" runs dapconf's Main: each message is printed as "MSG:" and answered OK, a
    /// password box gets the password, and at Home, once its menu is enabled, "HOME" is printed and
    /// Exit is clicked. "password p" stores a password as About does; "multiband [value]"
    /// prints (and first sets) the Multiband registry value. "call dll type method" starts as "start"
    /// does and, at Home, prints the lines that the static method (Form home) of that test class returns.
    /// </summary>
    public static class Program
    {
        private static bool home;
        private static string[] call;

        [STAThread]
        public static int Main(string[] args)
        {
            switch (args[0])
            {
                case "password":
                    DapConfUserSettings.SetUserSettingsFilename("DapConfSettings.xml");
                    DapConfUserSettings.Password = EncryptionHandler.EncryptPassword(args[1]);
                    UserSettings.Save();
                    break;
                case "multiband":
                    if (args.Length > 1)
                    {
                        RegKeys.SetMultiBandRegKey(args[1]);
                    }
                    Console.WriteLine(RegKeys.GetMultiBand);
                    break;
                default:
                    call = (args[0] == "call") ? args : null;
                    string password = (args.Length > 1 && call == null) ? args[1] : string.Empty;
                    MsgBox.Answer = (text, caption, buttons) => { Console.WriteLine("MSG:" + text.Replace("\n", "\\n")); return DialogResult.OK; };
                    Application.Idle += (s, e) => Answer(password);
                    AppDomain.CurrentDomain.ExecuteAssembly(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dapconf.exe"));
                    Console.WriteLine("ENDED");
                    break;
            }
            return 0;
        }

        private static void Answer(string password)
        {
            const BindingFlags Field = BindingFlags.Instance | BindingFlags.NonPublic;

            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (form.GetType().Name == "FrmInputBox" && form.Visible && call == null)
                {
                    form.GetType().GetProperty("Answer").SetValue(form, password);
                    form.DialogResult = DialogResult.OK;
                }
                else if (form.GetType().Name == "FrmHome" && form.Visible && !home &&
                    ((Button)form.GetType().BaseType.GetField("ButtonHome", Field).GetValue(form)).Enabled)
                {
                    Type main = form.GetType().BaseType;
                    home = true;
                    Console.WriteLine("HOME");
                    if (call != null)
                    {
                        try
                        {
                            MethodInfo method = Assembly.LoadFrom(call[1]).GetType(call[2]).GetMethod(call[3]);
                            foreach (string line in (System.Collections.Generic.IEnumerable<string>)method.Invoke(null, new object[] { form }))
                            {
                                Console.WriteLine(line);
                            }
                        }
                        catch (Exception ex)
                        {
                            Console.WriteLine("ERROR:" + (ex.InnerException ?? ex));
                        }
                    }
                    ((Button)main.GetField("ButtonExit", Field).GetValue(form)).PerformClick();
                }
            }
        }
    }
}
