/*
 * Holds the state that the monitor's forms and protocol code share, plus the lookup tables and
 * helpers they work from. NewAllMonitorRealTimePowerTable fills two arrays: one describing each
 * register by address, run length, scale and unit, and one listing named values with their labels,
 * units, flags and a query-style text fragment. Both arrays stay null until it runs.
 * InitHistoryDataLogger opens a per-meter, per-day CSV file under the startup folder and writes a
 * header row when needed. The remaining methods trim DateTime values to a day, a minute or a
 * record slot, and do decimal arithmetic through scaled intermediates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;

using System.Threading;
using System.IO.Ports;
using System.IO;

using System.Diagnostics;


using System.Resources;
using System.Windows.Forms.DataVisualization.Charting;

namespace Monitor_AP_PV_Inverter
{
    /// <summary>
    /// All members are instance members, so two Globe objects would carry separate register tables,
    /// CSV writers and delta totals. None of the methods take a lock, and every field marked public
    /// can be replaced by any code holding the instance.
    /// </summary>
    public class Globe
    {
        #region -- Variable --
        #region -- Public --
        public uint LoginID;
        /// <summary>
        /// The settings, main form and protocol references start null and are never assigned inside
        /// this class, so whoever creates the Globe has to set them before any code reads them.
        /// </summary>
        public GlobeSetting globesetting;
        public MainForm main;
        public ModbusProtocol modbus;

        /// <summary>
        /// Null until assigned from outside, like the references above.
        /// </summary>
        public ResourceManager rm;

        /// <summary>
        /// The "zz" specifier writes the UTC offset as signed two-digit hours, so a local time at
        /// UTC+8 ends in "+08". In a .NET custom format, "/" and ":" are replaced by the current
        /// culture's date and time separators, so the exact text can differ between machines.
        /// </summary>
        public String TimeFormat = "yyyy/MM/dd HH:mm:ss zz";
        /// <summary>
        /// This format has no offset part, so a value written with it carries no time-zone
        /// information. The hyphens are literal characters, while the colons still follow the
        /// culture's time separator.
        /// </summary>
        public String TimeFormatPartnerPeople = "yyyy-MM-dd HH:mm:ss";

        //ReadParameter Information
        public int InverterONOFFline = 0;

        //Debug log
        public DebugLog debuglog;
        //History form data
        public Chart HistoryChart;
        /// <summary>
        /// The three CsvFileWriter fields start null and are not opened here. The per-meter writer
        /// that InitHistoryDataLogger opens is stored on the PW3 object passed to it, not in
        /// HistoryDatawriter below.
        /// </summary>
        public CsvFileWriter SpecifyAddressHistoryDatawriter;
        /// <summary>
        /// Until assigned, each of these DateTime fields holds default(DateTime), which is
        /// DateTime.MinValue, so any real time compares as later than a fresh field.
        /// </summary>
        public DateTime HistoryDataLastRecordTime;
        public DateTime HistoryDataNewFileTime;
        public DateTime DataLastReceivedTime;
        public CsvFileWriter HistoryDatawriter;
        public CsvFileWriter ChartDatawriter;

        /// <summary>
        /// Titles and values for chosen addresses are kept in two separate lists that both start
        /// empty. Nothing here ties their lengths together, so code that pairs them by index has to
        /// keep them aligned itself.
        /// </summary>
        public List<String> SpecifyAddressDataTitle = new List<String>();
        public List<SpecifyAddressData> SpecifyAddressDataValues = new List<SpecifyAddressData>();

        //DeltaPlot
        public double Ppv_Total_Start = -1;
        public double Pbat_Total_Start = -1;
        public double Pload_Total_Start = -1;
        public double GridFeed_Total_Start = -1;
        public double GridCharge_Total_Start = -1;

        /// <summary>
        /// Each delta starts at 0 and each matching start value above starts at -1; the pairs match
        /// by name (Ppv, Pbat, Pload, GridFeed, GridCharge). These five names are the same five
        /// energy totals whose H and L registers run from 0x00C7 to 0x00D0 in the register table.
        /// </summary>
        public double Ppv_Total_Delta = 0;
        public double Pbat_Total_Delta = 0;
        public double Pload_Total_Delta = 0;
        public double GridFeed_Total_Delta = 0;
        public double GridCharge_Total_Delta = 0;

        // Save CSV file
        public int Save_ChartData_Flag = 0;

        //Inverter Monitor Data
        public MonitorComInverterType[] MonitorTypeTable_COM_MI;
        /// <summary>
        /// This array and MonitorTypeTable_COM_MI are both null until
        /// NewAllMonitorRealTimePowerTable runs. Calling that method again replaces both with fresh
        /// arrays, so any Value already stored in the old register entries is dropped.
        /// </summary>
        public LastHistoryDataType[] SaveDataTypeTable_MI;
        #endregion

        #region -- Private --
        #endregion
        #endregion

        #region -- Function --
        #region -- Public --      

        /// <summary>
        /// Turns a byte array into an upper-case hexadecimal string with two characters per byte
        /// and no separators, so {0x0A, 0xFF, 0x01} gives "0AFF01". An empty array gives an empty
        /// string, and a null array throws at ID.Length.
        /// </summary>
        public string FormatSNtoName(byte[] ID)
        {
            string[] SNString = new string[ID.Length];
            for (int i = 0; i < ID.Length; i++)
            {
                // The "x2" format pads each byte to two lowercase digits, so 0x0A becomes "0a"
                // rather than "a", and ToUpper then makes it "0A". Without the padding, bytes
                // below 0x10 would shrink to one digit and the joined string could no longer be
                // split back into bytes.
                SNString[i] = ID[i].ToString("x2").ToUpper();
            }
            // Joining with an empty separator keeps the result exactly twice as long as the array.
            return string.Join("", SNString);
        }

        /// <summary>
        /// Opens the history CSV writer for one meter for the current local day and stores it on
        /// powermeter. The file sits in a folder named after the meter's SlaveID under PW3_LOG and
        /// is named by the eight-digit date plus .csv. Because powermeter is passed by ref, the new
        /// writer reaches the caller's variable even if PW3 is a value type.
        /// </summary>
        public void InitHistoryDataLogger(ref PW3 powermeter, Boolean ForceNewFile)
        {
            // SlaveID is written with ToString, so slave 3 gives PW3_LOG\3\ under the startup
            // folder. The trailing backslash lets the file name be appended directly.
            string PW3_SN_Path = PW3HistoryFolderPath + powermeter.SlaveID.ToString() + "\\";

            // CreateDirectory also creates PW3_LOG itself if it is missing, so the first call for
            // any meter works even when neither folder exists yet.
            if (Directory.Exists(PW3_SN_Path) == false) Directory.CreateDirectory(PW3_SN_Path);

            // The date comes from the clock at call time. A writer opened late in one day keeps
            // writing to that day's file until this method is called again after midnight.
            String YYYYMMDD = (System.DateTime.Now.ToString("yyyyMMdd"));
            String HistoryDataFilePath = PW3_SN_Path + YYYYMMDD + ".csv";

            List<CsvRow> tempHD = new List<CsvRow>();

            // An existing file is kept only when its first row has the expected column count and
            // ForceNewFile is false. Every other case opens the writer with its second argument
            // false and writes a new header row first.
            if (File.Exists(HistoryDataFilePath) == true)
            {
                // Only the first row is read, as a header check. The reader is closed before any
                // writer is created for the same path, so the two are never open together.
                CsvFileReader reader = new CsvFileReader(HistoryDataFilePath);
                CsvRow row = new CsvRow();
                reader.ReadRow(row);
                reader.Close();

                // PW3_Column.Length - 1 + 1 is just PW3_Column.Length, which is seven. A first row
                // with six or with eight fields fails this test, so adding or removing a name in
                // PW3_Column makes each day's existing file be restarted on the next call.
                if (row.Count != (PW3_Column.Length - 1 + 1))//如果資料缺少欄位 棄置舊資料
                {
                    powermeter.HistoryDatawriter = new CsvFileWriter(HistoryDataFilePath, false);

                    CsvRow TempRow = new CsvRow();

                    // The header copies PW3_Column in order and is written before the method
                    // returns, so the first row a caller writes lands under it.
                    for (int i = 0; i < PW3_Column.Length; i++) TempRow.Add(PW3_Column[i]);
                    powermeter.HistoryDatawriter.WriteRow(TempRow);
                }
                else
                {
                    // ForceNewFile restarts a file whose header is already valid. When it is
                    // false, the writer is opened with true and no header row is written.
                    if (ForceNewFile == true)
                    {
                        powermeter.HistoryDatawriter = new CsvFileWriter(HistoryDataFilePath, false);

                        CsvRow TempRow = new CsvRow();

                        for (int i = 0; i < PW3_Column.Length; i++) TempRow.Add(PW3_Column[i]);
                        powermeter.HistoryDatawriter.WriteRow(TempRow);
                    }
                    else powermeter.HistoryDatawriter = new CsvFileWriter(HistoryDataFilePath, true);
                }
            }
            else
            {
                // A missing file is always started with the header, so every file this method
                // creates begins with the seven column names.
                powermeter.HistoryDatawriter = new CsvFileWriter(HistoryDataFilePath, false);

                CsvRow TempRow = new CsvRow();

                for (int i = 0; i < PW3_Column.Length; i++) TempRow.Add(PW3_Column[i]);
                powermeter.HistoryDatawriter.WriteRow(TempRow);
            }

        }

        /// <summary>
        /// Rebuilds both lookup arrays from literals each time it is called. The two arrays list
        /// their rows in different orders: FW Version and the RemoteSetting rows come first in the
        /// register table but last in the history table. An index into one therefore does not
        /// address the same name in the other, and rows line up only by their Name strings.
        /// </summary>
        public void NewAllMonitorRealTimePowerTable()
        {
            // Each entry gives name, display label, register address, run length, scale, unit
            // text, description, an initial value of 0 and a byte count. Quantity exceeds 1 only
            // on the first address of a run: the 15 at 0x0090 matches the fifteen addresses 0x0090
            // to 0x009E, and the 12 at 0x0200 matches 0x0200 to 0x020B. The scale multiplies the
            // raw value, so a raw 253 at 0x00B0 with 0.1 reads 25.3 °C. Split energy pairs use 100
            // on H and 0.01 on L: a raw 12 gives 1200 and a raw 3456 gives 34.56.
            MonitorTypeTable_COM_MI = new MonitorComInverterType[]
            {
                new MonitorComInverterType("FW Version", "", 0x0008, 1, 1m, "", "FW Version", 0, 1),
                //remote setting  from 144
                new MonitorComInverterType("RemoteSetting Mode", "", 0x0090, 15, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting highprice_hour_start", "", 0x0091, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting highprice_min_start", "", 0x0092, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting highprice_hour_end", "", 0x0093, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting highprice_min_end", "", 0x0094, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting MultiModule", "", 0x0095, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting BatteryPack", "", 0x0096, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r1", "", 0x0097, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r2", "", 0x0098, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r3", "", 0x0099, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r4", "", 0x009A, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r5", "", 0x009B, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r6", "", 0x009C, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r7", "", 0x009D, 1, 1m, "", "", 0, 1),
                new MonitorComInverterType("RemoteSetting r8", "", 0x009E, 1, 1m, "", "", 0, 1),

                //from 176
                new MonitorComInverterType("Inv_Temp", "labInv_Temp", 0x00B0, 20, (decimal)(1.0 / 10.0), "°C", "Inverter temperature", 0, 1),
                new MonitorComInverterType("PV1_Temp", "labPV1_Temp", 0x00B1, 1, (decimal)(1.0 / 10.0), "°C", "PV1 temperature", 0, 1),
                new MonitorComInverterType("PV2_Temp", "labPV2_Temp", 0x00B2, 1, (decimal)(1.0 / 10.0), "°C", "PV2 temperature", 0, 1),
                new MonitorComInverterType("DD_Temp", "labDD_Temp", 0x00B3, 1, (decimal)(1.0 / 10.0), "°C", "DD temperature", 0, 1),
                new MonitorComInverterType("Vpv_A", "labVpv_A", 0x00B4, 1, 1m, "V", "PV String1 input voltage", 0, 1),
                new MonitorComInverterType("Ipv_A", "labIpv_A", 0x00B5, 1, (decimal)(1.0 / 100.0), "A", "PV String1input current", 0, 1),
                new MonitorComInverterType("Ppv_A", "labPpv_A", 0x00B6, 1, (decimal)(1.0 / 1.0), "W", "PV String1input power", 0, 1),
                new MonitorComInverterType("Vpv_B", "labVpv_B", 0x00B7, 1, (decimal)(1.0 / 1.0), "V", "PV String2 input voltage", 0, 1),
                new MonitorComInverterType("Ipv_B", "labIpv_B", 0x00B8, 1, (decimal)(1.0 / 100.0), "A", "PV String2 input current", 0, 1),
                new MonitorComInverterType("Ppv_B", "labPpv_B", 0x00B9, 1, (decimal)(1.0 / 1.0), "W", "PV String2 input power", 0, 1),
                new MonitorComInverterType("Vac_A", "labVac_A", 0x00BA, 1, (decimal)(1.0 / 1.0), "V", "AC output voltage", 0, 1),
                new MonitorComInverterType("Iac_A", "labIac_A", 0x00BB, 1, (decimal)(1.0 / 100.0), "A", "AC output current", 0, 1),
                new MonitorComInverterType("Pac_A", "labPac_A", 0x00BC, 1, (decimal)(1.0 / 1.0), "W", "AC output power", 0, 1),
                new MonitorComInverterType("VGrid_A", "labVGrid_A", 0x00BD, 1, (decimal)(1.0 / 1.0), "V", "Grid output voltage", 0, 1),
                new MonitorComInverterType("IGrid_A", "labIGrid_A", 0x00BE, 1, (decimal)(1.0 / 100.0), "A", "Grid output current", 0, 1),
                new MonitorComInverterType("PGrid_A", "labPGrid_A", 0x00BF, 1, (decimal)(1.0 / 1.0), "W", "Grid output power", 0, 1),
                new MonitorComInverterType("VBattery", "labVBattery", 0x00C0, 1, (decimal)(1.0 / 10.0), "V", "Battery output voltage", 0, 1),
                new MonitorComInverterType("IBattery", "labIBattery", 0x00C1, 1, (decimal)(1.0 / 10.0), "A", "Battery output current", 0, 1),
                new MonitorComInverterType("VBus", "labVBus", 0x00C2, 1, (decimal)(1.0 / 10.0), "V", "Bus output voltage", 0, 1),
                new MonitorComInverterType("IBus", "labIBus", 0x00C3, 1, (decimal)(1.0 / 10.0), "A", "Bus output current", 0, 1),
                new MonitorComInverterType("Ppv_Total", "labPpv_Total", 0x00C4, 24, (decimal)(1.0 / 1.0), "W", "Total PV Power", 0, 1),
                new MonitorComInverterType("Ppv-Today H", "labPpv-Today", 0x00C5, 1, (decimal)(100.0/1.0), "KWHr", "Today Pv intput energy", 0, 2),
                new MonitorComInverterType("Ppv-Today L", "labPpv-Today", 0x00C6, 1, (decimal)(1/ 100.0), "KWHr", "Today Pv intput energy", 0, 1),
                new MonitorComInverterType("Ppv-Total H", "labPpv-Total", 0x00C7, 1, (decimal)(100.0), "KWHr", "Total Pv intput energy", 0, 2),
                new MonitorComInverterType("Ppv-Total L", "labPpv-Total", 0x00C8, 1, (decimal)(1.0 / 100.0), "KWHr", "Total Pv intput energy", 0, 1),
                new MonitorComInverterType("Pbat-Total H", "labPbat-Total", 0x00C9, 1, (decimal)(100.0 / 1.0), "KWHr", "Total Battery intput energy", 0, 2),
                new MonitorComInverterType("Pbat-Total L", "labPbat-Total", 0x00CA, 1, (decimal)(1.0 / 100.0), "KWHr", "Total Battery intput energy", 0, 1),
                new MonitorComInverterType("Pload-Total_H", "labPload-Total", 0x00CB, 1, (decimal)(100.0 / 1.0), "KWHr", "Total Load output energy", 0, 2),
                new MonitorComInverterType("Pload-Total_L", "labPload-Total", 0x00CC, 1, (decimal)(1.0 / 100.0), "KWHr", "Total Load output energy", 0, 1),
                new MonitorComInverterType("GridFeed-Total_H", "labGridFeed-Total", 0x00CD, 1, (decimal)(100.0 / 1.0), "KWHr", "Total Feed-in output energy", 0, 2),
                new MonitorComInverterType("GridFeed-Total_L", "labGridFeed-Total", 0x00CE, 1, (decimal)(1.0 / 100.0), "KWHr", "Total Feed-in output energy", 0, 1),
                new MonitorComInverterType("GridCharge-Total_H", "labGridCharge-Total", 0x00CF, 1, (decimal)(100.0 / 1.0), "KWHr", "Total Grid charge input energy", 0, 2),
                new MonitorComInverterType("GridCharge-Total_L", "labGridCharge-Total", 0x00D0, 1, (decimal)(1.0 / 100.0), "KWHr", "Total Grid charge input energy", 0, 1),
                new MonitorComInverterType("On-grid Mode", "labOn-grid Mode", 0x00D1, 1, (decimal)(1.0/1.0), "", "On-grid Mode", 0, 1),
                new MonitorComInverterType("Sys_State", "labSys_State", 0x00D2, 1, (decimal)1.0, "", "SysA Operation Mode Table3-6", 0, 1),
                new MonitorComInverterType("SysA Error_COD1", "labSysAError_COD1", 0x00D3, 1, (decimal)1.0, "", "PV-Inverter Error Code1", 0, 1),
                new MonitorComInverterType("SysA Error_COD2", "labSysAError_COD2", 0x00D4, 1, (decimal)1.0, "", "PV-Inverter Error Code2", 0, 1),
                new MonitorComInverterType("SysA Error_COD3", "labSysAError_COD3", 0x00D5, 1, (decimal)1.0, "", "D/D Error Code", 0, 1),
                new MonitorComInverterType("SysA Error_COD4", "labSysAError_COD4", 0x00D6, 1, (decimal)1.0, "", "SysA error massage Table3-10", 0, 1),
                new MonitorComInverterType("SysA Error_COD5", "labSysAError_COD5", 0x00D7, 1, (decimal)1.0, "", "SysA error massage Table3-11", 0, 1),
                new MonitorComInverterType("SysA Error_COD6", "labSysAError_COD6", 0x00D8, 1, (decimal)1.0, "", "SysA error massage Table3-12", 0, 1),
                new MonitorComInverterType("Hybrid_Icon0", "labHybrid_Icon0", 0x00D9, 1, (decimal)1.0, "", "Hybrid_Icon0", 0, 1),
                new MonitorComInverterType("Hybrid_Icon1", "labHybrid_Icon1", 0x00DA, 1, (decimal)1.0, "", "Hybrid_Icon1", 0, 1),
                new MonitorComInverterType("Error_Code_Display", "labError_Code_Display", 0x00DB, 1, (decimal)1.0, "", "Error_Code_Display", 0, 1),
                new MonitorComInverterType("Battery_SOC", "labBattery_SOC", 0x00DC, 1, (decimal)1.0, "%", "Battery_SOC", 0, 1),
                new MonitorComInverterType("Invert_Frequency", "labInvert_Frequency", 0x00DD, 1, (decimal)(1.0 / 10.0), "Hz", "Invert_Frequency", 0, 1),
                new MonitorComInverterType("Grid_Frequenc", "labGrid_Frequenc", 0x00DE, 1, (decimal)(1.0 / 10.0), "Hz", "Grid_Frequenc", 0, 1),

                new MonitorComInverterType("BMS_Gauge_IC_current", "labBMS_Gauge_IC_current", 0x0200, 12, (decimal)1.0, "", "BMS Gauge IC current", 0, 1),
                new MonitorComInverterType("BMS_Status", "labBMS_Status", 0x0201, 1, (decimal)1.0, "", "BMS Status", 0, 1),
                new MonitorComInverterType("BMS_Error", "labBMS_Error", 0x0202, 1, (decimal)1.0, "", "BMS Error", 0, 1),
                new MonitorComInverterType("BMS_SOC", "labBMS_SOC", 0x0203, 1, (decimal)1.0, "", "BMS SOC", 0, 1),
                new MonitorComInverterType("BMS_Voltage", "labBMS_Voltage", 0x0204, 1, (decimal)1.0, "", "BMS Voltage", 0, 1),
                new MonitorComInverterType("BMS_Current", "labBMS_Current", 0x0205, 1, (decimal)1.0, "", "BMS Current", 0, 1),
                new MonitorComInverterType("BMS_MaxTemperature", "labBMS_MaxTemperature", 0x0206, 1, (decimal)1.0, "", "BMS Max Temperature", 0, 1),
                new MonitorComInverterType("BMS_MinTemperature", "labBMS_MinTemperature", 0x0207, 1, (decimal)1.0, "", "BMS Min Temperature", 0, 1),
                new MonitorComInverterType("BMS_Max_charge_discharge_current", "labBMS_Max_charge_discharge_current", 0x0208, 1, (decimal)1.0, "", "BMS Max charge/discharge current", 0, 1),
                new MonitorComInverterType("BMS_Gauge_RM", "labBMS_Gauge_RM", 0x0209, 1, (decimal)1.0, "", "BMS Gauge RM", 0, 1),
                new MonitorComInverterType("BMS_Gauge_FCC", "labBMS_Gauge_FCC", 0x020A, 1, (decimal)1.0, "", "BMS Gauge FCC", 0, 1),
                new MonitorComInverterType("BMS_CycleCount", "labBMS_CycleCount", 0x020B, 1, (decimal)1.0, "", "BMS Cycle Count", 0, 1),
                new MonitorComInverterType("BMS_Cell1_Voltage", "labBMS_Cell1_Voltage", 0x020C, 32, (decimal)1.0, "", "BMS Cell 1 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell2_Voltage", "labBMS_Cell2_Voltage", 0x020D, 1, (decimal)1.0, "", "BMS Cell 2 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell3_Voltage", "labBMS_Cell3_Voltage", 0x020E, 1, (decimal)1.0, "", "BMS Cell 3 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell4_Voltage", "labBMS_Cell4_Voltage", 0x020F, 1, (decimal)1.0, "", "BMS Cell 4 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell5_Voltage", "labBMS_Cell5_Voltage", 0x0210, 1, (decimal)1.0, "", "BMS Cell 5 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell6_Voltage", "labBMS_Cell6_Voltage", 0x0211, 1, (decimal)1.0, "", "BMS Cell 6 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell7_Voltage", "labBMS_Cell7_Voltage", 0x0212, 1, (decimal)1.0, "", "BMS Cell 7 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell8_Voltage", "labBMS_Cell8_Voltage", 0x0213, 1, (decimal)1.0, "", "BMS Cell 8 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell9_Voltage", "labBMS_Cell9_Voltage", 0x0214, 1, (decimal)1.0, "", "BMS Cell 9 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell10_Voltage", "labBMS_Cell10_Voltage", 0x0215, 1, (decimal)1.0, "", "BMS Cell 10 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell11_Voltage", "labBMS_Cell11_Voltage", 0x0216, 1, (decimal)1.0, "", "BMS Cell 11 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell12_Voltage", "labBMS_Cell12_Voltage", 0x0217, 1, (decimal)1.0, "", "BMS Cell 12 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell13_Voltage", "labBMS_Cell13_Voltage", 0x0218, 1, (decimal)1.0, "", "BMS Cell 13 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell14_Voltage", "labBMS_Cell14_Voltage", 0x0219, 1, (decimal)1.0, "", "BMS Cell 14 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell15_Voltage", "labBMS_Cell15_Voltage", 0x021A, 1, (decimal)1.0, "", "BMS Cell 15 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell16_Voltage", "labBMS_Cell16_Voltage", 0x021B, 1, (decimal)1.0, "", "BMS Cell 16 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell17_Voltage", "labBMS_Cell17_Voltage", 0x021C, 1, (decimal)1.0, "", "BMS Cell 17 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell18_Voltage", "labBMS_Cell18_Voltage", 0x021D, 1, (decimal)1.0, "", "BMS Cell 18 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell19_Voltage", "labBMS_Cell19_Voltage", 0x021E, 1, (decimal)1.0, "", "BMS Cell 19 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell20_Voltage", "labBMS_Cell20_Voltage", 0x021F, 1, (decimal)1.0, "", "BMS Cell 20 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell21_Voltage", "labBMS_Cell21_Voltage", 0x0220, 1, (decimal)1.0, "", "BMS Cell 21 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell22_Voltage", "labBMS_Cell22_Voltage", 0x0221, 1, (decimal)1.0, "", "BMS Cell 22 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell23_Voltage", "labBMS_Cell23_Voltage", 0x0222, 1, (decimal)1.0, "", "BMS Cell 23 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell24_Voltage", "labBMS_Cell24_Voltage", 0x0223, 1, (decimal)1.0, "", "BMS Cell 24 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell25_Voltage", "labBMS_Cell25_Voltage", 0x0224, 1, (decimal)1.0, "", "BMS Cell 25 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell26_Voltage", "labBMS_Cell26_Voltage", 0x0225, 1, (decimal)1.0, "", "BMS Cell 26 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell27_Voltage", "labBMS_Cell27_Voltage", 0x0226, 1, (decimal)1.0, "", "BMS Cell 27 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell28_Voltage", "labBMS_Cell28_Voltage", 0x0227, 1, (decimal)1.0, "", "BMS Cell 28 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell29_Voltage", "labBMS_Cell29_Voltage", 0x0228, 1, (decimal)1.0, "", "BMS Cell 29 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell30_Voltage", "labBMS_Cell30_Voltage", 0x0229, 1, (decimal)1.0, "", "BMS Cell 30 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell31_Voltage", "labBMS_Cell31_Voltage", 0x022A, 1, (decimal)1.0, "", "BMS Cell 31 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell32_Voltage", "labBMS_Cell32_Voltage", 0x022B, 1, (decimal)1.0, "", "BMS Cell 32 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell33_Voltage", "labBMS_Cell33_Voltage", 0x022C, 32, (decimal)1.0, "", "BMS Cell 33 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell34_Voltage", "labBMS_Cell34_Voltage", 0x022D, 1, (decimal)1.0, "", "BMS Cell 34 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell35_Voltage", "labBMS_Cell35_Voltage", 0x022E, 1, (decimal)1.0, "", "BMS Cell 35 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell36_Voltage", "labBMS_Cell36_Voltage", 0x022F, 1, (decimal)1.0, "", "BMS Cell 36 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell37_Voltage", "labBMS_Cell37_Voltage", 0x0230, 1, (decimal)1.0, "", "BMS Cell 37 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell38_Voltage", "labBMS_Cell38_Voltage", 0x0231, 1, (decimal)1.0, "", "BMS Cell 38 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell39_Voltage", "labBMS_Cell39_Voltage", 0x0232, 1, (decimal)1.0, "", "BMS Cell 39 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell40_Voltage", "labBMS_Cell40_Voltage", 0x0233, 1, (decimal)1.0, "", "BMS Cell 40 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell41_Voltage", "labBMS_Cell41_Voltage", 0x0234, 1, (decimal)1.0, "", "BMS Cell 41 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell42_Voltage", "labBMS_Cell42_Voltage", 0x0235, 1, (decimal)1.0, "", "BMS Cell 42 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell43_Voltage", "labBMS_Cell43_Voltage", 0x0236, 1, (decimal)1.0, "", "BMS Cell 43 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell44_Voltage", "labBMS_Cell44_Voltage", 0x0237, 1, (decimal)1.0, "", "BMS Cell 44 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell45_Voltage", "labBMS_Cell45_Voltage", 0x0238, 1, (decimal)1.0, "", "BMS Cell 45 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell46_Voltage", "labBMS_Cell46_Voltage", 0x0239, 1, (decimal)1.0, "", "BMS Cell 46 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell47_Voltage", "labBMS_Cell47_Voltage", 0x023A, 1, (decimal)1.0, "", "BMS Cell 47 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell48_Voltage", "labBMS_Cell48_Voltage", 0x023B, 1, (decimal)1.0, "", "BMS Cell 48 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell49_Voltage", "labBMS_Cell49_Voltage", 0x023C, 1, (decimal)1.0, "", "BMS Cell 49 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell50_Voltage", "labBMS_Cell50_Voltage", 0x023D, 1, (decimal)1.0, "", "BMS Cell 50 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell51_Voltage", "labBMS_Cell51_Voltage", 0x023E, 1, (decimal)1.0, "", "BMS Cell 51 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell52_Voltage", "labBMS_Cell52_Voltage", 0x023F, 1, (decimal)1.0, "", "BMS Cell 52 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell53_Voltage", "labBMS_Cell53_Voltage", 0x0240, 1, (decimal)1.0, "", "BMS Cell 53 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell54_Voltage", "labBMS_Cell54_Voltage", 0x0241, 1, (decimal)1.0, "", "BMS Cell 54 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell55_Voltage", "labBMS_Cell55_Voltage", 0x0242, 1, (decimal)1.0, "", "BMS Cell 55 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell56_Voltage", "labBMS_Cell56_Voltage", 0x0243, 1, (decimal)1.0, "", "BMS Cell 56 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell57_Voltage", "labBMS_Cell57_Voltage", 0x0244, 1, (decimal)1.0, "", "BMS Cell 57 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell58_Voltage", "labBMS_Cell58_Voltage", 0x0245, 1, (decimal)1.0, "", "BMS Cell 58 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell59_Voltage", "labBMS_Cell59_Voltage", 0x0246, 1, (decimal)1.0, "", "BMS Cell 59 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell60_Voltage", "labBMS_Cell60_Voltage", 0x0247, 1, (decimal)1.0, "", "BMS Cell 60 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell61_Voltage", "labBMS_Cell61_Voltage", 0x0248, 1, (decimal)1.0, "", "BMS Cell 61 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell62_Voltage", "labBMS_Cell62_Voltage", 0x0249, 1, (decimal)1.0, "", "BMS Cell 62 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell63_Voltage", "labBMS_Cell63_Voltage", 0x024A, 1, (decimal)1.0, "", "BMS Cell 63 Voltage", 0, 1),
                new MonitorComInverterType("BMS_Cell64_Voltage", "labBMS_Cell64_Voltage", 0x024B, 1, (decimal)1.0, "", "BMS Cell 64 Voltage", 0, 1),

            };

            // History rows reuse the register table's Name strings but leave out the L halves of
            // split energy values, and they add BMS_AllCell_Voltage, which has no register row.
            // Every row passes 0x0000 as its address. The fragments are composite formats with
            // slots {0} and {1}, so formatting "&dh{0}_vbat={1}" with 2 and 52.3 yields
            // "&dh2_vbat=52.3". In every row the last flag is true exactly when the fragment is
            // non-empty. The middle flags are true, true for register rows; false, false for
            // BMS_AllCell_Voltage and the RemoteSetting rows; and true, false for FW Version.
            SaveDataTypeTable_MI = new LastHistoryDataType[]
            {
                new LastHistoryDataType(0x0000, "Inv_Temp", "labInv_Temp", "°C", "Inverter temperature", "0", "&dh{0}_inv_Temp={1}", true, true, true),
                new LastHistoryDataType(0x0000, "PV1_Temp", "labPV1_Temp", "°C", "PV1 temperature", "0", "&dh{0}_pv1_Temp={1}", true, true, true),
                new LastHistoryDataType(0x0000, "PV2_Temp", "labPV2_Temp", "°C", "PV2 temperature", "0", "&dh{0}_pv2_Temp={1}", true, true, true),
                new LastHistoryDataType(0x0000, "DD_Temp", "labDD_Temp", "°C", "DD temperature", "0", "&dh{0}_dd_Temp={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Vpv_A", "labVpv_A", "V", "PV String1 input voltage", "0", "&dh{0}_vpv_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Ipv_A", "labIpv_A", "A", "PV String1input current", "0", "&dh{0}_ipv_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Ppv_A", "labPpv_A", "W", "PV String1input power", "0", "&dh{0}_ppv_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Vpv_B", "labVpv_B", "V", "PV String2 input voltage", "0", "&dh{0}_vpv_b={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Ipv_B", "labIpv_B", "A", "PV String2 input current", "0", "&dh{0}_ipv_b={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Ppv_B", "labPpv_B", "W", "PV String2 input power", "0", "&dh{0}_ppv_b={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Vac_A", "labVac_A", "V", "AC output voltage", "0", "&dh{0}_vac_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Iac_A", "labIac_A", "A", "AC output current", "0", "&dh{0}_iac_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Pac_A", "labPac_A", "W", "AC output power", "0", "&dh{0}_pac_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "VGrid_A", "labVGrid_A", "V", "Grid output voltage", "0", "&dh{0}_vgrid_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "IGrid_A", "labIGrid_A", "A", "Grid output current", "0", "&dh{0}_igrid_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "PGrid_A", "labPGrid_A", "W", "Grid output power", "0", "&dh{0}_pgrid_a={1}", true, true, true),
                new LastHistoryDataType(0x0000, "VBattery", "labVBattery", "V", "Battery output voltage", "0", "&dh{0}_vbat={1}", true, true, true),
                new LastHistoryDataType(0x0000, "IBattery", "labIBattery", "A", "Battery output current", "0", "&dh{0}_ibat={1}", true, true, true),
                new LastHistoryDataType(0x0000, "VBus", "labVBus", "V", "Bus output voltage", "0", "&dh{0}_vbus={1}", true, true, true),
                new LastHistoryDataType(0x0000, "IBus", "labIBus", "A", "Bus output current", "0", "&dh{0}_ibus={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Ppv_Total", "labPpv_Total", "W", "Total PV Power", "0", "&dh{0}_ppv_total={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Ppv-Today H", "labPpv-Today", "KWHr", "Today Pv intput energy", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "Ppv-Total H", "labPpv-Total", "KWHr", "Total Pv intput energy", "0", "&dh{0}_epvtotal={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Pbat-Total H", "labPbat-Total", "KWHr", "Total Battery intput energy", "0", "&dh{0}_ebattotal={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Pload-Total_H", "labPload-Total", "KWHr", "Total Load output energy", "0", "&dh{0}_eloadtotal={1}", true, true, true),
                new LastHistoryDataType(0x0000, "GridFeed-Total_H", "labGridFeed-Total", "KWHr", "Total Feed-in output energy", "0", "&dh{0}_egridfeedtotal={1}", true, true, true),
                new LastHistoryDataType(0x0000, "GridCharge-Total_H", "labGridCharge-Total", "KWHr", "Total Grid charge input energy", "0", "&dh{0}_egridchargetotal={1}", true, true, true),
                new LastHistoryDataType(0x0000, "On-grid Mode", "labOn-grid Mode", "", "On-grid Mode", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "Sys_State", "labSys_State", "", "SysA Operation Mode Table3-6", "0", "&dh{0}_sys_state={1}", true, true, true),
                new LastHistoryDataType(0x0000, "SysA Error_COD1", "labSysAError_COD1", "", "PV-Inverter Error Code1", "1", "", true, true, false),
                new LastHistoryDataType(0x0000, "SysA Error_COD2", "labSysAError_COD2", "", "PV-Inverter Error Code2", "2", "", true, true, false),
                new LastHistoryDataType(0x0000, "SysA Error_COD3", "labSysAError_COD3", "", "D/D Error Code", "1", "", true, true, false),
                new LastHistoryDataType(0x0000, "SysA Error_COD4", "labSysAError_COD4", "", "SysA error massage Table3-10", "2", "", true, true, false),
                new LastHistoryDataType(0x0000, "SysA Error_COD5", "labSysAError_COD5", "", "SysA error massage Table3-11", "1", "", true, true, false),
                new LastHistoryDataType(0x0000, "SysA Error_COD6", "labSysAError_COD6", "", "SysA error massage Table3-12", "2", "", true, true, false),
                new LastHistoryDataType(0x0000, "Hybrid_Icon0", "labHybrid_Icon0", "", "Hybrid_Icon0", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "Hybrid_Icon1", "labHybrid_Icon1", "", "Hybrid_Icon1", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "Error_Code_Display", "labError_Code_Display", "", "Error_Code_Display", "0", "&dh{0}_Error_Code_Display={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Battery_SOC", "labBattery_SOC", "%", "Battery_SOC", "0", "&dh{0}_bat_soc={1}", true, true, true),
                new LastHistoryDataType(0x0000, "Invert_Frequency", "labInvert_Frequency", "Hz", "Invert_Frequency", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "Grid_Frequenc", "labGrid_Frequenc", "Hz", "Grid_Frequenc", "0", "", true, true, false),

                new LastHistoryDataType(0x0000, "BMS_Gauge_IC_current", "labBMS_Gauge_IC_current", "", "BMS Gauge IC current", "0", "&dh{0}_BMS_Gauge_IC_I={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Status", "labBMS_Status", "", "BMS Status", "0", "&dh{0}_BMS_Status={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Error", "labBMS_Error", "", "BMS Error", "0", "&dh{0}_BMS_Error={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_SOC", "labBMS_SOC", "", "BMS SOC", "0", "&dh{0}_BMS_SOC={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Voltage", "labBMS_Voltage", "", "BMS Voltage", "0", "&dh{0}_BMS_V={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Current", "labBMS_Current", "", "BMS Current", "0", "&dh{0}_BMS_I={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_MaxTemperature", "labBMS_MaxTemperature", "", "BMS Max Temperature", "0", "&dh{0}_BMS_MaxTemp={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_MinTemperature", "labBMS_MinTemperature", "", "BMS Min Temperature", "0", "&dh{0}_BMS_MinTemp={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Max_charge_discharge_current", "labBMS_Max_charge_discharge_current", "", "BMS Max charge/discharge current", "0", "&dh{0}_BMS_Max_I={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Gauge_RM", "labBMS_Gauge_RM", "", "BMS Gauge RM", "0", "&dh{0}_BMS_Gauge_RM={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Gauge_FCC", "labBMS_Gauge_FCC", "", "BMS Gauge FCC", "0", "&dh{0}_BMS_Gauge_FCC={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_CycleCount", "labBMS_CycleCount", "", "BMS Cycle Count", "0", "&dh{0}_BMS_CycleCount={1}", true, true, true),
                new LastHistoryDataType(0x0000, "BMS_Cell1_Voltage", "labBMS_Cell1_Voltage", "", "BMS Cell 1 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell2_Voltage", "labBMS_Cell2_Voltage", "", "BMS Cell 2 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell3_Voltage", "labBMS_Cell3_Voltage", "", "BMS Cell 3 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell4_Voltage", "labBMS_Cell4_Voltage", "", "BMS Cell 4 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell5_Voltage", "labBMS_Cell5_Voltage", "", "BMS Cell 5 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell6_Voltage", "labBMS_Cell6_Voltage", "", "BMS Cell 6 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell7_Voltage", "labBMS_Cell7_Voltage", "", "BMS Cell 7 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell8_Voltage", "labBMS_Cell8_Voltage", "", "BMS Cell 8 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell9_Voltage", "labBMS_Cell9_Voltage", "", "BMS Cell 9 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell10_Voltage", "labBMS_Cell10_Voltage", "", "BMS Cell 10 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell11_Voltage", "labBMS_Cell11_Voltage", "", "BMS Cell 11 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell12_Voltage", "labBMS_Cell12_Voltage", "", "BMS Cell 12 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell13_Voltage", "labBMS_Cell13_Voltage", "", "BMS Cell 13 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell14_Voltage", "labBMS_Cell14_Voltage", "", "BMS Cell 14 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell15_Voltage", "labBMS_Cell15_Voltage", "", "BMS Cell 15 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell16_Voltage", "labBMS_Cell16_Voltage", "", "BMS Cell 16 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell17_Voltage", "labBMS_Cell17_Voltage", "", "BMS Cell 17 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell18_Voltage", "labBMS_Cell18_Voltage", "", "BMS Cell 18 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell19_Voltage", "labBMS_Cell19_Voltage", "", "BMS Cell 19 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell20_Voltage", "labBMS_Cell20_Voltage", "", "BMS Cell 20 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell21_Voltage", "labBMS_Cell21_Voltage", "", "BMS Cell 21 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell22_Voltage", "labBMS_Cell22_Voltage", "", "BMS Cell 22 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell23_Voltage", "labBMS_Cell23_Voltage", "", "BMS Cell 23 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell24_Voltage", "labBMS_Cell24_Voltage", "", "BMS Cell 24 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell25_Voltage", "labBMS_Cell25_Voltage", "", "BMS Cell 25 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell26_Voltage", "labBMS_Cell26_Voltage", "", "BMS Cell 26 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell27_Voltage", "labBMS_Cell27_Voltage", "", "BMS Cell 27 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell28_Voltage", "labBMS_Cell28_Voltage", "", "BMS Cell 28 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell29_Voltage", "labBMS_Cell29_Voltage", "", "BMS Cell 29 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell30_Voltage", "labBMS_Cell30_Voltage", "", "BMS Cell 30 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell31_Voltage", "labBMS_Cell31_Voltage", "", "BMS Cell 31 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell32_Voltage", "labBMS_Cell32_Voltage", "", "BMS Cell 32 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell33_Voltage", "labBMS_Cell33_Voltage", "", "BMS Cell 33 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell34_Voltage", "labBMS_Cell34_Voltage", "", "BMS Cell 34 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell35_Voltage", "labBMS_Cell35_Voltage", "", "BMS Cell 35 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell36_Voltage", "labBMS_Cell36_Voltage", "", "BMS Cell 36 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell37_Voltage", "labBMS_Cell37_Voltage", "", "BMS Cell 37 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell38_Voltage", "labBMS_Cell38_Voltage", "", "BMS Cell 38 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell39_Voltage", "labBMS_Cell39_Voltage", "", "BMS Cell 39 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell40_Voltage", "labBMS_Cell40_Voltage", "", "BMS Cell 40 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell41_Voltage", "labBMS_Cell41_Voltage", "", "BMS Cell 41 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell42_Voltage", "labBMS_Cell42_Voltage", "", "BMS Cell 42 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell43_Voltage", "labBMS_Cell43_Voltage", "", "BMS Cell 43 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell44_Voltage", "labBMS_Cell44_Voltage", "", "BMS Cell 44 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell45_Voltage", "labBMS_Cell45_Voltage", "", "BMS Cell 45 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell46_Voltage", "labBMS_Cell46_Voltage", "", "BMS Cell 46 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell47_Voltage", "labBMS_Cell47_Voltage", "", "BMS Cell 47 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell48_Voltage", "labBMS_Cell48_Voltage", "", "BMS Cell 48 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell49_Voltage", "labBMS_Cell49_Voltage", "", "BMS Cell 49 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell50_Voltage", "labBMS_Cell50_Voltage", "", "BMS Cell 50 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell51_Voltage", "labBMS_Cell51_Voltage", "", "BMS Cell 51 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell52_Voltage", "labBMS_Cell52_Voltage", "", "BMS Cell 52 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell53_Voltage", "labBMS_Cell53_Voltage", "", "BMS Cell 53 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell54_Voltage", "labBMS_Cell54_Voltage", "", "BMS Cell 54 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell55_Voltage", "labBMS_Cell55_Voltage", "", "BMS Cell 55 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell56_Voltage", "labBMS_Cell56_Voltage", "", "BMS Cell 56 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell57_Voltage", "labBMS_Cell57_Voltage", "", "BMS Cell 57 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell58_Voltage", "labBMS_Cell58_Voltage", "", "BMS Cell 58 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell59_Voltage", "labBMS_Cell59_Voltage", "", "BMS Cell 59 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell60_Voltage", "labBMS_Cell60_Voltage", "", "BMS Cell 60 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell61_Voltage", "labBMS_Cell61_Voltage", "", "BMS Cell 61 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell62_Voltage", "labBMS_Cell62_Voltage", "", "BMS Cell 62 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell63_Voltage", "labBMS_Cell63_Voltage", "", "BMS Cell 63 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_Cell64_Voltage", "labBMS_Cell64_Voltage", "", "BMS Cell 64 Voltage", "0", "", true, true, false),
                new LastHistoryDataType(0x0000, "BMS_AllCell_Voltage", "", "", "BMS All Cell Voltage", "0", "&dh{0}_BMS_ALLCELL_V={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting Mode", "", "", "RemoteSetting Mode", "0", "&dh{0}_sys_mode={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting highprice_hour_start", "", "", "RemoteSetting highprice_hour_start", "0", "&dh{0}_highprice_hour_start={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting highprice_min_start", "", "", "RemoteSetting highprice_min_start", "0", "&dh{0}_highprice_min_start={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting highprice_hour_end", "", "", "RemoteSetting highprice_hour_end", "0", "&dh{0}_highprice_hour_end={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting highprice_min_end", "", "", "RemoteSetting highprice_min_end", "0", "&dh{0}_highprice_min_end={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting MultiModule", "", "", "RemoteSetting MultiModule", "0", "&dh{0}_MultiModule={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting BatteryPack", "", "", "RemoteSetting BatteryPack", "0", "&dh{0}_BatteryPack={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r1", "", "", "RemoteSetting r1", "0", "&dh{0}_r1={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r2", "", "", "RemoteSetting r2", "0", "&dh{0}_r2={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r3", "", "", "RemoteSetting r3", "0", "&dh{0}_r3={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r4", "", "", "RemoteSetting r4", "0", "&dh{0}_r4={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r5", "", "", "RemoteSetting r5", "0", "&dh{0}_r5={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r6", "", "", "RemoteSetting r6", "0", "&dh{0}_r6={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r7", "", "", "RemoteSetting r7", "0", "&dh{0}_r7={1}", false, false, true),
                new LastHistoryDataType(0x0000, "RemoteSetting r8", "", "", "RemoteSetting r8", "0", "&dh{0}_r8={1}", false, false, true),
                new LastHistoryDataType(0x0000, "FW Version", "labFW Version", "", "FW Version", "0", "&dh{0}_firmware_version={1}", true, false, true),
            };
        }

        /// <summary>
        /// Returns the same calendar day at midnight and keeps Kind, so 13:45:30.250 becomes
        /// 00:00:00.000 on that day. It steps through hours, minutes, seconds and milliseconds, so
        /// any ticks finer than one millisecond survive, which the Date property would also clear.
        /// </summary>
        public DateTime FormatTimeToYYYYMMDD(DateTime Time)
        {
            DateTime tempDatetime = Time;

            // Each step subtracts a component read from the original Time. This still matches
            // tempDatetime's own components, because removing whole hours never changes the
            // minute, second or millisecond still to be removed.
            tempDatetime = tempDatetime.AddHours(Time.Hour * -1);
            tempDatetime = tempDatetime.AddMinutes(Time.Minute * -1);
            tempDatetime = tempDatetime.AddSeconds(Time.Second * -1);
            tempDatetime = tempDatetime.AddMilliseconds(Time.Millisecond * -1);
            return tempDatetime;
        }

        /// <summary>
        /// Moves LastRecordTime back, in place, to the start of its recording slot, with
        /// RecordPeriod in seconds. The caller's variable is changed through ref and nothing is
        /// returned. At most one band applies, since the three ranges (3600 and up, 60 to 3599, 1
        /// to 59) do not overlap.
        /// </summary>
        public void ResetLastRecordTime(ref DateTime LastRecordTime, int RecordPeriod)
        {
            // Any period of an hour or more aligns to the top of the hour only. With 7200,
            // 10:17:42 becomes 10:00:00, not a two-hour boundary, because hours are never cleared
            // here.
            if (RecordPeriod >= (60 * 60))
            {
                //清0秒數　
                LastRecordTime = LastRecordTime.AddMinutes(LastRecordTime.Minute * -1);
                LastRecordTime = LastRecordTime.AddSeconds(LastRecordTime.Second * -1);
            }

            // Minute periods align within the hour: with 300, 10:17:42 has 17 % 5 = 2 minutes
            // removed and its seconds cleared, giving 10:15:00. RecordPeriod / 60 is integer
            // division, so 90 becomes 1 and only the seconds are cleared. Slots restart each hour,
            // so 420 gives :00, :07 up to :56, then :00 again.
            if (RecordPeriod < (60 * 60) && RecordPeriod >= 60)
            {
                //清0秒數　
                LastRecordTime = LastRecordTime.AddMinutes((LastRecordTime.Minute % (RecordPeriod / 60)) * -1);
                LastRecordTime = LastRecordTime.AddSeconds(LastRecordTime.Second * -1);
            }

            // A period of 0 has no slot to align to.
            if (RecordPeriod < 60 && RecordPeriod > 0)
            {
                //清0秒數　
                LastRecordTime = LastRecordTime.AddSeconds((LastRecordTime.Second % RecordPeriod) * -1);
            }

            // Milliseconds are cleared whatever the period, so zero or negative periods change
            // nothing else. For a 15-second period, the seconds branch above takes 42 % 15 = 12
            // off 10:17:42, giving 10:17:30. With 45, the same branch gives 10:17:00 at 42 seconds
            // and 10:17:45 at 50 seconds, since slots restart every minute.
            LastRecordTime = LastRecordTime.AddMilliseconds(LastRecordTime.Millisecond * -1);
        }

        /// <summary>
        /// Drops seconds and milliseconds and keeps date, hour, minute and Kind, so 10:17:42.500
        /// becomes 10:17:00.000. As with FormatTimeToYYYYMMDD, ticks below one millisecond are left
        /// in place.
        /// </summary>
        public DateTime FormatTimeToYYYYMMDDHHMM(DateTime Time)
        {
            DateTime tempDatetime = Time;

            tempDatetime = tempDatetime.AddSeconds(Time.Second * -1);
            tempDatetime = tempDatetime.AddMilliseconds(Time.Millisecond * -1);
            return tempDatetime;
        }

        /// <summary>
        /// Multiplies two decimals by scaling both by 100 and dividing the product by 10000, which
        /// is mathematically a * b. For example, 1.5 and 0.1 give 150 * 10 = 1500, then 0.15. The
        /// scaled operands are 100 times larger, so values near decimal's range throw
        /// OverflowException sooner than a plain a * b would.
        /// </summary>
        public decimal MultipliBydecimal(decimal a, decimal b)
        {
            a = a * 100;
            b = b * 100;

            return (a * b) / 10000;
        }

        /// <summary>
        /// Adds through a factor of 1000 on each side and divides it back out, so 0.1 and 0.2 give
        /// 100 + 200 = 300, then 0.3. The scaling makes OverflowException appear once either
        /// operand exceeds about a thousandth of decimal's maximum.
        /// </summary>
        public decimal PlusBydecimal(decimal a, decimal b)
        {
            a = a * 1000;
            b = b * 1000;

            return ((a + b) / 1000);
        }

        /// <summary>
        /// Uses the same scaling as PlusBydecimal, with subtraction: 0.3 and 0.1 give 300 - 100 =
        /// 200, then 0.2. A larger b gives a negative result, so 0.1 and 0.3 give -0.2.
        /// </summary>
        public decimal MinusBydecimal(decimal a, decimal b)
        {
            a = a * 1000;
            b = b * 1000;

            return (a - b) / 1000;
        }
        #endregion

        #region -- Private --

        #endregion
        #endregion

        #region -- Struct --
        /// <summary>
        /// Describes one row of MonitorTypeTable_COM_MI. As a struct, an array element read into a
        /// local or a foreach variable is a copy. A reading stored in Value only sticks when
        /// written through the array index, as in MonitorTypeTable_COM_MI[i].Value.
        /// </summary>
        public struct MonitorComInverterType
        {
            public string Name;
            public string LabName;
            /// <summary>
            /// In the table, addresses climb by one per row in three blocks, 0x0090 to 0x009E,
            /// 0x00B0 to 0x00DE and 0x0200 to 0x024B, plus 0x0008 on its own.
            /// </summary>
            public int StartAddress;
            public int Quantity;
            /// <summary>
            /// Unit is a multiplier, and UnitName holds the text. A scale of 0.1 means a raw 253
            /// stands for 25.3, and a scale of 100 means a raw 12 stands for 1200.
            /// </summary>
            public decimal Unit;
            public string UnitName;
            public string Text;
            /// <summary>
            /// Every row is built with Value 0, so a freshly built table shows zeros until readings
            /// are stored into it.
            /// </summary>
            public UInt32 Value;
            /// <summary>
            /// The table uses 2 only on the H register of each split energy pair, and 1 everywhere
            /// else.
            /// </summary>
            public int ByteCount;

            public MonitorComInverterType(string Name, string LabName, int StartAddress, int Quantity, decimal Unit, string UnitName, string Text, UInt32 Value, int ByteCount)
            {
                this.Name = Name;
                this.LabName = LabName;                
                this.StartAddress = StartAddress;
                this.Quantity = Quantity;
                this.Unit = Unit;
                this.UnitName = UnitName;
                this.Text = Text;
                this.Value = Value;
                this.ByteCount = ByteCount;
            }
        }

        /// <summary>
        /// Four untyped lists that start empty. Because they are ArrayList, they accept any object,
        /// so readers have to cast what they take out.
        /// </summary>
        public ArrayList IDdirlist = new ArrayList();
        public ArrayList Yeardirlist = new ArrayList();
        public ArrayList Monthdirlist = new ArrayList();
        public ArrayList Daydirlist = new ArrayList();

        /// <summary>
        /// Both times hold DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Save_Data_time;
        public DateTime ChangeFile_Data_time; 
        
        /// <summary>
        /// Four separate parameter lists that start empty, so clearing one leaves the others
        /// untouched.
        /// </summary>
        public List<ParameterTable> ID_Data_Parameter = new List<ParameterTable>();
        public List<ParameterTable> Set_Info_Parameter= new List<ParameterTable>();
        public List<ParameterTable> Calibration_Info_Parameter = new List<ParameterTable>();
        public List<ParameterTable> Remote_Setting_Info_Parameter = new List<ParameterTable>();

        /// <summary>
        /// Starts as the literal "error" rather than null or empty, so code that prints it before
        /// assignment shows that word.
        /// </summary>
        public String CsvParameterVersion = "error";

        /// <summary>
        /// Five fixed buffers of 64 ushorts each, all zero at construction. Valid indexes are 0 to
        /// 63, and index 64 throws IndexOutOfRangeException. Calibration values have two buffers,
        /// Info1 and Info2, but only one list, Calibration_Info_Parameter.
        /// </summary>
        public ushort[] Device_ID_Data_Parameter_values = new ushort[64];
        public ushort[] Device_SetInfo_Parameter_values = new ushort[64];
        public ushort[] Device_Calibration_Info1_Parameter_values = new ushort[64];
        public ushort[] Device_Calibration_Info2_Parameter_values = new ushort[64];
        public ushort[] Device_Remote_Setting_Info_Parameter_values = new ushort[64];

        /// <summary>
        /// Starts at 1 rather than the int default of 0.
        /// </summary>
        public int ReadCsvFileStatus = 1;

        /// <summary>
        /// Private by default access. The path is DebugLog.txt in the application's startup folder.
        /// </summary>
        string SettingFilePath = Application.StartupPath + "\\DebugLog.txt";
        /// <summary>
        /// The trailing backslash lets InitHistoryDataLogger append a SlaveID and another backslash
        /// directly, giving one subfolder per meter.
        /// </summary>
        string PW3HistoryFolderPath = Application.StartupPath + "\\PW3_LOG\\";

        /// <summary>
        /// The order here fixes the column order of each day file, with Time first. A data row
        /// needs the same order and seven fields to line up under the header.
        /// </summary>
        string[] PW3_Column = { "Time","TotalWattHour", "MonthWattHour", "TotalWatt", "RphaseWatt", "SphaseWatt", "TphaseWatt" };
        #endregion
    }
}
