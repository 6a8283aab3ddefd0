using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace HyBridRDTool.Tests
{
    /// <summary>The Monitor Real-Time Info tab at the Engineer level, the power flow on Main and the portal.</summary>
    public class MonitorTests : IDisposable
    {
        static readonly string Device = Path.Combine(Application.StartupPath, "History", "SN1122334455660001");
        static readonly string Year = Path.Combine(Device, DateTime.Now.ToString("yyyy"));

        public MonitorTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (Directory.Exists(Device))
                Directory.Delete(Device, true);
        }

        static void Start(App app)
        {
            app.Click("btnMonitorRealTimeInfo");
            Ui.Until(() => app.Text("labRealTimePowerLastUpdateTime").StartsWith("PC Time :"), "the first values", 120);
            Ui.Until(() => app.Text("label_Grid_Frequency") != "", "a whole pass", 60);
        }

        static void Stop(App app)
        {
            app.Click("btnMonitorRealTimeInfo");
            Ui.Until(() => app.Text("btnMonitorRealTimeInfo") == "Start", "the monitor to stop");
        }

        [Fact]
        public void LiveValuesPowerFlowAndHistoryFiles()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2, "HistoryDataRecordPeriod=2"))
            {
                Start(app);
                Assert.Equal("Stop", app.Text("btnMonitorRealTimeInfo"));
                // Registers 0xB0, 0xB4, 0xB5, 0xDC, 0xDE scaled by the monitor table: 0.1, 1, 0.01, 1, 0.1.
                Assert.Equal(new[] { "35.5°C", "310V", "5.20A", "80%", "60.0Hz" },
                             new[] { "labInv_Temp", "labVpv_A", "labIpv_A", "labBattery_SOC", "labGrid_Frequenc" }.Select(app.Text));
                Assert.Equal(new[] { "241V", "720W", "60.0Hz", "240V", "2040W", "1612W", "1464W", "80%", "123456", "Enable", "Enable(HECO1)" },
                             new[] { "label_Grid_Voltage", "label_Grid_Power", "label_Grid_Frequency", "label_Load_Voltage", "label_Load_Power", "label_PV1_Power", "label_PV2_Power",
                                     "label_PowerFlow_BatterySOC_Value", "label_PowerFlow_SN_Value", "label_PowerFlow_Rule21_Value", "label_PowerFlow_HECO_Value" }.Select(app.Text));

                string realTime = Path.Combine(Year, DateTime.Now.ToString("MMdd") + "RealTimePower.csv");
                Ui.Until(() => App.FileLines(realTime).Length >= 2, "a row of the real-time log", 30);
                string[] log = App.FileLines(realTime);
                Assert.StartsWith("Time,Inv_Temp(°C),PV1_Temp(°C),", log[0]);
                Assert.Equal(log[0].Split(',').Length, log[1].Split(',').Length);
                Assert.Equal("Time,Ppv-Total H(KWHr),Pbat-Total H(KWHr),Pload-Total_H(KWHr),GridFeed-Total_H(KWHr),GridCharge-Total_H(KWHr)",
                             App.FileLines(Path.Combine(Year, DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd") + ".csv"))[0]);

                // Past midnight the day file changes, and the next change is at the end of today.
                DateTime lastNight = DateTime.Today.AddSeconds(-1);
                app.Globe.ChangeFile_Data_time = lastNight;
                app.Globe.Save_Data_time = lastNight;
                Ui.Until(() => app.Globe.ChangeFile_Data_time != lastNight, "the day file to change", 60);
                Assert.Equal(DateTime.Today.AddDays(1).AddSeconds(-1), app.Globe.ChangeFile_Data_time);

                Stop(app);
                using (new FileStream(realTime, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                {
                }
                Assert.True(Ui.Run(() => app.Find("tabParameterSetting").Enabled));
            }
        }

        [Fact]
        public void InternetBoxPostsTheValuesToThePortal()
        {
            int port = FreePort();
            string posts = Path.GetTempFileName();
            var portal = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Application.StartupPath, "portal.py") + "\" " + port + " \"" + posts + "\"") { UseShellExecute = false });
            try
            {
                using (var sim = new Sim(App.Port))
                using (var app = new App(2, "PortalUrl=http://127.0.0.1:" + port + "/hybrid/data/postHData.php"))
                {
                    var box = (CheckBox)app.Find("InternetcheckBox");
                    Ui.Run(() => box.Checked = true);
                    Start(app);
                    Ui.Until(() => File.ReadAllLines(posts).Length > 0, "a post to the portal", 60);
                    var post = File.ReadAllLines(posts)[0];
                    Assert.Contains("\"dh1_sn\": \"1122334455660001\"", post);
                    Assert.Contains("\"dh1_vpv_a\": \"310\"", post);
                    Ui.Until(() => app.Lines("listBoxRegisterStatus").Any(l => l.StartsWith("AP Success:")), "the success line");
                    Stop(app);
                }
            }
            finally
            {
                portal.Kill();
                File.Delete(posts);
            }
        }

        [Fact]
        public void SilentInverterIsReportedOffline()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2))
            {
                Start(app);
                sim.Mute(true);
                Assert.Equal("Inverter Offline !!!", Dialogs.Message(60));
                Assert.Equal(0, app.Globe.InverterONOFFline);
                sim.Mute(false);
                Stop(app);
            }
        }

        static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
