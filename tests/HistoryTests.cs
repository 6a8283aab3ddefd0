using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace HyBridRDTool.Tests
{
    /// <summary>Specify-address polling and the history chart, both writing or reading History\.</summary>
    public class HistoryTests : IDisposable
    {
        static readonly string History = Path.Combine(Application.StartupPath, "History");

        public HistoryTests()
        {
            Dispose();
        }

        public void Dispose()
        {
            if (Directory.Exists(History))
                Directory.Delete(History, true);
        }

        static string[] Items(App app, string combo)
        {
            var box = (ComboBox)app.Find(combo);
            return Ui.Run(() => box.Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        static void Select(App app, string combo, string item)
        {
            var box = (ComboBox)app.Find(combo);
            Ui.Run(() => box.SelectedItem = item);
        }

        [Fact]
        public void SpecifyAddressPollsIntoTheListAndACsv()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2, "HistoryDataRecordPeriod=2"))
            {
                var start = (TextBox)app.Find("textBoxRWSpecifyAddressStartAddress");
                var quantity = (TextBox)app.Find("textBoxRWSpecifyAddressRegisterQuantity");
                Ui.Run(() => { start.Text = "0x00B4"; quantity.Text = "3"; });
                app.Click("btnRWSpecifyAddress");
                Ui.Until(() => app.Lines("listBoxRWSpecifyAddressResponse").Length == 3, "three registers in the list", 60);
                string[] lines = app.Lines("listBoxRWSpecifyAddressResponse");
                Assert.Equal(new[] { "MB[180]", "MB[181]", "MB[182]" }, lines.Select(l => l.Split(' ')[0]));
                Assert.Equal(new[] { "310 (0x0136)", "520 (0x0208)", "1612 (0x064C)" }, lines.Select(l => string.Join(" ", l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Skip(1))));
                Assert.Equal(new uint[] { 180, 181, 182 }, app.Globe.SpecifyAddressDataValues.Select(v => v.adress));

                string folder = Path.Combine(History, "SN1122334455660001", DateTime.Now.ToString("yyyy"));
                Func<string[]> csv = () => App.FileLines(Directory.GetFiles(folder, "*_0x00B4_03.csv").Single());
                Ui.Until(() => csv().Length >= 2, "a row of the CSV", 30);
                Assert.Equal("Time,0x00B4,0x00B5,0x00B6", csv()[0]);
                Assert.EndsWith(",310,520,1612", csv()[1]);

                // After a clock jump or a sleep the rows go on, one period later.
                int rows = csv().Length;
                app.Globe.HistoryDataLastRecordTime = DateTime.Now.AddHours(-1);
                Ui.Until(() => csv().Length > rows + 1, "rows after a clock jump", 30);

                app.Click("btnRWSpecifyAddress");
                Ui.Until(() => app.Text("btnRWSpecifyAddress") == "Start", "the polling to stop");
                Assert.Null(app.Globe.SpecifyAddressHistoryDatawriter.BaseStream);
            }
        }

        static void WriteDay(DateTime day, params double[] load)
        {
            WriteDay(day, "", load);
        }

        /// <param name="tail">Lines after the hourly rows, such as a row still being written.</param>
        static void WriteDay(DateTime day, string tail, params double[] load)
        {
            string folder = Path.Combine(History, "SNCHART0000000001", day.ToString("yyyy"), day.ToString("MM"));
            Directory.CreateDirectory(folder);
            var rows = new[] { "Time,Ppv-Total H(KWHr),Pbat-Total H(KWHr),Pload-Total_H(KWHr),GridFeed-Total_H(KWHr),GridCharge-Total_H(KWHr)" }
                .Concat(load.Select((v, h) => day.AddHours(h).AddMinutes(59).AddSeconds(59).ToString("yyyy/MM/dd HH:mm:ss zz") + ",1,0," + v.ToString(CultureInfo.InvariantCulture) + ",0,0"));
            File.WriteAllLines(Path.Combine(folder, day.ToString("dd") + ".csv"), rows.Concat(tail == "" ? new string[0] : new[] { tail }));
        }

        static double[][] Points(App app, int count)
        {
            Func<double[][]> points = () => Ui.Run(() => app.Globe.HistoryChart == null ? new double[0][] :
                app.Globe.HistoryChart.Series["seriesPac1"].Points.Select(p => new[] { p.XValue, p.YValues[0] }).ToArray());
            Ui.Until(() => points().Length == count, count + " points in the chart");
            return points();
        }

        [Fact]
        public void ChartListsTheFilesAndDrawsDailySumsAndHourlyValues()
        {
            // Without a History folder the power type and axis lists are filled all the same.
            using (var app = new App(0))
                Assert.Equal(new[] { 5, 4 }, new[] { "comboBox_PowerType", "comboBox_AxisOfTime" }.Select(c => Items(app, c).Length));

            // The later day ends with a row cut short, as by a write in progress.
            WriteDay(new DateTime(2025, 3, 14), 1.5, 2.5);
            WriteDay(new DateTime(2025, 3, 15), "2025/03/15 03:59:59 +08", 3, 4, 5);
            using (var app = new App(0))
            {
                Assert.Equal(new[] { "SNCHART0000000001" }, Items(app, "comboBox_DeviceID"));
                Assert.Equal(new[] { "2025" }, Items(app, "comboBox_Chartyear"));
                Select(app, "comboBox_Chartyear", "2025");
                Assert.Equal(new[] { "03" }, Items(app, "comboBox_Chartmonth"));
                Select(app, "comboBox_AxisOfTime", "Daily");
                app.Click("button_ChartGO");
                Assert.Equal("Please select Year and Month", Dialogs.Message());

                Select(app, "comboBox_Chartmonth", "03");
                Assert.Equal(new[] { "14", "15" }, Items(app, "comboBox_Chartday").OrderBy(d => d));
                Assert.Equal("Pload-Total_H(KWHr)", app.Text("comboBox_PowerType"));
                app.Click("button_ChartGO");
                Assert.Equal(new[] { new[] { new DateTime(2025, 3, 14).ToOADate(), 4.0 }, new[] { new DateTime(2025, 3, 15).ToOADate(), 12.0 } },
                             Points(app, 2).OrderBy(p => p[0]));
                Assert.Empty(Directory.GetFiles(Path.Combine(History, "SNCHART0000000001", "2025", "03"), "*temp.csv"));

                Select(app, "comboBox_Chartday", "15");
                Select(app, "comboBox_AxisOfTime", "Hourly");
                app.Click("button_ChartGO");
                Assert.Equal(new[] { 3.0, 4.0, 5.0 }, Points(app, 3).Select(p => p[1]));

                // Choosing the device again refreshes the lists and keeps the day.
                var device = (ComboBox)app.Find("comboBox_DeviceID");
                Ui.Run(() => { device.SelectedIndex = -1; device.SelectedIndex = 0; });
                Assert.Equal(new[] { "14", "15" }, Items(app, "comboBox_Chartday").OrderBy(d => d));
                Assert.Equal("15", app.Text("comboBox_Chartday"));
            }
        }
    }
}
