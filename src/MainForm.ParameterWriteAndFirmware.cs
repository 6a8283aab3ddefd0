/*
 * Writes parameter sets to inverters over Modbus and hands firmware upgrades to an external flash
 * programmer. Each write path fills a byte buffer from a CSV set, input fields or given bytes. It
 * passes the buffer through CalculateCRC and packs it with BuildWriteMessage into the shared
 * globe.globesetting fields. It then sends with UnlockAndWriteParameter or an inline retry loop,
 * so building must come right before sending and nothing may change those fields in between. Reads
 * take the same shared fields through BuildReadMessage. The firmware launchers find or reuse a
 * slave ID, close the serial port, start the programmer with port, baud rate and slave arguments,
 * and poll until it exits.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.Diagnostics;


namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        #region 
        /// <summary>
        /// Loads a CSV parameter set into one inverter. All four read blocks run first, then all
        /// five write blocks in the same order. A failed block only updates its result label; the
        /// later blocks still run, but no write runs after a failed read when the file leaves a
        /// value empty.
        /// </summary>
        public void SetCSVParameter(object o)
        {
            // Buttons stay disabled for the whole run, and each return path below turns them back
            // on first.
            DoGUIParameterSettingEnableBtn(false);

            // A status of 0 ends the run before any register process or Modbus traffic.
            if (globe.ReadCsvFileStatus == 0)
            {
                DoGUIParameterSettingEnableBtn(true);
                return;
            }

            // The cast throws if the thread was started with anything else. Its startaddress and
            // totalparametercount are overwritten before every write block below, so the caller's
            // values for them are not used here.
            sReadWriteParameter readwriteparameter = (sReadWriteParameter)o;

            CallbackShowDebugLog = ShowDebugLogInListBoxRegister;                      //Set callback for register log to the same UI for +set parameter+
            // Responses to the five reads below are handed to DeviceParameterReadAll.
            CallbackHandleResponse = DeviceParameterReadAll;

            // RegisterMode decides how devices are found. All and OneDevice run a register process
            // and wait; KnownDevice removes registrations and re-sends addresses. Any other mode
            // goes straight to device selection with the current table.
            if (readwriteparameter.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
            }
            else if (readwriteparameter.registermode == RegisterMode.OneDevice)
                LaunchStartRegisterProcessGetOneAndWait(40);
            else if (readwriteparameter.registermode == RegisterMode.KnownDevice)
            {
                registerprocess.RemoveAllRegister(3);
                registerprocess.SendAddressToInverters();
            }

            //first read all
            byte slaveid = 0;
            // With exactly one device in DeviceAddressTable it is used without asking. With zero
            // or several the user picks, and a cancelled pick ends the run. Convert.ToByte throws
            // if the address text is not a number from 0 to 255.
            if (DeviceAddressTable.Count == 1)
                slaveid = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref slaveid))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }

            // Each read stores slave, start address and count in globe.globesetting and then
            // sends. A failed read only sets its label and readFailed, so the remaining reads
            // still run.
            BuildReadMessage(slaveid, DeviceInfoDataStartAddress, DeviceInfoDataLength);
            bool success = SendReadRegisterByModbus(5);
            bool readFailed = false;
            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelID_DataParameter_Result", "Read Device Info failed");
                readFailed = true;
            }



            BuildReadMessage(slaveid, SetInfoDataStartAddress, SetInfoDataLength);
            success = SendReadRegisterByModbus(5);
            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelSet_InfoParameter_Result", "Read Set Info failed");
                readFailed = true;
            }

            BuildReadMessage(slaveid, CaliInfoData1StartAddress, CaliInfoData1Length);
            success = SendReadRegisterByModbus(5);
            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelCalibration_Info1Parameter_Result", "Read Cali1 Info failed");
                readFailed = true;
            }

            BuildReadMessage(slaveid, CaliInfoData2StartAddress, CaliInfoData2Length);
            success = SendReadRegisterByModbus(5);
            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelCalibration_Info2Parameter_Result", "Read Cali2 Info failed");
                readFailed = true;
            }

            BuildReadMessage(slaveid, RemoteSettingInfoDataStartAddress, RemoteSettingInfoDataLength);
            success = SendReadRegisterByModbus(5);
            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelRemote_Setting_InfoParameter_Result", "Read Remote Setting failed");
                readFailed = true;
            }


            // A value left empty in the file is taken from what the device returned, so nothing is
            // written when a read failed and the file leaves a value empty.
            if (readFailed && globe.ID_Data_Parameter.Concat(globe.Set_Info_Parameter).Concat(globe.Calibration_Info_Parameter).Concat(globe.Remote_Setting_Info_Parameter).Any(parameter => parameter.Value == null))
            {
                DoGUIParameterSettingEnableBtn(true);
                return;
            }
            //then write
            ///DeviceInfo write
            success = true;

            // Device info is 15 registers packed big-endian with no leading bytes. Register i goes
            // to bytes 2i (high) and 2i+1 (low), so a value of 4660 (0x1234) becomes 0x12, 0x34.
            byte[] DeviceinfoData = new byte[30];

            // These two fields are read back a few lines below as the address and register count
            // for BuildWriteMessage.
            readwriteparameter.startaddress = DeviceInfoDataStartAddress;
            readwriteparameter.totalparametercount = DeviceInfoDataLength;
            for (int i = 0; i < 15; i++)
            {
                // A null file value falls back to the device value at the same index.
                // Convert.ToUInt16 throws for anything outside 0 to 65535, and nothing after it
                // runs.
                if (globe.ID_Data_Parameter[i].Value == null)
                {
                    DeviceinfoData[i * 2] = (byte)(Convert.ToUInt16(globe.Device_ID_Data_Parameter_values[i]) >> 8);
                    DeviceinfoData[i * 2 + 1] = (byte)Convert.ToUInt16(globe.Device_ID_Data_Parameter_values[i]);
                }
                else
                {
                    DeviceinfoData[i * 2] = (byte)(Convert.ToUInt16(globe.ID_Data_Parameter[i].Value) >> 8);
                    DeviceinfoData[i * 2 + 1] = (byte)Convert.ToUInt16(globe.ID_Data_Parameter[i].Value);
                }
            }
            // CalculateCRC gets the whole buffer by reference before packing, so the registers
            // sent are whatever the buffer holds after that call.
            CalculateCRC(ref DeviceinfoData);
            // BuildWriteMessage reads 2 × 15 = 30 bytes, which is exactly this buffer.
            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, DeviceinfoData);
            
            success = true;


            // readwriteparameter.unlock decides whether the coil unlock sequence comes before each
            // write attempt. The same flag is used for all five blocks.
            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelID_DataParameter_Result", "Write Device Info failed");
            }
            else
            {
                DoGUISetpanelParaCheckResultStatus("labelID_DataParameter_Result", "Write Device Info successfully");
                // The callback is null-checked and fires once per successful block, so it can fire
                // up to five times in one run.
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }
            ///set info write
            byte[] SetinfoData1 = new byte[SetInfoDataLength * 2 + 2];

            // The set-info buffer starts with two bytes of 16, and value i goes to bytes 2(i+1)
            // and 2(i+1)+1. 49 registers are packed from byte 0, so the first register sent is 16
            // × 256 + 16 = 4112. The buffer must hold at least 98 bytes, which means
            // SetInfoDataLength must be at least 48.
            readwriteparameter.totalparametercount = 49;
            readwriteparameter.startaddress = SetInfoDataStartAddress;
            SetinfoData1[0] = 16;
            SetinfoData1[1] = 16;
            for (int i = 0; i < SetInfoDataLength; i++)
            {
                if (globe.Set_Info_Parameter[i].Value == null)
                {
                    SetinfoData1[(i + 1) * 2] = (byte)(Convert.ToUInt16(globe.Device_SetInfo_Parameter_values[i]) >> 8);
                    SetinfoData1[(i + 1) * 2 + 1] = (byte)Convert.ToUInt16(globe.Device_SetInfo_Parameter_values[i]);
                }
                else
                {
                    SetinfoData1[(i + 1) * 2] = (byte)(Convert.ToUInt16(globe.Set_Info_Parameter[i].Value) >> 8);
                    SetinfoData1[(i + 1) * 2 + 1] = (byte)Convert.ToUInt16(globe.Set_Info_Parameter[i].Value);
                }
            }

            CalculateCRC(ref SetinfoData1);
            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, SetinfoData1);
            success = true;

            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelSet_InfoParameter_Result", "Write Set Info failed");
            }
            else
            {
                DoGUISetpanelParaCheckResultStatus("labelSet_InfoParameter_Result", "Write Set Info successfully");
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }

            //Write Calibratio1 Info
            byte[] CaliinfoData1 = new byte[CaliInfoData1Length * 2 + 2];
            // Calibration block 1 uses the same two-byte lead as set info and packs 30 registers
            // from byte 0. Its buffer of CaliInfoData1Length × 2 + 2 bytes must therefore reach
            // 60.
            readwriteparameter.totalparametercount = 30;
            readwriteparameter.startaddress = CaliInfoData1StartAddress;
            CaliinfoData1[0] = 16;
            CaliinfoData1[1] = 16;
            for (int i = 0; i < CaliInfoData1Length; i++)
            {
                if (globe.Calibration_Info_Parameter[i].Value == null)
                {
                    CaliinfoData1[(i + 1) * 2] = (byte)(Convert.ToUInt16(globe.Device_Calibration_Info1_Parameter_values[i]) >> 8);
                    CaliinfoData1[(i + 1) * 2 + 1] = (byte)Convert.ToUInt16(globe.Device_Calibration_Info1_Parameter_values[i]);
                }
                else
                {
                    CaliinfoData1[(i + 1) * 2] = (byte)(Convert.ToUInt16(globe.Calibration_Info_Parameter[i].Value) >> 8);
                    CaliinfoData1[(i + 1) * 2 + 1] = (byte)Convert.ToUInt16(globe.Calibration_Info_Parameter[i].Value);
                }
            }
            CalculateCRC(ref CaliinfoData1);

            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, CaliinfoData1);
            success = true;

            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelCalibration_Info1Parameter_Result", "Write Cali1 Info faile");
            }
            else
            {
                DoGUISetpanelParaCheckResultStatus("labelCalibration_Info1Parameter_Result", "Write Cali1 Info successfully");
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }

            //Write Calibratio2 Info
            byte[] CaliinfoData2 = new byte[CaliInfoData2Length * 2 + 2];

            // Block 2 takes file values from Calibration_Info_Parameter offset by
            // CaliInfoData1Length, because that one list holds both calibration blocks in turn.
            // Device fallbacks come from their own array indexed from 0. If CaliInfoData1Length
            // were 29, register 0 here would use list entry 29. 36 registers need a buffer of at
            // least 72 bytes.
            readwriteparameter.totalparametercount = 36;
            readwriteparameter.startaddress = CaliInfoData2StartAddress;
            CaliinfoData2[0] = 16;
            CaliinfoData2[1] = 16;
            for (int i = 0; i < CaliInfoData2Length; i++)
            {
                if (globe.Calibration_Info_Parameter[i + CaliInfoData1Length].Value == null)
                {
                    CaliinfoData2[(i + 1) * 2] = (byte)(Convert.ToUInt16(globe.Device_Calibration_Info2_Parameter_values[i]) >> 8);
                    CaliinfoData2[(i + 1) * 2 + 1] = (byte)Convert.ToUInt16(globe.Device_Calibration_Info2_Parameter_values[i]);
                }
                else
                {
                    CaliinfoData2[(i + 1) * 2] = (byte)(Convert.ToUInt16(globe.Calibration_Info_Parameter[i + CaliInfoData1Length].Value) >> 8);
                    CaliinfoData2[(i + 1) * 2 + 1] = (byte)Convert.ToUInt16(globe.Calibration_Info_Parameter[i + CaliInfoData1Length].Value);
                }
            }
            CalculateCRC(ref CaliinfoData2);


            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, CaliinfoData2);
            success = true;

            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelCalibration_Info2Parameter_Result", "Write Cali2 Info failed");
            }
            else
            {
                DoGUISetpanelParaCheckResultStatus("labelCalibration_Info2Parameter_Result", "Write Cali2 Info successfully");
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }


            //Write Remote Setting
            byte[] RemoteSetinginfoData = new byte[32];

            // Remote settings are 16 registers in a 32-byte buffer with no leading bytes, packed
            // like device info. The count sent must not exceed 16, or packing reads past the
            // buffer.
            readwriteparameter.totalparametercount = RemoteSettingInfoDataLength;
            readwriteparameter.startaddress = RemoteSettingInfoDataStartAddress;
            for (int i = 0; i < 16; i++)
            {
                if (globe.Remote_Setting_Info_Parameter[i].Value == null)
                {
                    RemoteSetinginfoData[i * 2] = (byte)(Convert.ToUInt16(globe.Device_Remote_Setting_Info_Parameter_values[i]) >> 8);
                    RemoteSetinginfoData[i * 2 + 1] = (byte)Convert.ToUInt16(globe.Device_Remote_Setting_Info_Parameter_values[i]);
                }
                else
                {
                    RemoteSetinginfoData[i * 2] = (byte)(Convert.ToUInt16(globe.Remote_Setting_Info_Parameter[i].Value) >> 8);
                    RemoteSetinginfoData[i * 2 + 1] = (byte)Convert.ToUInt16(globe.Remote_Setting_Info_Parameter[i].Value);
                }

            }
            CalculateCRC(ref RemoteSetinginfoData);

            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, RemoteSetinginfoData);
            success = true;

            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
            {
                DoGUISetpanelParaCheckResultStatus("labelRemote_Setting_InfoParameter_Result", "Write Remote Setting failed");
            }
            else
            {
                DoGUISetpanelParaCheckResultStatus("labelRemote_Setting_InfoParameter_Result", "Write Remote Setting successfully");
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }

            // Reached after all five writes, whatever their outcome.
            DoGUIParameterSettingEnableBtn(true);
        }
        #endregion

        /// <summary>
        /// Writes one register block to one device and reports the result in a message box. The
        /// data comes from the named input fields or from readwriteparameter.values. It is encoded
        /// before the register process runs, and there is no KnownDevice branch.
        /// </summary>
        public void ReadTextBoxAndSetParameter(object o)
        {
            sReadWriteParameter readwriteparameter = (sReadWriteParameter)o;
            DoGUIParameterSettingEnableBtn(false);

            CallbackShowDebugLog = ShowDebugLogInListBoxRegister;
            // Two bytes per register. Bytes not set by the field reader or by the copy stay 0.
            byte[] Data = new byte[readwriteparameter.totalparametercount * 2];
            if (readwriteparameter.readtextbox == true)
            {
                // availableparametercount fields are read into a buffer sized by
                // totalparametercount, so the two counts may differ. A false return shows the
                // fill-all-fields message and ends the run before anything is sent.
                if (!ReadDataFromStandardInputItems(readwriteparameter.name, (int)readwriteparameter.availableparametercount, ref Data))
                {
                    MessageBox.Show("Plaese fill all fields");
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }
            else
            {
                // Copies byte for byte. Values longer than the buffer throw
                // IndexOutOfRangeException, and shorter ones leave the tail at 0.
                for (int i = 0; i < readwriteparameter.values.ToList<byte>().Count; i++)
                    Data[i] = readwriteparameter.values[i];
            }

            // The CRC step runs before the register process and device selection, so neither of
            // those changes the data sent.
            CalculateCRC(ref Data);


            if (readwriteparameter.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
            }
            else if (readwriteparameter.registermode == RegisterMode.OneDevice)
                LaunchStartRegisterProcessGetOneAndWait(40);



            //write
            byte slaveid = 0;
            // Same selection rule as SetCSVParameter: one known device is used directly, otherwise
            // the user picks.
            if (DeviceAddressTable.Count == 1)
                slaveid = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref slaveid))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }
                
            // UnlockAndWriteParameter sends whatever globe.globesetting holds at that moment, so
            // this build must come directly before it.
            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, Data);


            bool success = true;

            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
                MessageBox.Show("Write failed");
            else
            {
                MessageBox.Show("Write successfully");
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }


            DoGUIParameterSettingEnableBtn(true);
        }

        
       
        /// <summary>
        /// Same flow as ReadTextBoxAndSetParameter with input fields only. The difference is that
        /// the user is always asked for the device, even when exactly one is known.
        /// </summary>
        public void SetParameter(object o)
        {
            sReadWriteParameter readwriteparameter = (sReadWriteParameter)o;
            DoGUIParameterSettingEnableBtn(false);

            CallbackShowDebugLog = ShowDebugLogInListBoxRegister;
            byte[] Data = new byte[readwriteparameter.totalparametercount * 2];
            if (ReadDataFromStandardInputItems(readwriteparameter.name, (int)readwriteparameter.availableparametercount, ref Data) == false)
            {
                MessageBox.Show("Plaese fill all fields");
                DoGUIParameterSettingEnableBtn(true);
                return;
            }
            CalculateCRC(ref Data);


            if (readwriteparameter.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
                //too fast,sometimes cannot finish regist process;
            }
            else if (readwriteparameter.registermode == RegisterMode.OneDevice)
                LaunchStartRegisterProcessGetOneAndWait(40);



            //write
            byte slaveid = 0;
            // A cancelled pick ends the run after any register process has already taken place.
            if (!UserSelectDevice("Write", ref slaveid))
            {
                DoGUIParameterSettingEnableBtn(true);
                return;
            }


            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, Data);


            bool success = true;

            success = UnlockAndWriteParameter(readwriteparameter.unlock);

            if (!success)
                MessageBox.Show("Write failed");
            else
            {
                MessageBox.Show("Write successfully");
                if (CallbackCheckSuccess != null)
                    CallbackCheckSuccess(true);
            }


            DoGUIParameterSettingEnableBtn(true);
        }


        /// <summary>
        /// Writes the clock block with its own retry loop instead of UnlockAndWriteParameter, so no
        /// unlock coils are sent before it.
        /// </summary>
        private void SetRTC(object o)
        {
            sReadWriteParameter readwriteparameter = (sReadWriteParameter)o;
            DoGUIParameterSettingEnableBtn(false);

            CallbackShowDebugLog = ShowDebugLogInListBoxRegister;
            byte[] Data = new byte[readwriteparameter.totalparametercount * 2];
            if (ReadDataFromStandardInputItems(readwriteparameter.name, (int)readwriteparameter.availableparametercount, ref Data) == false)
            {
                MessageBox.Show("Plaese fill all fields");
                DoGUIParameterSettingEnableBtn(true);
                return;
            }
            CalculateCRC(ref Data);

            BuildWriteMessage(1, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, Data);


            if (readwriteparameter.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
                //too fast,sometimes cannot finish regist process;
            }
            else if (readwriteparameter.registermode == RegisterMode.OneDevice)
                LaunchStartRegisterProcessGetOneAndWait(40);



            //write
            byte slaveid =0;
            if (DeviceAddressTable.Count == 1)
                slaveid = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref slaveid))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }


            // With current time unchecked, the loop below sends this message with the chosen slave
            // unchanged on every attempt.
            BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, Data);

            bool success = true;
            int i;
            // Up to three attempts, each waiting 2.5 s for the 0x10 response, so at most 7.5 s
            // before failing. i advances only on a timeout, and the first answer breaks the loop.
            for (i = 0; i < 3; )
            {
                // With "current time" checked, the time is refreshed to now plus one second on
                // every attempt. The fields are read again, their CRC computed again and the
                // message rebuilt, so a retry does not send a stale time.
                if (checkBoxCurrentTime.Checked == true)
                {
                    SetRTCInfoTextBoxAnddateTimePicker(DateTime.Now.AddSeconds(1));
                    ReadDataFromStandardInputItems(readwriteparameter.name, (int)readwriteparameter.availableparametercount, ref Data);
                    CalculateCRC(ref Data);
                    BuildWriteMessage(slaveid, (UInt16)readwriteparameter.startaddress, (int)readwriteparameter.totalparametercount, Data);
                }

                // Reset before sending so that a signal left from an earlier exchange is not taken
                // as this answer.
                waitFn0x10Response.Reset();
                mb.SendWriteMultipleRegisterFc0x10(globe.globesetting.SlaveID, globe.globesetting.StartAddress, globe.globesetting.RegisterQuantity, globe.globesetting.WriteValue);
                if (waitFn0x10Response.WaitOne(2500) == false)
                {
                    success = false;
                    i++;
                }
                else
                {
                    success = true;
                    break;
                }
            }

            if (!success)
                MessageBox.Show("Write failed");
            else
                MessageBox.Show("Write successfully");


            DoGUIParameterSettingEnableBtn(true);
        }

        /// <summary>
        /// Writes three blocks from input fields to one device in order: device info at address 1
        /// (15 registers), remote settings at 144 (16 registers) and the clock at 64 (16
        /// registers). A failed write jumps to Fail and skips the blocks after it. An incomplete
        /// block ends the run with its own message, and blocks already written stay written.
        /// </summary>
        private void SetAllParameter()
        {
            DoGUIParameterSettingEnableBtn(false);

            bool success = true;
            CallbackShowDebugLog = ShowDebugLogInListBoxRegister;


            // Always runs the one-device register process, while the other writers follow
            // registermode.
            LaunchStartRegisterProcessGetOneAndWait(40);

            //write
            byte slaveid = 0;
            if (DeviceAddressTable.Count == 1)
                slaveid = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Write", ref slaveid))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }

            //Write DeviceInfo White Data
            byte[] DeviceinfoData = new byte[30];
            // AvailableDeviceInfoDataLength fields fill the 30-byte buffer, which is written with
            // unlock as 15 registers from address 1.
            if (!ReadDataFromStandardInputItems(DeviceInfoName, AvailableDeviceInfoDataLength, ref DeviceinfoData))
            {
                MessageBox.Show("Plaese fill all DeviceInfo fields");
                DoGUIParameterSettingEnableBtn(true);
                return;
            }

            CalculateCRC(ref DeviceinfoData);
            BuildWriteMessage(slaveid, 1, 15, DeviceinfoData);
            success = UnlockAndWriteParameter(true);

            if (!success)
                goto Fail;


            //Write Remote SettingInfo White Data
            byte[] SettingInfoData = new byte[32];
            // The field count passed here (15) and the register count packed below (16) differ.
            if (!ReadDataFromStandardInputItems(RemoteSettingInfoName, 15, ref SettingInfoData))
            {
                MessageBox.Show("Plaese fill all SettingInfo fields");
                DoGUIParameterSettingEnableBtn(true);
                return;
            }
            CalculateCRC(ref SettingInfoData);
            BuildWriteMessage(slaveid, 144, 16, SettingInfoData);



            success = UnlockAndWriteParameter(true);

            if (!success)
                goto Fail;

            //Write RTCInfo White Data
            byte[] RTCInfoData = new byte[32];
            // Six fields fill the 32-byte clock buffer, which is packed as 16 registers at address
            // 64.
            if (!ReadDataFromStandardInputItems(RTCInfoName, 6, ref RTCInfoData))
            {
                MessageBox.Show("Plaese fill all RTCInfo fields");
                DoGUIParameterSettingEnableBtn(true);
                return;
            }
            // With current time checked, the fields are set to now plus one second and read again
            // just before the CRC and send.
            if (checkBoxCurrentTime.Checked == true)
            {
                SetRTCInfoTextBoxAnddateTimePicker(DateTime.Now.AddSeconds(1));
                ReadDataFromStandardInputItems(RTCInfoName, 6, ref RTCInfoData);
            }
            CalculateCRC(ref RTCInfoData);
            BuildWriteMessage(slaveid, 64, 16, RTCInfoData);

            // The clock block is written without the unlock coils, unlike the two blocks before
            // it.
            success = UnlockAndWriteParameter(false);
            // Fail is reached from a failed write above or after the last write. Either way
            // success holds the result of the write that ran last.
            Fail:
            if (!success)
            {
                MessageBox.Show("Write failed");
            }
            else
            {
                MessageBox.Show("Write successfully");
            }

            DoGUIParameterSettingEnableBtn(true);
        }

        /// <summary>
        /// Sends the message already stored by BuildWriteMessage and returns whether the FC 0x10
        /// register write was answered.
        /// </summary>
        private bool UnlockAndWriteParameter(bool unlock)
        {
            bool success = true;
            int i;
            // Up to three attempts, and a timeout on the 0x10 response repeats the unlock too.
            // Worst case is 3 × (3 + 1) × 2.5 s = 30 s with unlock and 7.5 s without it.
            for (i = 0; i < 3; )
            {
                if (unlock)
                {
                    waitFn5Response.Reset();
                    // Unlock sequence: three FC5 coil writes to 0x1000, 0x1001 and 0x1011 with
                    // 0x00FF, 0x0000 and 0x00FF, each waiting up to 2.5 s. A coil timeout sets
                    // success false but does not skip the register write, whose outcome then
                    // overwrites success.
                    mb.SendForceSingleCoilFC5(globe.globesetting.SlaveID, 0x1000, 0x00FF, 0);
                    if (waitFn5Response.WaitOne(2500) == false)
                        success = false;

                    waitFn5Response.Reset();
                    mb.SendForceSingleCoilFC5(globe.globesetting.SlaveID, 0x1001, 0x0000, 0);
                    if (waitFn5Response.WaitOne(2500) == false)
                        success = false;


                    waitFn5Response.Reset();
                    mb.SendForceSingleCoilFC5(globe.globesetting.SlaveID, 0x1011, 0x00FF, 0);
                    if (waitFn5Response.WaitOne(2500) == false)
                        success = false;
                }

                // Reset before sending so that an earlier signal is not counted as this response.
                waitFn0x10Response.Reset();
                mb.SendWriteMultipleRegisterFc0x10(globe.globesetting.SlaveID, globe.globesetting.StartAddress, globe.globesetting.RegisterQuantity, globe.globesetting.WriteValue);
                if (waitFn0x10Response.WaitOne(2500) == false)
                {
                    success = false;
                    i++;
                }
                else
                {
                    success = true;
                    break;
                }
            }

            return success;
        }

        /// <summary>
        /// Packs value into big-endian registers and stores them, with slave, address and count, in
        /// the shared globe.globesetting fields. value must hold at least 2 × Lengt bytes, and any
        /// further bytes are ignored. For example, bytes 0x01, 0x02 with Lengt 1 give the register
        /// 0x0102 = 258.
        /// </summary>
        private void BuildWriteMessage(byte SlaveID, UInt16 StartAddress, int Lengt, byte[] value)
        {
            globe.globesetting.SlaveID = SlaveID;
            globe.globesetting.StartAddress = StartAddress;
            globe.globesetting.RegisterQuantity = (UInt16)Lengt;
            globe.globesetting.WriteValue = new ushort[Lengt];
            for (int j = 0; j < globe.globesetting.WriteValue.Length; j++)
            {
                globe.globesetting.WriteValue[j] = value[2 * j];
                globe.globesetting.WriteValue[j] = (ushort)(globe.globesetting.WriteValue[j] << 8);
                globe.globesetting.WriteValue[j] += value[2 * j + 1];
            }
        }

        /// <summary>
        /// Sets only slave, address and count, so WriteValue keeps what the last write built.
        /// </summary>
        private void BuildReadMessage(byte SlaveID, UInt16 StartAddress, int Lengt)
        {
            globe.globesetting.SlaveID = SlaveID;
            globe.globesetting.StartAddress = StartAddress;
            globe.globesetting.RegisterQuantity = (UInt16)Lengt;
        }


        /// <summary>
        /// Spins until no other read or write holds the port, then claims it. The send loop stops
        /// after three sends, 2 s apart, unless another thread sets bWriteSuccessful. Exceptions
        /// go to the debug log, and the flag is always released.
        /// </summary>
        private void WriteMultiRegisterByModbus()
        {
            //wait unitl the sp release ReadOrWriting must still wait or else it will call WriteRegisterByModbus until it complete 
            while (ReadOrWriting == true || ReadingResponse == true)
            {
                //waiting until the sp released
            }
            // The flag is held for the whole open-and-send and cleared at the end, even when the
            // port does not open.
            ReadOrWriting = true;
            // The baud rate goes through ToString and Convert.ToInt32, which throws if that text
            // is not a number.
            if (mb.Open(globe.globesetting.Port, Convert.ToInt32(globe.globesetting.baudrate.ToString()), globe.globesetting.databits, globe.globesetting.parity, globe.globesetting.stopBits))
            {
                if (globe.globesetting.StartAddress.ToString() != ""
                    && globe.globesetting.WriteValue.ToString() != ""
                    && globe.globesetting.SlaveID.ToString() != "")
                {
                    try
                    {
                        bWriteSuccessful = false;
                        int i = 0;
                        // At most three sends: i counts them and the check at 3 ends the loop.
                        // bWriteSuccessful can end it sooner only if it becomes true during a
                        // sleep.
                        while (bWriteSuccessful == false)
                        {
                            if (i == 3)
                            {
                                break;
                            }
                            mb.SendWriteMultipleRegisterFc0x10(globe.globesetting.SlaveID, globe.globesetting.StartAddress, globe.globesetting.RegisterQuantity, globe.globesetting.WriteValue);
                            Thread.Sleep(2000);
                            i++;

                            
                        }
                    }
                    catch (Exception ex)
                    {
                        globe.debuglog.DEBUG(ex.Message);
                    }
                }
            }
            ReadOrWriting = false;
            // Re-enables the write button whatever happened.
            DoGUIEnableWriteBtn(true);
        }

       
        #region timerMode
        private void checkBoxPollMode_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Ignored while a read or write holds the port. Otherwise the read runs on the calling
        /// thread and its responses go to the list box.
        /// </summary>
        private void btnSendReadRequest_Click(object sender, EventArgs e)
        {
            if (ReadOrWriting == true)
                return;
            CallbackHandleResponse = ShowValueInListBoxResponse;
            ReadRegisterByModbus();
        }
        private void timerPollMode_Tick(object sender, EventArgs e)
        {
            // Scan rates of 100 ms or less fall back to 1000 ms: 50 gives 1000 and 500 gives 500.
            // The new interval takes effect from the next tick.
            if (globe.globesetting.ScanRate > 100)
                timerPollMode.Interval = globe.globesetting.ScanRate;
            else
                timerPollMode.Interval = 1000;
            // Skips the tick while the port is busy. Otherwise the read runs on a new thread so
            // the timer's thread is not blocked.
            if (ReadOrWriting == true || ReadingResponse == true)
                return;
            Thread t = new Thread(ReadRegisterByModbus);
            t.Start();

        }
        #endregion
        #region Write
        private void btnSendWriteRequest_Click(object sender, EventArgs e)
        {
            
        }


       
        public bool CheckEvents()
        {
            return true;
        }
        #endregion

        #region LaunchFirmwareApp
        private void btnLaunchFirmwareApp_Click(object sender, EventArgs e)
        {
            // The Modbus port is closed before the dialog opens. The flash programmer is later
            // given the same port setting.
            mb.Close();

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "HEX files (*.hex)|*.hex|All files (*.*)|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
            {

            }
            else
                return;

            LaunchFirmwareAppData data;
            // The button's Tag selects the -t argument later, and a null Tag throws here.
            data.tag = ((Control)sender).Tag.ToString();
            data.path = ofd.FileName;

           
            CallbackShowDebugLog = ShowlistBoxFWUpgradeLog;
            DoGUIUpdateFWUpgradeLog("", true);
            // The upgrade runs on a worker thread so the form stays responsive while registration
            // and the programmer are awaited.
            Thread t = new Thread(new ParameterizedThreadStart(LaunchFirmwareUpgradeApp));
            t.Start(data);
        }

        //com set in uC REGIST_MSG_TIMEOUT
        private void LaunchFirmwareUpgradeApp(object data)
        {
            // Runs a full register process and lets the user pick one inverter. It then closes the
            // serial port and runs the external programmer until it exits, with the buttons off
            // the whole time.
            DoGUIEnableAllBtn(false);
            // Cleared so that only devices found by this register process are offered.
            DeviceAddressTable.Clear();

            waitRegisterProcessEnd.Reset();
            tRegisterProcess = new Thread(registerprocess.StartRegisterProcess);
            tRegisterProcess.Priority = ThreadPriority.Highest;
            tRegisterProcess.Start();
            // Waits at most 300000 ms (5 minutes) for the register thread to signal its end, and
            // on timeout goes on with whatever devices were found. A StopAll return leaves the
            // buttons disabled.
            waitRegisterProcessEnd.WaitOne(300000);
            if (StopAll == true)
                return;

            if (DeviceAddressTable.Count < 1)
            {
                MessageBox.Show("No Inverter");
                DoGUIEnableAllBtn(true);
                return;
            }
            else
            {
                // Reset to 0 so that a picker closed without a choice reads as 0 below.
                globe.globesetting.SelectedSlaveID = 0;
                SelectDeviceForm selectDeviceForm = new SelectDeviceForm(this, "Upgrade");
                // The picker and its hidden owner are released once it closes.
                using (Form owner = new Form())
                    selectDeviceForm.ShowDialog(owner);
                selectDeviceForm.Dispose();
                if (globe.globesetting.SelectedSlaveID != 0)
                {
                    globe.globesetting.SlaveID = globe.globesetting.SelectedSlaveID;
                    // The chosen ID becomes the target slave and is sent its address before the
                    // port is handed over.
                    registerprocess.SendAddressToOneInverter(globe.globesetting.SlaveID);
                }
                else
                {
                    MessageBox.Show("No Inverter");
                    DoGUIEnableAllBtn(true);
                    return;
                }
            }

            // The port is closed before the programmer starts. The wait then pauses up to 500 ms,
            // less if wait is set elsewhere.
            if (mb.sp.IsOpen)
            {
                mb.sp.Close();
            }
            wait.Reset();
            wait.WaitOne(500);
            Process LaunchFirmwareApp = new Process();
            LaunchFirmwareApp.StartInfo.FileName = Application.StartupPath + "\\UpgradeTool\\16-Bit Flash Programmer.exe";// Launch SCT app

            // Arguments carry the port, baud rate, slave ID, a target code (255 for dsPIC33F, 254
            // for PIC24H) and the quoted hex path. For example, COM3, 9600, slave 5 and dsPIC33F
            // give -i COM3 -b 9600 -s 5 -t 255 followed by the quoted path. Any other Tag leaves
            // Arguments empty.
            if (((LaunchFirmwareAppData)data).tag == "dsPIC33F")
            {
                LaunchFirmwareApp.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() +
                " -b " + globe.globesetting.baudrate.ToString() +
                " -s " + globe.globesetting.SlaveID.ToString() +
                " -t 255 " + "\"" + ((LaunchFirmwareAppData)data).path + "\"";// app launch arguments 
            }
            else if (((LaunchFirmwareAppData)data).tag == "PIC24H")
            {
                LaunchFirmwareApp.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() +
                " -b " + globe.globesetting.baudrate.ToString() +
                " -s " + globe.globesetting.SlaveID.ToString() +
                " -t 254 " + "\"" + ((LaunchFirmwareAppData)data).path + "\"";// app launch arguments 
            }

            try
            {
                // If Start throws, the error is shown and the buttons come back on. The wait loop
                // below still runs and ends at once unless a process with that name is already
                // open.
                LaunchFirmwareApp.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                DoGUIEnableAllBtn(true);
            }


            wait.Reset();
            wait.WaitOne(100);
            // The check is by process name, so any running process of that name keeps the thread
            // waiting. The buttons are disabled again on each one-second pass.
            while (IsProcessOpen(UpgradeToolProcessName))        // Wait for LaunchFirmwareApp done
            {
                if (StopAll == true)
                    return;

                DoGUIEnableAllBtn(false);
                wait.Reset();
                wait.WaitOne(1000);

            }
            // The programmer has exited; its process handle is released.
            LaunchFirmwareApp.Dispose();

            if (StopAll == true)
                return;

            DoGUIEnableAllBtn(true);
        }


        
        /// <summary>
        /// Same as LaunchFirmwareUpgradeApp, except that the register process runs
        /// StartRegisterProcessGetOne.
        /// </summary>
        private void LaunchFirmwareUpgradeAppOneInverter(object data)
        {
            DoGUIEnableAllBtn(false);
            DeviceAddressTable.Clear();

            waitRegisterProcessEnd.Reset();
            tRegisterProcess = new Thread(registerprocess.StartRegisterProcessGetOne);
            tRegisterProcess.Priority = ThreadPriority.Highest;
            tRegisterProcess.Start();
            waitRegisterProcessEnd.WaitOne(300000);
            if (StopAll == true)
                return;

            if (DeviceAddressTable.Count < 1)
            {
                MessageBox.Show("No Inverter");
                DoGUIEnableAllBtn(true);
                return;
            }
            else
            {
                globe.globesetting.SelectedSlaveID = 0;
                SelectDeviceForm selectDeviceForm = new SelectDeviceForm(this, "Upgrade");
                // The picker and its hidden owner are released once it closes.
                using (Form owner = new Form())
                    selectDeviceForm.ShowDialog(owner);
                selectDeviceForm.Dispose();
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

            if (mb.sp.IsOpen)
            {
                mb.sp.Close();
            }
            wait.Reset();
            wait.WaitOne(500);
            Process LaunchFirmwareApp = new Process();
            LaunchFirmwareApp.StartInfo.FileName = Application.StartupPath + "\\UpgradeTool\\16-Bit Flash Programmer.exe";// Launch SCT app

            if (((LaunchFirmwareAppData)data).tag == "dsPIC33F")
            {
                LaunchFirmwareApp.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() +
                " -b " + globe.globesetting.baudrate.ToString() +
                " -s " + globe.globesetting.SlaveID.ToString() +
                " -t 255 " + "\"" + ((LaunchFirmwareAppData)data).path + "\"";// app launch arguments 
            }
            else if (((LaunchFirmwareAppData)data).tag == "PIC24H")
            {
                LaunchFirmwareApp.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() +
                " -b " + globe.globesetting.baudrate.ToString() +
                " -s " + globe.globesetting.SlaveID.ToString() +
                " -t 254 " + "\"" + ((LaunchFirmwareAppData)data).path + "\"";// app launch arguments 
            }

            try
            {
                LaunchFirmwareApp.Start();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                DoGUIEnableAllBtn(true);
            }


            wait.Reset();
            wait.WaitOne(100);
            while (IsProcessOpen(UpgradeToolProcessName))        // Wait for LaunchFirmwareApp done
            {
                if (StopAll == true)
                    return;

                DoGUIEnableAllBtn(false);
                wait.Reset();
                wait.WaitOne(1000);

            }
            // The programmer has exited; its process handle is released.
            LaunchFirmwareApp.Dispose();

            if (StopAll == true)
                return;

            DoGUIEnableAllBtn(true);
        }

       
        /// <summary>
        /// Starts the programmer at once with the SlaveID already in globe.globesetting. There is
        /// no register process, no picker and no 500 ms pause after closing the port.
        /// </summary>
        private void LaunchFirmwareUpgradeAppNoRegister(object data)
        {
            DoGUIEnableAllBtn(false);

            if (mb.sp.IsOpen)
            {
                mb.sp.Close();
            }


            Process LaunchFirmwareApp = new Process();
            LaunchFirmwareApp.StartInfo.FileName = Application.StartupPath + "\\UpgradeTool\\16-Bit Flash Programmer.exe";// Launch SCT app

            if (((LaunchFirmwareAppData)data).tag == "dsPIC33F")
            {
                LaunchFirmwareApp.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() +
                " -b " + globe.globesetting.baudrate.ToString() +
                " -s " + globe.globesetting.SlaveID.ToString() +
                " -t 255 " + "\"" + ((LaunchFirmwareAppData)data).path + "\"";// app launch arguments 
            }
            else if (((LaunchFirmwareAppData)data).tag == "PIC24H")
            {
                LaunchFirmwareApp.StartInfo.Arguments = "-i " + globe.globesetting.Port.ToString() +
                " -b " + globe.globesetting.baudrate.ToString() +
                " -s " + globe.globesetting.SlaveID.ToString() +
                " -t 254 " + "\"" + ((LaunchFirmwareAppData)data).path + "\"";// app launch arguments 
            }

            try
            {
                LaunchFirmwareApp.Start();
            }
            catch (Exception e)
            {
                // On a failed start the buttons stay off until the loop below ends and the last
                // line turns them back on.
                MessageBox.Show(e.Message);
            }


            wait.Reset();
            wait.WaitOne(100);
            while (IsProcessOpen(UpgradeToolProcessName))        // Wait for LaunchFirmwareApp done
            {
                if (StopAll == true)
                    return;
                DoGUIEnableAllBtn(false);
                wait.Reset();
                wait.WaitOne(1000);

            }
            // The programmer has exited; its process handle is released.
            LaunchFirmwareApp.Dispose();

            // Unlike the other two launchers, there is no StopAll check after the loop.
            DoGUIEnableAllBtn(true);
        }
        #endregion
    }
}
