/*
 * Handles the form's events for three jobs: starting and stopping background polling of a chosen
 * register range or of real-time power data, pairing two scanned 8-character hex serial numbers
 * with two text boxes, and drawing a history column chart from CSV files under
 * History\<device>\<year>\<month>\<day>.csv beside the executable. Each start button fills an
 * sReadWriteParameter and hands it to a new highest-priority thread. The same button, marked by
 * Tag "1", stops the run by closing writers and aborting threads. For the chart,
 * button_ChartGO_Click checks the combo selections, CreateDeviceInfoInverterChart builds the
 * chart, GetInverterHistoryData sums or reads CSV columns, and
 * DoGUIUpdateDeviceDetailInfoHistoryChart plots each point on the UI thread. The two CSV readers
 * here read through a temporary copy, which they delete afterwards.
 */
using System;
using System.Linq;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        #region Tab - SpecifyAddress
        /// <summary>
        /// Toggles polling of a user-chosen register range. Tag "1" means a poll is running, so a
        /// click stops it, and any other Tag starts one. The started thread is kept in
        /// tRWSpecifyAddress so that the next click can abort it.
        /// </summary>
        private void btnRWSpecifyAddress_Click(object sender, EventArgs e)
        {
            // Created before the branch, but only filled and used on the start path.
            sReadWriteParameter input_parameter = new sReadWriteParameter();
            if (btnRWSpecifyAddress.Tag == "1")
            {
                // Stop path: the history writer is closed before the threads that may write to it
                // are aborted, then the shared register-processing thread is aborted too. Each one
                // is null-checked because a stop can come before that thread or writer was ever
                // created.
                if (globe.SpecifyAddressHistoryDatawriter != null)
                    globe.SpecifyAddressHistoryDatawriter.Close();
                if (tSaveSpecifyAddressHistoryDataThread != null)
                    tSaveSpecifyAddressHistoryDataThread.Abort();
                if (tRWSpecifyAddress != null)
                    tRWSpecifyAddress.Abort();
                if (tRegisterProcess != null)
                    tRegisterProcess.Abort();
                // PollStart is cleared so that loops testing it end as well. mb is closed both
                // here and before every start, so each run begins with mb closed.
                PollStart = false;
                btnRWSpecifyAddress.Text = GetString("Start");
                mb.Close();
                DoGUIRWSpecifyAddressEnableBtn(true);
                // Tag goes back to "0" last, after the buttons are re-enabled, so the next click
                // takes the start path.
                btnRWSpecifyAddress.Tag = "0";
            }
            else
            {
                // set parameter
                input_parameter.registermode = RegisterMode.OneDevice;

                input_parameter.name = "";
                input_parameter.totalparametercount = 0;
                // If StringToUint rejects the quantity, the method returns before any state
                // changes, so Tag, button text and threads stay as they were.
                if (!StringToUint(textBoxRWSpecifyAddressRegisterQuantity.Text, ref input_parameter.totalparametercount))
                    return;
                input_parameter.availableparametercount = 0;

                input_parameter.startaddress = 0;
                // The same early return applies to a bad start address. It comes before Tag is
                // set, so a typo never leaves the button saying Stop.
                if (!StringToUint(textBoxRWSpecifyAddressStartAddress.Text, ref input_parameter.startaddress))
                    return;

                // unlock is true for this run. The real-time monitor passes false.
                input_parameter.unlock = true;
                input_parameter.readtextbox = true;
                input_parameter.values = new byte[0];
                // start process
                btnRWSpecifyAddress.Tag = "1";
                btnRWSpecifyAddress.Text = GetString("Stop");
                mb.Close();
                // Both lists are reset on the UI thread before the worker starts, so nothing the
                // worker writes is wiped by this reset.
                DoGUIUpdatelistBoxRWSpecifyAddressResponse("", true);
                DoGUIClearlistBoxRegisterStatus();
                ParameterizedThreadStart pts1 = new ParameterizedThreadStart(AutoReadDataOfSpecifyAddress);
                tRWSpecifyAddress = new Thread(pts1);

                //執行序1開始
                tRWSpecifyAddress.Priority = ThreadPriority.Highest;
                // The parameter reaches AutoReadDataOfSpecifyAddress as the thread's object
                // argument.
                tRWSpecifyAddress.Start(input_parameter);
            }
        }

        private void labStartAddress_Click(object sender, EventArgs e)
        {

        }

        private void listBoxRWSpecifyAddressResponse_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

        #region Tab - MonitorRealTimeInfo
        /// <summary>
        /// Same start/stop toggle as the register tab, used for real-time power monitoring. The
        /// running thread is held in tMonitorRealTimePowerInfo so the stop path can abort it.
        /// </summary>
        private void btnMonitorRealTimeInfo_Click(object sender, EventArgs e)
        {
            if (btnMonitorRealTimeInfo.Tag == "1")
            {
                // Both the history writer and the chart writer are closed on stop, before the
                // threads that fill them are aborted.
                if (globe.HistoryDatawriter != null)
                    globe.HistoryDatawriter.Close();

                if (globe.ChartDatawriter != null)
                    globe.ChartDatawriter.Close();

                if (tMonitorRealTimePowerInfo != null)
                    tMonitorRealTimePowerInfo.Abort();
                if (tSaveRealTimePowerInfoHistoryDataThread != null)
                    tSaveRealTimePowerInfoHistoryDataThread.Abort();

                if (tRegisterProcess != null)
                    tRegisterProcess.Abort();

                PollStart = false;
                btnMonitorRealTimeInfo.Text = GetString("Start");
                mb.Close();
                DoGUIRealTimePowerFnEnableBtn(true);
                btnMonitorRealTimeInfo.Tag = "0";

            }
            else
            {
                // set parameter
                sReadWriteParameter input_parameter = new sReadWriteParameter();
                // All counts and the start address are zero here, so this parameter carries no
                // register range. unlock is false, unlike the register tab.
                input_parameter.registermode = RegisterMode.OneDevice;
                input_parameter.name = "";
                input_parameter.totalparametercount = 0;
                input_parameter.availableparametercount = 0;
                input_parameter.startaddress = 0;
                input_parameter.unlock = false;
                input_parameter.readtextbox = true;
                input_parameter.values = new byte[0];
                // start process
                btnMonitorRealTimeInfo.Tag = "1";
                btnMonitorRealTimeInfo.Text = GetString("Stop");
                mb.Close();
                // The buttons are disabled for the whole run and are re-enabled only by the stop
                // path.
                DoGUIRealTimePowerFnEnableBtn(false);
                DoGUIClearlistBoxRegisterStatus();


                ParameterizedThreadStart pts = new ParameterizedThreadStart(MonitorRealTimePowerInfo);
                tMonitorRealTimePowerInfo = new Thread(pts);

                //執行序1開始
                tMonitorRealTimePowerInfo.Priority = ThreadPriority.Highest;
                tMonitorRealTimePowerInfo.Start(input_parameter);
            }
        }

        private void tabMonitorRealTimeInfo_Click(object sender, EventArgs e)
        {

        }

        #endregion


        #region Tab - AP_PV_Inverter
        #endregion

        /// <summary>
        /// Reacts to a scanned channel-select code. If the text contains "CH1", the scanning box is
        /// emptied and textBox1 is emptied and focused. textBox1 then accepts input until the 10
        /// 000 ms timer fires and locks it again. "CH1" is checked first, so text holding both
        /// codes selects CH1. "CH2" does the same for textBox2. Returns true only when one of the
        /// codes was found.
        /// </summary>
        private bool checkIfBarCodeSelectCmd(TextBox textbox)
        {
            bool check = textbox.Text.Contains("CH1");
            if (check)
            {
                // Setting Text raises TextChanged on that box again. The re-entry sees an empty
                // string, which holds no code and is no valid serial, so it changes nothing.
                textbox.Text = "";
                textBox1.Text = "";
                textBox1.Focus();
                allowchangetextbox1 = true;
                timer_reset_allowchangetextbox_flag.Interval = 10000;
                timer_reset_allowchangetextbox_flag.Start();
                return true;
            }

            check = textbox.Text.Contains("CH2");
            if (check)
            {
                textbox.Text = "";
                textBox2.Text = "";
                textBox2.Focus();
                allowchangetextbox2 = true;
                timer_reset_allowchangetextbox_flag.Interval = 10000;
                timer_reset_allowchangetextbox_flag.Start();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts a serial number only if every character is a hex digit and there are exactly 8
        /// characters. The anchored pattern is matched against each suffix, so it tests one
        /// character per step. For example, "1A2B3C4D" gives true and "1A2B3C4G" fails at its last
        /// character. "ABC" passes the loop but is rejected for its length, and an empty string
        /// skips the loop and gives false.
        /// </summary>
        public bool IsCorrectSN(String strNumber)
        {
            Regex myRegex = new Regex("^[A-Fa-f0-9]");
            bool retBool = true;
            for (int i = 0; i < strNumber.Length; ++i)
            {
                retBool = myRegex.IsMatch(strNumber.Substring(i));
                if (!retBool)
                    return false;
            }
            if (strNumber.Length == 8)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Order matters here. A channel code is handled first, then the input is wiped unless the
        /// box is unlocked, and only then is the text checked as a serial. A valid serial locks
        /// textBox1 again and moves focus to textBox2.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            bool bIfBarCodeSelectCmd = checkIfBarCodeSelectCmd(textBox1);
            if (!allowchangetextbox1)
            {
                // While the box is locked, any typed or scanned text is wiped. The clear raises
                // TextChanged once more with an empty string, which does nothing.
                textBox1.Text = "";
            }

            if (IsCorrectSN(textBox1.Text))
            {
                textBox2.Focus();
                allowchangetextbox1 = false;
            }
        }

        /// <summary>
        /// Same rules for textBox2. A valid serial keeps focus on textBox2 and locks it.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            bool bIfBarCodeSelectCmd = checkIfBarCodeSelectCmd(textBox2);
            if (!allowchangetextbox2)
            {
                textBox2.Text = "";
            }

            if (IsCorrectSN(textBox2.Text))
            {
                textBox2.Focus();
                allowchangetextbox2 = false;
            }
        }
        /// <summary>
        /// One timer serves both boxes, so when it fires both unlocks end together, even if only
        /// one box was opened. It stops itself, so it fires once per Start.
        /// </summary>
        private void timer_reset_allowchangetextbox_flag_Tick(object sender, EventArgs e)
        {
            allowchangetextbox1 = false;
            allowchangetextbox2 = false;
            timer_reset_allowchangetextbox_flag.Stop();
        }


        private void btnReadRemoteInfoOneDevice_Click(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void tabPowerFlow_Click(object sender, EventArgs e)
        {

        }

        public void DeviceDetailInfoHistoryChart_GetToolTipText(object sender, System.Windows.Forms.DataVisualization.Charting.ToolTipEventArgs e)
        {
            Chart h = (Chart)sender;
        }


        #region 垮 Thread
        #endregion

        /// <summary>
        /// Appends one point with clean set to false, so existing points stay. It can be called
        /// from a worker thread because the called method marshals to the UI thread.
        /// </summary>
        public void UpdateChart(ref Chart HistoryChart, DateTime Time, decimal savevalue)
        {
            DoGUIUpdateDeviceDetailInfoHistoryChart(Time, savevalue, ref HistoryChart, false);
        }

        /// <summary>
        /// Creates a fresh progress bar inside groupBox_Chart, which the history loaders advance as
        /// they read. Its range is the ProgressBar default of 0 to 100, and assigning a Value
        /// outside that range throws ArgumentOutOfRangeException.
        /// </summary>
        public void CreateProgressBarChart()
        {
            progressBarChart = new ProgressBar();
            this.groupBox_Chart.Controls.Add(progressBarChart);
            progressBarChart.Location = new System.Drawing.Point(120, 340);
            progressBarChart.Name = "progressBarChart";
            progressBarChart.Size = new System.Drawing.Size(350, 23);
            progressBarChart.TabIndex = 1;
        }
        /// <summary>
        /// Detaches the current bar from the group box. button_ChartGO_Click calls this before
        /// CreateProgressBarChart so that only one bar is shown.
        /// </summary>
        public void CreateProgressBarChartRemove()
        {
            this.groupBox_Chart.Controls.Remove(progressBarChart);
        }
        /// <summary>
        /// Builds a new column chart, stores it in globe.HistoryChart and fills it from the History
        /// folder for the selected device and interval. SetChartAxisXMaxMin and
        /// DoGUIUpdateDeviceDetailInfoHistoryChart look up the area "chartAreaPac" and the series
        /// "seriesPac1" by name, so renaming either here breaks those lookups.
        /// </summary>
        public void CreateDeviceInfoInverterChart()
        {

            Chart chartDeviceInfoPac = new Chart();
            ChartArea chartAreaPac = new ChartArea();
            Series series1 = new Series();

            chartDeviceInfoPac.Location = new System.Drawing.Point(0, 50);
            chartAreaPac.Name = "chartAreaPac";
            chartAreaPac.AxisY.Title = DoGUIGetChartCombobox(mChartY);
            chartAreaPac.AxisY.TitleFont = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            chartAreaPac.BackColor = System.Drawing.Color.Transparent;
            chartAreaPac.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Hours;
            chartAreaPac.AxisY.Minimum = 0;
            chartDeviceInfoPac.ChartAreas.Add(chartAreaPac);
            // This second Location overrides the first one, so the chart sits at (20, 30).
            chartDeviceInfoPac.Location = new System.Drawing.Point(20, 30);
            chartDeviceInfoPac.Name = "chart1";
            chartDeviceInfoPac.Palette = ChartColorPalette.Berry;
            series1["PointWidth"] = "0.8";
            series1.ChartArea = "chartAreaPac";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Column;
            series1.Name = "seriesPac1";
            series1.Color = Color.FromArgb(187, 5, 17);
            series1.BorderWidth = 1;
            chartDeviceInfoPac.Series.Add(series1);
            chartDeviceInfoPac.Size = new System.Drawing.Size(500, 300);
            chartDeviceInfoPac.TabIndex = 5;

            chartDeviceInfoPac.Text = "chart1";
            chartDeviceInfoPac.BackColor = Color.Transparent;
            chartDeviceInfoPac.BorderSkin.PageColor = Color.Transparent;
            chartDeviceInfoPac.BorderSkin.BackColor = Color.Gray;
            chartDeviceInfoPac.BorderSkin.SkinStyle = BorderSkinStyle.None;
            chartDeviceInfoPac.BorderlineWidth = 3;
            chartDeviceInfoPac.BorderlineColor = Color.YellowGreen;

            // X values are held as OLE Automation dates, which is why points are added with
            // time.ToOADate().
            chartDeviceInfoPac.Series["seriesPac1"].XValueType = ChartValueType.DateTime;
            chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.LabelStyle.Format = "MM/dd HH";
            chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.MajorGrid.Enabled =true;
            chartDeviceInfoPac.GetToolTipText += new EventHandler<ToolTipEventArgs>(DeviceDetailInfoHistoryChart_GetToolTipText);

            // The chart is stored before the existence checks below, so globe.HistoryChart holds
            // the new chart, possibly empty, even when the method returns early.
            globe.HistoryChart = chartDeviceInfoPac;

            String historyfilepath = "";
            // Chooses the folder or file that must exist for the chosen interval, along with the
            // axis unit and label format. Hourly points at one day's CSV file, while the other
            // intervals point at a device, year or month folder.
            switch (DoGUIGetChartCombobox(mTimeInterval))
            {
                case "Yearly":
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice);
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.IntervalType = DateTimeIntervalType.Years;
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.LabelStyle.Format = "yyyy";
                    break;
                case "Monthly":
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + DoGUIGetChartCombobox(mYear);
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.IntervalType = DateTimeIntervalType.Months;
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.LabelStyle.Format = "yyyy MM";
                    break;
                case "Daily":
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + DoGUIGetChartCombobox(mYear) + "\\" + DoGUIGetChartCombobox(mMonth);
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.IntervalType = DateTimeIntervalType.Days;
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.LabelStyle.Format = "MM/dd";
                    break;
                case "Hourly":
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + DoGUIGetChartCombobox(mYear) + "\\" + DoGUIGetChartCombobox(mMonth) + "\\" + DoGUIGetChartCombobox(mDay) + ".csv";
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.IntervalType = DateTimeIntervalType.Hours;
                    chartDeviceInfoPac.ChartAreas["chartAreaPac"].AxisX.LabelStyle.Format = "MM/dd HH";
                    break;
                default:
                    break;
            }

            // Missing data gives an empty chart rather than an error, because the method returns
            // without loading anything.
            if (DoGUIGetChartCombobox(mTimeInterval) == "Hourly")
            {
                if (!File.Exists(historyfilepath))
                    return;
            }
            else
            {
                if (!System.IO.Directory.Exists(historyfilepath))
                    return;
            }

            List<Time_Value> data_test = new List<Time_Value>();
            // StartTime and EndTime are passed as the current time, but GetInverterHistoryData
            // does not read them. The range comes from the combo boxes.
            GetInverterHistoryData(DoGUIGetChartCombobox(mChartY), DateTime.Now, DateTime.Now, ref data_test);
            // Axis limits are set before any points are added, and they change only when exactly
            // one point was loaded.
            SetChartAxisXMaxMin(ref globe.HistoryChart, data_test);

            foreach (Time_Value pair in data_test)
            {
                DoGUIUpdateDeviceDetailInfoHistoryChart(pair.SaveTime, pair.Value, ref globe.HistoryChart, false);
            }
        }

        /// <summary>
        /// Widens the X axis around a lone point so that its column is visible: two units before it
        /// and one after, in the unit of the chosen interval. For Daily with one point on the 10th,
        /// the axis runs from the 8th to the 11th. With zero or several points, no limit is set
        /// here. In the one-point case, starttime is that point's SaveTime.
        /// </summary>
        public void SetChartAxisXMaxMin(ref Chart HistoryChart, List<Time_Value> data)
        {
            DateTime starttime=new DateTime();
            int i = 0;
            foreach (Time_Value pair in data)
            {
                if (i == 0)
                {
                    starttime = pair.SaveTime;
                }
            }
            
            switch (DoGUIGetChartCombobox(mTimeInterval))
            {
                case "Yearly":
                    if (data.Count == 1)
                    {
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Minimum = starttime.AddYears(-2).ToOADate();
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Maximum = starttime.AddYears(1).ToOADate();

                    }
                    break;
                case "Monthly":
                    if (data.Count == 1)
                    {
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Minimum = starttime.AddMonths(-2).ToOADate();
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Maximum = starttime.AddMonths(1).ToOADate();

                    }
                    break;
                case "Daily":
                    if (data.Count == 1)
                    {
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Minimum = starttime.AddDays(-2).ToOADate();
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Maximum = starttime.AddDays(1).ToOADate();

                    }
                    break;
                case "Hourly":
                    if (data.Count == 1)
                    {
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Minimum = starttime.AddHours(-2).ToOADate();
                        HistoryChart.ChartAreas["chartAreaPac"].AxisX.Maximum = starttime.AddHours(1).ToOADate();
                    }
                    break;
                default:
                    // An unknown interval leaves the axis untouched.
                    return;
            }
        }
        /// <summary>
        /// Loads the points for the chosen interval from the History tree. Yearly gives one summed
        /// point per year folder (five at most), Monthly one per month folder of the year, Daily
        /// one per day file of the month, and Hourly every row of one day file. Sums come from
        /// GetInverterHistoryDataFromFilezSum and hourly rows from GetInverterHistoryDataFromFile.
        /// The method advances progressBarChart as it goes and finally sets it to 100.
        /// </summary>
        public void GetInverterHistoryData(String ValueName, DateTime StartTime, DateTime EndTime, ref List<Time_Value> data)
        {
            string historyfilepath = "";
            DirectoryInfo dirFile, dirFile_Acc;
            string[] dirArray;
            switch (DoGUIGetChartCombobox(mTimeInterval))
            {
                case "Yearly":
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice);
                    // Yearly walks the year folders in reverse of the order GetDirectories
                    // returns. Folders are skipped until one is named like the selected year, and
                    // from there on each folder adds one point.
                    string[] Final_MonthdirArray = System.IO.Directory.GetDirectories(historyfilepath);
                    bool parsestart = false;
                    int listcount = 0;
                    foreach (string pair in Final_MonthdirArray.Reverse())
                    {

                        if (!parsestart)
                        {
                            if (System.IO.Path.GetFileNameWithoutExtension(pair) != DoGUIGetChartCombobox(mYear))
                                continue;
                            else
                                parsestart = true;
                        }
                        dirArray = System.IO.Directory.GetDirectories(pair);
                        Time_Value Sum_PAC_year = new Time_Value();
                        Time_Value result_year = new Time_Value();
                        // Every CSV in every month folder of that year is summed into result_year,
                        // whose SaveTime ends as the last row time of the last file read.
                        foreach (string pair_final in dirArray)
                        {
                            dirFile = new System.IO.DirectoryInfo(pair_final);
                            foreach (var item_Acc in dirFile.GetFiles("*.csv"))
                            {
                                // Sum_PAC_year is reused across files; each call writes its own
                                // file's total into it.
                                GetInverterHistoryDataFromFilezSum(dirFile + "\\" + item_Acc.Name, ValueName, ref Sum_PAC_year);
                                result_year.Value += Sum_PAC_year.Value;
                                result_year.SaveTime = Sum_PAC_year.SaveTime;
                            }

                        }
                        data.Add(result_year);
                        // The bar rises by AvailableDeviceInfoDataLength per year, and the total
                        // has to stay within the bar's 0 to 100 range for the assignment to
                        // succeed.
                        progressBarChart.Value = progressBarChart.Value + AvailableDeviceInfoDataLength;
                        listcount++;
                        // listcount counts the years already added, so the break after the fifth
                        // limits the list to five years.
                        if (listcount > 4)
                            break;
                    }
                    break;
                case "Monthly":
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + DoGUIGetChartCombobox(mYear);
                    // Monthly adds one point per month folder of the selected year, in
                    // GetDirectories order.
                    dirArray = System.IO.Directory.GetDirectories(historyfilepath);
                    foreach (string pair in dirArray)
                    {
                        dirFile = new System.IO.DirectoryInfo(pair);
                        string monthofyear = System.IO.Path.GetFileNameWithoutExtension(pair);
                        Time_Value Sum_PAC_month = new Time_Value();
                        Time_Value result_month = new Time_Value();
                        bool zerofile = true;//used to fill zero data
                        foreach (var item_Acc in dirFile.GetFiles("*.csv"))
                        {
                            GetInverterHistoryDataFromFilezSum(dirFile + "\\" + item_Acc.Name, ValueName, ref Sum_PAC_month);
                            result_month.Value += Sum_PAC_month.Value;
                            result_month.SaveTime = Sum_PAC_month.SaveTime;
                            zerofile = false;
                        }
                        // A month folder with no CSV still gets a point, with Value 0 at the 1st
                        // of that month at 00:59:59. The folder name must be a number, because
                        // Convert.ToInt32 throws otherwise.
                        if (zerofile)
                        {
                            DateTime filemonth = new DateTime(Convert.ToInt32(DoGUIGetChartCombobox(mYear)), Convert.ToInt32(monthofyear), 1, 0, 59, 59);
                            result_month.SaveTime = filemonth;
                            result_month.Value = 0;
                        }

                        data.Add(result_month);
                        // The bar rises by 8 per month, so twelve month folders add 96, within the
                        // default maximum of 100.
                        progressBarChart.Value = progressBarChart.Value + 8;
                    }
                    break;
                case "Daily":
                    // Daily adds one summed point per CSV file in the month folder, in GetFiles
                    // order.
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + DoGUIGetChartCombobox(mYear) + "\\" + DoGUIGetChartCombobox(mMonth);                    
                    dirFile = new System.IO.DirectoryInfo(historyfilepath);
                    Time_Value Sum_PAC_day = new Time_Value();
                    bool zerofilezday = true;
                    FileInfo[] fifo = dirFile.GetFiles("*.csv");
                    int i = 0;
                    // Sum_PAC_day is reused for every file. Time_Value is a value type
                    // (GetInverterHistoryDataFromFile writes the fields of an unassigned local and
                    // then reads them), so each Add stores a copy and later files leave earlier
                    // points unchanged.
                    foreach (FileInfo item_Acc in fifo)
                    {
                        GetInverterHistoryDataFromFilezSum(historyfilepath + "\\" + item_Acc.Name, ValueName, ref Sum_PAC_day);
                        data.Add(Sum_PAC_day);
                        // The bar rises by 3 per file, so a month with 31 files adds 93.
                        progressBarChart.Value = progressBarChart.Value + 3;
                        zerofilezday = false;
                        i++;
                    }
                    // With no day files, one zero point is added for each day of the month. The
                    // loop stops when the date reaches the 1st of the next month, so a 30-day month
                    // gives 30 points.
                    if (zerofilezday)
                    {
                        // Starts at the 1st of the month at 00:59:59, the same time of day used
                        // above for empty months.
                        DateTime filemonth = new DateTime(Convert.ToInt32(DoGUIGetChartCombobox(mYear)), Convert.ToInt32(DoGUIGetChartCombobox(mMonth)), 1, 0, 59, 59);
                        DateTime lastday_month = filemonth.AddMonths(1);
                        int datecompare = 0;
                        while (true)
                        {
                            Sum_PAC_day.SaveTime = filemonth;
                            Sum_PAC_day.Value = 0;
                            data.Add(Sum_PAC_day);
                            filemonth = filemonth.AddDays(1);
                            datecompare = DateTime.Compare(filemonth, lastday_month);
                            if (datecompare >= 0)
                                break;
                        }
                    }
                    break;
                case "Hourly":
                    // Hourly reads every row of the selected day's file as a separate point. The
                    // bar is not advanced before the final 100.
                    historyfilepath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + DoGUIGetChartCombobox(mYear) + "\\" + DoGUIGetChartCombobox(mMonth) + "\\" + DoGUIGetChartCombobox(mDay)+".csv";                    
                    GetInverterHistoryDataFromFile(historyfilepath, ValueName, ref data);
                    break;
                default:
                    break;
            }
            // Setting 100 marks completion, whatever was added before.
            progressBarChart.Value = 100;
        }


        /// <summary>
        /// Reads one CSV file into data, one point per row, using the column whose header equals
        /// ValueName and the column headed "Time". If the path is missing, it returns silently with
        /// data unchanged. In this file it is called for the Hourly case, where the path is checked
        /// as a file.
        /// </summary>
        public void GetInverterHistoryDataFromFile(string path, string ValueName, ref List<Time_Value> data)
        {
            // 功用: 讀取特定csv檔案


            if (DoGUIGetChartCombobox(mTimeInterval) == "Hourly")
            {
                if (!File.Exists(path))
                    return;
            }
            else
            {
                if (!System.IO.Directory.Exists(path))
                    return;
            }
            // The file is copied to "<name>temp.csv" in the same folder, and the copy is read and
            // then deleted. Attributes are set to Normal on the source and on any leftover copy,
            // which clears read-only so the old copy can be deleted before File.Copy.
            string sourceDirectory = Path.GetDirectoryName(path);
            string FileName = Path.GetFileNameWithoutExtension(path);

            File.SetAttributes(path, FileAttributes.Normal);
            string pathtemp1 = sourceDirectory + "\\" + FileName + "temp.csv";
            if (File.Exists(pathtemp1))
            {
                File.SetAttributes(pathtemp1, FileAttributes.Normal);
                File.Delete(pathtemp1);//else file name collision
            }
            File.Copy(path, pathtemp1, true);
            using (CsvFileReader reader = new CsvFileReader(pathtemp1))
            {
                CsvRow row = new CsvRow();
                // The first row is the header. A header that lacks ValueName or "Time" leaves that
                // index at 0, the first column.
                reader.ReadRow(row);
                int columncount = 0;
                int timecountindex = 0;
                int tagcountindex = 0;
                foreach (string query in row)
                {
                    if (query == ValueName)
                        tagcountindex = columncount;
                    if (query == "Time")
                        timecountindex = columncount;
                    columncount++;
                }
                IFormatProvider culture = new CultureInfo("zh-TW", true);
                DateTime timemp = DateTime.MinValue;
                decimal Tagmp = 0;
                bool badrow = false;
                // Each later row becomes one point. DateTime.Parse here uses the current thread
                // culture.
                while (reader.ReadRow(row))
                {
                    // A row shorter than either chosen column ends the whole read early. Rows
                    // already added to data stay, and the temp copy is deleted below.
                    if (timecountindex >= row.Count || tagcountindex >= row.Count)
                        break;
                    int i = 0;
                    foreach (string value in row)
                    {
                        try
                        {
                            if (i == timecountindex)
                                timemp = DateTime.Parse(value);
                            else if (i == tagcountindex)
                                Tagmp = Convert.ToDecimal(value);
                            i++;
                        }
                        catch
                        {
                            // Any unparsable time or value stops the read at that row with no
                            // error reported. Earlier rows are kept.
                            badrow = true;
                            break;
                        }
                    }//foreach (string value in row)
                    // badrow also ends the while loop, so no point is added for the failing row.
                    if (badrow)
                        break;
                    Time_Value outputdata;
                    outputdata.SaveTime = timemp;
                    outputdata.Value = Tagmp;
                    // timemp and Tagmp are reused across rows, but each stored row has set both,
                    // so every point carries its own row's values.
                    data.Add(outputdata);
                }//while (reader.ReadRow(row))
            }

            // The copy is deleted after the using block has disposed the reader, so the file is no
            // longer held open.
            File.Delete(pathtemp1);//else file name collision
        }
        
        /// <summary>
        /// Sums one column over every data row of one CSV file. It writes back the total and the
        /// time of the last row. For example, rows of 2, 3 and 5 give Value 10 with the time of the
        /// third row. A short or bad row ends the sum, and the total of the rows before it is
        /// written back all the same, so a caller never reuses an earlier file's total.
        /// </summary>
        public void GetInverterHistoryDataFromFilezSum(string path, string ValueName, ref Time_Value data)
        {
            // 功用: 讀取特定csv檔案
            string sourceDirectory = Path.GetDirectoryName(path);
            // Uses the same temp-copy scheme as GetInverterHistoryDataFromFile: the source is read
            // through "<name>temp.csv", which is removed first if present and deleted after
            // reading.
            string FileName = Path.GetFileNameWithoutExtension(path);

            File.SetAttributes(path, FileAttributes.Normal);
            string pathtemp1 = sourceDirectory + "\\" + FileName + "temp.csv";
            if (File.Exists(pathtemp1))
            {
                File.SetAttributes(pathtemp1, FileAttributes.Normal);
                File.Delete(pathtemp1);//else file name collision
            }
            File.Copy(path, pathtemp1, true);

            using (CsvFileReader reader = new CsvFileReader(pathtemp1))
            {
                CsvRow row = new CsvRow();
                reader.ReadRow(row);
                int columncount = 0;
                int timecountindex = 0;
                int tagcountindex = 0;
                // The header row picks the summed column and the time column. A missing header
                // leaves its index at 0.
                foreach (string query in row)
                {
                    if (query == ValueName)
                        tagcountindex = columncount;
                    if (query == "Time")
                        timecountindex = columncount;
                    columncount++;
                }
                IFormatProvider culture = new CultureInfo("zh-TW", true);
                DateTime timemp = DateTime.MinValue;
                decimal Tagmp = 0;
                bool badrow = false;
                while (reader.ReadRow(row))
                {
                    if (timecountindex >= row.Count || tagcountindex >= row.Count)
                        break;
                    int i = 0;
                    foreach (string value in row)
                    {
                        try
                        {
                            // Value cells are added into Tagmp across rows, while timemp keeps
                            // only the most recent time.
                            if (i == timecountindex)
                                timemp = DateTime.Parse(value);
                            else if (i == tagcountindex)
                                Tagmp += Convert.ToDecimal(value);
                            i++;
                        }
                        catch
                        {
                            badrow = true;
                            break;
                        }
                    }//foreach (string value in row)
                    if (badrow)
                        break;
                }//while (reader.ReadRow(row))
                // A short or unparsable row ends the sum there; the rows before it are written
                // back. A file with a header and no rows yields Value 0 and SaveTime
                // DateTime.MinValue.
                data.SaveTime = timemp;
                data.Value = Tagmp;
            }


            File.Delete(pathtemp1);//else file name collision
        }
        /// <summary>
        /// Adds one point to seriesPac1, using Invoke to marshal to the UI thread when called from
        /// another thread. Any exception from that Invoke is swallowed, so a failed call just drops
        /// the point. The time is cut to the start of its interval before plotting: for Hourly,
        /// 14:37:05 becomes 14:00:00, and for Monthly any day becomes the 1st at 00:00, so columns
        /// line up with the axis unit.
        /// </summary>
        public void DoGUIUpdateDeviceDetailInfoHistoryChart(DateTime time, decimal y, ref Chart HistoryChart, bool clean)
        {
            // CC方法 for不同thread呼叫DLL元件問題
            if (this.InvokeRequired)
            {
                try
                {
                    GUIUpdateDeviceDetailInfoHistoryChart d =
                        new GUIUpdateDeviceDetailInfoHistoryChart(DoGUIUpdateDeviceDetailInfoHistoryChart);
                    this.Invoke(d, new object[] { time, y, HistoryChart, clean });
                }
                catch
                {
                }
            }
            else
            {
                // clean sets the axis to run from now to one hour ahead and removes all points
                // before this one is added.
                if (clean)
                {

                    HistoryChart.ChartAreas["chartAreaPac"].AxisX.Minimum = System.DateTime.Now.ToOADate();
                    HistoryChart.ChartAreas["chartAreaPac"].AxisX.Maximum = System.DateTime.Now.AddHours(1).ToOADate();
                    HistoryChart.Series["seriesPac1"].XValueType = ChartValueType.DateTime;
                    HistoryChart.Series["seriesPac1"].Points.Clear();
                }
                // An interval of 1 gives one label per unit of the IntervalType set when the chart
                // was built.
                HistoryChart.ChartAreas["chartAreaPac"].AxisX.Interval = 1;
                DateTime timemp = time.AddYears(-1);
                switch (DoGUIGetChartCombobox(mTimeInterval))
                {
                    case "Yearly":
                        time = new DateTime(time.Year, 1, 1, 0, 0, 0);
                        break;
                    case "Monthly":
                        time = new DateTime(time.Year, time.Month, 1, 0, 0, 0);
                        break;
                    case "Daily":
                        time = new DateTime(time.Year, time.Month, time.Day, 0, 0, 0);
                        break;
                    case "Hourly":
                        time = new DateTime(time.Year, time.Month, time.Day, time.Hour, 0, 0);
                        break;
                    default:
                        break;
                }
                HistoryChart.Series["seriesPac1"].Points.AddXY(time.ToOADate(), y);

                HistoryChart.Invalidate();
            }
        }
        /// <summary>
        /// Checks that the combo boxes the chosen interval needs are set: Device always, Year for
        /// Yearly and Monthly, Year and Month for Daily, and Year, Month and Day for Hourly. It
        /// then rebuilds the chart. An unrecognised interval passes the checks. The load runs
        /// synchronously inside this handler, with the button disabled in the meantime.
        /// </summary>
        private void button_ChartGO_Click(object sender, EventArgs e)
        {
            if (DoGUIGetChartCombobox(mDevice) == null)
            {
                MessageBox.Show("Please select a Device");
                return;
            }

            switch (DoGUIGetChartCombobox(mTimeInterval))
            {
                case "Yearly":
                    if (DoGUIGetChartCombobox(mYear) == null)
                    {
                        MessageBox.Show("Please select Year");
                        return;
                    }
                    break;
                case "Monthly":
                    if (DoGUIGetChartCombobox(mYear) == null)
                    {
                        MessageBox.Show("Please select Year");
                        return;
                    }
                    break;
                case "Daily":
                    if (DoGUIGetChartCombobox(mYear) == null || DoGUIGetChartCombobox(mMonth) == null)
                    {
                        MessageBox.Show("Please select Year and Month");
                        return;
                    }
                    break;
                case "Hourly":
                    if (DoGUIGetChartCombobox(mYear) == null || DoGUIGetChartCombobox(mMonth) == null || DoGUIGetChartCombobox(mDay) == null)
                    {
                        MessageBox.Show("Please select a Date");
                        return;
                    }
                    break;
                default:
                    break;
            }

            // Removing and then creating means a new bar starting at 0 replaces the one from the
            // last run.
            CreateProgressBarChartRemove();
            CreateProgressBarChart();
            progressBarChart.Value = 0;
            button_ChartGO.Enabled = false;

            // The order is: chart settings are refreshed for the selected path and date, the chart
            // area is cleared, the new chart is built and loaded, and then DoGUIUpdateChartArea
            // runs once the chart is in globe.HistoryChart.
            DoGUIUpdateInitChartSet((int)EnviromentOption.CHANGE_PATH_DATE, null);
            DoGUIUpdateChartAreaClear();

            CreateDeviceInfoInverterChart();
            DoGUIUpdateChartArea();

            button_ChartGO.Enabled = true;
        }

        /// <summary>
        /// Enables the date combos by interval index: 0 and 1 need only the year, 2 adds the month
        /// and 3 adds the day. Any other index, including -1 when nothing is selected, leaves them
        /// as they are.
        /// </summary>
        private void comboBox_AxisOfTime_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (comboBox_AxisOfTime.SelectedIndex)
            {
                case 0:
                    comboBox_Chartyear.Enabled = true;
                    comboBox_Chartmonth.Enabled = false;
                    comboBox_Chartday.Enabled = false;
                    break;
                case 1:
                    comboBox_Chartyear.Enabled = true;
                    comboBox_Chartmonth.Enabled = false;
                    comboBox_Chartday.Enabled = false;
                    break;
                case 2:
                    comboBox_Chartyear.Enabled = true;
                    comboBox_Chartmonth.Enabled = true;
                    comboBox_Chartday.Enabled = false;
                    break;
                case 3:
                    comboBox_Chartyear.Enabled = true;
                    comboBox_Chartmonth.Enabled = true;
                    comboBox_Chartday.Enabled = true;
                    break;
            }
        }

        /// <summary>
        /// Fills the month combo with the folder names under History\&lt;device&gt;\&lt;year&gt;.
        /// The names are also added to globe.Monthdirlist, which is not cleared here, so it grows
        /// each time a year is picked. Only PathTooLongException is caught, so a missing folder
        /// throws out of the handler.
        /// </summary>
        private void comboBox_Chartyear_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_DeviceID.SelectedItem == null)
                return;
            try
            {
                string device = comboBox_DeviceID.SelectedItem.ToString();
                string year = comboBox_Chartyear.SelectedItem.ToString();
                string monthpath = Application.StartupPath + "\\History\\" + device + "\\" + year;
                // Read all folder
                string[] MonthdirArray = System.IO.Directory.GetDirectories(monthpath);
                comboBox_Chartmonth.Items.Clear();
                foreach (string pair in MonthdirArray)
                {
                    globe.Monthdirlist.Add(System.IO.Path.GetFileNameWithoutExtension(pair));
                    comboBox_Chartmonth.Items.Add(System.IO.Path.GetFileNameWithoutExtension(pair));
                }
            }
            catch (System.IO.PathTooLongException ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }

        private void comboBox_Chartmonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_DeviceID.SelectedItem == null)
                return;
            try
            {
                string device = comboBox_DeviceID.SelectedItem.ToString();
                string year = comboBox_Chartyear.SelectedItem.ToString();
                string month = comboBox_Chartmonth.SelectedItem.ToString();
                string daypath = Application.StartupPath + "\\History\\" + device + "\\" + year + "\\" + month;
                // Read all folder
                string[] DaydirArray = System.IO.Directory.GetFiles(daypath);
                comboBox_Chartday.Items.Clear();
                foreach (string pair in DaydirArray)
                {
                    globe.Daydirlist.Add(System.IO.Path.GetFileNameWithoutExtension(pair));
                    comboBox_Chartday.Items.Add(System.IO.Path.GetFileNameWithoutExtension(pair));
                }
            }
            catch (System.IO.PathTooLongException ex)
            {
                System.Console.WriteLine(ex.Message);
            }
        }
        private void comboBox_DeviceID_SelectedIndexChanged(object sender, EventArgs e)
        {
            DoGUIUpdateInitChartSet((int)EnviromentOption.CHANGE_SAVE_HISTORY_DATA_FILE, null);
        }

        private void comboBox_Chartday_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_DeviceID.SelectedItem == null)
                return;
        }
        //automatic read

        private void btnReadRemoteRealTimeSettingInfoOneDevice_Click(object sender, EventArgs e)
        {
            // Reads the remote real-time setting block once, on a new highest-priority thread
            // running ReadParameter, after mb is closed. The thread is held only in a local
            // variable, so the stop paths above cannot abort it.
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();

            ParameterizedThreadStart pts = new ParameterizedThreadStart(ReadParameter);
            Thread t = new Thread(pts);

            sReadWriteParameter input_parameter = new sReadWriteParameter();
            input_parameter.registermode = RegisterMode.OneDevice;
            input_parameter.name = RemoteRealTimeSettingInfoName;
            input_parameter.totalparametercount = RemoteRealTimeSettingInfoDataLength;
            input_parameter.availableparametercount = AvailableRemoteRealTimeSettingInfoDataLength;
            input_parameter.startaddress = RemoteRealTimeSettingInfoDataStartAddress;
            input_parameter.unlock = true;
            input_parameter.readtextbox = true;
            input_parameter.values = new byte[0];


            //執行序1開始
            t.Priority = ThreadPriority.Highest;
            t.Start(input_parameter);
        }
        //automatic write
        private void btnSetRemoteRealTimeSettingInfoOneDevice_Click(object sender, EventArgs e)
        {
            // Writes the setting block. ReadTextBoxAndSetParameter gets the same name, lengths and
            // start address as the read button, with unlock false. As with the read, the thread is
            // local and runs until it ends.
            DoGUIClearlistBoxRegisterStatus();
            DoGUIUpdateRegisterStatus("", false);

            ParameterizedThreadStart pts = new ParameterizedThreadStart(ReadTextBoxAndSetParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter input_parameter = new sReadWriteParameter();
            input_parameter.registermode = RegisterMode.OneDevice;
            input_parameter.name = RemoteRealTimeSettingInfoName;
            input_parameter.totalparametercount = RemoteRealTimeSettingInfoDataLength;
            input_parameter.availableparametercount = AvailableRemoteRealTimeSettingInfoDataLength;
            input_parameter.startaddress = RemoteRealTimeSettingInfoDataStartAddress;
            input_parameter.unlock = false;
            input_parameter.readtextbox = true;
            input_parameter.values = new byte[0];


            //執行序1開始
            t.Priority = ThreadPriority.Highest;
            t.Start(input_parameter);
        }

        #region mouse over Image
        #endregion
    }
}
