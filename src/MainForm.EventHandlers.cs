/*
 * Event handlers and worker routines for the main form. Most button handlers fill in a request
 * record (sReadWriteParameter or LaunchFirmwareAppData) and start a worker thread. Several
 * handlers release the Modbus link with mb.Close() before doing so. Modbus response callbacks
 * format register values for the list boxes and copy them into the globe tables, and
 * SaveLastHistoryData maps raw registers to named, scaled values and the latest error. The
 * firmware path resends inverter addresses, lets the user choose one inverter, closes the serial
 * port, runs the external flash programmer and polls until it exits. Workers check StopAll between
 * blocking steps, and the DoGUI* helpers carry their updates to the controls.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        /// <summary>
        /// Worker started by btnLaunchFirmwareApp_KnownInverter_Click with a LaunchFirmwareAppData
        /// argument. It runs these steps in order: resend addresses, pick one inverter, release the
        /// port, run the programmer, wait for it to exit. The "No Inverter" exits and the normal
        /// end re-enable the buttons. A StopAll return leaves them as they are.
        /// </summary>
        void LaunchFirmwareUpgradeAppKnownInverter(object data)
        {
            // The buttons stay disabled from here until one of the exits that calls
            // DoGUIEnableAllBtn(true).
            DoGUIEnableAllBtn(false);
            {
                // An empty address table goes straight to the "No Inverter" branch below, and
                // nothing is sent.
                if (DeviceAddressTable.Count >= 1)
                {
                    // Registrations are cleared and addresses are sent to every known inverter
                    // before the selection dialog opens.
                    registerprocess.RemoveAllRegister(3);
                    registerprocess.SendAddressToInverters();

                    // StopAll is checked after each blocking step, so a global stop ends this
                    // thread at the next checkpoint.
                    if (StopAll) return;
                    {
                        // Zero means "nothing chosen": if the dialog closes without setting a
                        // slave, the check after it takes the "No Inverter" branch.
                        globe.globesetting.SelectedSlaveID = 0;
                        SelectDeviceForm selectDeviceForm = new SelectDeviceForm(this, "Upgrade");
                        // An owner Form is created here because this runs off the UI thread;
                        // ShowDialog blocks this worker until the dialog closes.
                        // Both are released once the dialog closes.
                        using (Form owner = new Form())
                            selectDeviceForm.ShowDialog(owner); // modal
                        selectDeviceForm.Dispose();
                    }

                    if (StopAll) return;
                    // The chosen ID becomes SlaveID. It is the address the programmer is given
                    // with -s, so only that inverter gets its address resent here.
                    if (globe.globesetting.SelectedSlaveID != 0)
                    {
                        globe.globesetting.SlaveID = globe.globesetting.SelectedSlaveID;
                        registerprocess.SendAddressToOneInverter(globe.globesetting.SlaveID);
                    }
                    else
                    {
                        MessageBox.Show("No Inverter");
                        DoGUIEnableAllBtn(true);
                        return;
                    }
                }
                else
                {
                    MessageBox.Show("No Inverter");
                    DoGUIEnableAllBtn(true);
                    return;
                }

                // The serial port is closed before the programmer starts, because the programmer
                // is handed the same port number through -i.
                if (mb.sp.IsOpen)
                {
                    mb.sp.Close();
                }
                if (StopAll) return;

                // Reset then WaitOne(500) works as a half-second pause, unless another thread sets
                // wait first.
                wait.Reset(); wait.WaitOne(500);

                // The programmer is expected in an UpgradeTool folder beside this executable.
                Process process = new Process();
                process.StartInfo.FileName = Application.StartupPath + "\\UpgradeTool\\16-Bit Flash Programmer.exe";
                // The tag comes from the clicked button's Tag, and the two known tags differ only
                // in the -t value. For port 3, baud 115200 and slave 5, a dsPIC33F tag gives: -i 3
                // -b 115200 -s 5 -t 255 "file.hex". The path is quoted so spaces survive. Any
                // other tag leaves Arguments empty.
                if (((LaunchFirmwareAppData)data).tag == "dsPIC33F")
                    process.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() + " -b " + globe.globesetting.baudrate.ToString() + " -s " + globe.globesetting.SlaveID.ToString() + " -t 255 \"" + ((LaunchFirmwareAppData)data).path + "\"";
                else if (((LaunchFirmwareAppData)data).tag == "PIC24H")
                    process.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() + " -b " + globe.globesetting.baudrate.ToString() + " -s " + globe.globesetting.SlaveID.ToString() + " -t 254 \"" + ((LaunchFirmwareAppData)data).path + "\"";
                // If Start fails, the message is shown and the method still continues into the
                // polling loop. With no matching process, that loop ends at once and the buttons
                // come back.
                try
                {
                    process.Start();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }

                // The first poll comes 100 ms after the start.
                wait.Reset(); wait.WaitOne(100);
                // The check is by process name, not by the started Process object. Any running
                // process whose name contains UpgradeToolProcessName keeps the loop going, polled
                // once per second. Disabling the buttons on each round keeps them off even if
                // something else re-enabled them meanwhile.
                while (IsProcessOpen(UpgradeToolProcessName))
                {
                    if (StopAll) return;
                    DoGUIEnableAllBtn(false);
                    wait.Reset(); wait.WaitOne(1000);
                }
                // The programmer has exited; its process handle is released.
                process.Dispose();
                if (StopAll) return;
                DoGUIEnableAllBtn(true);
            }
        }
        /// <summary>
        /// The loop does not stop at the first match, so every fetched Process is disposed. The
        /// result is true if any process name contains name; the match is case-sensitive and on a
        /// substring.
        /// </summary>
        public bool IsProcessOpen(string name)
        {
            bool open = false;
            // Every process object fetched is released, the match included.
            foreach (Process clsProcess in Process.GetProcesses())
            {
                if (clsProcess.ProcessName.Contains(name))
                {
                    open = true;
                }
                clsProcess.Dispose();
            }
            return open;
        }
        /// <summary>
        /// Sends three FC5 single-coil writes to address, at coils 4096, 4097 and 4112 in that
        /// order. The first two each wait up to 3 s for waitFn5Response, which the response side
        /// sets. A timeout returns false and skips the later writes. The third write is not
        /// awaited, so true means only that the first two were acknowledged. The first and third
        /// writes pass 0xff, 0 as their last two arguments, and the second passes 0, 0.
        /// </summary>
        public bool ResetInverter(byte address)
        {
            // The event is reset before each send, so a signal left over from an earlier response
            // cannot satisfy this wait.
            waitFn5Response.Reset();
            mb.SendForceSingleCoilFC5(address, 4096, 0xff, 0);
            if (waitFn5Response.WaitOne(3000) == false)
            {
                return false;
            }
            waitFn5Response.Reset();
            mb.SendForceSingleCoilFC5(address, 4097, 0, 0);
            if (waitFn5Response.WaitOne(3000) == false)
            {
                return false;
            }
            mb.SendForceSingleCoilFC5(address, 4112, 0xff, 0);
            return true;
        }
        /// <summary>
        /// The debug-log callback is pointed at the register status list before the thread starts,
        /// so the registration thread's log lands there. The thread is kept in the tRegisterProcess
        /// field.
        /// </summary>
        private void btnRegister_Click(object sender, EventArgs e)
        {
            DoGUIUpdateRegisterStatus("", false);
            CallbackShowDebugLog = new DebugLoggerCallbackType(this.ShowDebugLogInListBoxRegister);
            tRegisterProcess = new Thread(new ThreadStart(registerprocess.StartRegisterProcess));
            tRegisterProcess.Start();
        }

        private void groupBoxEEPROM_Enter(object sender, EventArgs e)
        {

        }

        private void tabReadWrite_Enter(object sender, EventArgs e)
        {

        }

        private void tabEEPROM_Enter(object sender, EventArgs e)
        {

        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            // The timer drives timerUpdateUI_Tick, which keeps the Known Inverters button caption
            // current.
            timerUpdateUI.Start();
        }

        private void groupBoxReadRegister_Enter(object sender, EventArgs e)
        {

        }
        private void btnMonitorOnOff_Click(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Has the response-callback signature, but uses only values and Num. Value k goes into the
        /// input named RemoteSettingInfoName followed by k+1: for Num = 3 that is the items
        /// suffixed 1, 2 and 3. values must hold at least Num entries.
        /// </summary>
        public void ReadParameter2FromInverter(byte slaveID, UInt16[] values, int Num, int Functioncode, int startaddress)
        {
            for (int i = 0; i < Num; i++)
            {
                DoGUISetStandardInputItem(RemoteSettingInfoName + (i + 1).ToString(), values[i].ToString());
            }
        }
        public void ShowDebugLogInListBoxRegister(string log)
        {
            DoGUIUpdateRegisterStatus(log, false);
        }
        /// <summary>
        /// The incoming log text is ignored. Each call shows processing plus a growing row of dots,
        /// tracked in the i and dot fields. Calls 1 to 10 show 1 to 10 dots, and the 11th call
        /// resets to no dots.
        /// </summary>
        public void ShowlistBoxFWUpgradeLog(string log)
        {
            if (i < 10)
            {
                i++;
                dot += ".";
            }
            else
            {
                i = 0; dot = "";
            }
            log = processing + dot;
            DoGUIUpdateFWUpgradeLog(log, false);
        }
        /// <summary>
        /// Each register line is labelled from globe.globesetting.StartAddress, not from the
        /// startaddress argument. For StartAddress 100 and value 255, the first line reads MB[100],
        /// then the description padded to 25, then "= 0x00FF (255)". Only the first line asks for a
        /// timestamp.
        /// </summary>
        public void ShowValueInListBoxResponse(byte slaveID, UInt16[] values, int Num, int Functioncode, int startaddress)
        {
            string str = "*";
            for (int i = 0; i < Num; i++)
            {
                bool adddatetime = false;
                if (i == 0) adddatetime = true;
                str = "MB[" + Convert.ToString(globe.globesetting.StartAddress + i) + "] " + TexyToFixLength(GetModbusDescriptionByAddress(globe.globesetting.StartAddress + i), 25)
                    + " = 0x" + values[i].ToString("X4")
                    + " (" + values[i].ToString()
                    + ")";
                // The element is copied out, changed and stored back, which is what makes the
                // change persist when SpecifyAddressData is a value type.
                // globe.SpecifyAddressDataValues must hold at least Num entries.
                SpecifyAddressData data = globe.SpecifyAddressDataValues[i];
                data.value = values[i];
                globe.SpecifyAddressDataValues[i] = data;
                DoGUIUpdate(str, Functioncode, adddatetime);
            }
        }
        /// <summary>
        /// Same walk as ShowValueInListBoxResponse, but it also stamps DataLastReceivedTime. Its
        /// lines put the decimal value first, padded to 10 characters, with the hex in parentheses,
        /// and they go to the specify-address response list.
        /// </summary>
        public void HandleSpecifyAddressDataResponse(byte slaveID, UInt16[] values, int Num, int Functioncode, int startaddress)
        {
            string str = "*";
            globe.DataLastReceivedTime = DateTime.Now;
            for (int i = 0; i < Num; i++)
            {
                bool adddatetime = false;
                if (i == 0) adddatetime = true;
                str = "MB[" + Convert.ToString(globe.globesetting.StartAddress + i) + "] " + TexyToFixLength(GetModbusDescriptionByAddress(globe.globesetting.StartAddress + i), 25) + "  " + TexyToFixLength(values[i].ToString(), 10)
                    + " (0x" + values[i].ToString("X4")
                    + ")";
                SpecifyAddressData data = globe.SpecifyAddressDataValues[i];
                data.value = values[i];
                globe.SpecifyAddressDataValues[i] = data;
                DoGUIUpdatelistBoxRWSpecifyAddressResponse(str, adddatetime);
            }
        }
        /// <summary>
        /// Maps each register at startaddress + i to the monitor-table entry with the same
        /// StartAddress. It then stores the scaled value as a string under the same Name in
        /// SaveDataTypeTable_MI. slaveID is looked up through GetInverter, but the values are
        /// stored in the shared globe tables, not per device.
        /// </summary>
        public void SaveLastHistoryData(byte slaveID, UInt16[] values, int Num, int Functioncode, int startaddress)
        {
            DeviceData DeviceData = GetInverter(slaveID);

            for (int i = 0; i < Num; i++)
            {
                UInt16 address = (UInt16)(startaddress + i);
                for (int general = 0; general < globe.MonitorTypeTable_COM_MI.Length; general++)
                {
                    if (address == globe.MonitorTypeTable_COM_MI[general].StartAddress)
                    {
                        // A one-register entry: the break at the end of the name match leaves only
                        // the SaveDataTypeTable_MI loop. Scanning of the monitor table then goes
                        // on, so any further entries at the same address are also handled.
                        if (globe.MonitorTypeTable_COM_MI[general].ByteCount == 1)
                        {
                            for (int t = 0; t < globe.SaveDataTypeTable_MI.Length; t++)
                            {
                                if (globe.SaveDataTypeTable_MI[t].Name == globe.MonitorTypeTable_COM_MI[general].Name)
                                {
                                    if (globe.SaveDataTypeTable_MI[t].Name == "PbatSum")
                                    {
                                    }
                                    // MultipliBydecimal applies the entry's Unit, and the stored
                                    // text is the decimal's ToString, which later calls parse back
                                    // with Convert.ToUInt16.
                                    globe.SaveDataTypeTable_MI[t].Value = globe.MultipliBydecimal(values[i], globe.MonitorTypeTable_COM_MI[general].Unit).ToString();
                                    if (globe.SaveDataTypeTable_MI[t].Name == "SysA Error_COD1")
                                    {
                                        // COD1 starts a fresh error list, and COD2 to COD6 append
                                        // to it. The six codes must therefore arrive in that
                                        // order, in the same pass, for the list to hold them all.
                                        lasterrorlist.Clear();  // SysA Error_COD1 是第一個元件
                                        savetolasterrorlist(1, Convert.ToUInt16(globe.SaveDataTypeTable_MI[t].Value));
                                    }
                                    if (globe.SaveDataTypeTable_MI[t].Name == "SysA Error_COD2")
                                        savetolasterrorlist(2, Convert.ToUInt16(globe.SaveDataTypeTable_MI[t].Value));
                                    if (globe.SaveDataTypeTable_MI[t].Name == "SysA Error_COD3")
                                        savetolasterrorlist(3, Convert.ToUInt16(globe.SaveDataTypeTable_MI[t].Value));
                                    if (globe.SaveDataTypeTable_MI[t].Name == "SysA Error_COD4")
                                        savetolasterrorlist(4, Convert.ToUInt16(globe.SaveDataTypeTable_MI[t].Value));
                                    if (globe.SaveDataTypeTable_MI[t].Name == "SysA Error_COD5")
                                        savetolasterrorlist(5, Convert.ToUInt16(globe.SaveDataTypeTable_MI[t].Value));
                                    if (globe.SaveDataTypeTable_MI[t].Name == "SysA Error_COD6")
                                    {
                                        savetolasterrorlist(6, Convert.ToUInt16(globe.SaveDataTypeTable_MI[t].Value));
                                        // Once COD6 is in, the first listed error that differs
                                        // from lasterror_code becomes the new last error and gets
                                        // the current time. If every entry equals lasterror_code,
                                        // nothing changes.
                                        foreach (string err in lasterrorlist)
                                        {
                                            if (err != lasterror_code)
                                            {
                                                lasterrordatetime = DateTime.Now;
                                                lasterror_code = err;
                                                lasterror_string = err;
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // A two-register value: this register is scaled with this entry's
                            // Unit, the next register with the next table entry's Unit, and the
                            // two results are added. For example, scaled parts 1.5 and 0.25 store
                            // "1.75". The extra i++ consumes the second register so the outer loop
                            // skips it. The pair's second register is expected in the same
                            // response.
                            if (globe.MonitorTypeTable_COM_MI[general].ByteCount == 2)
                            {
                                decimal d = 0;
                                d += globe.MultipliBydecimal(values[i], globe.MonitorTypeTable_COM_MI[general].Unit);
                                i++;
                                d += globe.MultipliBydecimal(values[i], globe.MonitorTypeTable_COM_MI[general + 1].Unit);
                                for (int t = 0; t < globe.SaveDataTypeTable_MI.Length; t++)
                                {
                                    if (globe.SaveDataTypeTable_MI[t].Name == globe.MonitorTypeTable_COM_MI[general].Name)
                                    {
                                        globe.SaveDataTypeTable_MI[t].Value = d.ToString();
                                        break;
                                    }
                                }
                            }
                            // After a multi-register entry, the monitor-table scan stops for this
                            // address.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stamps DataLastReceivedTime and hands the whole block to SaveLastHistoryData, which does
        /// the storing.
        /// </summary>
        public void HandleRealTimeInfoDataResponse(byte slaveID, UInt16[] values, int Num, int Functioncode, int startaddress)
        {
            string str = "*";
            globe.DataLastReceivedTime = DateTime.Now;
            for (int i = 0; i < Num; i++)
            {
                bool adddatetime = false;
                if (startaddress == 160 + i) adddatetime = true;
                str = "MB[" + Convert.ToString(globe.globesetting.StartAddress + i) + "] " + GetModbusDescriptionByAddress(globe.globesetting.StartAddress + i)
                    + " = 0x" + values[i].ToString("X4")
                    + " (" + values[i].ToString()
                    + ")";
            }
            SaveLastHistoryData(slaveID, values, Num, Functioncode, startaddress);
        }

        private void btnMonitorProcessOnOff_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every known device is marked unconfirmed, by copying each entry out, changing it and
        /// storing it back. A separate thread then resends all addresses. This thread is a local
        /// variable, not the tRegisterProcess field.
        /// </summary>
        private void btnForceSendAddress_Click(object sender, EventArgs e)
        {
            DoGUIUpdateRegisterStatus("", false);
            for (int i = 0; i < mb.mainform.DeviceAddressTable.Count; i++)
            {
                DeviceData data = mb.mainform.DeviceAddressTable[i];
                data.confirmed = false;
                mb.mainform.DeviceAddressTable[i] = data;
            }
            Thread tRegisterProcess = new Thread(new ThreadStart(registerprocess.SendAddressToInverters));
            tRegisterProcess.Start();
        }
        private void btnADD_Click(object sender, EventArgs e)
        {
        }
        public void AddInverterToLayout(string InverterID)
        {
        }
        private void btnADD_Click_1(object sender, EventArgs e)
        {
            AddInverterToLayout("00112233");
        }
        public bool CheckIfInverterExistInLayout(string InverterID)
        {
            return false;
        }
        private void btnUpdateInfo_Click(object sender, EventArgs e)
        {

        }

        private void flowLayoutPanel2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void flowLayoutPanel2_Click(object sender, EventArgs e)
        {
            string InverterID = ((Control)sender).Tag.ToString();
        }

        private void btnGetCRC_Click(object sender, EventArgs e)
        {
        }

        private void groupWriteRegister_Enter(object sender, EventArgs e)
        {
        }

        private void textBoxValue_write_TextChanged(object sender, EventArgs e)
        {

        }

        private void flowLayoutPanel3_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Write request for the remote-setting block to all devices, sent with unlock false.
        /// values is left empty and readtextbox is set, so ReadTextBoxAndSetParameter receives no
        /// values of its own. Each request handler below builds the same record and differs only in
        /// these fields: registermode (All, KnownDevice or OneDevice), which block (name, lengths,
        /// start address), unlock, and the worker method.
        /// </summary>
        private void btnSetRemoteSettingInfo_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus(); DoGUIUpdateRegisterStatus("", false);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadTextBoxAndSetParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.All;
            data.name = RemoteSettingInfoName;
            data.totalparametercount = RemoteSettingInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRemoteSettingInfoDataLength;
            data.startaddress = RemoteSettingInfoDataStartAddress;
            data.unlock = false;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        private void btnLaunchFirmwareApp_NoRegister_Click(object sender, EventArgs e)
        {
            // The Modbus link is closed before the file dialog, so cancelling the dialog still
            // leaves it closed.
            mb.Close();
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "HEX files (*.hex)|*.hex|All files (*.*)|*.*";
            if (op.ShowDialog() == DialogResult.OK)
            {
            }
            else return;
            LaunchFirmwareAppData data = new LaunchFirmwareAppData();
            // The button's Tag selects the chip type that the worker passes to the programmer.
            data.tag = ((Control)sender).Tag.ToString();
            data.path = op.FileName;
            // Progress is routed to the firmware-upgrade log, and that log is cleared before the
            // worker starts.
            CallbackShowDebugLog = new DebugLoggerCallbackType(this.ShowlistBoxFWUpgradeLog);
            DoGUIUpdateFWUpgradeLog("", true);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.LaunchFirmwareUpgradeAppNoRegister);
            Thread t = new Thread(pts);
            t.Start(data);
        }

        /// <summary>
        /// Unlike the other two launch handlers, this one does not close mb here. Its worker still
        /// sends addresses through the port and closes mb.sp itself afterwards.
        /// </summary>
        private void btnLaunchFirmwareApp_KnownInverter_Click(object sender, EventArgs e)
        {
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "HEX files (*.hex)|*.hex|All files (*.*)|*.*";
            if (op.ShowDialog() == DialogResult.OK)
            {
            }
            else return;
            LaunchFirmwareAppData data = new LaunchFirmwareAppData();
            data.tag = ((Control)sender).Tag.ToString();
            data.path = op.FileName;
            CallbackShowDebugLog = new DebugLoggerCallbackType(this.ShowlistBoxFWUpgradeLog);
            DoGUIUpdateFWUpgradeLog("", true);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.LaunchFirmwareUpgradeAppKnownInverter);
            Thread t = new Thread(pts);
            t.Start(data);
        }

        /// <summary>
        /// Same setup as the NoRegister launch, but the worker is
        /// LaunchFirmwareUpgradeAppOneInverter.
        /// </summary>
        private void btnLaunchFirmwareApp_OneInverter_Click(object sender, EventArgs e)
        {
            mb.Close();
            OpenFileDialog op = new OpenFileDialog();
            op.Filter = "HEX files (*.hex)|*.hex|All files (*.*)|*.*";
            if (op.ShowDialog() == DialogResult.OK)
            {
            }
            else return;
            LaunchFirmwareAppData data = new LaunchFirmwareAppData();
            data.tag = ((Control)sender).Tag.ToString();
            data.path = op.FileName;
            CallbackShowDebugLog = new DebugLoggerCallbackType(this.ShowlistBoxFWUpgradeLog);
            DoGUIUpdateFWUpgradeLog("", true);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.LaunchFirmwareUpgradeAppOneInverter);
            Thread t = new Thread(pts);
            t.Start(data);
        }

        private void timerUpdateUI_Tick(object sender, EventArgs e)
        {
            // Runs on each timerUpdateUI tick, so the caption follows DeviceAddressTable.Count as
            // devices are added or removed.
            btnLaunchFirmwareApp_KnownInverter.Text = "Known Inverters(" + DeviceAddressTable.Count.ToString() + ")";
        }
        private void btnPollStartStopPW3_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Read request for the remote-setting block from all devices. As in the other read
        /// handlers, the link is closed and the status list cleared before the worker starts.
        /// </summary>
        private void btnReadRemoteSettingInfo_Click(object sender, EventArgs e)
        {
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.All;
            data.name = RemoteSettingInfoName;
            data.totalparametercount = RemoteSettingInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRemoteSettingInfoDataLength;
            data.startaddress = RemoteSettingInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
            return;
        }

        /// <summary>
        /// The same remote-setting read, limited to known devices.
        /// </summary>
        private void btnReadParameter2KnownInverter_Click(object sender, EventArgs e)
        {
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.KnownDevice;
            data.name = RemoteSettingInfoName;
            data.totalparametercount = RemoteSettingInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRemoteSettingInfoDataLength;
            data.startaddress = RemoteSettingInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Remote-setting write to known devices. Unlike the all-device write above, it uses unlock
        /// true.
        /// </summary>
        private void btnSetSettingInfoKnownDevice_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus(); DoGUIUpdateRegisterStatus("", false);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadTextBoxAndSetParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.KnownDevice;
            data.name = RemoteSettingInfoName;
            data.totalparametercount = RemoteSettingInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRemoteSettingInfoDataLength;
            data.startaddress = RemoteSettingInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        private void listBoxRegisterStatus_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Device-info read from all devices.
        /// </summary>
        private void btnReadDeviceInfo_Click(object sender, EventArgs e)
        {
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.All;
            data.name = DeviceInfoName;
            data.totalparametercount = DeviceInfoDataLength;      //15 parameters
            data.availableparametercount = AvailableDeviceInfoDataLength;
            data.startaddress = DeviceInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Device-info read from one device.
        /// </summary>
        private void btnReadDeviceInfoOneDvice_Click(object sender, EventArgs e)
        {
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = DeviceInfoName;
            data.totalparametercount = DeviceInfoDataLength;      //15 parameters
            data.availableparametercount = AvailableDeviceInfoDataLength;
            data.startaddress = DeviceInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Device-info write to all devices, with unlock true.
        /// </summary>
        private void btnSetDeviceInfo_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus(); DoGUIUpdateRegisterStatus("", false);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadTextBoxAndSetParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.All;
            data.name = DeviceInfoName;
            data.totalparametercount = DeviceInfoDataLength;      //15 parameters
            data.availableparametercount = AvailableDeviceInfoDataLength;
            data.startaddress = DeviceInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Device-info write to one device, with unlock true.
        /// </summary>
        private void btnSetDeviceInfoOneDevice_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus(); DoGUIUpdateRegisterStatus("", false);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadTextBoxAndSetParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = DeviceInfoName;
            data.totalparametercount = DeviceInfoDataLength;      //15 parameters
            data.availableparametercount = AvailableDeviceInfoDataLength;
            data.startaddress = DeviceInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Remote-setting read from one device.
        /// </summary>
        private void btnReadRemoteSettingInfoOneDevice_Click(object sender, EventArgs e)
        {
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = RemoteSettingInfoName;
            data.totalparametercount = RemoteSettingInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRemoteSettingInfoDataLength;
            data.startaddress = RemoteSettingInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Remote-setting write to one device, sent with unlock false, like the all-device
        /// remote-setting write.
        /// </summary>
        private void btnSetRemoteSettingInfoOneDevice_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus(); DoGUIUpdateRegisterStatus("", false);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadTextBoxAndSetParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = RemoteSettingInfoName;
            data.totalparametercount = RemoteSettingInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRemoteSettingInfoDataLength;
            data.startaddress = RemoteSettingInfoDataStartAddress;
            data.unlock = false;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }
        /// <summary>
        /// Parameter.txt must sit beside the executable. Each line is a name then comma-separated
        /// values, hex when they contain 0x. Value is the running line index. Reading stops at the
        /// first empty line; a value that does not parse throws, after the reader is closed.
        /// </summary>
        private void InitParameterTable()
        {
            // Entries are appended to CountryParameterTable, which is not cleared here, so a
            // second load adds every line again.
            string ParameterName = Application.StartupPath + "\\Parameter.txt";
            if (System.IO.File.Exists(ParameterName) == false)
            {
                System.Windows.Forms.MessageBox.Show(string.Format("Please Check {0}", ParameterName));
                return;
            }

            // The reader is closed however the read ends.
            using (StreamReader sr = new StreamReader(ParameterName))
            {
                string strLine = "";
                UInt32 index = 0;
                strLine = sr.ReadLine();
                while (strLine != null && strLine.Length > 0)
                {
                    string[] str = new string[] { "," };
                    // RemoveEmptyEntries drops blank fields, so "A,,5" yields the name A and the
                    // values {5}. A line of only commas leaves items empty, and items[0] then
                    // throws.
                    string[] items = strLine.Split(str, StringSplitOptions.RemoveEmptyEntries);
                    ComboboxItem item = new ComboboxItem();
                    item.Text = items[0];
                    // For the line "A,0x10,20", the item gets Text A, the next index as Value, and
                    // Array {16, 20}.
                    item.Value = index++;
                    item.Array = new ushort[items.Length - 1];
                    for (int i = 1; i < items.Length; i++)
                    {
                        // The hex test looks for 0x or 0X anywhere in the field. The base-16
                        // conversion accepts the prefix, and any value above 65535 throws an
                        // OverflowException.
                        if (items[i].IndexOf("0x") != -1 || items[i].IndexOf("0X") != -1)
                            item.Array[i - 1] = Convert.ToUInt16(items[i], 16);
                        else item.Array[i - 1] = Convert.ToUInt16(items[i]);
                    }
                    CountryParameterTable.Add(item);

                    strLine = sr.ReadLine();
                }
            }
        }

        private void btnWriteAllParameter_Click(object sender, EventArgs e)
        {
            // SetAllParameter takes no request record. Only the status list is reset before it
            // starts.
            DoGUIUpdateRegisterStatus("", false);
            Thread t = new Thread(new ThreadStart(SetAllParameter));
            t.Start();
        }

        private void btnReadAllParameter_Click(object sender, EventArgs e)
        {
            // Unchecking stops the current-time mode, which unlocks the RTC inputs so values read
            // back can stand.
            checkBoxCurrentTime.Checked = false;
            // Four groups of text boxes are cleared, each with as many boxes as its parameter
            // table has entries.
            ClearTabParameterSettingTextBox(DeviceInfoName, (UInt32)DeviceInfoParmeterTable.ToList().Count);
            ClearTabParameterSettingTextBox(RemoteSettingInfoName, (UInt32)RemoteSettingInfoParmeterTable.ToList().Count);
            ClearTabParameterSettingTextBox(RemoteRealTimeSettingInfoName, (UInt32)RemoteRealTimeSettingInfoParmeterTable.ToList().Count);
            ClearTabParameterSettingTextBox(RTCInfoName, (UInt32)RTCInfoParmeterTable.ToList().Count);
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            // ReadAllParameter is started with a device-info, one-device request as its
            // descriptor.
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadAllParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = DeviceInfoName;
            data.totalparametercount = DeviceInfoDataLength;      //15 parameters
            data.availableparametercount = AvailableDeviceInfoDataLength;
            data.startaddress = DeviceInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }
        private void checkBoxCurrentTime_CheckedChanged(object sender, EventArgs e)
        {
            // When checked, the RTC fields are filled from the clock once and manual entry is
            // locked. Unchecking unlocks the fields and leaves their values in place.
            if (checkBoxCurrentTime.Checked)
            {
                dateTimePicker.Enabled = false;
                flowLayoutPanelRTC.Enabled = false;
                SetRTCInfoTextBoxAnddateTimePicker(DateTime.Now);
            }
            else
            {
                dateTimePicker.Enabled = true;
                flowLayoutPanelRTC.Enabled = true;
            }
        }
        /// <summary>
        /// Field numbers run from seconds up to year: a time of 13:05:09 puts 13 in RTCInfo3, 5 in
        /// RTCInfo2 and 9 in RTCInfo1. Values are written without zero padding.
        /// </summary>
        private void SetRTCInfoTextBoxAnddateTimePicker(DateTime datetime)
        {
            DoGUISetStandardInputItem("RTCInfo6", datetime.Year.ToString());
            DoGUISetStandardInputItem("RTCInfo5", datetime.Month.ToString());
            DoGUISetStandardInputItem("RTCInfo4", datetime.Day.ToString());
            DoGUISetStandardInputItem("RTCInfo3", datetime.Hour.ToString());
            DoGUISetStandardInputItem("RTCInfo2", datetime.Minute.ToString());
            DoGUISetStandardInputItem("RTCInfo1", datetime.Second.ToString());
            DoGUIdateTimePickerSetDateTime(datetime);
        }

        /// <summary>
        /// Write request for the RTC block to one device, sent with unlock false, handled by
        /// SetRTC.
        /// </summary>
        private void btnWriteRTCInfoOneDevice_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus();
            DoGUIUpdateRegisterStatus("", false);
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.SetRTC);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = RTCInfoName;
            data.totalparametercount = RTCInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRTCInfoDataLength;
            data.startaddress = RTCInfoDataStartAddress;
            data.unlock = false;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }

        /// <summary>
        /// Uses the same field mapping as SetRTCInfoTextBoxAnddateTimePicker but leaves the picker
        /// itself untouched.
        /// </summary>
        private void dateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DoGUISetStandardInputItem("RTCInfo6", dateTimePicker.Value.Year.ToString());
            DoGUISetStandardInputItem("RTCInfo5", dateTimePicker.Value.Month.ToString());
            DoGUISetStandardInputItem("RTCInfo4", dateTimePicker.Value.Day.ToString());
            DoGUISetStandardInputItem("RTCInfo3", dateTimePicker.Value.Hour.ToString());
            DoGUISetStandardInputItem("RTCInfo2", dateTimePicker.Value.Minute.ToString());
            DoGUISetStandardInputItem("RTCInfo1", dateTimePicker.Value.Second.ToString());
        }

        /// <summary>
        /// Read request for the RTC block from one device, with unlock true.
        /// </summary>
        private void btnReadRTCInfoOneDevice_Click(object sender, EventArgs e)
        {
            mb.Close();
            DoGUIClearlistBoxRegisterStatus();
            ParameterizedThreadStart pts = new ParameterizedThreadStart(this.ReadParameter);
            Thread t = new Thread(pts);
            sReadWriteParameter data = new sReadWriteParameter();
            data.registermode = RegisterMode.OneDevice;
            data.name = RTCInfoName;
            data.totalparametercount = RTCInfoDataLength;      //16 parameters
            data.availableparametercount = AvailableRTCInfoDataLength;
            data.startaddress = RTCInfoDataStartAddress;
            data.unlock = true;
            data.readtextbox = true;
            data.values = new byte[0];
            t.Priority = System.Threading.ThreadPriority.Highest;
            t.Start(data);
        }
        /// <summary>
        /// Parsing goes through ToUInt16, so results stay within 0 to 65535 even though result is a
        /// UInt32. "0x1F" gives 31 and true. "70000" overflows and gives 0 and false. A null value
        /// throws inside the try and also returns false with 0.
        /// </summary>
        public bool StringToUint(string value, ref UInt32 result)
        {
            try
            {
                if (value.IndexOf("0x") != -1 || value.IndexOf("0X") != -1)
                    result = Convert.ToUInt16(value, 16);
                else result = Convert.ToUInt16(value);
                return true;
            }
            catch
            {
                result = 0;
                return false;
            }
        }

    }
}
