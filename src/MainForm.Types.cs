/*
 * Declares value types, enums and delegate signatures nested in MainForm for use across the form.
 * These cover calibration item records and their row controls, the parameter table row, a Win32
 * message payload, icon and chart index constants, and callback signatures for responses and GUI
 * updates. Nothing here holds state or runs logic beyond constructors that copy their arguments
 * into fields. Changes here are about layout and ordering: enum values follow declaration order,
 * and struct constructors bind arguments by position.
 */
using System;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace Monitor_AP_PV_Inverter
{
	public partial class MainForm : IxsafenForm
	{
        /// <summary>
        /// Record for one calibration item, with set-point texts and values at the low and high
        /// ends, the input and read values at both ends, a slope and offset with defaults, and
        /// FnCode and startaddress. The constructor takes all 22 fields by position in declaration
        /// order, so a new field needs a parameter at the matching place in every call.
        /// </summary>
        public struct CalibrationItemType
        {
            public CalibrationItemIndex index;
            public string Name;
            public string StringAnalogySetValueL;
            public string StringAnalogySetValueH;
            public string StringAnalogySetValueUnitName;
            public decimal AnalogySetValueL;
            public decimal AnalogySetValueH;
            public decimal AnalogyInputValueL;
            public decimal AnalogyInputValueH;
            public decimal DigitalReadValueL;
            public decimal DigitalReadValueH;
            public decimal Iintfullscale;
            /// <summary>
            /// Slope and DefaultSlope are unsigned (0 to 65535), while Offset and DefaultOffset are
            /// signed (-32768 to 32767). Values copy between each current and default pair without
            /// conversion.
            /// </summary>
            public UInt16 Slope;
            public Int16 Offset;
            public UInt16 DefaultSlope;
            public Int16 DefaultOffset;
            public byte FnCode;
            public UInt16 startaddress;
            public UInt32 DigitalValueLast;
            public bool DigitalValueReceived;
            public UInt32 DigitalValueTotal;
            public UInt32 DigitalValueTotalCount;
            public CalibrationItemType(CalibrationItemIndex _index, string _Name
                                      , string _StringAnalogySetValueL, string _StringAnalogySetValueH, string _StringAnalogySetValueUnitName
                                      , decimal _AnalogySetValueL, decimal _AnalogySetValueH, decimal _AnalogyInputValueL, decimal _AnalogyInputValueH
                                      , decimal _DigitalReadValueL, decimal _DigitalReadValueH, decimal _Iintfullscale, UInt16 _Slope, Int16 _Offset
                                      , UInt16 _DefaultSlope, Int16 _DefaultOffset, byte _FnCode, UInt16 _startaddress, UInt32 _DigitalValueLast
                                      , bool _DigitalValueReceived, UInt32 _DigitalValueTotal, UInt32 _DigitalValueTotalCount)
            {
                index = _index;
                Name = _Name;
                StringAnalogySetValueL = _StringAnalogySetValueL;
                StringAnalogySetValueH = _StringAnalogySetValueH;
                StringAnalogySetValueUnitName = _StringAnalogySetValueUnitName;
                AnalogySetValueL = _AnalogySetValueL;
                AnalogySetValueH = _AnalogySetValueH;
                AnalogyInputValueL = _AnalogyInputValueL;
                AnalogyInputValueH = _AnalogyInputValueH;
                DigitalReadValueL = _DigitalReadValueL;
                DigitalReadValueH = _DigitalReadValueH;
                Iintfullscale = _Iintfullscale;
                Slope = _Slope;
                Offset = _Offset;
                DefaultSlope = _DefaultSlope;
                DefaultOffset = _DefaultOffset;
                FnCode = _FnCode;
                startaddress = _startaddress;
                DigitalValueLast = _DigitalValueLast;
                DigitalValueReceived = _DigitalValueReceived;
                DigitalValueTotal = _DigitalValueTotal;
                DigitalValueTotalCount = _DigitalValueTotalCount;
            }
        };

        /// <summary>
        /// The constructor's parameters map in order to Name, Address, Min, Max, format, InputType,
        /// checkBoxIndex, checkBoxIndexEnd, cmdEnd, LockLevel and Unit, so call sites must pass
        /// them in exactly that order.
        /// </summary>
        public struct ParmeterTableType
        {
            public string Name;
            public int Address;
            public int Min;
            public int Max;
            public valueformat format;
            public string InputType;
            public UInt32 checkBoxIndex;
            public UInt32 checkBoxIndexEnd;
            public bool cmdEnd;
            public UInt32 LockLevel;
            public string Unit;
            public ParmeterTableType(string name, int address, int min, int max, valueformat format, string inputType, UInt32 checkBoxIndex, UInt32 checkBoxIndexEnd, bool cmdEnd, UInt32 lockLevel, string unit)
            {
                Name = name;
                Address = address;
                Min = min;
                Max = max;
                // Where a parameter has the field's name, this. selects the field. Without it, the
                // parameter would be assigned to itself and the field left at its default.
                this.format = format;
                InputType = inputType;
                this.checkBoxIndex = checkBoxIndex;
                this.checkBoxIndexEnd = checkBoxIndexEnd;
                this.cmdEnd = cmdEnd;
                LockLevel = lockLevel;
                Unit = unit;
            }
        };

        /// <summary>
        /// Mirrors the Win32 COPYDATASTRUCT sent with WM_COPYDATA: dwData is a caller-defined
        /// value, cbData is the byte count of the data and lpData is the data. C# structs lay
        /// fields out sequentially by default, so the order must match the native struct.
        /// </summary>
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            /// <summary>
            /// lpData is marshalled as a pointer to a null-terminated ANSI string.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        } ;

        /// <summary>
        /// Pairs the low or high read button with the calibration item it belongs to.
        /// </summary>
        public struct CalibrationItemBtnStatus
        {
            public CalibrationReadValueAB BtnStatus;
            public CalibrationItemIndex ModuleIndex;
        }

        /// <summary>
        /// High is 0 and Low is 1, the reverse of CalibrationReadValueAB, where the low end is 0.
        /// Convert between the two enums by name, never by casting.
        /// </summary>
        public enum CalibrationItemHighLow
        {
            High,
            Low
        };

        /// <summary>
        /// Vpv1 is pinned to 0 and the rest follow, ending at Iinv2 = 8, so the nine values can
        /// index a nine-element array in this order.
        /// </summary>
        public enum CalibrationItemIndex
        {
            Vpv1 = 0,
            Vpv2,
            Ipv1,
            Ipv2,
            Vbat,
            Ibat1,
            Ibat2,
            Iinv1,
            Iinv2
        };

        /// <summary>
        /// Couples a full item record with the end of it that is meant.
        /// </summary>
        public struct CalibrationItemInfo
        {
            public CalibrationItemType CaliItem;
            public CalibrationItemHighLow HighLow;
        }

        /// <summary>
        /// Holds per-item state plus the controls of its row. Label and Button are reference types,
        /// so copies of this struct share the same controls while the value fields are copied
        /// separately.
        /// </summary>
        public struct CalibrationModuleData
        {
            public CalibrationItemIndex index;
            public string Name;
            public string AnalogyValueA;
            public string AnalogyValueB;
            public byte FnCode;
            public UInt16 startaddress;
            public UInt32 DigitalValueLast;
            public bool DigitalValueReceived;
            public UInt32 DigitalValueTotal;
            public UInt32 DigitalValueTotalCount;
            public Label labCaliItemName;
            public Label labCaliValueL1;
            public Label labCaliValueH1;
            public Label labCaliValueL2;
            public Label labCaliValueH2;
            public Label labCaliValueShowL;
            public Label labCaliValueShowH;
            public Button btnCaliReadValueL;
            public Button btnCaliReadValueH;
        };

        public enum CalibrationReadValueAB
        {
            ReadValueL,
            ReadValueH
        };
        public delegate void CheckSuccessCallbackType(bool success);
		public delegate void DebugLoggerCallbackType(string log);
		public delegate void GUIAddMultiInverterToLayout(string InverterID);
		public delegate void GUIClear();
        public delegate void GUIDelegate(string paramString, int Function, bool clean);
		public delegate void GUIEnableWriteBtn(bool enable);
		public delegate Control GUIFindControlOfRegisterPage(string name);
        public delegate string GUIGetChartCombobox(int index);
        public delegate int GUIGetChartComboboxSelected(int index);
        public delegate void GUIMoveToNextCaliView(IxsafenCaliView view, bool Refresh);
        public delegate void GUISetDateTime(DateTime time);
		public delegate void GUISetParameter(string name, string value);
        public delegate void GUISetParameter2(string name, string value);
        public delegate void GUISetpanelParaCheckResult(string name, string value,string csvname);
        public delegate void GUISetpanelParaCheckResultStatus(string name, string value);
		public delegate void GUIStatus(string paramString);
        public delegate void GUIUpdateCaliValueShow(CalibrationItemIndex ModuleIndex, string value, CalibrationReadValueAB btn);
        public delegate void GUIUpdateChartArea();
        public delegate void GUIUpdateControlBackColor(Control control, Color color);
        /// <summary>
        /// HistoryChart is passed by ref, so a target may assign a different Chart to the caller's
        /// variable.
        /// </summary>
        public delegate void GUIUpdateDeviceDetailInfoHistoryChart(DateTime time, Decimal y, ref Chart HistoryChart, bool clean);
        public delegate void GUIUpdateInitChartSet(int option, DeviceData Device);
        public delegate void GUIUpdateMultiInverterInfo(byte slaveID, string tag, string value, bool Enable);
        public delegate void GUIUpdatePW3(string value, int slaveid, int startaddress);
        public delegate void GUIUpdateRealTimePowerItemValue(string name, string value, Color color);
        public delegate void GUIUpdateRecordChart(Double x, Double y, bool clean);
		public delegate void GUIUpdateSlaveIDandEEPROMStatue(string paramStringSlaveID, string paramStringEEPROMStatue);
		public delegate void GUIUpdateString(string text, bool clearfirst);
        public delegate void GUIUpdateTimeValue(string name, string value, Color color);
        /// <summary>
        /// Sixteen values numbered 0 through 15 in declaration order; inserting a member shifts
        /// every later value.
        /// </summary>
        public enum HybridIcon0
        {
            ENUM_PV,
            ENUM_MPPT,
            ENUM_Battery,
            ENUM_Inverter,
            ENUM_Grid,
            ENUM_Load,
            ENUM_OverLoad,
            ENUM_Error,
            ENUM_Warning,
            ENUM_PC,
            ENUM_Bat_Charge,
            ENUM_Bat_Discharge,
            ENUM_Feeding_Grid,
            ENUM_PFC_Mode,
            ENUM_Grid_Charge,
            ENUM_Grid_Discharge
        };

        /// <summary>
        /// Also sixteen values, 0 through 15, with ENUM_NONE last at 15.
        /// </summary>
        public enum HybridIcon1
        {
            ENUM_COMM_STATION,
            ENUM_RESIDENTIAL,
            ENUM_COMM_STATION_NoGrid,
            ENUM_RESIDENTIAL_NoGrid,
            ENUM_POWERSHIFT_APPLICATION,
            ENUM_Setting_OK,
            ENUM_BAT_TYPE0,
            ENUM_BAT_TYPE1,
            ENUM_BAT_TYPE2,
            ENUM_Multi_INV0,
            ENUM_Multi_INV1,
            ENUM_Load_Charge,
            ENUM_Load_Discharge,
            ENUM_LEAD_LAG0,
            ENUM_LEAD_LAG1,
            ENUM_NONE
        };
        /// <summary>
        /// Indices of DoGUIGetChartCombobox: device, year, month, day, power type, axis of time.
        /// </summary>
        private const int mDevice = 0;
        private const int mYear = 1;
        private const int mMonth = 2;
        private const int mDay = 3;
        private const int mChartY = 4;
        private const int mTimeInterval = 5;
        /// <summary>
        /// Pairs a tag with a path.
        /// </summary>
        public struct LaunchFirmwareAppData
        {
            public string tag;
            public string path;
        }

		/// <summary>
		/// Num is passed separately from values, so a target cannot assume it equals values.Length.
		/// </summary>
		public delegate void ResponseCallbackType(byte slaveID, ushort[] values, int Num, int Functioncode, int startaddress);

        private delegate void test_invoke();

	}
}
