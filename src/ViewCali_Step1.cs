/*
 * Runs the first calibration step. It lists seven channel points, each tagged as a high or low
 * reading, and shows an input row for each. On Read it takes the meter values the user typed and
 * stores each one as the item's analog high or low input. A worker thread then asks the main form
 * to read the matching digital values from the device. On success the read values are listed and
 * the view moves to step 2. Every control change made from the worker goes through the
 * Invoke-based helpers at the end.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;

namespace Monitor_AP_PV_Inverter
{
    public partial class ViewCali_Step1 : IxsafenCaliView
    {
        /// <summary>
        /// These signatures match DoGUIEnablePrevBtn, DoGUIEnableReadBtn, DoGUIEnableNextBtn and
        /// DoGUIUpdateStatus, so each helper can hand itself to Invoke and rerun on the UI thread.
        /// </summary>
        public delegate void GUIEnableBtn(bool enable);
        public delegate void GUIUpdateStatus(string paramString);
        /// <summary>
        /// Built once by OnInit. Its order sets the order of the input rows, of the entries passed
        /// to ReadMultiCalibrationValue and of the status lines.
        /// </summary>
        private List<MainForm.CalibrationItemInfo> DisplayCaliItems = new List<MainForm.CalibrationItemInfo>();
        MainForm main;
        public ViewCali_Step1(MainForm mainform)
        {
            this.InitializeComponent();
            this.main = mainform;
            this.OnInit();
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            main.DoGUIMoveToNextCaliView(main.ViewCaliStep2, true);
        }

        /// <summary>
        /// On every refresh, Next stays off until a successful read turns it on, and the old status
        /// text is cleared.
        /// </summary>
        public override void OnRefresh()
        {
            DoGUIEnableNextBtn(false);
            DoGUIUpdateStatus("");
        }

        public override void OnEnter()
        {
            DoGUIEnableNextBtn(false);
        }

        public override void OnInit()
        {
            // The constructor calls OnInit first, and any later call returns here, so the list and
            // the input rows are never added twice.
            if (DisplayCaliItems.ToList().Count > 0)
                return;
            // CalibrationItemInfo must be a value type, since its fields are assigned without
            // construction. Each Add therefore stores a copy, and reusing item for the next entry
            // leaves the earlier entries unchanged.
            MainForm.CalibrationItemInfo item;
            // Voltages are taken at their high point and currents at their low point. Ibat1 and
            // Ibat2 both use the low point.
            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Vpv1);
            item.HighLow = MainForm.CalibrationItemHighLow.High;
            DisplayCaliItems.Add(item);
            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Ipv1);
            item.HighLow = MainForm.CalibrationItemHighLow.Low;
            DisplayCaliItems.Add(item);

            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Vpv2);
            item.HighLow = MainForm.CalibrationItemHighLow.High;
            DisplayCaliItems.Add(item);
            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Ipv2);
            item.HighLow = MainForm.CalibrationItemHighLow.Low;
            DisplayCaliItems.Add(item);

            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Vbat);
            item.HighLow = MainForm.CalibrationItemHighLow.High;
            DisplayCaliItems.Add(item);
            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Ibat1);
            item.HighLow = MainForm.CalibrationItemHighLow.Low;
            DisplayCaliItems.Add(item);
            item.CaliItem = main.GetCalibrationItemByIndex(MainForm.CalibrationItemIndex.Ibat2);
            item.HighLow = MainForm.CalibrationItemHighLow.Low;
            DisplayCaliItems.Add(item);
            InitDisplayItems();

            DoGUIEnableNextBtn(false);
            DoGUIUpdateStatus("");

            
        }

        public void InitDisplayItems()
        {
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {
                MainForm.CalibrationItemInfo info_tmp = info;

                // Adds one row per entry, in list order, built from the item's index and its high
                // or low point.
                this.flowLayoutPanelInputitems.Controls.Add(new CaliInputShowItem(info_tmp.CaliItem.index, info_tmp.HighLow, main));
            }
        }

        private string ReadStringFromTextBox(string textboxname)
        {
            Control c = main.DoGUIFindControlOfRegisterPage(textboxname);
            // c is dereferenced without a check, so the lookup must find a control. An empty box
            // returns an empty string, which btnReadData_Click reports before converting.
            if (c.Text != "")
                return c.Text;
            return "";

        }
        private void btnReadData_Click(object sender, EventArgs e)
        {
            // Every meter value must be a number before any of them is saved or read against.
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {
                decimal meter;
                if (!Decimal.TryParse(ReadStringFromTextBox("textbox" + info.CaliItem.Name), out meter))
                {
                    DoGUIUpdateStatus(string.Format("Please Check {0}", info.CaliItem.Name));
                    return;
                }
            }
            // Each typed value goes into AnalogyInputValueH or AnalogyInputValueL, depending on
            // the entry's point, and the item is saved at once. For example, 400 typed for the
            // Vpv1 High entry sets its AnalogyInputValueH to 400 and leaves its low value as it
            // was.
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {


                MainForm.CalibrationItemInfo tmp = info;
                MainForm.CalibrationItemType item = main.GetCalibrationItemByIndex(tmp.CaliItem.index);
                if (tmp.HighLow == MainForm.CalibrationItemHighLow.High)
                    item.AnalogyInputValueH = System.Convert.ToDecimal(ReadStringFromTextBox("textbox" + tmp.CaliItem.Name));
                else if (tmp.HighLow == MainForm.CalibrationItemHighLow.Low)
                    item.AnalogyInputValueL = System.Convert.ToDecimal(ReadStringFromTextBox("textbox" + tmp.CaliItem.Name));
                main.SaveCalibrationItem(item);
            }

            DoGUIUpdateStatus("");
            // The device read runs off the UI thread, so the click returns at once.
            // ReadCalibrationValue must route every control change through the DoGUI helpers.
            Thread t = new Thread(new ThreadStart(this.ReadCalibrationValue));
            t.Start();
        }

        private void ReadCalibrationValue()
        {
            // All three buttons are switched off from inside the worker thread while the read is
            // in progress.
            EnableAllBtn(false);
            string strstatus = "";
            // A failed read leaves Next disabled and turns back on only Prev and Read, so the user
            // can retry without reaching step 2.
            if (!main.ReadMultiCalibrationValue(DisplayCaliItems))
            {
                string temp = string.Format("{0}:{1}",
                       "ReadCalibrationValue", "" + "error");
                DoGUIUpdateStatus(temp);
                EnablePreReadBtn(true);
                return;
            }
            // Each entry adds one line with the item name, _H or _L, and the digital value the
            // read stored on the item, fetched again from main.
            foreach (MainForm.CalibrationItemInfo info in DisplayCaliItems)
            {
                   MainForm.CalibrationItemInfo item = info;
                    MainForm.CalibrationItemType caliitem = main.GetCalibrationItemByIndex(item.CaliItem.index);
                    if(item.HighLow == MainForm.CalibrationItemHighLow.High)
                        strstatus += string.Format("{0}{1}:{2}", caliitem.Name, "_H", caliitem.DigitalReadValueH);
                    else if(item.HighLow == MainForm.CalibrationItemHighLow.Low)
                         strstatus += string.Format("{0}{1}:{2}", caliitem.Name, "_L", caliitem.DigitalReadValueL);

                    strstatus += "\n";


            }
            
            DoGUIUpdateStatus(strstatus);
            EnableAllBtn(true);
            // Reached only after a successful read. The view moves forward by itself, without
            // waiting for Next.
            main.DoGUIMoveToNextCaliView(main.ViewCaliStep2, true);
        }
        private void EnableAllBtn(bool enable)
        {
            DoGUIEnableNextBtn(enable);
            DoGUIEnablePrevBtn(enable);
            DoGUIEnableReadBtn(enable);
            
        }

        private void EnablePreReadBtn(bool enable)
        {
           
            DoGUIEnablePrevBtn(enable);
            DoGUIEnableReadBtn(enable);
        }
        private void btnPrev_Click(object sender, EventArgs e)
        {
            main.DoGUIMoveToNextCaliView(main.ViewCaliWriteDefaultCaliParameter, false);

        }

        public void DoGUIEnablePrevBtn(bool enable)
        {
            try
            {
                // When called from another thread, the method reruns itself on the UI thread
                // through the delegate. Any exception from either path is swallowed, so a failed
                // update leaves the button as it was.
                if (this.InvokeRequired)
                {
                    GUIEnableBtn gd = DoGUIEnablePrevBtn;
                    this.Invoke(gd, enable);
                }
                else
                {
                    this.btnPrev.Enabled = enable;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Same pattern as DoGUIEnablePrevBtn, applied to the Read button.
        /// </summary>
        public void DoGUIEnableReadBtn(bool enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIEnableBtn gd = DoGUIEnableReadBtn;
                    this.Invoke(gd, enable);
                }
                else
                {
                    this.btnReadData.Enabled = enable;
                }
            }
            catch (Exception ex)
            {
            }
        }
        /// <summary>
        /// Same pattern again, applied to the Next button.
        /// </summary>
        public void DoGUIEnableNextBtn(bool enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIEnableBtn gd = DoGUIEnableNextBtn;
                    this.Invoke(gd, enable);
                }
                else
                {
                    this.btnNext.Enabled = enable;
                }
            }
            catch (Exception ex)
            {
            }
        }



        /// <summary>
        /// Marshals the status text onto the UI thread the same way and drops any exception, so a
        /// failed update leaves the old text in place.
        /// </summary>
        public void DoGUIUpdateStatus(string status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIUpdateStatus gd = DoGUIUpdateStatus;
                    this.Invoke(gd, status);
                }
                else
                {
                    this.labStatus.Text = status;
                }
            }
            catch (Exception ex)
            {

            }
        }
    }
}
