/*
 * Declares the shared enums and small structs the program passes between its views, including
 * history records, Modbus read and write parameter sets, address/value pairs and value formats.
 * The calibration view uses valueformat to choose between int16 and uint16 rows.
 */
using System;
using System.Collections.Generic;

namespace Monitor_AP_PV_Inverter
{
    public enum Model
    {
        POWERSHIFT,
    }

    public enum GraphType
    {
        Hour,
        Day,
        Month,
        Year,
    }

    public enum ReadResopnseStatus
    {
        Start,
        Stop,
    }

    public struct PowerRecordData
    {
        public string StartTime;
        public string TimeFormat;
        public int Interval;
        public List<Time_PowerValue> PowerValueData;
    }

    public struct Time_Value
    {
        public DateTime SaveTime;
        public decimal Value;
    }

    public struct Time_PowerValue
    {
        public string SaveTime;
        public string PowerValue;
    }


    /// <summary>
    /// Pairs a Modbus slave ID with the CSV writer that records that device's history data.
    /// </summary>
    public struct PW3
    {
        public int SlaveID;
        public CsvFileWriter HistoryDatawriter;
    }

    /// <summary>
    /// Describes one block of parameters to read or write: its start address, total and available
    /// counts, raw bytes, and which devices registermode addresses.
    /// </summary>
    public struct sReadWriteParameter
    {
        public RegisterMode registermode;

        public string name;
        public uint totalparametercount;
        public uint availableparametercount;
        public uint startaddress;
        public bool unlock;
        public bool readtextbox;
        public byte[] values;
    }

    /// <summary>
    /// One register value of 16 bits paired with a 32-bit address.
    /// </summary>
    public struct SpecifyAddressData
    {
        public UInt32 adress;
        public UInt16 value;
    }

    /// <summary>
    /// int16 and uint16 are the two formats the calibration view picks between by the "_Slope" name
    /// test.
    /// </summary>
    public enum valueformat
    {
        int16,
        uint16,
        DECIMAL,
        BOOL,
        Complex,
        Combobox,
    }

    public enum RegisterMode
    {
        All,
        OneDevice,
        KnownDevice,
    }

    public enum FirmwareUpdateStatus
    {
        None,
        Reading,
        Writing,
        Erase,
    }

    /// <summary>
    /// What DoGUIUpdateInitChartSet refreshes; NORMAL fills every chart combobox at start.
    /// </summary>
    public enum EnviromentOption
    {
        NORMAL,
        FIND_ONLINE_DEVICE,
        FIND_CURRENT_DEVICE,
        CHANGE_PATH_DATE,
        CHANGE_SAVE_HISTORY_DATA_FILE,
    }

    /// <summary>
    /// Items of comboBox_AxisOfTime, in their order.
    /// </summary>
    public enum AxisOfTimeOption
    {
        Yearly,
        Monthly,
        Daily,
        Hourly,
    }

    public enum GUIUpdateType
    {
        Register,
    }
}
