using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Monitor_AP_PV_Inverter;
using Xunit;

namespace HyBridRDTool.Tests
{
    public class SettingsAndRegisterTests
    {
        static void WaitRegisterEnd(App app, int ends)
        {
            Ui.Until(() => app.Lines("listBoxRegisterStatus").Count(l => l == "RegisterProcess End") >= ends, "the register process to end", 150);
        }

        [Fact]
        public void OptionsAreStoredSavedOnExitAndLoadedAtStart()
        {
            string original = File.ReadAllText(App.SettingPath);
            try
            {
                using (new Sim("/dev/ttyUSB9"))
                {
                    var app = new App(0);
                    app.Click("buttonOptions");
                    var options = Dialogs.Wait<OptionsForm>();
                    options.Invoke((Action)(() =>
                    {
                        var ports = Reflect.Get<ComboBox>(options, "comboBoxPort");
                        Assert.Contains("/dev/ttyUSB9", ports.Items.Cast<string>());
                        ports.SelectedItem = "/dev/ttyUSB9";
                        Reflect.Get<ComboBox>(options, "comboBoxBaudrate").SelectedItem = "9600";
                        Reflect.Get<TextBox>(options, "textBoxSlaveID").Text = "300";
                        Reflect.Get<TextBox>(options, "textBoxStartAddress").Text = "160";
                        Reflect.Get<TextBox>(options, "textBoxRegisterQuantity").Text = "5";
                    }));
                    // A slave ID above 255 stores nothing and keeps the dialog open.
                    options.BeginInvoke((Action)(() => Reflect.Get<Button>(options, "buttonOK").PerformClick()));
                    Assert.Equal("Plaese fill all fields", Dialogs.Message());
                    Assert.Equal(App.Port, app.Globe.globesetting.Port);
                    options.Invoke((Action)(() => Reflect.Get<TextBox>(options, "textBoxSlaveID").Text = "3"));
                    Dialogs.Click(options, Reflect.Get<Button>(options, "buttonOK"));
                    Ui.Until(() => app.Globe.globesetting.Port == "/dev/ttyUSB9", "OK to store the port");
                    App.Close(app.Form);
                }
                using (var app = new App(0))
                {
                    GlobeSetting s = app.Globe.globesetting;
                    Assert.Equal(new object[] { "/dev/ttyUSB9", "9600", (byte)3, (ushort)160, (ushort)5 },
                                 new object[] { s.Port, s.baudrate, s.SlaveID, s.StartAddress, s.RegisterQuantity });
                }
            }
            finally
            {
                File.WriteAllText(App.SettingPath, original);
            }
        }

        [Fact]
        public void RegisterConfirmsTheInverterAndForceSendAddressConfirmsItAgain()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2))
            {
                app.Click("btnRegister");
                WaitRegisterEnd(app, 1);
                var device = app.Form.DeviceAddressTable.Single();
                Assert.Equal(new object[] { 1u, true, "1122334455660001" }, new object[] { device.Address, device.confirmed, app.Globe.FormatSNtoName(device.ID) });
                Assert.Contains(app.Lines("listBoxRegisterStatus"), l => l.EndsWith(":SendAllocatedAddress Address=1"));
                Ui.Until(() => app.Text("btnLaunchFirmwareApp_KnownInverter") == "Known Inverters(1)", "the known inverters count");

                int acks = app.Lines("listBoxRegisterStatus").Count(l => l == "SendAllocatedAddress:Get ACK, set confirmed=true");
                app.Click("btnForceSendAddress");
                Ui.Until(() => app.Lines("listBoxRegisterStatus").Count(l => l == "SendAllocatedAddress:Get ACK, set confirmed=true") > acks, "the address to be confirmed again");
                Assert.True(app.Form.DeviceAddressTable.Single().confirmed);
            }
        }

        [Fact]
        public void TwoInvertersGetAddressesOneAndTwo()
        {
            using (var sim = new Sim(App.Port, 2))
            using (var app = new App(2))
            {
                app.Click("btnRegister");
                WaitRegisterEnd(app, 1);
                Assert.Equal(new[] { "1:True", "2:True" }, app.Form.DeviceAddressTable.Select(d => d.Address + ":" + d.confirmed).OrderBy(s => s));
                Ui.Until(() => app.Text("btnLaunchFirmwareApp_KnownInverter") == "Known Inverters(2)", "the known inverters count");

                // The quick search that the read and write jobs start.
                Reflect.Call(app.Form, "LaunchStartRegisterProcessGetOneAndWait", 40);
                Assert.Equal(new[] { "1:True", "2:True" }, app.Form.DeviceAddressTable.Select(d => d.Address + ":" + d.confirmed).OrderBy(s => s));
            }
        }

        [Fact]
        public void DebugLogTabListsTheTrafficOfAJob()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2))
            {
                app.Click("btnReadRTCInfoOneDevice");
                Assert.Equal("Read successfully", Dialogs.Message());
                var debugList = (ListBox)app.Find("listBoxRegisterStatus");
                Assert.Equal("tabDebugLog", Ui.Run(() => debugList.Parent.Name));
                string[] lines = app.Lines("listBoxRegisterStatus");
                Assert.Contains("->1 3 0 64 0 16 " , lines.Select(l => l.Substring(0, Math.Min(l.Length, 16))));
                Assert.Contains(lines, l => l.StartsWith("<-1 3 32 ") && l.EndsWith(":Receive"));
            }
        }
    }
}
