using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Monitor_AP_PV_Inverter;
using Xunit;

namespace HyBridRDTool.Tests
{
    public class StartTests
    {
        /// <summary>Runs Program.Main on its own thread, as the exe does.</summary>
        static Thread StartProgram()
        {
            var t = new Thread(() => Reflect.Call(typeof(MainForm).Assembly.GetType("Monitor_AP_PV_Inverter.Program"), "Main"));
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            return t;
        }

        static void Login(int id, string password, bool cancel = false)
        {
            var login = Dialogs.Wait<LoginForm>();
            login.Invoke((Action)(() =>
            {
                Reflect.Get<ComboBox>(login, "comboBoxID").SelectedIndex = id;
                Reflect.Get<TextBox>(login, "textBoxPassword").Text = password;
            }));
            Dialogs.Click(login, Reflect.Get<Button>(login, cancel ? "buttonLoginCancel" : "buttonLogin"));
        }

        static string MainWindowTitle(Thread program)
        {
            var main = (MainForm)Dialogs.Wait<MainForm>();
            string title = (string)main.Invoke((Func<string>)(() => main.Text));
            App.Close(main);
            program.Join();
            return title;
        }

        [Fact]
        public void InstallerLogsInAfterAWrongPassword()
        {
            var program = StartProgram();
            Login(1, "wrong");
            Assert.Equal("Password error", Dialogs.Message());
            Login(1, "<installer-password>");
            Assert.EndsWith("(Installer)", MainWindowTitle(program));
        }

        [Fact]
        public void CancelOrAFourthFailureOpensAsUser()
        {
            var program = StartProgram();
            Login(0, "", cancel: true);
            Assert.EndsWith("(User)", MainWindowTitle(program));

            program = StartProgram();
            for (int i = 0; i < 4; i++)
            {
                Login(1, "wrong");
                Assert.Equal("Password error", Dialogs.Message());
            }
            Assert.EndsWith("(User)", MainWindowTitle(program));
        }

        [Fact]
        public void UserNeedsNoPasswordAndEngineerIsNotOffered()
        {
            var login = Ui.Run(() => new LoginForm(1));
            var ids = Ui.Run(() => Reflect.Get<ComboBox>(login, "comboBoxID").Items.Cast<string>().ToArray());
            Assert.Equal(new[] { "User", "Installer" }, ids);
            Ui.Run(() => Reflect.Call(login, "buttonLogin_Click", null, EventArgs.Empty));
            Assert.Equal(DialogResult.OK, login.DialogResult);
        }

        [Fact]
        public void EachLevelShowsItsTabs()
        {
            string[][] expected =
            {
                new[] { "tabMain", "tabPageFW_Upgrade" },
                new[] { "tabMain", "tabParameterSetting", "tabPageFW_Upgrade" },
                new[] { "tabMain", "tabParameterSetting", "tabRWSpecifyAddress", "tabMonitorRealTimeInfo", "tabDebugLog", "tabParameterControl", "tabPageFW_Upgrade" },
            };
            for (uint level = 0; level < 3; level++)
            {
                using (var app = new App(level))
                {
                    var tabs = (TabControl)app.Find("tabControl");
                    Assert.Equal(expected[level], Ui.Run(() => tabs.TabPages.Cast<TabPage>().Select(t => t.Name).ToArray()));
                }
            }
        }
    }
}
