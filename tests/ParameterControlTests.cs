using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace HyBridRDTool.Tests
{
    /// <summary>The Parameter Control tab at the Engineer level: the shipped CSV set against the simulated inverter.</summary>
    public class ParameterControlTests
    {
        static readonly string Csv = Path.Combine(Application.StartupPath, "ParameterFile", "EEPROM_parameter.csv");

        static Label Label(App app, string name)
        {
            var panel = (Panel)app.Find("panelParaCheckResult");
            return Ui.Run(() => (Label)panel.Controls.Find(name, true).Single());
        }

        static void WaitStatus(App app, string label, string text)
        {
            Ui.Until(() => Ui.Run(() => Label(app, label).Text) == text, text, 120);
        }

        [Fact]
        public void CheckShowsTheDeviceBesideTheFileAndMarksADifference()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2))
            {
                Assert.Equal("1.2", app.Text("labelCSVParameterVersion"));
                sim.Set(0, 151, 77);
                app.Click("buttonParameterCheck");
                WaitStatus(app, "labelRemote_Setting_InfoParameter_Result", "Remote Setting Check Done!!");
                Assert.Equal("Device Info Check Done!!", Ui.Run(() => Label(app, "labelID_DataParameter_Result").Text));

                var changed = Label(app, "labelRemote_Setting_InfoParameterDeviceRead7");
                var same = Label(app, "labelRemote_Setting_InfoParameterDeviceRead6");
                Assert.Equal(new object[] { "77", Color.Red, "50" }, Ui.Run(() => new object[] { changed.Text, changed.ForeColor, Label(app, "labelRemote_Setting_InfoParameterValue7").Text }));
                Assert.Equal(new object[] { "2", "2" }, Ui.Run(() => new object[] { same.Text, Label(app, "labelRemote_Setting_InfoParameterValue6").Text }));
                Assert.NotEqual(Color.Red, Ui.Run(() => same.ForeColor));
                // The EEPROM Version entry expects the file's version, 1.2 as 12.
                Assert.Equal("12", Ui.Run(() => Label(app, "labelID_DataParameterValue9").Text));

                // A blank column in the Remote Setting rows leaves each name and value on its
                // address, and the labels of the last check are released.
                string original = File.ReadAllText(Csv);
                try
                {
                    File.WriteAllText(Csv, original.Replace("Info Address,144,", "Info Address,,144,").Replace("Info Name,Operation", "Info Name,,Operation").Replace("Info Value,1,17", "Info Value,,1,17"));
                    app.Click("buttonParameterCheck");
                    WaitStatus(app, "labelRemote_Setting_InfoParameter_Result", "Remote Setting Check Done!!");
                    Assert.True(changed.IsDisposed);
                    Assert.Equal(new[] { "145", "17", "151", "50", "77" }, Ui.Run(() => new[] { "Address1", "Value1", "Address7", "Value7", "DeviceRead7" }.Select(l => Label(app, "labelRemote_Setting_InfoParameter" + l).Text).ToArray()));
                }
                finally
                {
                    File.WriteAllText(Csv, original);
                }
            }
        }

        [Fact]
        public void WriteSendsTheSetBlockByBlock()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2))
            {
                sim.Set(0, 5, 2030);
                sim.Set(0, 151, 99);
                app.Click("buttonParameterWrite");
                WaitStatus(app, "labelRemote_Setting_InfoParameter_Result", "Write Remote Setting successfully");
                Assert.Equal("Write Device Info successfully", Ui.Run(() => Label(app, "labelID_DataParameter_Result").Text));
                Assert.Equal("Write Set Info successfully", Ui.Run(() => Label(app, "labelSet_InfoParameter_Result").Text));

                Assert.Equal(new ushort[] { 0, 1, 1, 57920, 2024, 5, 17, 101, 102, 12, 0, 0, 0, 9 }, sim.Get(0, 1, 14));
                Assert.Equal(new ushort[] { 1, 17, 0, 21, 0, 0, 2, 50, 460, 560, 20, 0, 605, 620, 3000 }, sim.Get(0, 144, 15));
                // The set and calibration blocks start with the device's 0x1010 word.
                Assert.Equal(new ushort[] { 0x1010, 0, 0x1010, 0, 0x1010, 0 }, new[] { 16, 80, 109 }.SelectMany(a => sim.Get(0, a, 2)));
            }
        }

        [Fact]
        public void FailedReadWithAValueLeftEmptyInTheFileWritesNothing()
        {
            string original = File.ReadAllText(Csv);
            try
            {
                // Register 145 has no value in the file, so the write would take the device's.
                File.WriteAllText(Csv, original.Replace("Info Value,1,17,", "Info Value,1,,"));
                using (var sim = new Sim(App.Port))
                using (var app = new App(2))
                {
                    sim.Set(0, 144, 5);
                    sim.Mute(true);
                    app.Click("buttonParameterWrite");
                    WaitStatus(app, "labelRemote_Setting_InfoParameter_Result", "Read Remote Setting failed");
                    sim.Mute(false);
                    Ui.Until(() => Ui.Run(() => app.Find("buttonParameterWrite").Enabled), "the write to end", 60);
                    Assert.Equal(new ushort[] { 5, 17 }, sim.Get(0, 144, 2));
                }
            }
            finally
            {
                File.WriteAllText(Csv, original);
            }
        }

        [Fact]
        public void FileWithoutTheSetsIsReportedAndNothingRuns()
        {
            string original = File.ReadAllText(Csv);
            try
            {
                using (var app = new App(2))
                {
                    File.WriteAllText(Csv, "EEPROM Version,1.2\n");
                    app.Click("buttonParameterCheck");
                    Ui.Until(() => app.Text("labelCSVParameterVersion") == "error", "the version label to say error");
                    Assert.True(Ui.Run(() => app.Find("buttonParameterCheck").Enabled));
                    Assert.Equal("--", Ui.Run(() => Label(app, "labelID_DataParameterDeviceRead0").Text));

                    // A sheet that lacks one earlier set is an error too, though the last set reads.
                    File.WriteAllText(Csv, original.Replace("Set Info", "Other Info"));
                    Ui.Run(() => app.Find("labelCSVParameterVersion").Text = "");
                    app.Click("buttonParameterCheck");
                    Ui.Until(() => app.Text("labelCSVParameterVersion") == "error", "the version label to say error again");
                }
            }
            finally
            {
                File.WriteAllText(Csv, original);
            }
        }
    }
}
