using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;

namespace Monitor_AP_PV_Inverter
{
    /// <summary>
    /// Captures the point of Step1's seven channels that Step1 leaves out: the voltages Low and
    /// Ipv1/Ipv2/Ibat1/Ibat2 High. Step3 and Step4 are this view with their own channels and
    /// neighbours.
    /// </summary>
    public partial class ViewCali_Step2 : IxsafenCaliView
    {
        public delegate void GUIEnableBtn(Button btn, bool enable);
        public delegate void GUIUpdateStatus(string paramString);
        protected List<MainForm.CalibrationItemInfo> DisplayCaliItems = new List<MainForm.CalibrationItemInfo>();
        protected MainForm main;
        public ViewCali_Step2(MainForm mainform) : this(mainform, "Step 2")
        {
        }

        protected ViewCali_Step2(MainForm mainform, string title)
        {
            this.InitializeComponent();
            this.label1.Text = title;
            this.main = mainform;
            this.OnInit();
        }

        protected virtual IxsafenCaliView PrevView { get { return main.ViewCaliStep1; } }
        protected virtual IxsafenCaliView NextView { get { return main.ViewCaliStep3; } }

        protected virtual void AddDisplayItems()
        {
            AddDisplayItem(MainForm.CalibrationItemIndex.Vpv1, MainForm.CalibrationItemHighLow.Low);
            AddDisplayItem(MainForm.CalibrationItemIndex.Ipv1, MainForm.CalibrationItemHighLow.High);
            AddDisplayItem(MainForm.CalibrationItemIndex.Vpv2, MainForm.CalibrationItemHighLow.Low);
            AddDisplayItem(MainForm.CalibrationItemIndex.Ipv2, MainForm.CalibrationItemHighLow.High);
            AddDisplayItem(MainForm.CalibrationItemIndex.Vbat, MainForm.CalibrationItemHighLow.Low);
            AddDisplayItem(MainForm.CalibrationItemIndex.Ibat1, MainForm.CalibrationItemHighLow.High);
            AddDisplayItem(MainForm.CalibrationItemIndex.Ibat2, MainForm.CalibrationItemHighLow.High);
        }

        protected void AddDisplayItem(MainForm.CalibrationItemIndex index, MainForm.CalibrationItemHighLow highlow)
        {
            MainForm.CalibrationItemInfo item;
            item.CaliItem = main.GetCalibrationItemByIndex(index);
            item.HighLow = highlow;
            DisplayCaliItems.Add(item);
        }

        public override void OnInit()
        {
            if (DisplayCaliItems.Count > 0)
                return;
            AddDisplayItems();
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
                this.flowLayoutPanelInputitems.Controls.Add(new CaliInputShowItem(info.CaliItem.index, info.HighLow, main));
            OnRefresh();
        }

        public override void OnRefresh()
        {
            DoGUIEnableBtn(btnNext, false);
            DoGUIUpdateStatus("");
        }

        public override void OnEnter()
        {
            DoGUIEnableBtn(btnNext, false);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            main.DoGUIMoveToNextCaliView(NextView, true);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            main.DoGUIMoveToNextCaliView(PrevView, false);
        }

        private void btnReadData_Click(object sender, EventArgs e)
        {
            // The meter values typed for this step become the reference side named by HighLow.
            // Every one must be a number before any of them is saved or read against.
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {
                decimal meter;
                if (!Decimal.TryParse(main.DoGUIFindControlOfRegisterPage("textbox" + info.CaliItem.Name).Text, out meter))
                {
                    DoGUIUpdateStatus(string.Format("Please Check {0}", info.CaliItem.Name));
                    return;
                }
            }
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {
                MainForm.CalibrationItemType item = main.GetCalibrationItemByIndex(info.CaliItem.index);
                decimal value = System.Convert.ToDecimal(main.DoGUIFindControlOfRegisterPage("textbox" + info.CaliItem.Name).Text);
                if (info.HighLow == MainForm.CalibrationItemHighLow.High)
                    item.AnalogyInputValueH = value;
                else
                    item.AnalogyInputValueL = value;
                main.SaveCalibrationItem(item);
            }
            DoGUIUpdateStatus("");
            new Thread(new ThreadStart(this.ReadCalibrationValue)).Start();
        }

        private void ReadCalibrationValue()
        {
            EnableAllBtn(false);
            if (!main.ReadMultiCalibrationValue(DisplayCaliItems))
            {
                DoGUIUpdateStatus("ReadCalibrationValue:error");
                DoGUIEnableBtn(btnPrev, true);
                DoGUIEnableBtn(btnReadData, true);
                return;
            }
            string strstatus = "";
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {
                MainForm.CalibrationItemType caliitem = main.GetCalibrationItemByIndex(info.CaliItem.index);
                if (info.HighLow == MainForm.CalibrationItemHighLow.High)
                    strstatus += string.Format("{0}{1}:{2}\n", caliitem.Name, "_H", caliitem.DigitalReadValueH);
                else
                    strstatus += string.Format("{0}{1}:{2}\n", caliitem.Name, "_L", caliitem.DigitalReadValueL);
            }
            DoGUIUpdateStatus(strstatus);
            EnableAllBtn(true);
            main.DoGUIMoveToNextCaliView(NextView, true);
        }

        private void EnableAllBtn(bool enable)
        {
            DoGUIEnableBtn(btnNext, enable);
            DoGUIEnableBtn(btnPrev, enable);
            DoGUIEnableBtn(btnReadData, enable);
        }

        public void DoGUIEnableBtn(Button btn, bool enable)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new GUIEnableBtn(DoGUIEnableBtn), btn, enable);
                else
                    btn.Enabled = enable;
            }
            catch (Exception)
            {
            }
        }

        public void DoGUIUpdateStatus(string status)
        {
            try
            {
                if (this.InvokeRequired)
                    this.Invoke(new GUIUpdateStatus(DoGUIUpdateStatus), status);
                else
                    this.labStatus.Text = status;
            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Captures Iinv1 and Iinv2 Low.
    /// </summary>
    public class ViewCali_Step3 : ViewCali_Step2
    {
        public ViewCali_Step3(MainForm mainform) : base(mainform, "Step 3")
        {
        }

        protected override IxsafenCaliView PrevView { get { return main.ViewCaliStep2; } }
        protected override IxsafenCaliView NextView { get { return main.ViewCaliStep4; } }

        protected override void AddDisplayItems()
        {
            AddDisplayItem(MainForm.CalibrationItemIndex.Iinv1, MainForm.CalibrationItemHighLow.Low);
            AddDisplayItem(MainForm.CalibrationItemIndex.Iinv2, MainForm.CalibrationItemHighLow.Low);
        }
    }

    /// <summary>
    /// Captures Iinv1 and Iinv2 High, the last points ViewCali_ShowInfo needs.
    /// </summary>
    public class ViewCali_Step4 : ViewCali_Step2
    {
        public ViewCali_Step4(MainForm mainform) : base(mainform, "Step 4")
        {
        }

        protected override IxsafenCaliView PrevView { get { return main.ViewCaliStep3; } }
        protected override IxsafenCaliView NextView { get { return main.ViewCaliShowInfo; } }

        protected override void AddDisplayItems()
        {
            AddDisplayItem(MainForm.CalibrationItemIndex.Iinv1, MainForm.CalibrationItemHighLow.High);
            AddDisplayItem(MainForm.CalibrationItemIndex.Iinv2, MainForm.CalibrationItemHighLow.High);
        }
    }
}
