/*
 * A user control that shows one calibration item, tagged with its index. Its two Read buttons ask
 * the main form to read the low or the high value for that index.
 */
using System;
using System.Windows.Forms;

namespace Monitor_AP_PV_Inverter
{
    public partial class CalibrationModule : UserControl
    {
        public MainForm.CalibrationItemIndex ModuleIndex;
        private MainForm main;

        public CalibrationModule(MainForm.CalibrationItemIndex Num, MainForm mainform)
        {
            InitializeComponent();
            ModuleIndex = Num;
            main = mainform;
        }

        /// <summary>
        /// The designer wires this handler to btnCaliReadValueL, so it requests ReadValueL; the B
        /// handler below is wired to the H button.
        /// </summary>
        private void btnCaliReadValueA_Click(object sender, EventArgs e)
        {
            main.LaunchReadCalibrationValue(ModuleIndex, MainForm.CalibrationReadValueAB.ReadValueL);
        }

        private void btnCaliReadValueB_Click(object sender, EventArgs e)
        {
            main.LaunchReadCalibrationValue(ModuleIndex, MainForm.CalibrationReadValueAB.ReadValueH);
        }

        private void groupBoxCaliItem_Enter(object sender, EventArgs e)
        {

        }
    }
}
