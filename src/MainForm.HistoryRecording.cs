/*
 * Keeps per-device history CSV files for the monitored inverter and builds parts of the main
 * form's UI. ChartFileCalculate writes to globe.ChartDatawriter, so InitChartFileFunction must
 * have opened it first. It turns cumulative totals from GetSaveData into hourly increments held in
 * globe and writes one row per hour into a day file under History\SN<serial>\year\month, reopening
 * the writer after midnight. Two endless thread loops write timed rows, either of the
 * specify-address values or of the save_csv real-time values, into writers opened beforehand, and
 * only while data has arrived within the last minute. The remaining methods fill a year of day
 * files with random values, show tabs by level, poll a chosen register range, and build or refresh
 * the real-time panel and chart area.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.IO;


namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        #region For Create Fake File
        /// <summary>
        /// The following API is for creat fake file function.
        /// @datetime:2012/03/16.
        /// </summary>
        #region Create Chart File用來傳遞資料的資料「清單」
        private void CreatChartFileFunction()
        {

            /******************用來做顯示資料 歷史圖表 fake的檔案*******/
            int iYear = 2011;
            DateTime RecordTime = System.DateTime.Now;
            DateTime oTime = RecordTime;
            DateTime eTime = RecordTime;
            // RecordTime starts at the first hourly mark, 00:59:59 on 1 January. oTime marks the
            // end of that day and eTime the end of the year, and oTime moves one day per outer
            // pass.
            RecordTime = new DateTime(iYear, 1, 1, 0, 59, 59);
            oTime = new DateTime(iYear, 1, 1, 23, 59, 59);
            eTime = new DateTime(iYear, 12, 31, 23, 59, 59);
            int dtc;
            // Each pass writes one day file. The inner loop writes 00:59:59 through 23:59:59,
            // which is 24 rows, and leaves RecordTime at 00:59:59 of the next day. When oTime
            // equals eTime the compare gives 0, so 31 December is still written, giving one file
            // for every day of iYear.
            do
            {
                // The folder name is the device text from DoGUIGetChartCombobox(mDevice), and the
                // year is always iYear rather than RecordTime's year.
                string filePath = Application.StartupPath + "\\History\\" + DoGUIGetChartCombobox(mDevice) + "\\" + iYear.ToString() + "\\"
                     + RecordTime.ToString("MM");
                string ChartFilename = filePath + "\\" + RecordTime.ToString("dd") + ".csv";

                // An existing day file is deleted before it is rewritten. An IOException on delete
                // breaks the outer loop, so generation stops for all remaining days, not just this
                // one.
                if (System.IO.File.Exists(ChartFilename))
                {
                    //文件存在刪除重新創建
                    try
                    {
                        System.IO.File.Delete(ChartFilename);
                    }
                    catch (System.IO.IOException ex)
                    {
                        Console.WriteLine(ex.Message);
                        break;
                    }
                }

                // Each folder level is created in turn, because the writer needs the whole month
                // folder to exist.
                string updatePath = Application.StartupPath + "\\History";
                if (!System.IO.Directory.Exists(updatePath))
                    System.IO.Directory.CreateDirectory(updatePath);

                updatePath = updatePath + "\\" + DoGUIGetChartCombobox(mDevice);
                if (!System.IO.Directory.Exists(updatePath))
                    System.IO.Directory.CreateDirectory(updatePath);

                updatePath = updatePath + "\\" + iYear.ToString();
                if (!System.IO.Directory.Exists(updatePath))
                    System.IO.Directory.CreateDirectory(updatePath);

                updatePath = updatePath + "\\" + RecordTime.ToString("MM");
                if (!System.IO.Directory.Exists(updatePath))
                    System.IO.Directory.CreateDirectory(updatePath);

                globe.ChartDatawriter = new CsvFileWriter(ChartFilename, false);
                CsvRow header = new CsvRow();
                header.Add("Time");
                header.Add("Ppv-Total H(KWHr)");
                header.Add("Pbat-Total H(KWHr)");
                header.Add("Pload-Total_H(KWHr)");
                header.Add("GridFeed-Total_H(KWHr)");
                header.Add("GridCharge-Total_H(KWHr)");
                globe.ChartDatawriter.WriteRow(header);
                // The same CsvRow object is reused for the data rows. It is cleared after every
                // write, so cells from one row never carry into the next.
                header.Clear();


                //以下是用來產生假的檔案內容 開始//
                Random rd = new Random();
                int Ppv_Value;
                int Pbat_Value;
                int Pload_Value;
                int Ggrid_F;
                int Ggrid_C;
                int MinValue = 0;
                int MaxValue = 10;
                int i = 0;
                do
                {
                    header.Add(RecordTime.ToString(globe.TimeFormat));
                    // Random.Next(0, 10) returns an integer from 0 to 9 inclusive.
                    Ppv_Value = rd.Next(MinValue, MaxValue);
                    Pbat_Value = rd.Next(MinValue, MaxValue);
                    Pload_Value = rd.Next(MinValue, MaxValue);
                    Ggrid_F = rd.Next(MinValue, MaxValue);
                    Ggrid_C = rd.Next(MinValue, MaxValue);
                    header.Add(Ppv_Value.ToString());
                    header.Add(Pbat_Value.ToString());
                    header.Add(Pload_Value.ToString());
                    header.Add(Ggrid_F.ToString());
                    header.Add(Ggrid_C.ToString());
                    globe.ChartDatawriter.WriteRow(header);
                    header.Clear();
                    RecordTime = RecordTime.AddHours(1);

                    // The loop stops as soon as RecordTime passes the end of the current day.
                    i = System.DateTime.Compare(RecordTime, oTime);
                    if (i > 0)
                        break;
                } while (true);
                // The day's writer is closed before the next pass opens a new file in
                // globe.ChartDatawriter.
                if (globe.ChartDatawriter != null) globe.ChartDatawriter.Close();

                oTime = oTime.AddDays(1);
                dtc = System.DateTime.Compare(oTime, eTime);
                if (dtc > 0)
                    break;
            } while (true);
        }
        #endregion
        #endregion

        #region Create Chart File
        /// <summary>
        /// The following API is for create chart file function.
        /// @datetime:2012/08/12.
        /// </summary>
        #region Init Chart File
        private void InitChartFileFunction(Byte[] ID)
        {
            #region 初始化自行計算的Chart參數
            DateTime NowTime = System.DateTime.Now;
            // The file path History\SN<serial>\yyyy\MM\dd.csv is built from the current clock.
            // ChartFileCalculate calls this again after the day ends, so it then opens the new
            // date's file.
            string filename = Application.StartupPath + "\\History\\SN" + globe.FormatSNtoName(ID) + "\\" + System.DateTime.Now.ToString("yyyy") + "\\"
                + System.DateTime.Now.ToString("MM") + "\\" + System.DateTime.Now.ToString("dd") + ".csv";

            List<CsvRow> data = new List<CsvRow>();

            // An existing day file is opened with true rather than false. Only the new-file branch
            // writes the header, so reopening a file never adds a second header row.
            if (System.IO.File.Exists(filename))
            {
                globe.ChartDatawriter = new CsvFileWriter(filename, true);
            }
            else
            {
                // Creates History, the serial folder, the year folder and the month folder in turn
                // before the file is created.
                string path = Application.StartupPath + "\\History";
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                path = path + "\\SN" + globe.FormatSNtoName(ID);
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                path = path + "\\" + System.DateTime.Now.ToString("yyyy");
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                path = path + "\\" + System.DateTime.Now.ToString("MM");
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                globe.ChartDatawriter = new CsvFileWriter(filename, false);
                NowTime = System.DateTime.Now;
                CsvRow header = new CsvRow();
                header.Add("Time");
                header.Add("Ppv-Total H(KWHr)");
                header.Add("Pbat-Total H(KWHr)");
                header.Add("Pload-Total_H(KWHr)");
                header.Add("GridFeed-Total_H(KWHr)");
                header.Add("GridCharge-Total_H(KWHr)");
                // The column order here matches the order in which ChartFileCalculate adds the
                // five deltas to each row.
                globe.ChartDatawriter.WriteRow(header);
            }
            #endregion
        }
        #endregion

        private void ChartFileCalculate()
        {

            Double Ppv_Current_Total;
            Double Pbat_Current_Total;
            Double Pload_Current_Total;
            Double GridFeed_Current_Total;
            Double GridCharge_Current_Total;

            // All five readings are running totals since the device started counting, not per-hour
            // values.
            Ppv_Current_Total = Convert.ToDouble(GetSaveData("Ppv-Total H").Value);       //------------------------發電總量
            Pbat_Current_Total = Convert.ToDouble(GetSaveData("Pbat-Total H").Value);     //------------------------電池充電總量
            Pload_Current_Total = Convert.ToDouble(GetSaveData("Pload-Total_H").Value);  //------------------------負載消耗總量
            GridFeed_Current_Total = Convert.ToDouble(GetSaveData("GridFeed-Total_H").Value); //-----------------------市電輸出總量
            GridCharge_Current_Total = Convert.ToDouble(GetSaveData("GridCharge-Total_H").Value); //-----------------------市電充電總量

            #region 使用原先的方式

            // A value of -1 in Ppv_Total_Start means no baseline exists yet. The first call only
            // stores all five baselines and adds nothing to any delta.
            if (globe.Ppv_Total_Start == -1)
            {
                globe.Ppv_Total_Start = Ppv_Current_Total;      //----------------------啟始總量，只要記錄一次
                globe.Pbat_Total_Start = Pbat_Current_Total;    //----------------------pbat啟始總量，只要記錄一次
                globe.Pload_Total_Start = Pload_Current_Total;  //----------------------pload啟始總量，只要記錄一次
                globe.GridFeed_Total_Start = GridFeed_Current_Total;    //----------------------grid_f啟始總量，只要記錄一次
                globe.GridCharge_Total_Start = GridCharge_Current_Total;    //----------------------grid_c啟始總量，只要記錄一次
            }
            else
            {
                // Only a rise is counted: the difference is added to the delta and the baseline
                // moves up. For example, with a start of 120.0 and a reading of 120.4, the delta
                // grows by 0.4 and the start becomes 120.4. A lower reading adds nothing and
                // leaves the start as it was, so counting resumes only once readings pass the old
                // start.
                if (Ppv_Current_Total > globe.Ppv_Total_Start)
                {
                    globe.Ppv_Total_Delta = globe.Ppv_Total_Delta + Ppv_Current_Total - globe.Ppv_Total_Start;  //-------------------------將這次度數加進去
                    globe.Ppv_Total_Start = Ppv_Current_Total;                              //-------------------------更新目前啟始度數
                }

                // The battery, load, grid-feed and grid-charge counters follow the same rule, each
                // tracked independently.
                if(Pbat_Current_Total > globe.Pbat_Total_Start)
                {
                    globe.Pbat_Total_Delta = globe.Pbat_Total_Delta + Pbat_Current_Total - globe.Pbat_Total_Start;
                    globe.Pbat_Total_Start = Pbat_Current_Total;
                }
                if(Pload_Current_Total > globe.Pload_Total_Start)
                {
                    globe.Pload_Total_Delta = globe.Pload_Total_Delta + Pload_Current_Total - globe.Pload_Total_Start;
                    globe.Pload_Total_Start = Pload_Current_Total;
                }
                if(GridFeed_Current_Total > globe.GridFeed_Total_Start)
                {
                    globe.GridFeed_Total_Delta = globe.GridFeed_Total_Delta + GridFeed_Current_Total - globe.GridFeed_Total_Start;
                    globe.GridFeed_Total_Start = GridFeed_Current_Total;
                }
                if(GridCharge_Current_Total > globe.GridCharge_Total_Start)
                {
                    globe.GridCharge_Total_Delta = globe.GridCharge_Total_Delta + GridCharge_Current_Total - globe.GridCharge_Total_Start;
                    globe.GridCharge_Total_Start = GridCharge_Current_Total;
                }
            }

            // A flag of 0 means the timing is not set yet. The first call schedules the save at
            // the end of the current hour and the file change at 23:59:59 today, without writing
            // anything. For example, a first call at 14:20 gives a save time of 14:59:59 and a
            // change time of 23:59:59.
            if (globe.Save_ChartData_Flag == 0)
            {
                globe.Save_ChartData_Flag = 1;
                System.DateTime nTime = System.DateTime.Now;
                globe.Save_Data_time = new System.DateTime(nTime.Year, nTime.Month, nTime.Day, nTime.Hour, 59, 59);
                globe.ChangeFile_Data_time = new System.DateTime(nTime.Year, nTime.Month, nTime.Day, 23, 59, 59);
            }
            else
            {
                System.DateTime nTime = System.DateTime.Now;
                int tCompare = DateTime.Compare(globe.Save_Data_time, nTime);
                int ChartIndex = -1;
                String ChartLogData = "";
                // Once the save time has passed, one row is written holding the hour's increments.
                // It is stamped with the save time, not the current time. The deltas are then
                // reset and the save time moves on one hour. Only one hour is written per call, so
                // after a gap later calls catch up hour by hour, and the first of those rows
                // carries everything gathered during the gap.
                if (tCompare <= 0)
                {
                    CsvRow HistoryData = new CsvRow();
                    HistoryData.Add(globe.Save_Data_time.ToString(globe.TimeFormat));
                    HistoryData.Add(globe.Ppv_Total_Delta.ToString());
                    HistoryData.Add(globe.Pbat_Total_Delta.ToString());
                    HistoryData.Add(globe.Pload_Total_Delta.ToString());
                    HistoryData.Add(globe.GridFeed_Total_Delta.ToString());
                    HistoryData.Add(globe.GridCharge_Total_Delta.ToString());
                    globe.ChartDatawriter.WriteRow(HistoryData);
                    globe.Ppv_Total_Delta = 0;
                    globe.Pbat_Total_Delta = 0;
                    globe.Pload_Total_Delta = 0;
                    globe.GridFeed_Total_Delta = 0;
                    globe.GridCharge_Total_Delta = 0;
                    // Combo selection values 0 to 4 pick one of the five counters; any other value
                    // sets ChartIndex to -1.
                    ChartIndex = DoGUIGetChartComboboxSelected(2);
                    if (ChartIndex == 0)
                        ChartLogData = globe.Ppv_Total_Delta.ToString();
                    else if (ChartIndex == 1)
                        ChartLogData = globe.Pbat_Total_Delta.ToString();
                    else if(ChartIndex == 2)
                        ChartLogData = globe.Pload_Total_Delta.ToString();
                    else if (ChartIndex == 3)
                        ChartLogData = globe.GridFeed_Total_Delta.ToString();
                    else if(ChartIndex == 4)
                        ChartLogData = globe.GridCharge_Total_Delta.ToString();
                    else
                        ChartIndex = -1;
                    globe.Save_Data_time = globe.Save_Data_time.AddHours(1);
                }

                nTime = System.DateTime.Now;
                int tCompare2 = DateTime.Compare(globe.ChangeFile_Data_time, nTime);
                // This check runs after the row write, so the 23:59:59 row still goes into the
                // closing day's file. After that, the writer is closed and InitChartFileFunction
                // opens today's file for the first entry of DeviceAddressTable. That table
                // therefore needs at least one entry.
                if (tCompare2 < 0)
                {
                    //新的Chart檔案 需傳入path
                    if (globe.ChartDatawriter != null) globe.ChartDatawriter.Close();
                    InitChartFileFunction(DeviceAddressTable[0].ID);
                    // The next file change is the end (23:59:59) of the day of the save time that
                    // has just been advanced.
                    globe.ChangeFile_Data_time = globe.Save_Data_time.Date.AddDays(1).AddSeconds(-1);
                }
            }
            #endregion
        }
        #endregion
        #region Real Time Power Info Data Save To History Data File by CVS file
        private void InitRealTimePowerInfoDataSaveFunction(Byte[] ID)
        {
            DateTime NewDataTime = System.DateTime.Now;
            // The path is History\SN<serial>\yyyy\MMddRealTimePower.csv: one file per day directly
            // inside the year folder, with no month folder.
            string filename = Application.StartupPath + "\\History\\SN" +
                globe.FormatSNtoName(ID) + "\\" + System.DateTime.Now.ToString("yyyy") + "\\" + System.DateTime.Now.ToString("MMdd") + "RealTimePower.csv";
            List<CsvRow> data = new List<CsvRow>();

            if (System.IO.File.Exists(filename))
            {
                NewDataTime = System.DateTime.Now;
                globe.HistoryDatawriter = new CsvFileWriter(filename, true);
                // Both branches set HistoryDataNewFileTime to 23:59:59 of the current day. For
                // example, a file opened at 09:15 gets that same day's 23:59:59.
                globe.HistoryDataNewFileTime = NewDataTime.Date.AddDays(1).AddSeconds(-1);
            }
            else
            {
                string path = Application.StartupPath + "\\History";
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                path = path + "\\SN" + globe.FormatSNtoName(ID);
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                path = path + "\\" + System.DateTime.Now.ToString("yyyy");
                if (!System.IO.Directory.Exists(path))
                    System.IO.Directory.CreateDirectory(path);

                globe.HistoryDatawriter = new CsvFileWriter(filename, false);
                NewDataTime = System.DateTime.Now;
                globe.HistoryDataNewFileTime = NewDataTime.Date.AddDays(1).AddSeconds(-1);
                CsvRow header = new CsvRow();
                header.Add("Time");
                // The header is Time followed by Name(UnitName) for each entry with save_csv set,
                // in table order. SaveRealTimePowerInfoHistoryDataToFileThread adds values using
                // the same filter and order, so the columns line up.
                for (Int32 i = 0; i < globe.SaveDataTypeTable_MI.Length; i++)
                {
                    if (globe.SaveDataTypeTable_MI[i].save_csv)
                        header.Add(globe.SaveDataTypeTable_MI[i].Name + "(" + globe.SaveDataTypeTable_MI[i].UnitName + ")");
                }
                globe.HistoryDatawriter.WriteRow(header);
            }
        }
        #endregion
        #region Save Specify Address Data To Response File
        /// <summary>
        /// Runs forever on its own thread. Once per HistoryDataRecordPeriod seconds it writes the
        /// current time plus every value in globe.SpecifyAddressDataValues to
        /// SpecifyAddressHistoryDatawriter, which must already be open.
        /// </summary>
        public void SaveSpecifyAddressHistoryDataToFileThread()
        {
            globe.HistoryDataLastRecordTime = DateTime.Now;
            globe.ResetLastRecordTime(ref globe.HistoryDataLastRecordTime, globe.globesetting.HistoryDataRecordPeriod);
            while (true)
            {
                System.DateTime CurTime = System.DateTime.Now;
                System.DateTime PreTime = globe.FormatTimeToYYYYMMDDHHMM(globe.HistoryDataLastRecordTime.AddSeconds(globe.globesetting.HistoryDataRecordPeriod));
                System.TimeSpan TS = CurTime - globe.HistoryDataLastRecordTime;
                // While less than one period has passed, the loop sleeps 50 ms and checks again. A
                // row is therefore written within about 50 ms after the period ends.
                if (TS.TotalMilliseconds < globe.globesetting.HistoryDataRecordPeriod * 1000 && TS.TotalMilliseconds > 0)
                {
                    System.Threading.Thread.Sleep(50);
                }
                else if (TS.TotalMilliseconds >= globe.globesetting.HistoryDataRecordPeriod * 1000 && TS.TotalMilliseconds < (globe.globesetting.HistoryDataRecordPeriod + 1) * 2000)
                {
                    // The write window runs from one period up to (period + 1) × 2 seconds; with a
                    // period of 10 that is 10000 to 21999 ms. The new mark drops its milliseconds,
                    // so 12:00:10.437 becomes 12:00:10.000, and the next period counts from a
                    // whole second.
                    globe.HistoryDataLastRecordTime = CurTime;
                    globe.HistoryDataLastRecordTime = globe.HistoryDataLastRecordTime.AddMilliseconds((globe.HistoryDataLastRecordTime.Millisecond * (-1)));
                    CsvRow HistoryData = new CsvRow();
                    HistoryData.Add(CurTime.ToString(globe.TimeFormat));
                    for (Int32 i = 0; i < globe.SpecifyAddressDataValues.Count; i++)
                        HistoryData.Add(globe.SpecifyAddressDataValues[i].value.ToString());
                    System.TimeSpan TS_TS = System.DateTime.Now - globe.DataLastReceivedTime;//----初始化變數
                    // The row is dropped when no data has arrived for 60 s or more. The mark has
                    // already been moved, though, so writing resumes at the next period after data
                    // returns.
                    if (TS_TS.TotalSeconds < 60)
                        globe.SpecifyAddressHistoryDatawriter.WriteRow(HistoryData);
                }
                else
                {
                    // The clock went back, or more than two periods passed (a clock change or a
                    // sleep): the period starts again from now.
                    globe.HistoryDataLastRecordTime = CurTime;
                }
            }
        }
        #endregion

        #region Save Real Time Power Info History Data To File
        /// <summary>
        /// Uses the same timing as the specify-address loop. It writes the Value of every save_csv
        /// entry in SaveDataTypeTable_MI to HistoryDatawriter, matching the header written by
        /// InitRealTimePowerInfoDataSaveFunction.
        /// </summary>
        public void SaveRealTimePowerInfoHistoryDataToFileThread()
        {
            globe.HistoryDataLastRecordTime = DateTime.Now;
            globe.ResetLastRecordTime(ref globe.HistoryDataLastRecordTime, globe.globesetting.HistoryDataRecordPeriod);
            while (true)
            {
                System.DateTime CurTime = System.DateTime.Now;
                System.DateTime PreTime = globe.FormatTimeToYYYYMMDDHHMM(globe.HistoryDataLastRecordTime.AddSeconds(globe.globesetting.HistoryDataRecordPeriod));
                System.TimeSpan TS = CurTime - globe.HistoryDataLastRecordTime;
                // A difference of exactly zero fails both tests and falls into the restart branch
                // below.
                if (TS.TotalMilliseconds < globe.globesetting.HistoryDataRecordPeriod * 1000 && TS.TotalMilliseconds > 0)
                {
                    System.Threading.Thread.Sleep(50);
                }
                else if (TS.TotalMilliseconds >= globe.globesetting.HistoryDataRecordPeriod * 1000 && TS.TotalMilliseconds < (globe.globesetting.HistoryDataRecordPeriod + 1) * 2000)
                {
                    globe.HistoryDataLastRecordTime = CurTime;
                    globe.HistoryDataLastRecordTime = globe.HistoryDataLastRecordTime.AddMilliseconds((globe.HistoryDataLastRecordTime.Millisecond * (-1)));
                    CsvRow HistoryData = new CsvRow();
                    HistoryData.Add(CurTime.ToString(globe.TimeFormat));
                    for (Int32 i = 0; i < globe.SaveDataTypeTable_MI.Length; i++)
                    {
                        if (globe.SaveDataTypeTable_MI[i].save_csv)
                            HistoryData.Add(globe.SaveDataTypeTable_MI[i].Value);
                    }
                    System.TimeSpan TS_TS = System.DateTime.Now - globe.DataLastReceivedTime;//----初始化變數
                    if (TS_TS.TotalSeconds < 60)
                        globe.HistoryDatawriter.WriteRow(HistoryData);
                }
                else
                {
                    // If the clock moved back or more than two periods passed, timing restarts
                    // from now without writing a row.
                    globe.HistoryDataLastRecordTime = CurTime;
                }
            }
        }
        #endregion

        #region Others
        /// <summary>
        /// The following API is the ohter functions.
        /// </summary>
        public string FormatSNtoName(Byte[] ID)
        {
            // Each byte becomes two uppercase hex digits, joined with no separator. For example,
            // {0x1A, 0x05} gives "1A05", and an empty array gives an empty string.
            String[] arr = new String[ID.Length];
            for (Int32 i = 0; i < ID.Length; i++)
                arr[i] = ID[i].ToString("x2").ToUpper();
            return string.Join("", arr);
        }

        public DeviceData GetInverter(Byte slaveID)
        {
            // The loop runs over a copy made by ToList, so changes to the table during the scan do
            // not invalidate the enumerator. It returns the first entry whose Address equals
            // slaveID, or null if there is none.
            foreach (DeviceData iva in DeviceAddressTable.ToList())
            {
                if (iva.Address == slaveID)
                    return iva;
            }
            return null;
        }

        public void Controltabpage(uint Level)
        {
            // Setting a page's Parent to tabControl shows the page, and setting it to null removes
            // it. Level 0 and any level above 2 show only the main tab. Level 1 adds parameter
            // setting. Level 2 shows every tab except calibration and reloads the parameter
            // groups.
            switch (Level)
            {
                case 0:
                    tabMain.Parent = tabControl;
                    tabParameterSetting.Parent = null;
                    tabRWSpecifyAddress.Parent = null;
                    tabMonitorRealTimeInfo.Parent = null;
                    tabCalibration.Parent = null;
                    tabDebugLog.Parent = null;
                    tabParameterControl.Parent = null;
                    break;
                case 1:
                    tabMain.Parent = tabControl;
                    tabParameterSetting.Parent = tabControl;
                    tabRWSpecifyAddress.Parent = null;
                    tabMonitorRealTimeInfo.Parent = null;
                    tabCalibration.Parent = null;
                    tabDebugLog.Parent = null;
                    tabParameterControl.Parent = null;
                    break;
                case 2:
                    tabMain.Parent = tabControl;
                    tabParameterSetting.Parent = tabControl;
                    tabRWSpecifyAddress.Parent = tabControl;
                    tabMonitorRealTimeInfo.Parent = tabControl;
                    tabCalibration.Parent = null;
                    tabDebugLog.Parent = tabControl;
                    tabParameterControl.Parent = tabControl;
                    globe.ID_Data_Parameter.Clear();
                    // Reloads the ID Data group from EEPROM_parameter. The version conversion
                    // below runs only when this read returns nonzero.
                    globe.ReadCsvFileStatus = GetParameterfileDate("EEPROM_parameter", "ID Data", ref globe.ID_Data_Parameter, ref globe.CsvParameterVersion);
                    int verflag = 0;
                    Double ver = 0;
                    if (globe.ReadCsvFileStatus != 0)
                    {
                        // verflag counts the entries before the one named EEPROM Version, so it
                        // ends at that entry's index.
                        foreach (ParameterTable pt in globe.ID_Data_Parameter)
                        {
                            if (pt.Name == "EEPROM Version")
                                break;
                            verflag += 1;
                        }
                        // The version text is parsed and then multiplied by 10 until its text has
                        // no point. For example, "2.5" becomes 2.5, then 25, and "25" is stored in
                        // the EEPROM Version entry.
                        ver = double.Parse(globe.CsvParameterVersion);
                        while (true)
                        {
                            if (ver.ToString().IndexOf(".") == -1)
                                break;
                            ver = ver * 10;
                        }
                        globe.ID_Data_Parameter[verflag].SetParameterValue(ver.ToString());
                    }
                    globe.Set_Info_Parameter.Clear();                                                    //----------------------------清空容器                  
                    // The other three groups come from the same file, and each result is combined
                    // into ReadCsvFileStatus with &=.
                    globe.ReadCsvFileStatus &= GetParameterfileDate("EEPROM_parameter", "Set Info", ref globe.Set_Info_Parameter, ref globe.CsvParameterVersion);//------------------讀取檔案
                    globe.Calibration_Info_Parameter.Clear();                                                    //----------------------------清空容器                  
                    globe.ReadCsvFileStatus &= GetParameterfileDate("EEPROM_parameter", "Calibration Info", ref globe.Calibration_Info_Parameter, ref globe.CsvParameterVersion);//------------------讀取檔案
                    globe.Remote_Setting_Info_Parameter.Clear();                                                    //----------------------------清空容器                  
                    globe.ReadCsvFileStatus &= GetParameterfileDate("EEPROM_parameter", "Remote Setting Info", ref globe.Remote_Setting_Info_Parameter, ref globe.CsvParameterVersion);//------------------讀取檔案

                    // The labels are built only when all four groups were read.
                    GreateParameterLabel(globe.ReadCsvFileStatus);
                    labelCSVParameterVersion.Text = globe.CsvParameterVersion;
                    break;
                default:
                    tabMain.Parent = tabControl;
                    tabParameterSetting.Parent = null;
                    tabRWSpecifyAddress.Parent = null;
                    tabMonitorRealTimeInfo.Parent = null;
                    tabCalibration.Parent = null;
                    tabDebugLog.Parent = null;
                    tabParameterControl.Parent = null;
                    break;
            }
        }
        #endregion
        #region AutoReadDataOfSpecifyAddress
        private void AutoReadDataOfSpecifyAddress(Object o)
        {
            // The thread argument must be an sReadWriteParameter, or the cast throws.
            sReadWriteParameter specifyparameter = (sReadWriteParameter)o;
            DoGUIRWSpecifyAddressEnableBtn(false);
            CallbackShowDebugLog = ShowDebugLogInListBoxRegister;
            CallbackHandleResponse = HandleSpecifyAddressDataResponse;
            LaunchStartRegisterProcessGetOneAndWait(40);
            byte SlaveID = 0;
            // With exactly one device, its address is used directly. Otherwise the user picks a
            // device, and cancelling returns before any file or read message is set up.
            if (DeviceAddressTable.Count == 1)
                SlaveID = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref SlaveID))
                {
                    return;
                }
            }
            // The save file is prepared for the chosen device's ID, start address and count, and
            // then the read message is built from the same range.
            InitSpecifyAddressDataSaveFunction(mb.GetIDByAddress(SlaveID), specifyparameter.startaddress, specifyparameter.totalparametercount);
            BuildReadMessage(SlaveID, (ushort)specifyparameter.startaddress, (int)specifyparameter.totalparametercount);
            Boolean error;
            // Polls forever, once per second. A false result from SendReadRegisterByModbus(5)
            // marks the device unconfirmed, refreshes the register view and resends addresses; a
            // true result marks it confirmed. SlaveID must be in DeviceAddressTable, because
            // GetInverter's result is used directly.
            while (true)
            {
                error = SendReadRegisterByModbus(5);
                if (error == false)
                {
                    GetInverter(SlaveID).confirmed = false;
                    DoGUIUpdate("", (int)GUIUpdateType.Register, true);
                    registerprocess.SendAddressToInverters();
                }
                else
                {
                    GetInverter(SlaveID).confirmed = true;
                }
                System.Threading.Thread.Sleep(1000);
            }
        }
        #endregion
        #region Monitor Real Time Power Info Display Panel
        /// <summary>
        /// Builds one display row: a bold title label 190 wide and a regular value label 80 wide,
        /// both AvailableDeviceInfoDataLength high, inside a 330-wide panel with the given back
        /// color. The value label is named itemValueLabname, the same LabName later passed to
        /// DoGUIUpdateRealTimePowerItemValue.
        /// </summary>
        private FlowLayoutPanel NewMonitorRealTimePowerInfoDisplayItem(String itemTitleLabname, String itemTitletext, String itemValueLabname, String itemValuetext, Color Backcolor)
        {
            System.Windows.Forms.FlowLayoutPanel flowLayoutPanelItem = new System.Windows.Forms.FlowLayoutPanel();
            System.Windows.Forms.Label labelItemTitle = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelvalue = new System.Windows.Forms.Label();
            labelItemTitle.AutoSize = false;
            labelItemTitle.Location = new System.Drawing.Point(3, 0);
            labelItemTitle.Name = itemTitleLabname;
            labelItemTitle.Size = new System.Drawing.Size(190, AvailableDeviceInfoDataLength);
            labelItemTitle.TabIndex = 0;
            labelItemTitle.Text = itemTitletext;
            labelItemTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelItemTitle.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Bold);
            labelvalue.AutoSize = false;
            labelvalue.Location = new System.Drawing.Point(AvailableDeviceInfoDataLength, 0);
            labelvalue.Name = itemValueLabname;
            labelvalue.Size = new System.Drawing.Size(80, AvailableDeviceInfoDataLength);
            labelvalue.TabIndex = 1;
            labelvalue.Text = itemValuetext;
            labelvalue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelvalue.Font = new System.Drawing.Font("Arial", 10, System.Drawing.FontStyle.Regular);

            // FlowLayoutPanel places its children in the order they are added, so the value label
            // sits to the right of the title whatever their Location values say.
            flowLayoutPanelItem.Controls.Add(labelItemTitle);
            flowLayoutPanelItem.Controls.Add(labelvalue);
            flowLayoutPanelItem.Location = new System.Drawing.Point(336, 25);
            flowLayoutPanelItem.Name = "flowLayoutPanelMonitorRealTimePowerItem";
            flowLayoutPanelItem.Size = new System.Drawing.Size(330, AvailableDeviceInfoDataLength);
            flowLayoutPanelItem.TabIndex = 4;
            flowLayoutPanelItem.BackColor = Backcolor;
            // A zero margin lets rows added to the outer flow panel sit edge to edge.
            flowLayoutPanelItem.Margin = new Padding(0, 0, 0, 0);
            return flowLayoutPanelItem;
        }

        private void InitMonitorRealTimePowerInfoDisplayPanel()
        {
            for (Int32 i = 0; i < globe.SaveDataTypeTable_MI.ToList().Count; i++)
            {
                // A row is added only for entries with a non-empty LabName and show set. Colors
                // alternate by table index, not by row count, so skipping an entry can leave two
                // neighbouring rows the same color; for example, shown entries 0 and 2 are both
                // yellow.
                if (globe.SaveDataTypeTable_MI.ToList()[i].LabName != "" && globe.SaveDataTypeTable_MI.ToList()[i].show)
                {
                    flowLayoutPanelMonitorRealTimePower.Controls.Add(NewMonitorRealTimePowerInfoDisplayItem(globe.SaveDataTypeTable_MI.ToList()[i].LabName + "Title", globe.SaveDataTypeTable_MI.ToList()[i].Text + ":",
                    globe.SaveDataTypeTable_MI.ToList()[i].LabName, "", (i % 2) == 0 ? Color.Yellow : Color.LightBlue));
                    // Each value starts out empty and in black.
                    DoGUIUpdateRealTimePowerItemValue(globe.SaveDataTypeTable_MI.ToList()[i].LabName, "", Color.Black);
                }
            }
        }

        private void UpdateMonitorRealTimePowerInfoDisplayPanel()
        {
            for (int i = 0; i < globe.SaveDataTypeTable_MI.ToList().Count; i++)
            {
                Color value = Color.Black;
                LastHistoryDataType Value = globe.SaveDataTypeTable_MI.ToList()[i];
                // The four temperature entries turn red at 90 or more. Convert.ToDecimal needs
                // their Value to be numeric.
                switch (globe.SaveDataTypeTable_MI[i].Name)
                {
                    case "Inv_Temp":
                    case "PV1_Temp":
                    case "PV2_Temp":
                    case "DD_Temp":
                        if (Convert.ToDecimal(globe.SaveDataTypeTable_MI[i].Value) >= 90) value = Color.Red;
                        break;
                }
                // PbatSum is never updated. Every other entry shows its Value directly followed by
                // its UnitName, so a value of 230 with unit V shows as "230V".
                if (globe.SaveDataTypeTable_MI[i].Name == "PbatSum")
                    continue;
                DoGUIUpdateRealTimePowerItemValue(Value.LabName, Value.Value.ToString() + Value.UnitName, value);
            }
        }
        #endregion


        #region Update Chart Of History  Data
        public void DoGUIUpdateChartArea()
        {
            try
            {
                // When called from another thread, the method re-invokes itself on the UI thread
                // through the GUIUpdateChartArea delegate. On the UI thread it adds
                // globe.HistoryChart to groupBox_Chart. Any exception is swallowed, so a failure
                // just leaves the chart missing.
                if (this.InvokeRequired)
                {
                    GUIUpdateChartArea gui_write = new GUIUpdateChartArea(DoGUIUpdateChartArea);
                    this.Invoke(gui_write);
                }
                else
                {
                    groupBox_Chart.Controls.Add(globe.HistoryChart);
                }
            }
            catch (Exception)
            {
            }
        }

        public void DoGUIUpdateChartAreaClear()
        {
            try
            {
                // Follows the same thread-marshalling pattern as DoGUIUpdateChartArea, but removes
                // globe.HistoryChart from groupBox_Chart instead of adding it.
                if (this.InvokeRequired)
                {
                    GUIUpdateChartArea gui_write = new GUIUpdateChartArea(DoGUIUpdateChartAreaClear);
                    this.Invoke(gui_write);
                }
                else
                {
                    groupBox_Chart.Controls.Remove(globe.HistoryChart);
                }
            }
            catch (Exception)
            {
            }
        }

        #endregion

    }
}
