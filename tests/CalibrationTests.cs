using System;
using System.Linq;
using System.Windows.Forms;
using Monitor_AP_PV_Inverter;
using Xunit;

namespace HyBridRDTool.Tests
{
    /// <summary>The calibration views, which no level shows, opened as MainForm moves between them.</summary>
    public class CalibrationTests
    {
        [Fact]
        public void StepOneAveragesItsPassesAndTheSummaryMarksWhatCannotBeWorkedOut()
        {
            using (var sim = new Sim(App.Port))
            using (var app = new App(2))
            {
                MainForm main = app.Form;
                Ui.Run(() => main.DoGUIMoveToNextCaliView(main.ViewCaliStep1, true));
                var box = (TextBox)Ui.Run(() => main.DoGUIFindControlOfRegisterPage("textboxVpv1"));
                // The tab is never shown, so the Read button's handler is called as its click would.
                Action read = () => Reflect.Call(main.ViewCaliStep1, "btnReadData_Click", null, EventArgs.Empty);
                var status = Reflect.Get<Label>(main.ViewCaliStep1, "labStatus");

                // An empty meter value is reported and nothing is read.
                Ui.Run(() => box.Text = "");
                Ui.Run(read);
                Assert.Equal("Please Check Vpv1", Ui.Run(() => status.Text));

                // The row hands out the value typed, high byte first: 320 is 0x0140.
                Ui.Run(() => box.Text = "320");
                Assert.Equal(new byte[] { 1, 64 }, Ui.Run(() => ((CaliInputShowItem)box.Parent.Parent).getbytevalue()));

                // Vpv1 (register 161) jumps from 1000 to 1200 after a few of the 20 passes: the
                // jump is more than a tenth off the mean of the passes before, so it is left out.
                Ui.Run(read);
                Ui.Until(() => app.Lines("listBoxRegisterStatus").Count(l => l.StartsWith("<-1 3 24 ")) >= 3, "three passes");
                sim.Set(0, 161, 1200);
                Ui.Until(() => Ui.Run(() => status.Text).Contains("_H:"), "the read to end");
                Assert.Equal(1000m, main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Vpv1).DigitalReadValueH);

                // No default slope is set, so the summary marks every item, Vpv1 too.
                Ui.Run(() => main.DoGUIMoveToNextCaliView(main.ViewCaliShowInfo, true));
                Assert.Contains("error:Vpv1 0x00a1 Vpv1 High:1000(", Ui.Run(() => Reflect.Get<Label>(main.ViewCaliShowInfo, "labInfo").Text));
            }
        }
    }
}
