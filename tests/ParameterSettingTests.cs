using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace HyBridRDTool.Tests
{
    /// <summary>The Parameter Setting tab, at the Installer level, against the simulated inverter.</summary>
    public class ParameterSettingTests
    {
        static string[] Values(App app, string name, int count)
        {
            return Enumerable.Range(1, count).Select(i => app.Value(name + i)).ToArray();
        }

        static ushort Crc(ushort[] words)
        {
            ushort crc = 0xFFFF;
            foreach (byte b in words.SelectMany(w => new[] { (byte)(w >> 8), (byte)w }))
            {
                crc ^= b;
                for (int i = 0; i < 8; i++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return (ushort)((crc & 0xFF) << 8 | crc >> 8);
        }

        [Fact]
        public void DeviceInfoIsReadAndWritten()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(1))
            {
                app.Click("btnReadDeviceInfoOneDevice");
                Assert.Equal("Read successfully", Dialogs.Message());
                // Grid voltage and model are list indexes; 14..20 are the bits of register 14 (0x0009).
                Assert.Equal(new[] { "0", "1", "1", "57920", "2024", "5", "17", "101", "102", "12", "0", "0", "0", "1", "0", "0", "1", "0", "0", "0" }, Values(app, "DeviceInfo", 20));

                app.Enter("DeviceInfo5", "2025");
                var pvParallel = (CheckBox)app.Find("CheckboxDeviceInfo15");
                Ui.Run(() => pvParallel.Checked = true);
                app.Click("btnSetDeviceInfoOneDevice");
                Assert.Equal("Write successfully", Dialogs.Message());
                Assert.Equal(new ushort[] { 0, 1, 1, 57920, 2025, 5, 17, 101, 102, 12, 0, 0, 0, 0x000B }, sim.Get(0, 1, 14));
            }
        }

        [Fact]
        public void RemoteSettingIsReadAndWritten()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(1))
            {
                app.Click("btnReadSettingInfoOneDevice");
                Assert.Equal("Read successfully", Dialogs.Message());
                Assert.Equal(new[] { "1", "17", "0", "21", "0", "0", "2", "50", "460", "560", "20", "0", "605", "620", "3000" }, Values(app, "Remote SettingInfo", 15));

                app.Enter("Remote SettingInfo1", "3");
                app.Enter("Remote SettingInfo8", "75");
                app.Click("btnSetSettingInfoOneDevice");
                Assert.Equal("Write successfully", Dialogs.Message());
                Assert.Equal(new ushort[] { 3, 17, 0, 21, 0, 0, 2, 75, 460, 560, 20, 0, 605, 620, 3000 }, sim.Get(0, 144, 15));
            }
        }

        [Fact]
        public void RealTimeRemoteSettingIsReadAndWritten()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(1))
            {
                app.Click("btnRealTimeRemoteReadSettingInfoOneDevice");
                Assert.Equal("Read successfully", Dialogs.Message());
                // 164 holds direction * 100 + degrees: 105 is Lead, 5 degrees.
                Assert.Equal(new[] { "0", "1000", "2000", "10", "5" }, Values(app, "Remote Real-Time  SettingInfo", 5));

                app.Enter("Remote Real-Time  SettingInfo2", "1500");
                app.Enter("Remote Real-Time  SettingInfo5", "212");
                app.Click("btnRealTimeRemoteSetSettingInfoOneDevice");
                Assert.Equal("Write successfully", Dialogs.Message());
                Assert.Equal(new ushort[] { 0, 1500, 2000, 10, 212 }, sim.Get(0, 160, 5));
            }
        }

        [Fact]
        public void ClockIsReadAndWrittenFromTheFieldsOrThePcTime()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(1))
            {
                app.Click("btnReadRTCInfoOneDevice");
                Assert.Equal("Read successfully", Dialogs.Message());
                var shown = Values(app, "RTCInfo", 6).Select(int.Parse).ToArray();
                var clock = new DateTime(shown[5], shown[4], shown[3], shown[2], shown[1], shown[0]);
                Assert.InRange((DateTime.Now - clock).TotalSeconds, -1, 30);

                foreach (var f in new[] { "1", "2", "3", "4", "5", "6" }.Zip(new[] { "30", "15", "8", "24", "12", "2030" }, (i, v) => new[] { "RTCInfo" + i, v }))
                    app.Enter(f[0], f[1]);
                app.Click("btnWriteRTCInfoOneDevice");
                Assert.Equal("Write successfully", Dialogs.Message());
                Assert.Equal(new ushort[] { 30, 15, 8, 24, 12, 2030 }, sim.Get(0, 64, 6));

                // "current time": the fields follow the PC clock, and a write sends it with its own CRC.
                var box = (CheckBox)app.Find("checkBoxCurrentTime");
                Ui.Run(() => box.Checked = true);
                Assert.Equal(DateTime.Now.Year.ToString(), app.Value("RTCInfo6"));
                Thread.Sleep(1500);
                app.Click("btnWriteRTCInfoOneDevice");
                Assert.Equal("Write successfully", Dialogs.Message());
                ushort[] written = sim.Get(0, 64, 16);
                var sent = new DateTime(written[5], written[4], written[3], written[2], written[1], written[0]);
                Assert.InRange((sent - DateTime.Now).TotalSeconds, -5, 2);
                Assert.Equal(Crc(written.Take(15).ToArray()), written[15]);
            }
        }

        [Fact]
        public void ReadAllFillsTheFourBlocks()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(1))
            {
                sim.Set(0, 64, 5, 6, 7, 8, 9, 2031);
                app.Click("btnReadAllParameter");
                Ui.Until(() => app.Value("RTCInfo6") == "2031", "the clock block to be read");
                Assert.Equal("2024", app.Value("DeviceInfo5"));
                Assert.Equal("3000", app.Value("Remote SettingInfo15"));
                Assert.Equal("2000", app.Value("Remote Real-Time  SettingInfo3"));
                Assert.Equal(new[] { "5", "6", "7", "8", "9", "2031" }, Values(app, "RTCInfo", 6));
            }
        }

        [Fact]
        public void SilentDeviceFailsAndAnOutOfRangeFieldSendsNothing()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(1))
            {
                app.Click("btnReadSettingInfoOneDevice");
                Assert.Equal("Read successfully", Dialogs.Message());

                app.Enter("Remote SettingInfo8", "101");
                app.Click("btnSetSettingInfoOneDevice");
                Assert.Equal("Plaese fill all fields", Dialogs.Message());
                Assert.DoesNotContain(app.Lines("listBoxRegisterStatus"), l => l.Contains(":SendWriteSingleRegisterFc16"));
                Assert.Equal(50, sim.Get(0, 151, 1)[0]);

                sim.Mute(true);
                app.Enter("Remote SettingInfo8", "60");
                app.Click("btnSetSettingInfoOneDevice");
                Assert.Equal("Write failed", Dialogs.Message());
                app.Click("btnReadSettingInfoOneDevice");
                Assert.Equal("Read failed", Dialogs.Message());
            }
        }
    }
}
