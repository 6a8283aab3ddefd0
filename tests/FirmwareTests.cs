using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HyBridRDTool.Tests
{
    /// <summary>The Firmware Upgrade tab: each button launches the programmer stand-in.</summary>
    public class FirmwareTests : IDisposable
    {
        static readonly string Log = Path.Combine(Application.StartupPath, "UpgradeTool", "FlashProgrammer.log");
        static readonly string[] Buttons = { "btnLaunchFirmwareApp_dsPIC33F", "btnLaunchFirmwareApp_PIC24H", "btnLaunchFirmwareApp_NoRegister", "btnLaunchFirmwareApp_KnownInverter", "btnLaunchFirmwareApp_OneInverter" };
        readonly string hex = Path.Combine(Path.GetTempPath(), "new firmware.hex");

        public FirmwareTests()
        {
            File.WriteAllText(hex, ":00000001FF\n");
        }

        public void Dispose()
        {
            File.Delete(hex);
        }

        static bool AllEnabled(App app)
        {
            return Buttons.All(b => { var c = app.Find(b); return Ui.Run(() => c.Enabled); });
        }

        /// <summary>Clicks the button, answers its dialogs and returns the arguments the programmer got.</summary>
        string Launch(App app, string button, bool pick)
        {
            int before = App.FileLines(Log).Length;
            app.Click(button);
            Dialogs.OpenFile(hex);
            if (pick)
                Dialogs.PickDevice(0);
            Ui.Until(() => App.FileLines(Log).Length > before, "the programmer to start", 150);
            Assert.False(AllEnabled(app));
            Ui.Until(() => AllEnabled(app), "the buttons to come back");
            Assert.DoesNotContain(Process.GetProcesses(), p => p.ProcessName.Contains("16-Bit Flash Programmer"));
            return App.FileLines(Log).Last();
        }

        [Fact]
        public void ChipButtonRegistersAllAndLaunchesWithItsTarget()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(0))
                Assert.Equal("-i " + sim.Link + " -b 19200 -s 1 -t 254 " + hex, Launch(app, "btnLaunchFirmwareApp_PIC24H", true));
        }

        [Fact]
        public void OneInverterRegistersOneAndLaunches()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(0))
                Assert.Equal("-i " + sim.Link + " -b 19200 -s 1 -t 255 " + hex, Launch(app, "btnLaunchFirmwareApp_OneInverter", true));
        }

        [Fact]
        public void KnownInvertersLaunchesForThePickedOne()
        {
            using (var sim = new Sim(App.Port, 2))
            using (var app = new App(0))
            {
                Reflect.Call(app.Form, "LaunchStartRegisterProcessGetOneAndWait", 40);
                Ui.Until(() => app.Text("btnLaunchFirmwareApp_KnownInverter") == "Known Inverters(2)", "the known inverters count");
                string expected = "-i " + sim.Link + " -b 19200 -s " + app.Form.DeviceAddressTable[0].Address + " -t 255 " + hex;
                Assert.Equal(expected, Launch(app, "btnLaunchFirmwareApp_KnownInverter", true));
            }
        }

        [Fact]
        public void NoRegisterLaunchesForTheCurrentSlaveId()
        {
            using (var app = new App(0))
            {
                app.Globe.globesetting.SlaveID = 7;
                Assert.Equal("-i " + app.Globe.globesetting.Port + " -b 19200 -s 7 -t 255 " + hex, Launch(app, "btnLaunchFirmwareApp_NoRegister", false));
            }
        }

        [Fact]
        public void NoInverterAnsweringLaunchesNothing()
        {
            using (new Sim(App.Port, 0))
            using (var app = new App(0))
            {
                int before = App.FileLines(Log).Length;
                app.Click("btnLaunchFirmwareApp_OneInverter");
                Dialogs.OpenFile(hex);
                Assert.Equal("No Inverter", Dialogs.Message());
                Ui.Until(() => AllEnabled(app), "the buttons to come back");
                Assert.Equal(before, App.FileLines(Log).Length);
            }
        }
    }
}
