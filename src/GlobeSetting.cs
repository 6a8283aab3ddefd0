/*
 * Holds one set of serial-port settings (port, baud rate, data bits, parity, stop bits) together
 * with Modbus polling values: slave ID, start register, register count and scan rate. It also
 * carries counters and flags for register responses.
 */
using System.IO.Ports;
namespace Monitor_AP_PV_Inverter
{
    public struct GlobeSetting
    {
        public string Port;
        public string baudrate;
        public int databits;
        /// <summary>
        /// Parity and StopBits are the System.IO.Ports enums, while baudrate is kept as text rather
        /// than a number.
        /// </summary>
        public Parity parity;
        public StopBits stopBits;
        public int debug;

        /// Read Parameter
        public byte SlaveID;
        public ushort StartAddress;       //Holding Register address
        public ushort RegisterQuantity;       //Number of maximum modbus register
        public int ScanRate;

        public ushort[] WriteValue;
        public int HistoryDataRecordPeriod;//second
        public bool CheckRegisterACK;
        public bool IfRegisterConflict;
        public int RegisterResponseSuccessCount;
        public int RegisterNoResponseCount;
        public int RegisterResponseFailCount;
        public int RegisterMODValue;
        public int RegisterProcessPeriod;
        public byte SelectedSlaveID;

    }
}
