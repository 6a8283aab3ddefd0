/*
 * Reads blocks of inverter registers over Modbus for a device the user picks, then shows or stores
 * the answers; it also opens history CSV logs and fills the chart pickers from the History folder
 * tree. Each read entry point disables the buttons and puts a handler into CallbackHandleResponse.
 * It then runs the register step for the chosen RegisterMode and takes a slave ID, either the
 * single known device or one picked in a dialog. For each block it calls BuildReadMessage and then
 * SendReadRegisterByModbus, which retries until waitFn3Response is signalled. The handler gets the
 * values together with the block's start address and switches on that address to decide where they
 * go. DeviceAddressTable, globe.globesetting, the two callbacks and the wait handles are shared by
 * all these methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;


namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {

        /// <summary>
        /// Shows the device picker and returns true only when it leaves a nonzero
        /// globe.globesetting.SelectedSlaveID. On success the pick is copied into the global
        /// SlaveID and into the ref argument, and SendAddressToOneInverter is called for it. An
        /// empty address table, or a picker closed with nothing chosen, shows "No Inverter" and
        /// returns false with the ref argument unchanged.
        /// </summary>
        bool UserSelectDevice(String OkBtnName,ref byte SelectedSlaveID)
        {
            if (DeviceAddressTable.Count >= 1)
            {
                // Zero marks "nothing chosen", so it is cleared first; otherwise a pick from an
                // earlier call would pass the check below even if the user cancels this time.
                globe.globesetting.SelectedSlaveID = 0;
                SelectDeviceForm selectdevice = new SelectDeviceForm(this,OkBtnName);

                // ShowDialog blocks this thread until the picker closes, so the check below sees
                // the final choice.
                // The picker and its hidden owner are released once it closes.
                using (Form owner = new Form())
                    selectdevice.ShowDialog(owner);
                selectdevice.Dispose();

                // A zero left by the picker means it closed without a choice.
                if (globe.globesetting.SelectedSlaveID != 0)
                {
                    globe.globesetting.SlaveID = globe.globesetting.SelectedSlaveID;
                    // The callers build their read request from this ref value, so the global copy
                    // and the caller's copy always hold the same ID.
                    SelectedSlaveID = globe.globesetting.SelectedSlaveID;
                    
                    //occupy device
                    registerprocess.SendAddressToOneInverter(globe.globesetting.SlaveID);

                    return true;
                }
                else
                {
                    MessageBox.Show("No Inverter");
                    return false;
                }
            }
            else
            {
                // With no entries in the address table there is nothing to pick, so the dialog is
                // not opened.
                MessageBox.Show("No Inverter");
                return false;
            }
        }


        /// <summary>
        /// Sends the prepared request up to trycount times and returns true at the first try whose
        /// reply arrives within 2000 ms. For example, with trycount 5 and no answer, it waits about
        /// 10 s in all and then returns false. A trycount of zero or less sends nothing and returns
        /// false. ReadRegisterByModbus takes no arguments, so the callers prepare the request with
        /// BuildReadMessage before calling this method.
        /// </summary>
        bool SendReadRegisterByModbus(int trycount)
        {
            bool result = false;

            for (int i = 0; i < trycount; i++)
            {
                // The handle is reset before each send so that a signal left from an earlier
                // exchange cannot satisfy this wait.
                waitFn3Response.Reset();

                ReadRegisterByModbus();

                // When WaitOne times out it returns false, and the loop sends the same request
                // again.
                if (waitFn3Response.WaitOne(2000) == false)
                {
                    result = false;
                }
                else
                {
                    result = true;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one parameter block described by the sReadWriteParameter argument and puts the
        /// values into that block's input fields through SaveParameterToTextbox. The argument must
        /// be an sReadWriteParameter; an object of any other type makes the cast throw. The buttons
        /// are disabled for the whole run and enabled again on both the early return and the normal
        /// end.
        /// </summary>
        public void ReadParameter(object o)
        {
     
            sReadWriteParameter param = (sReadWriteParameter)o;
            DoGUIParameterSettingEnableBtn(false);

            // These callbacks are set before anything is sent, so the replies of this run reach
            // SaveParameterToTextbox rather than whatever handler an earlier read left in place.
            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            CallbackHandleResponse = new ResponseCallbackType(SaveParameterToTextbox);


            // availableparametercount is the number of fields of the block param.name names.
            ClearTabParameterSettingTextBox(param.name, param.availableparametercount);

            // The register step depends on the mode. All waits up to 300 s for the full register
            // process, and OneDevice waits up to 40 s for the single-device process. KnownDevice
            // removes registrations with RemoveAllRegister(3) and resends the known addresses
            // without waiting. Any other mode skips registration and uses the table as it stands.
            if (param.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
            }
           
            else if(param.registermode == RegisterMode.OneDevice)
            {
                LaunchStartRegisterProcessGetOneAndWait(40);
            }
            else if(param.registermode == RegisterMode.KnownDevice)
            {
                registerprocess.RemoveAllRegister(3);

                registerprocess.SendAddressToInverters();
            }

            byte SelectedSlaveID = 0;
            // When exactly one device is known, its address is used without asking. The address
            // passes through its string form into Convert.ToByte, so 5 becomes 5, while anything
            // above 255 or not numeric throws. A table with zero entries or several entries goes
            // to the picker instead.
            if (DeviceAddressTable.Count == 1) SelectedSlaveID = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {                
                // If no device is chosen, the buttons come back and no request is sent.
                if (!UserSelectDevice("Read", ref SelectedSlaveID))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }

            // The whole block is requested at once from startaddress with totalparametercount
            // registers, whereas the clearing step above used availableparametercount.
            BuildReadMessage(SelectedSlaveID, (ushort)param.startaddress, (int)param.totalparametercount);

            bool SendRead;
            // Five tries of 2 s each, so a device that never answers holds this run for about 10
            // s.
            SendRead = SendReadRegisterByModbus(5);

            // The message only tells whether a reply was signalled; the values themselves were
            // already placed by the response handler.
            if (SendRead == false)
                MessageBox.Show("Read failed");
            else
                MessageBox.Show("Read successfully");

            DoGUIParameterSettingEnableBtn(true);

        }
        /// <summary>
        /// Response handler for ReadParameter and ReadAllParameter. It first copies the first Num
        /// values into the _values array that matches startaddress 1, 144, 160 or 64. It then shows
        /// them: calibration blocks at 80 and 109 go straight to numbered fields, and the other
        /// blocks are matched against their parameter table. For any other start address name stays
        /// empty and DeviceInfoParmeterTable is used.
        /// </summary>
        public void SaveParameterToTextbox(byte slaveID, ushort[] values, int Num, int Functioncode, int startaddress)
        {
            int cnt1 = 0;
            int cnt2 = 0;
            int cnt3 = 0;
            String name = "";
            ParmeterTableType[] ptr;

            

            // Each target array must hold at least Num entries, or the copy throws
            // IndexOutOfRangeException; start addresses not listed copy nothing.
            for (int i = 0; i < Num; i++)
            {
                // save value to dictionary file process
                switch (startaddress)
                {
                    case 1:
                        DeviceInfoParmeter_values[i] = values[i];
                        break;
                    case 144:
                        RemoteSettingInfoParmeterTable_values[i] = values[i];
                        break;
                    case 160:
                        RemoteRealTimeSettingInfoParmeterTable_values[i] = values[i];
                        break;
                    case 64:
                        RTCInfoParmeterTable_values[i] = values[i];
                        break;

                }

                // end save value to dictionary process

            }

            // This default means ptr is set for the table walk below even when the start address
            // is not one of the listed cases.
            ptr = DeviceInfoParmeterTable;
            // Calibration values need no table lookup: value i goes to field name+(i+1), so Num 3
            // fills CaliInfo1Name1, CaliInfo1Name2 and CaliInfo1Name3.
            if (startaddress == 80)
            {
             
                name = CaliInfo1Name;
                for (int i = 0; i < Num; i++)
                {
                    DoGUISetStandardInputItem(name + (i + 1).ToString(), values[i].ToString());                  
                }
            }
            else if(startaddress == 109)
            {
                name = CaliInfo2Name;
                for (int i = 0; i < Num; i++)
                {
                    DoGUISetStandardInputItem(name + (i + 1).ToString(), values[i].ToString());
                }
            }
            else
            {
                switch (startaddress)
                {
                    case 1:
                        name = DeviceInfoName;
                        ptr = DeviceInfoParmeterTable;

                        break;
                    case 144:
                        name = RemoteSettingInfoName;
                        ptr = RemoteSettingInfoParmeterTable;

                        break;
                    case 160:
                        name = RemoteRealTimeSettingInfoName;
                        ptr = RemoteRealTimeSettingInfoParmeterTable;

                        break;
                    case 64:
                        name = RTCInfoName;
                        ptr = RTCInfoParmeterTable;
                        break;
                    case 80:
                        name = CaliInfo1Name;
                        ptr = RTCInfoParmeterTable;
                        break;
                    case 109:
                        name = CaliInfo2Name;
                        ptr = RTCInfoParmeterTable;
                        break;

                }

                // In this walk, i indexes table entries and field numbers, while cnt1 indexes
                // values. Textbox, Complexbox and Combobox entries each show one value in field
                // i+1 and advance cnt1. A None entry uses up a value without showing it. An entry
                // with cmdEnd stops the walk after its value. Num bounds i, so the table must have
                // at least Num entries.
                for (int i = 0; i < Num; i++)
                {
                    // Textbox and None are matched exactly, while Complexbox and Combobox are
                    // matched with Contains, so any type string that contains those words takes
                    // the same branch.
                    if (ptr[i].InputType == "Textbox")
                    {
                        DoGUISetStandardInputItem(name + (i + 1).ToString(), values[cnt1].ToString());
                        cnt1++;
                        if (ptr[i].cmdEnd)
                        {
                            break;
                        }
                    }
                    else if (ptr[i].InputType == "Checkbox")
                    {
                        // cnt2 is fixed at the index of the first checkbox entry seen. The one
                        // value values[cnt1] is written to the checkBoxIndexEnd fields that start
                        // at cnt2+1. For example, with the first checkbox at entry 4 and
                        // checkBoxIndexEnd 3, fields name5, name6 and name7 all get values[cnt1].
                        // The cmdEnd of entry 6 then decides whether the walk stops.
                        if (cnt2 == 0) cnt2 = i;
                        cnt3 = 0;
                        while (cnt3 < ptr[cnt2].checkBoxIndexEnd)
                        {
                            DoGUISetStandardInputItem(name + (cnt2 + cnt3 + 1).ToString(), values[cnt1].ToString());
                            cnt3++;
                        }
                        if (ptr[cnt2 + cnt3 - 1].cmdEnd)
                        {
                            break;
                        }
                        cnt1++;
                    }
                    else if (ptr[i].InputType.Contains("Complexbox"))
                    {
                        DoGUISetStandardInputItem(name + (i + 1).ToString(), values[cnt1].ToString());
                        cnt1++;
                        if (ptr[i].cmdEnd)
                        {
                            break;
                        }
                    }
                    else if (ptr[i].InputType.Contains("Combobox"))
                    {
                        DoGUISetStandardInputItem(name + (i + 1).ToString(), values[cnt1].ToString());
                        cnt1++;
                        if (ptr[i].cmdEnd)
                        {
                            break;
                        }
                    }
                    else if (ptr[i].InputType == "None")
                    {
                        // A None entry's register is still part of the reply, so cnt1 advances to
                        // keep the later values lined up with their entries.
                        cnt1++;
                        if (ptr[i].cmdEnd)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Response handler for ReadAllParameterforParameterWrite. It stores the first Num values
        /// into the globe array picked by start address 1, 16, 144, 80 or 109, and shows nothing on
        /// screen. Other start addresses store nothing, and each target array must hold at least
        /// Num entries.
        /// </summary>
        public void DeviceParameterReadAll(byte slaveID, ushort[] values, int Num, int Functioncode, int startaddress)
        {


            string tempName = "";
            string tempValueName = "";

            for (int i = 0; i < Num; i++)
            {
                // save value to dictionary file process
                switch (startaddress)
                {
                    case 1:
                        globe.Device_ID_Data_Parameter_values[i] = values[i];
                        break;
                    case 16:
                        globe.Device_SetInfo_Parameter_values[i] = values[i];
                        break;
                    case 144:
                        globe.Device_Remote_Setting_Info_Parameter_values[i] = values[i];
                        break;  
                    case 80:
                        globe.Device_Calibration_Info1_Parameter_values[i] = values[i];
                        break;
                    case 109:
                        globe.Device_Calibration_Info2_Parameter_values[i] = values[i];
                        break;

                }

             
                // end save value to dictionary process

            }

        
        }




        /// <summary>
        /// Response handler for CheckAllParameter. It stores the values into the same globe arrays
        /// as DeviceParameterReadAll, and then shows each value read on the check panel labels
        /// before setting the block's status label. The label loops are bounded by the globe
        /// parameter lists or the calibration lengths, not by Num, so values must hold at least
        /// that many entries.
        /// </summary>
        public void DeviceParameterReadForCheck(byte slaveID, ushort[] values, int Num, int Functioncode, int startaddress)
        {
            int cnt1 = 0;
            int cnt2 = 0;
            int cnt3 = 0;

            string tempName = "";
            string tempValueName = "";

            for (int i = 0; i < Num;i++)
            {
                // save value to dictionary file process
                switch (startaddress)
                {
                    case 1:
                        globe.Device_ID_Data_Parameter_values[i] = values[i];
                        break;
                    case 16:
                        globe.Device_SetInfo_Parameter_values[i] = values[i];
                        break;
                    case 144:
                        globe.Device_Remote_Setting_Info_Parameter_values[i] = values[i];
                        break;                                            
                    case 80:
                        globe.Device_Calibration_Info1_Parameter_values[i] = values[i];
                        break;
                    case 109:
                        globe.Device_Calibration_Info2_Parameter_values[i] = values[i];
                        break;
                }

                // end save value to dictionary process

            }

                // Each block fills the label pair "...DeviceRead"+k and "...Value"+k with value k,
                // then writes its "Check Done" status text after all of its labels.
                switch (startaddress)
                {

                    case 1:

                        for (int i = 0; i < globe.ID_Data_Parameter.Count; i++)
                        {
                            tempName = "labelID_DataParameterDeviceRead";
                            tempValueName = "labelID_DataParameterValue";

                            DoGUISetpanelParaCheckResult(tempName + i.ToString(), values[i].ToString(), tempValueName + i.ToString());
                        }
     


                        DoGUISetpanelParaCheckResultStatus("labelID_DataParameter_Result", "Device Info Check Done!!");


                        break;
                    case 16:


                        for (int i = 0; i < globe.Set_Info_Parameter.Count; i++)
                        {
                            tempName = "labelSet_InfoParameterDeviceRead";
                            tempValueName = "labelSet_InfoParameterValue";

                            DoGUISetpanelParaCheckResult(tempName + i.ToString(), values[i].ToString(), tempValueName + i.ToString());
                        
                        }
              


                        DoGUISetpanelParaCheckResultStatus("labelSet_InfoParameter_Result", "Set Info Check Done!!");


                        break;
                    case 80:


                        for (int i = 0; i < CaliInfoData1Length; i++)//29
                        {
                            tempName = "labelCalibration_InfoParameterDeviceRead";
                            tempValueName = "labelCalibration_InfoParameterValue";

                            DoGUISetpanelParaCheckResult(tempName + i.ToString(), values[i].ToString(), tempValueName + i.ToString());
                        
                        }



                        DoGUISetpanelParaCheckResultStatus("labelCalibration_Info1Parameter_Result", "Calibration Info 1 Check Done!!");

                        break;
                    case 109:


                        for (int i = 0; i < CaliInfoData2Length; i++) //35
                        {
                            tempName = "labelCalibration_InfoParameterDeviceRead";
                            tempValueName = "labelCalibration_InfoParameterValue";

                            // Calibration Info 2 labels continue the numbering after Info 1. With
                            // CaliInfoData1Length 3, for example, value 0 of this block goes to
                            // labels with index 3, right after Info 1's labels 0 to 2.
                            DoGUISetpanelParaCheckResult(tempName + (CaliInfoData1Length + i).ToString(), values[i].ToString(), tempValueName + (CaliInfoData1Length + i).ToString());
                        }



                        DoGUISetpanelParaCheckResultStatus("labelCalibration_Info2Parameter_Result", "Calibration Info 2  Check Done!!");

                        break;
                    case 144:


                        for (int i = 0; i < globe.Remote_Setting_Info_Parameter.Count; i++)
                        {
                            tempName = "labelRemote_Setting_InfoParameterDeviceRead";
                            tempValueName = "labelRemote_Setting_InfoParameterValue";

                            DoGUISetpanelParaCheckResult(tempName + i.ToString(), values[i].ToString(), tempValueName + i.ToString());
                        }
            

                        DoGUISetpanelParaCheckResultStatus("labelRemote_Setting_InfoParameter_Result", "Remote Setting Check Done!!");

                        break;
                
                
                }



        }

        /// <summary>
        /// Empties fields name1 to nameLength, but only those whose table entry is a Textbox or a
        /// Complexbox; Checkbox, Combobox and None fields keep what they show. Any name other than
        /// the three listed falls back to DeviceInfoParmeterTable. Length must not exceed that
        /// table's size.
        /// </summary>
        private void ClearTabParameterSettingTextBox(String name, UInt32 Length)
        {
            // The field types come from the table of the block that name names.
            ParmeterTableType[] table = name == RemoteSettingInfoName ? RemoteSettingInfoParmeterTable : name == RemoteRealTimeSettingInfoName ? RemoteRealTimeSettingInfoParmeterTable : name == RTCInfoName ? RTCInfoParmeterTable : DeviceInfoParmeterTable;
            // Field numbers start at 1 while table indexes start at 0, so field k uses entry k-1;
            // a Length of 0 skips the loop.
            for (UInt32 i = 1; i <= Length; i++)
            {
                if (table[i - 1].InputType == "Textbox") DoGUISetStandardInputItem(name + i.ToString(), "");
                else if (table[i - 1].InputType.Contains("Complexbox")) DoGUISetStandardInputItem(name + i.ToString(), "");
            }
        }
        /// <summary>
        /// Clears DeviceAddressTable so that it only holds what this run finds, then runs
        /// StartRegisterProcessGetOne on a new highest-priority thread. It blocks the caller for up
        /// to timeoutsec seconds; for example, 40 gives a wait of 40000 ms. The result of WaitOne
        /// is ignored, so completion and timeout continue the same way, and on timeout the thread
        /// keeps running.
        /// </summary>
        private void LaunchStartRegisterProcessGetOneAndWait(int timeoutsec)
        {
            DeviceAddressTable.Clear();

            // The end signal is reset before the thread starts, so a signal from an earlier run
            // cannot end this wait at once.
            waitRegisterProcessEnd.Reset();
            tRegisterProcess = new System.Threading.Thread(registerprocess.StartRegisterProcessGetOne);
            tRegisterProcess.Priority = System.Threading.ThreadPriority.Highest;
            tRegisterProcess.Start();
            waitRegisterProcessEnd.WaitOne(timeoutsec * 1000);
        }
        /// <summary>
        /// Reads four blocks in a row into the input fields through SaveParameterToTextbox:
        /// DeviceInfo, RemoteSettingInfo, RemoteRealTimeSettingInfo and RTCInfo. Each block is
        /// requested only if the one before it answered, so the first failure shows its message and
        /// the rest are skipped. Unlike ReadParameter, it clears no fields first and shows no
        /// success message.
        /// </summary>
        private void ReadAllParameter(object o)
        {
            DoGUIParameterSettingEnableBtn(false);

            sReadWriteParameter param = (sReadWriteParameter)o;


            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            CallbackHandleResponse = new ResponseCallbackType(SaveParameterToTextbox);

            // Registration and device choice work as in ReadParameter: the same three modes and
            // timeouts, a sole device taken directly and the picker otherwise.
            if (param.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300); 
            }

            else if (param.registermode == RegisterMode.OneDevice)
            {
                LaunchStartRegisterProcessGetOneAndWait(40);
            }
            else if (param.registermode == RegisterMode.KnownDevice)
            {
                registerprocess.RemoveAllRegister(3);
                registerprocess.SendAddressToInverters();
            }

            byte SelectedSlaveID = 0;
            if (DeviceAddressTable.Count == 1) SelectedSlaveID = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
               
                if (!UserSelectDevice("Read", ref SelectedSlaveID))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }			
 
           //DeviceInfo Read
                 BuildReadMessage(SelectedSlaveID, DeviceInfoDataStartAddress, DeviceInfoDataLength);

                bool SendRead;
                SendRead = SendReadRegisterByModbus(5);
                if (SendRead == false)
                {
                        MessageBox.Show("Read DeviceInfo failed");
                }
                else
                {
                    //RemoteSettingInfo Read
                    BuildReadMessage(SelectedSlaveID, RemoteSettingInfoDataStartAddress, RemoteSettingInfoDataLength);

                    SendRead = SendReadRegisterByModbus(5);
                    if (SendRead == false)
                    {
                        MessageBox.Show("Read SettingInfo failed");
                    }
                    else
                    {
                        //RemoteRealTimeSettingInfo Read
                        BuildReadMessage(SelectedSlaveID, RemoteRealTimeSettingInfoDataStartAddress, RemoteRealTimeSettingInfoDataLength);

                        SendRead = SendReadRegisterByModbus(5);
                        if (SendRead == false)
                        {
                            MessageBox.Show("Remote Real Time SettingInfo failed");
                        }
                        else
                        {
                            //RTCInfo Read
                            BuildReadMessage(SelectedSlaveID, RTCInfoDataStartAddress, RTCInfoDataLength);

                            SendRead = SendReadRegisterByModbus(5);
                            if (SendRead == false)
                            {
                                MessageBox.Show("Read RTCInfo failed");
                            }
                        }
                    }
                }


            DoGUIParameterSettingEnableBtn(true);

        }



        /// <summary>
        /// Reads five blocks in a row for DeviceParameterReadAll to store in the globe arrays:
        /// DeviceInfo, SetInfo, CaliInfo1, CaliInfo2 and RemoteSettingInfo. A failed block shows
        /// its own message, but the next block is still requested, so one run can show several
        /// failure messages.
        /// </summary>
        private void ReadAllParameterforParameterWrite(object o)
        {
            DoGUIParameterSettingEnableBtn(false);

            sReadWriteParameter param = (sReadWriteParameter)o;


            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            // With this handler the replies only fill the globe arrays; nothing appears in the
            // input fields.
            CallbackHandleResponse = new ResponseCallbackType(DeviceParameterReadAll);

            if (param.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
            }

            else if (param.registermode == RegisterMode.OneDevice)
            {
                LaunchStartRegisterProcessGetOneAndWait(40);
            }
            else if (param.registermode == RegisterMode.KnownDevice)
            {
                registerprocess.RemoveAllRegister(3);
                registerprocess.SendAddressToInverters();
            }

            byte SelectedSlaveID = 0;
            if (DeviceAddressTable.Count == 1) SelectedSlaveID = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref SelectedSlaveID))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }
            
            //DeviceInfo Read
            BuildReadMessage(SelectedSlaveID, DeviceInfoDataStartAddress, DeviceInfoDataLength);

            bool SendRead;
            SendRead = SendReadRegisterByModbus(5);
            if (SendRead == false)
            {
                MessageBox.Show("Read DeviceInfo failed");
            }






            //SetInfo Read
            BuildReadMessage(SelectedSlaveID, SetInfoDataStartAddress, SetInfoDataLength);


            SendRead = SendReadRegisterByModbus(5);
            if (SendRead == false)
            {
                MessageBox.Show("Read SetInfo failed");
            }

            //CaliInfo1 Read
            BuildReadMessage(SelectedSlaveID, CaliInfoData1StartAddress, CaliInfoData1Length);

            SendRead = SendReadRegisterByModbus(5);
            if (SendRead == false)
            {
                MessageBox.Show("Read CaliInfo1 failed");
            }


            //CaliInfo2 Read
            BuildReadMessage(SelectedSlaveID, CaliInfoData2StartAddress, CaliInfoData2Length);

            SendRead = SendReadRegisterByModbus(5);
            if (SendRead == false)
            {
                MessageBox.Show("Read CaliInfo2 failed");
            }




            //RemoteSettingInfo Read
            BuildReadMessage(SelectedSlaveID, RemoteSettingInfoDataStartAddress, RemoteSettingInfoDataLength);


            SendRead = SendReadRegisterByModbus(5);
            if (SendRead == false)
            {
                MessageBox.Show("Read Remote SettingInfo failed");
            }

        

            DoGUIParameterSettingEnableBtn(true);

        }



        /// <summary>
        /// Runs the same five-block sequence as ReadAllParameterforParameterWrite, but routes the
        /// replies to DeviceParameterReadForCheck, which fills the check panel labels. A failed
        /// block shows a message and the sequence goes on to the next block.
        /// </summary>
        private void CheckAllParameter(object o)
        {
            DoGUIParameterSettingEnableBtn(false);

            sReadWriteParameter param = (sReadWriteParameter)o;


            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            CallbackHandleResponse = new ResponseCallbackType(DeviceParameterReadForCheck);

            if (param.registermode == RegisterMode.All)
            {
                LaunchStartRegisterProcessAndWait(300);
            }

            else if (param.registermode == RegisterMode.OneDevice)
            {
                LaunchStartRegisterProcessGetOneAndWait(40);
            }
            else if (param.registermode == RegisterMode.KnownDevice)
            {
                registerprocess.RemoveAllRegister(3);
                registerprocess.SendAddressToInverters();
            }

            byte SelectedSlaveID = 0;
            if (DeviceAddressTable.Count == 1) SelectedSlaveID = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref SelectedSlaveID))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }

             //DeviceInfo Read
                 BuildReadMessage(SelectedSlaveID, DeviceInfoDataStartAddress, DeviceInfoDataLength);

                bool SendRead;
                SendRead = SendReadRegisterByModbus(5);
                if (SendRead == false)
                {
                        MessageBox.Show("Read DeviceInfo failed");
                }


           





            //SetInfo Read
                BuildReadMessage(SelectedSlaveID, SetInfoDataStartAddress, SetInfoDataLength);

                
                SendRead = SendReadRegisterByModbus(5);
                if (SendRead == false)
                {
                        MessageBox.Show("Read SetInfo failed");
                }




                //CaliInfo1 Read
                BuildReadMessage(SelectedSlaveID, CaliInfoData1StartAddress, CaliInfoData1Length);

                SendRead = SendReadRegisterByModbus(5);
                if (SendRead == false)
                {
                    MessageBox.Show("Read CaliInfo1 failed");
                }


                //CaliInfo2 Read
                BuildReadMessage(SelectedSlaveID, CaliInfoData2StartAddress, CaliInfoData2Length);

                SendRead = SendReadRegisterByModbus(5);
                if (SendRead == false)
                {
                    MessageBox.Show("Read CaliInfo2 failed");
                }




                //RemoteSettingInfo Read
                BuildReadMessage(SelectedSlaveID, RemoteSettingInfoDataStartAddress, RemoteSettingInfoDataLength);

                
                SendRead = SendReadRegisterByModbus(5);
                if (SendRead == false)
                {
                        MessageBox.Show("Read Remote SettingInfo failed");
                }

        
            DoGUIParameterSettingEnableBtn(true);

        }


        /// <summary>
        /// Prepares history logging for Num consecutive registers starting at startaddress. It
        /// builds one column title per register, resets the address and value list, and creates the
        /// CSV file under History, SN plus the formatted ID, and the current year. It then writes
        /// the header row and starts the thread that saves the rows.
        /// </summary>
        private void InitSpecifyAddressDataSaveFunction(byte[] ID, uint startaddress, uint Num)
        {
            // The titles are rebuilt from scratch, so columns from an earlier call do not remain.
            globe.SpecifyAddressDataTitle.Clear();


            for (uint i = 0; i < Num; i++)
            {              
                string temp = GetModbusDescriptionByAddress((int)(startaddress + i));

                // A register with no description uses its address in hex: start 160 with i 0 gives
                // "0x00A0".
                if (temp == "")  temp = "0x"+(startaddress + i).ToString("X4");
                globe.SpecifyAddressDataTitle.Add(temp);
            }


            // When the count already matches, the entries are overwritten in place; otherwise the
            // list is rebuilt. Either way, entry i ends with address startaddress+i and value 0.
            if (globe.SpecifyAddressDataValues.Count != Num)
            {

                globe.SpecifyAddressDataValues.Clear();
                for (int i = 0; i < Num; i++)
                {

                    SpecifyAddressData tempSpecifyAddressData = new SpecifyAddressData();
                    tempSpecifyAddressData.adress = startaddress + (uint)i;
                    tempSpecifyAddressData.value = 0;
                    globe.SpecifyAddressDataValues.Add(tempSpecifyAddressData);


                }
            }
            else
            {
                for (int i = 0; i < Num; i++)
                {
                    SpecifyAddressData tempSpecifyAddressData = globe.SpecifyAddressDataValues[i];
                    tempSpecifyAddressData.adress = startaddress + (uint)i;
                    tempSpecifyAddressData.value = 0;
                    globe.SpecifyAddressDataValues[i] = tempSpecifyAddressData;
                }
            }

            //Path to Exe File Location
            string FilePath = Application.StartupPath + "\\History\\SN" + globe.FormatSNtoName(ID) + "\\"+DateTime.Now.ToString("yyyy") + "\\" + DateTime.Now.ToString("MMddHHmmss") + "_0x" + startaddress.ToString("X4") + "_" + Num.ToString("D2")+".csv";

            List<CsvRow> rows = new List<CsvRow>();


                
            if (System.IO.File.Exists(FilePath))
            {
                System.IO.File.Delete(FilePath);
            }
            // Deleted or not there yet, the file is then opened for writing.
            {
                // The folders are created one level at a time, History then SN folder then year,
                // so the writer below has a directory to create its file in. The folder names
                // follow the same pattern as FilePath.
                String dirPath = Application.StartupPath + "\\History";
                if (!System.IO.Directory.Exists(dirPath)) System.IO.Directory.CreateDirectory(dirPath);
                dirPath = dirPath + "\\SN"+globe.FormatSNtoName(ID);
                if (!System.IO.Directory.Exists(dirPath)) System.IO.Directory.CreateDirectory(dirPath);
                dirPath = dirPath + "\\" + DateTime.Now.ToString("yyyy");
                if (!System.IO.Directory.Exists(dirPath)) System.IO.Directory.CreateDirectory(dirPath);

                // The writer is kept in globe, where the saving thread started below can reach it.
                globe.SpecifyAddressHistoryDatawriter = new CsvFileWriter(FilePath, false);

                // The header is "Time" followed by one title per register, so column k+1 belongs
                // to register startaddress+k.
                CsvRow TempRow = new CsvRow();
                TempRow.Add("Time");
               
                for (int i = 0; i < globe.SpecifyAddressDataTitle.Count; i++)
                {
                    TempRow.Add(globe.SpecifyAddressDataTitle[i]);
                }
                globe.SpecifyAddressHistoryDatawriter.WriteRow(TempRow);
            }


            // The thread starts last, after the header row is written and the value list is set
            // up.
            tSaveSpecifyAddressHistoryDataThread = new System.Threading.Thread(SaveSpecifyAddressHistoryDataToFileThread);
            tSaveSpecifyAddressHistoryDataThread.Start();
       

            }

        /// <summary>
        /// Refills the chart combo boxes from the folder tree History, SN unit folder, year, month
        /// and day files, according to option. A call from another thread is passed through Invoke
        /// to run the same method with the same arguments. After the option step, the year, month
        /// and day pickers are enabled to match the selected time axis.
        /// </summary>
        private void DoGUIUpdateInitChartSet(int option, DeviceData Device)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIUpdateInitChartSet d = new GUIUpdateInitChartSet(DoGUIUpdateInitChartSet);

                    this.Invoke(d, new object[] { option, Device });
                }
                else
                {
                    // NORMAL lists the unit folders, selects the first one and lists its years,
                    // then fills the fixed power type and time axis lists.
                    if (option == (int)EnviromentOption.NORMAL)
                    {
                        try
                        {
                            string StorePath = Application.StartupPath + "\\History";
                    

                            string[] Dirs = Directory.GetDirectories(StorePath);
                            comboBox_DeviceID.Items.Clear();
                    
                    
                            foreach (string FolderPath in Dirs)
                            {
                                // Names come from GetFileNameWithoutExtension, so any text after a
                                // dot in a folder name is dropped.
                                globe.IDdirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                comboBox_DeviceID.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                            }

                            // Index 0 needs at least one unit folder. With none it throws, and the
                            // catch below skips the year list.
                            comboBox_DeviceID.SelectedIndex = 0;

                    //Get the YearFolder
                            String SelectedDeviceIDName = comboBox_DeviceID.SelectedItem.ToString() ;
                            String YearfilePath = Application.StartupPath + "\\History\\" + SelectedDeviceIDName;
                            Dirs = Directory.GetDirectories(YearfilePath);
                            comboBox_Chartyear.Items.Clear();
                    
                            foreach (string FolderPath in Dirs)
                            {
                                globe.Yeardirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                comboBox_Chartyear.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                            }
                        }
                        // No History folder yet, or no unit in it, leaves the lists empty; the
                        // power type and axis lists below are filled all the same.
                        catch (Exception e)
                        {
                            Console.WriteLine(e.Message);
                        }

                        comboBox_PowerType.Items.Clear();
                        comboBox_PowerType.Items.Add("Ppv-Total H(KWHr)");
                        comboBox_PowerType.Items.Add("Pbat-Total H(KWHr)");
                        comboBox_PowerType.Items.Add("Pload-Total_H(KWHr)");
                        comboBox_PowerType.Items.Add("GridFeed-Total_H(KWHr)");
                        comboBox_PowerType.Items.Add("GridCharge-Total_H(KWHr)");
                        // Index 2 selects "Pload-Total_H(KWHr)"; the axis index 0 below selects
                        // "Yearly", which leaves only the year picker enabled.
                        comboBox_PowerType.SelectedIndex = 2;
                    
                        comboBox_AxisOfTime.Items.Clear();
                        comboBox_AxisOfTime.Items.Add("Yearly");
                        comboBox_AxisOfTime.Items.Add("Monthly");
                        comboBox_AxisOfTime.Items.Add("Daily");
                        comboBox_AxisOfTime.Items.Add("Hourly");
                        comboBox_AxisOfTime.SelectedIndex = 0;
                    }
                    else if(option == (int)EnviromentOption.FIND_ONLINE_DEVICE)
                    {
                        try
                        {
                            string StorePath = Application.StartupPath + "\\History";


                            // FIND_ONLINE_DEVICE lists the units again and selects the folder of
                            // the connected device if it has one. It then lists that unit's years
                            // and selects the current year when a folder exists for it.
                            string[] Dirs = Directory.GetDirectories(StorePath);
                            // Clearing the items drops the selection, so it is put back below when
                            // the connected unit has no folder.
                            object SelectedDevice = comboBox_DeviceID.SelectedItem;
                            comboBox_DeviceID.Items.Clear();


                            foreach (string FolderPath in Dirs)
                            {
                                globe.IDdirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                comboBox_DeviceID.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                            }

                            
                            // This is the same folder name InitSpecifyAddressDataSaveFunction
                            // builds, "SN" plus FormatSNtoName of the ID.
                            String SelectedDeviceIDName = "SN"+globe.FormatSNtoName(Device.ID);

                            for (int i = 0; i < comboBox_DeviceID.Items.Count; i++)
                            {
                                if(comboBox_DeviceID.GetItemText(comboBox_DeviceID.Items[i])==SelectedDeviceIDName)
                                {
                                    comboBox_DeviceID.SelectedIndex = i;
                                }
                            }
                            // If neither the device's folder nor the old item is in the new list,
                            // SelectedItem is null and the ToString call below throws. Only
                            // PathTooLongException is caught here, so the outer handler reports it
                            // and the axis enabling is skipped.
                            if (comboBox_DeviceID.SelectedIndex == -1)
                                comboBox_DeviceID.SelectedItem = SelectedDevice;

                            //Find the current device
                            SelectedDeviceIDName = comboBox_DeviceID.SelectedItem.ToString();
                            String YearfilePath = Application.StartupPath + "\\History\\" + SelectedDeviceIDName;
                            Dirs = Directory.GetDirectories(YearfilePath);
                            comboBox_Chartyear.Items.Clear();

                            foreach (string FolderPath in Dirs)
                            {
                                globe.Yeardirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                comboBox_Chartyear.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                            }

                            // The year folders are named with the same "yyyy" format, so the
                            // current year is selected only when that folder exists.
                            String SelectedDeviceYearName = DateTime.Now.ToString("yyyy");

                            for (int i = 0; i < comboBox_Chartyear.Items.Count; i++)
                            {
                                if (comboBox_Chartyear.GetItemText(comboBox_Chartyear.Items[i]) == SelectedDeviceYearName)
                                {
                                    comboBox_Chartyear.SelectedIndex = i;
                                }
                            }

                        }
                        catch (PathTooLongException e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                    else if (option == (int)EnviromentOption.FIND_CURRENT_DEVICE)
                    {
                        // FIND_CURRENT_DEVICE relists the years of the unit already selected and
                        // picks the current year. It needs a selected unit, otherwise the ToString
                        // call throws to the outer handler.
                        try
                        {

                            //Get the YearFolder
                            String SelectedDeviceIDName = comboBox_DeviceID.SelectedItem.ToString();

                            String YearfilePath = Application.StartupPath + "\\History\\" + SelectedDeviceIDName;
                            String[] Dirs = Directory.GetDirectories(YearfilePath);
                            comboBox_Chartyear.Items.Clear();

                            foreach (string FolderPath in Dirs)
                            {
                                globe.Yeardirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                comboBox_Chartyear.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                            }


                            String SelectedDeviceYearName = DateTime.Now.ToString("yyyy");

                            for (int i = 0; i < comboBox_Chartyear.Items.Count; i++)
                            {
                                if (comboBox_Chartyear.GetItemText(comboBox_Chartyear.Items[i]) == SelectedDeviceYearName)
                                {
                                    comboBox_Chartyear.SelectedIndex = i;
                                }
                            }

                        }
                        catch (PathTooLongException e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                    else if (option == (int)EnviromentOption.CHANGE_PATH_DATE)
                    {
                    }
                    else if (option == (int)EnviromentOption.CHANGE_SAVE_HISTORY_DATA_FILE)
                    {
                        // CHANGE_SAVE_HISTORY_DATA_FILE refreshes the year, month and day lists,
                        // keeping each earlier choice when its folder or file is still there. A
                        // level is refreshed only when the level above stayed selected; otherwise
                        // the placeholder text is shown. Each level reads its old selection first,
                        // so it needs one, or the ToString call throws.
                        try
                        {

                            //Get the YearFolder
                            String SelectedDeviceIDName = comboBox_DeviceID.SelectedItem.ToString();

                            String YearfilePath = Application.StartupPath + "\\History\\" + SelectedDeviceIDName;
                            String[] Dirs = Directory.GetDirectories(YearfilePath);
                            
                            string tempyear = "";
                            string tempmonth = "";


                            // The old choice is saved as text before the clear, since clearing the
                            // items drops the selection.
                            String value = comboBox_Chartyear.SelectedItem.ToString();
                            comboBox_Chartyear.Items.Clear();
                            comboBox_Chartyear.SelectedItem = null; //reset the comboBox_Chartyear = "" ;




                            foreach (string FolderPath in Dirs)
                            {
                                globe.Yeardirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                comboBox_Chartyear.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));

                                if (Path.GetFileNameWithoutExtension(FolderPath) == value)
                                    comboBox_Chartyear.SelectedItem = value;
                            }
                            if(comboBox_Chartyear.SelectedItem == null)
                            {
                                // Without a year, the month and day lists keep their items and
                                // only show placeholder text.
                                comboBox_Chartyear.Text = "Year";
                                comboBox_Chartmonth.Text = "Month";
                                comboBox_Chartday.Text = "Day";
                            }
                            else
                            {
                                tempyear = Application.StartupPath + "\\History\\" + SelectedDeviceIDName + "\\" + comboBox_Chartyear.SelectedItem.ToString();
                                Dirs = Directory.GetDirectories(tempyear);

                                string value2 = comboBox_Chartmonth.SelectedItem.ToString();
                                comboBox_Chartmonth.Items.Clear();
                                comboBox_Chartmonth.SelectedItem = null; //reset the comboBox_Chartmonth = "" ;


                                foreach (string FolderPath in Dirs)
                                {
                                    globe.Monthdirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));


                                    comboBox_Chartmonth.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                    if (Path.GetFileNameWithoutExtension(FolderPath) == value2)
                                        comboBox_Chartmonth.SelectedItem = value2;
                                }

                                if(comboBox_Chartmonth.SelectedItem == null)
                                {
                                    comboBox_Chartmonth.Text = "Month";
                                    comboBox_Chartday.Text = "Day";
                                }
                                else
                                {
                                    tempmonth = Application.StartupPath + "\\History\\" + SelectedDeviceIDName + "\\" + comboBox_Chartyear.SelectedItem.ToString() + "\\" + comboBox_Chartmonth.SelectedItem.ToString();
                                    // Days are the files of the month folder, as the month handler lists them.
                                    Dirs = Directory.GetFiles(tempmonth);

                                    string value3 = comboBox_Chartday.SelectedItem.ToString();
                                    comboBox_Chartday.Items.Clear();
                                    comboBox_Chartday.SelectedItem = null;
                                    foreach (string FolderPath in Dirs)
                                    {
                                        // Each day entry is a file's name without its extension.
                                        globe.Daydirlist.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                        comboBox_Chartday.Items.Add(Path.GetFileNameWithoutExtension(FolderPath));
                                        if (Path.GetFileNameWithoutExtension(FolderPath) == value3)
                                            comboBox_Chartday.SelectedItem = value3;


                                    }
                                    if(comboBox_Chartday.SelectedItem == null)
                                    {
                                        comboBox_Chartday.Text = "Day";
                                    }

                                }


                            }

                        }
                        catch (PathTooLongException e)
                        {
                            Console.WriteLine(e.Message);
                        }
                    }
                }

                // Yearly and Monthly both enable only the year picker, Daily adds the month
                // picker, and Hourly enables all three. An index that matches no case, such as -1,
                // leaves the pickers as they were.
                switch (comboBox_AxisOfTime.SelectedIndex)
                {
                    case ((int)AxisOfTimeOption.Yearly):
                        comboBox_Chartyear.Enabled = true;
                        comboBox_Chartmonth.Enabled = false;
                        comboBox_Chartday.Enabled = false;
                        break;
                    case ((int)AxisOfTimeOption.Monthly):
                        comboBox_Chartyear.Enabled = true;
                        comboBox_Chartmonth.Enabled = false;
                        comboBox_Chartday.Enabled = false;
                        break;
                    case ((int)AxisOfTimeOption.Daily):
                        comboBox_Chartyear.Enabled = true;
                        comboBox_Chartmonth.Enabled = true;
                        comboBox_Chartday.Enabled = false;
                        break;
                    case ((int)AxisOfTimeOption.Hourly):
                        comboBox_Chartyear.Enabled = true;
                        comboBox_Chartmonth.Enabled = true;
                        comboBox_Chartday.Enabled = true;
                        break;

                }

            }
            catch (System.Exception ex)
            {
                // Reported as the inner catches do; at start the debug log does not exist yet.
                Console.WriteLine(ex.Message);
            }

        }
    }
}
