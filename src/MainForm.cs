/*
 * Keeps the calibration tables for a set of measured channels on the main form and fills them with
 * raw readings taken from a device on worker threads. A launch method starts a thread. That thread
 * points CallbackHandleResponse at a handler, resets waitFn3Response, sends a one-register read
 * through ReadCalibrationValue and waits up to one second, while the handler stores the returned
 * register in the matching table entry. Each thread repeats this until 20 readings are summed or
 * three attempts in a row fail; the by-item variant then stores the average as the item's high or
 * low reading. Label updates from those threads reach the UI thread through Invoke, and the
 * constants lay out the device's register blocks.
 */
namespace Monitor_AP_PV_Inverter
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class MainForm : IxsafenForm
    {
        private CultureInfo culture;
        private OptionsForm options;
        private RegisterProcess registerprocess;
        private Thread tReadResponse;
        /// <summary>
        /// Reassigned each time tReadCalibrationValueByItem runs the register process before
        /// sampling.
        /// </summary>
        private Thread tRegisterProcess;
        private Thread tMonitor;
        private Thread tMonitorMultiInverter;
        private Thread tSaveSpecifyAddressHistoryDataThread;
        private Thread tSaveRealTimePowerInfoHistoryDataThread;
        public ReadResopnseStatus ReadThreadStatus;
        private IniFile ini;
        /// <summary>
        /// Register blocks, each given as start address, length and a count of entries in use. The
        /// blocks follow one another: DeviceInfo at 1 with 15 registers ends at 0x10, where SetInfo
        /// starts.
        /// </summary>
        private const ushort DeviceInfoDataStartAddress = 1;
        private const int DeviceInfoDataLength = 15;
        private const int AvailableDeviceInfoDataLength = 20;
        private const string DeviceInfoName = "DeviceInfo";
        /// <summary>
        /// 0x10 + 0x30 = 0x40, which is where RTCInfo starts.
        /// </summary>
        private const ushort SetInfoDataStartAddress = 0x10;
        private const int SetInfoDataLength = 0x30;
        /// <summary>
        /// The available count can be smaller than the block length, e.g. 0x2f = 47 of the 48
        /// SetInfo registers.
        /// </summary>
        private const int AvailableSetInfoDataLength = 0x2f;
        private const string SetInfoName = "SetInfo";
        /// <summary>
        /// 0x90 = 144, the address where CaliInfo2 ends (0x6d + 0x23); its 0x10 registers run up to
        /// 160, where the real-time block starts.
        /// </summary>
        private const ushort RemoteSettingInfoDataStartAddress = 0x90;
        private const int RemoteSettingInfoDataLength = 0x10;
        private const int AvailableRemoteSettingInfoDataLength = 15;
        private const string RemoteSettingInfoName = "Remote SettingInfo";
        /// <summary>
        /// 160 = 0xa0; of its 0x10 registers only 5 are counted as available.
        /// </summary>
        private const ushort RemoteRealTimeSettingInfoDataStartAddress = 160;
        private const int RemoteRealTimeSettingInfoDataLength = 0x10;
        private const int AvailableRemoteRealTimeSettingInfoDataLength = 5;
        private const string RemoteRealTimeSettingInfoName = "Remote Real-Time  SettingInfo";
        /// <summary>
        /// 0x40 + 0x10 = 0x50, the start of CaliInfo1.
        /// </summary>
        private const ushort RTCInfoDataStartAddress = 0x40;
        private const int RTCInfoDataLength = 0x10;
        private const int AvailableRTCInfoDataLength = 6;
        private const string RTCInfoName = "RTCInfo";
        /// <summary>
        /// Public, unlike the other blocks, so code outside this class can address the two
        /// calibration blocks; 0x50 + 0x1d = 0x6d, where CaliInfo2 begins.
        /// </summary>
        public const ushort CaliInfoData1StartAddress = 0x50;
        public const int CaliInfoData1Length = 0x1d;
        public const string CaliInfo1Name = "CaliInfo1";
        public const ushort CaliInfoData2StartAddress = 0x6d;
        public const int CaliInfoData2Length = 0x23;
        public const string CaliInfo2Name = "CaliInfo2";
        private List<ModbusAddressDescriptionDefinition> Modbus_DescriptionDefinition;
        /// <summary>
        /// tReadCalibrationValueByItem takes the slave ID from the first entry of this list once
        /// the register process has ended.
        /// </summary>
        public List<DeviceData> DeviceAddressTable;
        public ViewCali_Step1 ViewCaliStep1;
        public ViewCali_Step2 ViewCaliStep2;
        public ViewCali_Step3 ViewCaliStep3;
        public ViewCali_Step4 ViewCaliStep4;
        public ViewCali_ShowInfo ViewCaliShowInfo;
        public ViewCali_WriteDefaultCaliParameter ViewCaliWriteDefaultCaliParameter;
        /// <summary>
        /// Searched by index and by start address; every lookup falls back to element 0, so the
        /// array must not be empty when they run.
        /// </summary>
        public CalibrationItemType[] CalibrationItemTypeTable;
        /// <summary>
        /// Both module lookups read element 0 before searching, so an empty array throws even when
        /// a match would not be needed.
        /// </summary>
        public CalibrationModuleData[] CalibrationModuleList;
        /// <summary>
        /// Register offsets: the first three are two apart, and the three phase entries are
        /// consecutive at 0x20, 0x21 and 0x22.
        /// </summary>
        private const int AddressTotalWH = 0;
        private const int AddressMonthWH = 2;
        private const int AddressTotalW = 4;
        private const int AddressRPhaseW = 0x20;
        private const int AddressSPhaseW = 0x21;
        private const int AddressTPhaseW = 0x22;
        public ParmeterTableType[] ParmeterTable;
        public ParmeterTableType[] DeviceInfoParmeterTable;
        public ParmeterTableType[] RemoteSettingInfoParmeterTable;
        public ParmeterTableType[] RemoteRealTimeSettingInfoParmeterTable;
        public ParmeterTableType[] RTCInfoParmeterTable;
        private int gapoflistBoxResponse;
        /// <summary>
        /// Reassigned by the calibration threads before every request, so whichever thread assigns
        /// last decides which handler is stored here.
        /// </summary>
        public ResponseCallbackType CallbackHandleResponse;
        public DebugLoggerCallbackType CallbackShowDebugLog;
        public CheckSuccessCallbackType CallbackCheckSuccess;
        private Thread tRWSpecifyAddress;
        private Thread tMonitorRealTimePowerInfo;
        private Label[] labelID_DataParameterAddress;
        private ToolTip[] tooltipID_DataParameterName;
        private Label[] labelID_DataParameterValue;
        private Label[] labelID_DataParameterDeviceRead;
        private Label[] labelSet_InfoParameterAddress;
        private ToolTip[] tooltipSet_InfoParameterName;
        private Label[] labelSet_InfoParameterValue;
        private Label[] labelSet_InfoParameterDeviceRead;
        private Label[] labelRemote_Setting_InfoParameterAddress;
        private ToolTip[] tooltipRemote_Setting_InfoParameterName;
        private Label[] labelRemote_Setting_InfoParameterValue;
        private Label[] labelRemote_Setting_InfoParameterDeviceRead;
        private Label[] labelCalibration_InfoParameterAddress;
        private ToolTip[] tooltipCalibration_InfoParameterName;
        private Label[] labelCalibration_InfoParameterValue;
        private Label[] labelCalibration_InfoParameterDeviceRead;
        private GroupBox groupBoxParaCheckResult;
        private Button buttonOptions;
        private System.Windows.Forms.Timer timerPollMode;
        private Button btnLaunchFirmwareApp_dsPIC33F;
        private Button btnRegister;
        private TabControl tabControl;
        private FlowLayoutPanel flowLayoutPanel_SystemInfo;
        private TabPage tabParameterSetting;
        private ListBox listBoxRegisterStatus;
        private FlowLayoutPanel flowLayoutPanelDeviceInfo;
        private Button btnForceSendAddress;
        private Button btnLaunchFirmwareApp_PIC24H;
        private FlowLayoutPanel flowLayoutPanel4;
        private TextBox textBoxAux25;
        private TextBox textBoxAux26;
        private TextBox textBoxAux27;
        private TextBox textBoxAux28;
        private TextBox textBoxAux29;
        private TextBox textBoxAux30;
        private TextBox textBoxAux31;
        private Label label2;
        private Label label5;
        private TabPage tabPageFW_Upgrade;
        private ListBox listBoxFWUpgradeLog;
        private Button btnLaunchFirmwareApp_NoRegister;
        private Button btnLaunchFirmwareApp_KnownInverter;
        private Button btnLaunchFirmwareApp_OneInverter;
        private System.Windows.Forms.Timer timerUpdateUI;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Label label6;
        private Label labFWUpgradeLog;
        private Label labelRegisterStatus;
        private Button btnSetDeviceInfoOneDevice;
        private Button btnReadDeviceInfoOneDevice;
        private Button btnSetSettingInfoOneDevice;
        private Button btnReadSettingInfoOneDevice;
        private Button btnReadAllParameter;
        private FlowLayoutPanel flowLayoutPanelSettingInfo;
        private GroupBox groupBox6;
        private DateTimePicker dateTimePicker;
        private CheckBox checkBoxCurrentTime;
        private Button btnWriteRTCInfoOneDevice;
        private Button btnReadRTCInfoOneDevice;
        private FlowLayoutPanel flowLayoutPanelRTC;
        private TabPage tabRWSpecifyAddress;
        private Button btnRWSpecifyAddress;
        private FlowLayoutPanel flowLayoutPanel3;
        private TextBox textBoxRWSpecifyAddressStartAddress;
        private TextBox textBoxRWSpecifyAddressRegisterQuantity;
        private Label labRegisterQuantity;
        private Label labStartAddress;
        private FlowLayoutPanel flowLayoutPanel39;
        private FlowLayoutPanel flowLayoutPanel38;
        private ListBox listBoxRWSpecifyAddressResponse;
        private TabPage tabMonitorRealTimeInfo;
        private Button btnMonitorRealTimeInfo;
        private FlowLayoutPanel flowLayoutPanelMonitorRealTimePower;
        private Label labRealTimePowerLastUpdateTime;
        private TabPage tabDebugLog;
        private TabPage tabCalibration;
        public Panel panelCaliView;
        private System.Windows.Forms.Timer timer_reset_allowchangetextbox_flag;
        private Label label1;
        private CheckBox InternetcheckBox;
        private TabPage tabMain;
        private PictureBox pictureBox_solor;
        private PictureBox pictureBox_HouseLoad;
        private PictureBox pictureBox_Grid;
        private PictureBox pictureBox_Battery;
        private PictureBox pictureBox_Inverter;
        private GroupBox groupBox_PowerFlow;
        private PictureBox pictureBox_Inverter_Home_Line;
        private PictureBox pictureBox_Inverter_Battery_Line;
        private PictureBox pictureBox_Inverter_Grid_Line;
        private PictureBox pictureBox_Inverter_Solor_Line;
        private GroupBox groupBox_Grid;
        private GroupBox groupBox_PV;
        private GroupBox groupBox_Load;
        private Label label_Grid_Voltage;
        private Label label_Grid_Power;
        private Label label_PV_Today_KWH;
        private Label label_PV2_Power;
        private Label label_PV1_Power;
        private Label label_Load_Voltage;
        private Label label_Load_Power;
        private Label label_GridP_Titel;
        private Label label_GridV_Titel;
        private Label label_PV_Today_KWH_Title;
        private Label label_LoadP_Titel;
        private Label label_LoadV_Titel;
        private Label label_PV2_Power_Title;
        private Label label_PV1_Power_Title;
        private Label label_PowerFlow_HighPricePeriod_Title;
        private Label label_PowerFlow_Mode_Title;
        private Label label_PowerFlow_Time_Title;
        private Label label_PowerFlow_SN_Title;
        private Label label_PowerFlow_BatterySOC_Title;
        private Label label_PowerFlow_BatteryI_Title;
        private Label label_PowerFlow_BatteryV_Title;
        private Label label_PowerFlow_BatteryType_Title;
        private Label label_PowerFlow_HECO_Title;
        private Label label_PowerFlow_Rule21_Title;
        private Label label_PowerFlow_Certification_Title;
        private Label label_PowerFlow_Certification_Value;
        private Label label_PowerFlow_HighPricePeriod_Value;
        private Label label_PowerFlow_Mode_Value;
        private Label label_PowerFlow_Time_Value;
        private Label label_PowerFlow_SN_Value;
        private Label label_PowerFlow_BatterySOC_Value;
        private Label label_PowerFlow_BatteryI_Value;
        private Label label_PowerFlow_BatteryV_Value;
        private Label label_PowerFlow_BatteryType_Value;
        private Label label_PowerFlow_HECO_Value;
        private Label label_PowerFlow_Rule21_Value;
        private Label label_PowerFlow_ErrorCode_Value;
        private GroupBox groupBox_Chart;
        private GroupBox groupBox_ChartSetting;
        private ComboBox comboBox_DeviceID;
        private Button button_ChartGO;
        private ComboBox comboBox_Chartyear;
        private ComboBox comboBox_PowerType;
        private ComboBox comboBox_Chartday;
        private ComboBox comboBox_Chartmonth;
        private ComboBox comboBox_AxisOfTime;
        private ProgressBar progressBarChart;
        private Panel panelParameterSetting;
        private GroupBox groupBox3;
        private Button btnRealTimeRemoteSetSettingInfoOneDevice;
        private Button btnRealTimeRemoteReadSettingInfoOneDevice;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanelRealTimeRemoteSettingInfo;
        private Label label4;
        private FlowLayoutPanel flowLayoutPanel2;
        private TextBox textBox3;
        private TextBox textBox4;
        private TextBox textBox5;
        private TextBox textBox6;
        private TextBox textBox7;
        private TextBox textBox8;
        private TextBox textBox9;
        private Label label7;
        private TextBox textBox1;
        private TextBox textBox2;
        private TabPage tabParameterControl;
        private Button buttonParameterWrite;
        private Button buttonParameterCheck;
        private Label label_LoadFreq_Titel;
        private Label label_GridFreq_Titel;
        private Label label_Load_Frequency;
        private Label label_Grid_Frequency;
        private Panel panelParaCheckResult;
        private Label labelCSVParameterVersion;
        private Label label8;

        /// <summary>
        /// FindWindow returns 0 when no top-level window matches the class or title; SendMessage
        /// with a COPYDATASTRUCT hands a block of data to that window and returns after its handler
        /// has processed it.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, ref COPYDATASTRUCT lParam);
        [DllImport("User32.dll")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);

        /// <summary>
        /// Assigns a fresh nine-entry table to the variable the caller passes by ref, which is the
        /// parameter of the same name, not the field unless the field itself is passed. Entries
        /// with unit V share the literals 150, 320 and 660, entries with unit A share 4, 13 and 22,
        /// and the per-entry numbers run 160 to 164 and 168 to 171, skipping 165 to 167.
        /// </summary>
        public void NewCalibrationItemTypeTable(ref MainForm.CalibrationItemType[] CalibrationItemTypeTable)
        {
            CalibrationItemTypeTable = new CalibrationItemType[] 
            {
                new CalibrationItemType(MainForm.CalibrationItemIndex.Vbat, "Vbat", "150V", "320V", "V", new decimal(150), new decimal(320), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(660), 0, 0, 0, 0, 3, 160, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Vpv1, "Vpv1", "150V", "320V", "V", new decimal(150), new decimal(320), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(660), 0, 0, 0, 0, 3, 161, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Ipv1, "Ipv1", "4A", "13A", "A", new decimal(4), new decimal(13), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(22), 0, 0, 0, 0, 3, 162, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Ibat1, "Ibat1", "4A", "13A", "A", new decimal(4), new decimal(13), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(22), 0, 0, 0, 0, 3, 163, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Iinv1, "Iinv1", "4A", "13A", "A", new decimal(4), new decimal(13), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(22), 0, 0, 0, 0, 3, 164, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Vpv2, "Vpv2", "150V", "320V", "V", new decimal(150), new decimal(320), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(660), 0, 0, 0, 0, 3, 168, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Ipv2, "Ipv2", "4A", "13A", "A", new decimal(4), new decimal(13), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(22), 0, 0, 0, 0, 3, 169, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Ibat2, "Ibat2", "4A", "13A", "A", new decimal(4), new decimal(13), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(22), 0, 0, 0, 0, 3, 170, 0, false, 0, 0),
                new CalibrationItemType(MainForm.CalibrationItemIndex.Iinv2, "Iinv2", "4A", "13A", "A", new decimal(4), new decimal(13), new decimal(0), new decimal(0), new decimal(0), new decimal(0), new decimal(22), 0, 0, 0, 0, 3, 171, 0, false, 0, 0)
            };
        }

        /// <summary>
        /// Returns the first module whose index matches; when none matches it returns element 0, so
        /// a miss looks the same as a match on the first module.
        /// </summary>
        public CalibrationModuleData GetCalibrationModuleByIndex(MainForm.CalibrationItemIndex ModuleIndex)
        {
            CalibrationModuleData calibrationModuleData = this.CalibrationModuleList[0];
            foreach (CalibrationModuleData data2 in this.CalibrationModuleList)
            {
                if (data2.index == ModuleIndex)
                {
                    return data2;
                }
            }
            return calibrationModuleData;
        }

        /// <summary>
        /// Linear search by index; a miss returns element 0 rather than failing, the same fallback
        /// as the module lookups.
        /// </summary>
        public CalibrationItemType GetCalibrationItemByIndex(MainForm.CalibrationItemIndex ModuleIndex)
        {
            for (int i = 0; i < this.CalibrationItemTypeTable.Length; i++)
            {
                if (this.CalibrationItemTypeTable[i].index == ModuleIndex)
                {
                    return this.CalibrationItemTypeTable[i];
                }
            }
            return this.CalibrationItemTypeTable[0];
        }

        /// <summary>
        /// Matches on startaddress instead of index; a miss again returns element 0.
        /// </summary>
        public CalibrationItemType GetCalibrationItemStartAddress(ushort startaddress)
        {
            for (int i = 0; i < this.CalibrationItemTypeTable.Length; i++)
            {
                if (this.CalibrationItemTypeTable[i].startaddress == startaddress)
                {
                    return this.CalibrationItemTypeTable[i];
                }
            }
            return this.CalibrationItemTypeTable[0];
        }

        /// <summary>
        /// Writes the item over the first entry with the same index; nothing is added when no entry
        /// matches. The sampling thread uses this to publish reset counters and flags into the
        /// table, where HandleCalibrationItemResponse reads and updates them.
        /// </summary>
        public void SaveCalibrationItem(CalibrationItemType item)
        {
            for (int i = 0; i < this.CalibrationItemTypeTable.Length; i++)
            {
                if (this.CalibrationItemTypeTable[i].index == item.index)
                {
                    this.CalibrationItemTypeTable[i] = item;
                    break;
                }
            }
        }

        public CalibrationModuleData GetCalibrationModuleByStartAddress(ushort startaddress)
        {
            CalibrationModuleData calibrationModuleData = this.CalibrationModuleList[0];
            foreach (CalibrationModuleData data2 in this.CalibrationModuleList)
            {
                if (data2.startaddress == startaddress)
                {
                    return data2;
                }
            }
            return calibrationModuleData;
        }

        /// <summary>
        /// Starts a worker running tReadCalibrationValue with the module and the button that asked;
        /// the Thread is neither stored nor joined, so several reads can run at once.
        /// </summary>
        public void LaunchReadCalibrationValue(MainForm.CalibrationItemIndex ModuleIndex, MainForm.CalibrationReadValueAB btn)
        {
            ParameterizedThreadStart start = new ParameterizedThreadStart(this.tReadCalibrationValue);
            Thread thread = new Thread(start);
            CalibrationItemBtnStatus parameter = new CalibrationItemBtnStatus();
            parameter.ModuleIndex = ModuleIndex;
            parameter.BtnStatus = btn;
            thread.Start(parameter);
        }

        /// <summary>
        /// Records only values[0], whatever Num is; an unmatched startaddress lands on module 0
        /// because of the lookup fallback.
        /// </summary>
        public void HandleCalibrationResponse(byte slaveID, ushort[] values, int Num, int Functioncode, int startaddress)
        {
            CalibrationModuleData calibrationModuleByStartAddress = this.GetCalibrationModuleByStartAddress((ushort)startaddress);
            calibrationModuleByStartAddress.DigitalValueReceived = true;
            calibrationModuleByStartAddress.DigitalValueLast = values[0];
        }

        /// <summary>
        /// Register k of the reply belongs to address startaddress + k, and each goes to the first
        /// table entry with that address; registers with no entry are dropped. Example:
        /// startaddress 161 with Num 2 updates the entries whose startaddress is 161 and 162, if
        /// present. values must hold at least Num elements.
        /// </summary>
        public void HandleCalibrationItemResponse(byte slaveID, ushort[] values, int Num, int Functioncode, int startaddress)
        {
            for (int k = 0; k < Num; k++)
            {
                for (int i = 0; i < CalibrationItemTypeTable.Length; i++)
                {
                    CalibrationItemType item = CalibrationItemTypeTable[i];
                    // (ushort)startaddress + k is computed as an int, so the comparison with the
                    // entry's address is done in int.
                    if (item.startaddress == (ushort)startaddress + k)
                    {
                        item.DigitalValueReceived = true;
                        item.DigitalValueLast = values[k];
                        // Stored back so the table holds the flag and value that the sampling loop
                        // reloads.
                        this.CalibrationItemTypeTable[i] = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Samples one module. i counts consecutive failures and is reset by each accepted reading,
        /// so the loop ends after 20 readings or after three failures in a row. Example: 19
        /// readings followed by three timeouts leave a sum of 19 readings and show Error.
        /// </summary>
        private void tReadCalibrationValue(object o)
        {
            CalibrationItemBtnStatus obj = (CalibrationItemBtnStatus)o;
            MainForm.CalibrationItemIndex ModuleIndex = obj.ModuleIndex;
            this.SetReadOrWriting(true);
            CalibrationModuleData data = this.GetCalibrationModuleByIndex(ModuleIndex);
            // Clearing the total and count keeps readings from an earlier run out of this one, and
            // the label is blanked before sampling starts.
            data.DigitalValueTotal = 0;
            data.DigitalValueTotalCount = 0;
            DoGUIUpdateCaliValueShow(data.index, "", obj.BtnStatus);
            int i = 0;
            while ((data.DigitalValueTotalCount < 20) && (i < 3))
            {
                // Set on every attempt, so a delegate stored by another thread between attempts is
                // replaced before the next request.
                this.CallbackHandleResponse = new ResponseCallbackType(this.HandleCalibrationResponse);
                this.CallbackShowDebugLog = new DebugLoggerCallbackType(this.ShowDebugLogInListBoxRegister);
                // Cleared so the check below only sees a flag set by a reply to this request.
                data.DigitalValueReceived = false;
                data.DigitalValueLast = 0;
                // ReadCalibrationValue builds its request from these shared settings, so they must
                // be set before the call.
                globe.globesetting.StartAddress = data.startaddress;
                globe.globesetting.RegisterQuantity = 1;
                // Reset before sending so a signal left over from an earlier reply cannot satisfy
                // the wait below.
                this.waitFn3Response.Reset();
                this.ReadCalibrationValue(ModuleIndex);
                // 0x3e8 = 1000 ms; a timeout counts as a failure and leaves the totals untouched.
                if (!this.waitFn3Response.WaitOne(0x3e8))
                {
                    i++;
                    continue;
                }
                // A signal that arrives without the module's flag set counts as a failure, the
                // same as a timeout.
                if (data.DigitalValueReceived)
                {
                    data.DigitalValueTotal += data.DigitalValueLast;
                    data.DigitalValueTotalCount++;
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
            // i is 0 only when the last pass accepted a reading, which under the loop condition
            // means 20 readings were collected.
            if (i != 0)
            {
                this.DoGUIUpdateCaliValueShow(data.index, "Error", obj.BtnStatus);
            }
            this.SetReadOrWriting(false);
        }

        /// <summary>
        /// Opens the port with the configured line settings and sends a read of RegisterQuantity
        /// registers from StartAddress to the configured SlaveID; the reply is not awaited here. An
        /// exception from the send is logged and dropped, and a failed Open sends nothing, which
        /// the calling loop sees as a timeout.
        /// </summary>
        private void ReadCalibrationValue(MainForm.CalibrationItemIndex ModuleIndex)
        {
            this.SetReadOrWriting(true);
            // The baud rate is parsed from its string form outside the try, so a non-numeric value
            // throws to the caller.
            if (mb.Open(globe.globesetting.Port, Convert.ToInt32(globe.globesetting.baudrate.ToString()), globe.globesetting.databits, globe.globesetting.parity, globe.globesetting.stopBits))
            {
                try
                {
                    mb.SendReadSingleRegisterFC3(globe.globesetting.SlaveID, globe.globesetting.StartAddress, globe.globesetting.RegisterQuantity);
                }
                catch (Exception exception)
                {
                    globe.debuglog.DEBUG(exception.Message);
                }
            }
            this.SetReadOrWriting(false);
        }

        /// <summary>
        /// Makes up to three tries, each reading one register at the first calibration item's
        /// address from slaveID and waiting one second, and returns true on the first signalled
        /// reply. Any signal on waitFn3Response counts, whichever handler is installed.
        /// </summary>
        public bool CheckIfSlaveIDisAlive(byte slaveID)
        {
            this.SetReadOrWriting(true);
            if (mb.Open(globe.globesetting.Port, Convert.ToInt32(globe.globesetting.baudrate.ToString()), globe.globesetting.databits, globe.globesetting.parity, globe.globesetting.stopBits))
            {
                try
                {
                    for (int i = 0; i < 3; i++)
                    {
                        this.waitFn3Response.Reset();
                        mb.SendReadSingleRegisterFC3(slaveID, this.CalibrationItemTypeTable[0].startaddress, 1);
                        if (this.waitFn3Response.WaitOne(0x3e8))
                        {
                            return true;
                        }
                    }
                    // The finally block below runs on both returns inside the try.
                    return false;
                }
                catch (Exception ex)
                {
                    // After a logged exception, control leaves the try and reaches the return
                    // false below.
                    globe.debuglog.DEBUG(ex.Message);
                }
                finally
                {
                    // Released whether the slave answered or not.
                    this.SetReadOrWriting(false);
                }
            }
            this.SetReadOrWriting(false);
            return false;
        }

        /// <summary>
        /// Clears the register status list, calling itself again on the UI thread through Invoke
        /// when run from a worker; exceptions, such as from a disposed form, are swallowed.
        /// </summary>
        public void DoGUIClearlistBoxRegisterStatus()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIClear method = new GUIClear(this.DoGUIClearlistBoxRegisterStatus);
                    this.Invoke(method);
                }
                else
                {
                    this.listBoxRegisterStatus.Items.Clear();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Sets the low or high value label of the module with this index; Invoke blocks the worker
        /// until the UI thread has done it. Other btn values change nothing, and exceptions are
        /// swallowed.
        /// </summary>
        public void DoGUIUpdateCaliValueShow(MainForm.CalibrationItemIndex ModuleIndex, string value, MainForm.CalibrationReadValueAB btn)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIUpdateCaliValueShow method = new GUIUpdateCaliValueShow(this.DoGUIUpdateCaliValueShow);
                    this.Invoke(method, new object[] { ModuleIndex, value, btn });
                }
                else
                {
                    CalibrationModuleData data = this.GetCalibrationModuleByIndex(ModuleIndex);
                    if (btn == MainForm.CalibrationReadValueAB.ReadValueL)
                    {
                        data.labCaliValueShowL.Text = value;
                    }
                    else if (btn == MainForm.CalibrationReadValueAB.ReadValueH)
                    {
                        data.labCaliValueShowH.Text = value;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Overload taking an item description; runs tReadCalibrationValueByItem on a thread that
        /// is not stored.
        /// </summary>
        public void LaunchReadCalibrationValue(CalibrationItemInfo execItem)
        {
            ParameterizedThreadStart start = new ParameterizedThreadStart(this.tReadCalibrationValueByItem);
            Thread thread = new Thread(start);
            thread.Start(execItem);
        }

        /// <summary>
        /// Runs the register process first, points the slave ID at the first device found, then
        /// samples the item's register 20 times and saves the average as its high or low reading.
        /// The local item and the table are kept in step through SaveCalibrationItem and
        /// GetCalibrationItemByIndex, because HandleCalibrationItemResponse writes into the table.
        /// </summary>
        public void tReadCalibrationValueByItem(object o)
        {
            CalibrationItemType calibrationItemByIndex = this.CalibrationItemTypeTable[0];
            calibrationItemByIndex = this.GetCalibrationItemByIndex(((CalibrationItemInfo)o).CaliItem.index);
            this.SetReadOrWriting(true);
            // The totals are reset and saved before sampling, so the table entry and this loop
            // both start from zero.
            calibrationItemByIndex.DigitalValueTotal = 0;
            calibrationItemByIndex.DigitalValueTotalCount = 0;
            this.SaveCalibrationItem(calibrationItemByIndex);
            // Reset before the process thread starts so a signal from an earlier run cannot
            // release the wait. The wait is capped at 300000 ms (5 minutes), and sampling goes
            // ahead even if it times out.
            this.waitRegisterProcessEnd.Reset();
            this.tRegisterProcess = new Thread(new ThreadStart(this.registerprocess.StartRegisterProcessGetOne));
            this.tRegisterProcess.Priority = ThreadPriority.Highest;
            this.tRegisterProcess.Start();
            this.waitRegisterProcessEnd.WaitOne(300000);
            // With no device in the table the slave ID keeps its previous value; the cast keeps
            // only the low eight bits of the address.
            if (mb.mainform.DeviceAddressTable.Count >= 1)
            {
                globe.globesetting.SlaveID = (byte)mb.mainform.DeviceAddressTable[0].Address;
            }
            int i = 0;
            while ((calibrationItemByIndex.DigitalValueTotalCount < 20) && (i < 3))
            {
                this.CallbackHandleResponse = new ResponseCallbackType(this.HandleCalibrationItemResponse);
                this.CallbackShowDebugLog = new DebugLoggerCallbackType(this.ShowDebugLogInListBoxRegister);
                calibrationItemByIndex.DigitalValueReceived = false;
                calibrationItemByIndex.DigitalValueLast = 0;
                // Saved so the table entry that HandleCalibrationItemResponse updates starts each
                // attempt with the flag clear.
                this.SaveCalibrationItem(calibrationItemByIndex);
                globe.globesetting.StartAddress = calibrationItemByIndex.startaddress;
                globe.globesetting.RegisterQuantity = 1;
                this.waitFn3Response.Reset();
                this.ReadCalibrationValue(calibrationItemByIndex.index);
                if (!this.waitFn3Response.WaitOne(0x3e8))
                {
                    i++;
                    continue;
                }
                // Reloaded after the reply, because the handler's flag and value are held in the
                // table entry, not in this local.
                calibrationItemByIndex = this.GetCalibrationItemByIndex(((CalibrationItemInfo)o).CaliItem.index);
                if (calibrationItemByIndex.DigitalValueReceived)
                {
                    calibrationItemByIndex.DigitalValueTotal += calibrationItemByIndex.DigitalValueLast;
                    calibrationItemByIndex.DigitalValueTotalCount++;
                    this.SaveCalibrationItem(calibrationItemByIndex);
                    i = 0;
                }
                else
                {
                    i++;
                }
            }
            // i is 0 only after a pass that added a reading, which means the count reached 20, so
            // the division is by 20; for example, a total of 41000 gives 2050.
            if (i == 0)
            {
                uint num2 = calibrationItemByIndex.DigitalValueTotal / calibrationItemByIndex.DigitalValueTotalCount;
                // The average was taken from the local before this reload, which fetches the
                // current table entry to write the result into.
                calibrationItemByIndex = this.GetCalibrationItemByIndex(((CalibrationItemInfo)o).CaliItem.index);
                // HighLow picks which reading receives the average; any other value leaves both
                // readings as they were and only saves the entry back.
                if (((CalibrationItemInfo)o).HighLow == MainForm.CalibrationItemHighLow.High)
                {
                    calibrationItemByIndex.DigitalReadValueH = num2;
                }
                else if (((CalibrationItemInfo)o).HighLow == MainForm.CalibrationItemHighLow.Low)
                {
                    calibrationItemByIndex.DigitalReadValueL = num2;
                }
                this.SaveCalibrationItem(calibrationItemByIndex);
            }
            this.SetReadOrWriting(false);
        }
    }
}
