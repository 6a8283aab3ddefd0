/*
 * Polls one inverter over Modbus for live power data, shows it as power-flow labels and icons, and
 * posts a snapshot to a web portal at most every five minutes. It also has helpers that pack
 * register-page input items into a write buffer and send it. MonitorRealTimePowerInfo runs off the
 * UI thread and never returns once polling starts. It first finds the device and reads four setup
 * blocks, then loops through every monitor block, refreshes the display and re-reads the clock
 * block every seventh pass. The reply handler is picked by setting CallbackHandleResponse before
 * each read. GetSaveData is the shared name lookup into globe.SaveDataTypeTable_MI that the
 * display and upload code both rely on.
 */
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Diagnostics;
using Microsoft.Win32;
using System.Data;
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;
using System.Media;


namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        
        /// <summary>
        /// Expects o to be an sReadWriteParameter; any other type makes the cast below throw
        /// InvalidCastException. The first half runs discovery as p.registermode asks and reads the
        /// setup blocks into the text boxes. The second half runs discovery again, picks a device
        /// and polls it forever. There is no break out of the while loop, so this method only suits
        /// a dedicated thread.
        /// </summary>
        private void MonitorRealTimePowerInfo(object o)
        {            
            bool bSuccess = false;
            byte pcs_id = 0;
            uint savedatacount = 0;
            sReadWriteParameter p = (sReadWriteParameter)o;
            
            // Buttons stay disabled while the setup reads run. They are enabled again either on
            // the early return below or once the read chain has finished.
            DoGUIParameterSettingEnableBtn(false);
            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            // Setup-block replies go to SaveParameterToTextbox. The handler is swapped to the
            // real-time handler before polling starts.
            CallbackHandleResponse = new ResponseCallbackType(SaveParameterToTextbox);

            // Find Device
            if (p.registermode == RegisterMode.All)
                LaunchStartRegisterProcessAndWait(300);
            else if (p.registermode == RegisterMode.OneDevice)
                LaunchStartRegisterProcessGetOneAndWait(40);
            else if (p.registermode == RegisterMode.KnownDevice)
            {
                // KnownDevice skips discovery. It clears registrations with argument 3 and
                // re-sends addresses, relying on whatever DeviceAddressTable already holds.
                registerprocess.RemoveAllRegister(3);
                registerprocess.SendAddressToInverters();
            }

            // With exactly one device its address is used without asking. Otherwise the user
            // chooses. The address goes through ToString and Convert.ToByte, so a value above 255
            // would throw OverflowException.
            if (DeviceAddressTable.Count == 1)
                pcs_id = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref pcs_id))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }

            // DeviceInfo
            BuildReadMessage(pcs_id, DeviceInfoDataStartAddress, DeviceInfoDataLength);
            // The four blocks are read in a fixed order: device info, setting info, real-time
            // setting info, then RTC. Each read runs only if the one before it succeeded, so the
            // first failure skips every later block.
            bSuccess = SendReadRegisterByModbus(5);
            if (!bSuccess)
            {
                MessageBox.Show("Read DeviceInfo failed");
            }
            else
            {
                // Setting Info
                BuildReadMessage(pcs_id, RemoteSettingInfoDataStartAddress, RemoteSettingInfoDataLength);
                bSuccess = SendReadRegisterByModbus(5);
                if (!bSuccess)
                {
                    MessageBox.Show("Read SettingInfo failed");
                }
                else
                {
                    // Remote Real-Time Setting Info
                    BuildReadMessage(pcs_id, RemoteRealTimeSettingInfoDataStartAddress, RemoteRealTimeSettingInfoDataLength);
                    bSuccess = SendReadRegisterByModbus(5);
                    if (!bSuccess)
                    {
                        MessageBox.Show("Read Remote Real-Time SettingInfo failed");
                    }
                    else 
                    {
                        // RTC Info
                        BuildReadMessage(pcs_id, RTCInfoDataStartAddress, RTCInfoDataLength);
                        bSuccess = SendReadRegisterByModbus(5);
                        if (!bSuccess)
                        {
                            MessageBox.Show("Read RTCInfo failed");
                        }
                    }
                }
            }

            // Buttons come back whatever the reads returned. Monitoring goes on even when a setup
            // block failed, so the panel may show values from an older read.
            DoGUIParameterSettingEnableBtn(true);

            p = (sReadWriteParameter)o;
            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            // From here on, replies go to HandleRealTimeInfoDataResponse, which the monitor-block
            // reads below depend on.
            CallbackHandleResponse = new ResponseCallbackType(HandleRealTimeInfoDataResponse);



            // This discovery runs whatever registermode said, and pcs_id is cleared so that the
            // device is chosen afresh.
            LaunchStartRegisterProcessGetOneAndWait(40);
            pcs_id = 0;
            if (DeviceAddressTable.Count == 1)
                pcs_id = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref pcs_id))
                {
                    // The buttons were already enabled again above, so this cancel path only has
                    // to leave.
                    return;
                }
            }
            // Both the history file and the chart file are keyed by the device ID looked up from
            // the selected address.
            InitRealTimePowerInfoDataSaveFunction(mb.GetIDByAddress(pcs_id));
            InitChartFileFunction(mb.GetIDByAddress(pcs_id));

            // The history writer runs on its own thread next to this polling loop.
            tSaveRealTimePowerInfoHistoryDataThread = new Thread(SaveRealTimePowerInfoHistoryDataToFileThread);
            tSaveRealTimePowerInfoHistoryDataThread.Start();
            bSuccess = false;

            // Each pass rolls the history file when due, reads every monitor block and sometimes
            // the clock, then updates the icons, labels, portal upload and chart.
            while (true)
            {
                //Process by time
                DateTime currenttime = DateTime.Now;
                int s = DateTime.Compare(globe.HistoryDataNewFileTime, currenttime);
                // Compare returns zero or less once HistoryDataNewFileTime is now or in the past.
                // The writer thread is aborted, given a second, and then a new save file and
                // writer thread are started.
                if (s <= 0)
                {
                    if (tSaveRealTimePowerInfoHistoryDataThread != null)
                        tSaveRealTimePowerInfoHistoryDataThread.Abort();

                    Thread.Sleep(1000);
                    InitRealTimePowerInfoDataSaveFunction(mb.GetIDByAddress(pcs_id));
                    tSaveRealTimePowerInfoHistoryDataThread = new Thread(SaveRealTimePowerInfoHistoryDataToFileThread);
                    tSaveRealTimePowerInfoHistoryDataThread.Start();
                }                              

                //process Monitor_Type              
                int remainaddress = 0;

                // remainaddress holds the last register already read in this pass. An entry whose
                // StartAddress is at or below it is skipped because an earlier read already
                // covered it. For example, an entry at 100 with quantity 20 reads 100..119 and
                // sets remainaddress to 119; an entry at 110 is then skipped and one at 120 is
                // read. This only works if the table is in ascending StartAddress order.
                for (int i = 0; i < globe.MonitorTypeTable_COM_MI.Length; i++)
                {
                    if (remainaddress < globe.MonitorTypeTable_COM_MI[i].StartAddress)
                    {                                               
                        BuildReadMessage(pcs_id, (ushort)globe.MonitorTypeTable_COM_MI[i].StartAddress, globe.MonitorTypeTable_COM_MI[i].Quantity);
                        bSuccess = SendReadRegisterByModbus(5);
                        remainaddress = globe.MonitorTypeTable_COM_MI[i].StartAddress + globe.MonitorTypeTable_COM_MI[i].Quantity - 1;
                        
                        if (!bSuccess)
                        {
                            // On a failed block read the inverter is marked unconfirmed and
                            // addresses are re-sent. InverterONOFFline 0 makes
                            // DoGUIUpdateShowHybridIcon blank the flow lines. MessageBox.Show
                            // blocks this thread, so polling stops until the box is closed.
                            GetInverter(pcs_id).confirmed = false;
                            registerprocess.SendAddressToInverters();
                            globe.InverterONOFFline = 0;
                            MessageBox.Show("Inverter Offline !!!");
                        }
                        else
                        {
                            // The online flag must be set before the icon update below, because
                            // that update only draws bit-driven icons while InverterONOFFline is
                            // 1.
                            globe.InverterONOFFline = 1;
                            GetInverter(pcs_id).confirmed = true;
                            UpdateMonitorRealTimePowerInfoDisplayPanel();                            
                            DoGUIUpdateTimeValue("labRealTimePowerLastUpdateTime", "PC Time :" + DateTime.Now.ToString(), Color.Black);
                        }
                        // Waits half a second after each block read, whether it succeeded or
                        // failed.
                        Thread.Sleep(500);
                    }
                }

                // savedatacount goes 0..5 over six passes and hits 6 on the seventh. The clock
                // block is therefore re-read on passes 7, 14, 21 and so on, and the count is reset
                // to 0 each time.
                if (savedatacount > 5)
                {
                    // The RTC reply has to go to the text-box handler like the setup reads did.
                    // The real-time handler is put back straight after this one read.
                    CallbackHandleResponse = new ResponseCallbackType(SaveParameterToTextbox);
                    savedatacount = 0;
                    BuildReadMessage(pcs_id, RTCInfoDataStartAddress, RTCInfoDataLength);
                    bSuccess = SendReadRegisterByModbus(5);
                    
                    if (!bSuccess)
                    {
                        MessageBox.Show("Read RTCInfo failed");
                    }
                    CallbackHandleResponse = new ResponseCallbackType(HandleRealTimeInfoDataResponse);
                    Thread.Sleep(100);
                }
                else
                {
                    savedatacount++;
                }              
                
                // Hybrid_Icon0 is a 16-bit map of which flow icons are lit. Inverter index 1 is
                // passed because only one inverter is shown.
                DoGUIUpdateShowHybridIcon(1, Convert.ToUInt16(GetSaveData("Hybrid_Icon0").Value));
                DoGUIUpdateShowPowerFlowInfo();
                
                // Runs on every pass, but the upload method returns early unless five minutes have
                // passed since the last attempt.
                if (InternetcheckBox.Checked) UpdateFakeHistoryLoggerStatusRealTimeHybrid();
                
                ChartFileCalculate();
            }
        }

        #region GUI Func


        /// <summary>
        /// Lets a worker thread ask the form to run DoGUIUpdateShowPowerFlowInfo on the UI thread.
        /// </summary>
        public delegate void GUIUpdateShowPowerFlowInfo();
        /// <summary>
        /// Called from another thread, it re-runs itself through a blocking Invoke. On the UI
        /// thread it fills every power-flow label from GetSaveData and the three parameter tables.
        /// Any exception is swallowed, so a short table or a bad value stops the rest of the labels
        /// from updating without any report.
        /// </summary>
        public void DoGUIUpdateShowPowerFlowInfo()
        {
            try
            {                
                if (this.InvokeRequired)
                {
                    GUIUpdateShowPowerFlowInfo d = new GUIUpdateShowPowerFlowInfo(DoGUIUpdateShowPowerFlowInfo);
                    this.Invoke(d, new object[] { });
                }
                else
                {   
                    // Each name must match a table entry exactly, including the spaces in
                    // "Ppv-Today H". A name that is not found gives GetSaveData's placeholder
                    // instead of an error.
                    this.label_Grid_Voltage.Text = GetSaveData("VGrid_A").Value.ToString() + "V";
                    this.label_Grid_Power.Text = GetSaveData("PGrid_A").Value.ToString() + "W";
                    this.label_Grid_Frequency.Text = GetSaveData("Grid_Frequenc").Value.ToString() + "Hz";
                                                
                    this.label_Load_Voltage.Text = GetSaveData("Vac_A").Value.ToString() + "V";
                    this.label_Load_Power.Text = GetSaveData("Pac_A").Value.ToString() + "W";
                    this.label_Load_Frequency.Text = GetSaveData("Invert_Frequency").Value.ToString() + "Hz";

                    this.label_PV1_Power.Text = GetSaveData("Ppv_A").Value.ToString() + "W";
                    this.label_PV2_Power.Text = GetSaveData("Ppv_B").Value.ToString() + "W";
                    this.label_PV_Today_KWH.Text = GetSaveData("Ppv-Today H").Value.ToString() + "KWH";
                    // The certification label is fixed text and is not read from the device.
                    this.label_PowerFlow_Certification_Value.Text = "UL1741";

                    // Word 13 of the device info is a bit field. Bit 0 sets the first label. For
                    // the second label, bit 4 is checked before bit 3, so bit 4 wins when both are
                    // set. For example, 0x19 sets bit 0, so the first label shows Enable, and sets
                    // bits 3 and 4, so the second shows the bit-4 text.
                    if ((DeviceInfoParmeter_values[13] & 1) == 1)
                    {
                        this.label_PowerFlow_Rule21_Value.Text = "Enable";
                    }
                    else
                    {
                        this.label_PowerFlow_Rule21_Value.Text = "Disable";
                    }

                    if ((DeviceInfoParmeter_values[13] >> 4 & 1) == 1)
                    {
                        this.label_PowerFlow_HECO_Value.Text = "Enable(HECO2)";
                    }
                    else if ((DeviceInfoParmeter_values[13] >> 3 & 1) == 1)
                    {
                        this.label_PowerFlow_HECO_Value.Text = "Enable(HECO1)";
                    }
                    else
                    {
                        this.label_PowerFlow_HECO_Value.Text = "Disable";
                    }

                                        
                    // The error code is only shown while Hybrid_Icon0 is non-zero; otherwise the
                    // label is cleared.
                    if (Convert.ToUInt16(GetSaveData("Hybrid_Icon0").Value) == 0)
                    {
                        this.label_PowerFlow_ErrorCode_Value.Text = "";
                    }
                    else
                    {
                        this.label_PowerFlow_ErrorCode_Value.Text = "Error Code:" + GetSaveData("Error_Code_Display").Value.ToString();
                    }

                    // Battery type and mode are shown as the raw numbers from setting words 6 and
                    // 0, with no name lookup.
                    this.label_PowerFlow_BatteryType_Value.Text = RemoteSettingInfoParmeterTable_values[6].ToString();
                    this.label_PowerFlow_BatteryV_Value.Text = GetSaveData("VBattery").Value.ToString() + "V";
                    this.label_PowerFlow_BatteryI_Value.Text = GetSaveData("IBattery").Value.ToString() + "A";
                    this.label_PowerFlow_BatterySOC_Value.Text = GetSaveData("Battery_SOC").Value.ToString() + "%";

                    // The serial number is device word 2 as the high half and word 3 as the low
                    // half. Casting to uint before the shift keeps the high word from being
                    // sign-extended. For example, 0x0001 and 0x86A0 give 0x186A0, which is 100000.
                    uint sn = ((uint)DeviceInfoParmeter_values[2] << 16) + (uint)DeviceInfoParmeter_values[3];
                    this.label_PowerFlow_SN_Value.Text = sn.ToString();

                    // Shows RTC words 5/4/3 and then 2:1 without zero padding, so a value of 7
                    // appears as "7". Word 0 is not shown.
                    this.label_PowerFlow_Time_Value.Text = RTCInfoParmeterTable_values[5].ToString() + "/" +
                                                            RTCInfoParmeterTable_values[4].ToString() + "/" +
                                                            RTCInfoParmeterTable_values[3].ToString() + " " + 
                                                            RTCInfoParmeterTable_values[2].ToString() + ":" +
                                                            RTCInfoParmeterTable_values[1].ToString();

                    this.label_PowerFlow_Mode_Value.Text = RemoteSettingInfoParmeterTable_values[0].ToString();
                    // Setting words 1..4 are joined as "a:b~c:d", also without padding.
                    this.label_PowerFlow_HighPricePeriod_Value.Text = RemoteSettingInfoParmeterTable_values[1].ToString()
                                                                                    + ":" +
                                                                                    RemoteSettingInfoParmeterTable_values[2].ToString()
                                                                                    +"~" +
                                                                                    RemoteSettingInfoParmeterTable_values[3].ToString()
                                                                                    + ":" +
                                                                                    RemoteSettingInfoParmeterTable_values[4].ToString();
                   
                }


            }
            catch (Exception)
            {
            }            
        }

        /// <summary>
        /// Lets a worker thread ask the form to run DoGUIUpdateShowHybridIcon on the UI thread with
        /// its two arguments.
        /// </summary>
        public delegate void GUIUpdateShowHybridIcon(int inverter_index, uint data);
        /// <summary>
        /// Walks the 16 bits of data from bit 0 up. Bits 0, 1, 2, 4 and 5 each switch a picture
        /// between its image and the blank image, and bits 3, 6–9, 12 and 13 are ignored. The
        /// battery and grid lines get their direction from bit pairs 10/11 and 14/15. Because the
        /// loop goes upward, each direction is drawn when the higher bit of the pair is reached.
        /// For example, 0x0417 (bits 0, 1, 2, 4, 10) shows solar, its line, battery and grid,
        /// blanks the house load, draws the battery line as Down_Gif and blanks the grid line.
        /// </summary>
        public void DoGUIUpdateShowHybridIcon(int inverter_index, uint data)
        {
            int i = 0;
            int battery_dir = 0;
            int grid_dir = 0;
            try
            {
                if (this.InvokeRequired)
                {
                    GUIUpdateShowHybridIcon d = new GUIUpdateShowHybridIcon(DoGUIUpdateShowHybridIcon);
                    this.Invoke(d, new object[] { inverter_index, data });
                }
                else
                {
                    // This flag is written by the polling loop: 1 after a successful block read, 0
                    // after a failed one.
                    if (globe.InverterONOFFline == 1)
                    {

                        int flag;
                        for (i = 0; i < 16; i++)
                        {
                            // Shifts bit i down to bit 0 and masks it, so flag is 1 exactly when
                            // that bit of data is set.
                            if ((data >> i & 1) == 1)
                                flag = 1;
                            else
                                flag = 0;


                            switch (i)
                            {
                                case 0:
                                    if (flag == 1)
                                    {
                                        this.pictureBox_solor.Image = TalreRa.Resource_Image.Solor;
                                    }
                                    else
                                    {
                                        this.pictureBox_solor.Image = TalreRa.Resource_Image.imagenull;
                                    }
                                    break;

                                case 1:
                                    if (flag == 1)
                                    {
                                        this.pictureBox_Inverter_Solor_Line.Image = TalreRa.Resource_Image.Right_Gif;
                                    }
                                    else
                                    {
                                        this.pictureBox_Inverter_Solor_Line.Image = TalreRa.Resource_Image.imagenull;
                                    }
                                    break;

                                case 2:
                                    if (flag == 1)
                                    {
                                        this.pictureBox_Battery.Image = TalreRa.Resource_Image.battery_1;
                                    }
                                    else
                                    {
                                        this.pictureBox_Battery.Image = TalreRa.Resource_Image.imagenull;
                                    }
                                    break;

                                case 3:

                                    break;

                                case 4:
                                    if (flag == 1)
                                    {
                                        this.pictureBox_Grid.Image = TalreRa.Resource_Image.Grid;
                                    }
                                    else
                                    {
                                        this.pictureBox_Grid.Image = TalreRa.Resource_Image.imagenull;
                                    }
                                    break;

                                case 5:
                                    if (flag == 1)
                                    {
                                        this.pictureBox_HouseLoad.Image = TalreRa.Resource_Image.HouseLoad;
                                        this.pictureBox_Inverter_Home_Line.Image = TalreRa.Resource_Image.Up_Gif;
                                    }
                                    else
                                    {
                                        this.pictureBox_HouseLoad.Image = TalreRa.Resource_Image.imagenull;
                                        this.pictureBox_Inverter_Home_Line.Image = TalreRa.Resource_Image.imagenull;
                                    }
                                    break;

                                case 6:

                                    break;

                                case 7:

                                    break;

                                case 8:
                                    break;

                                case 9:

                                    break;

                                case 10:
                                    if (flag == 1)
                                    {
                                        battery_dir = 1;
                                    }
                                    else
                                    {
                                        battery_dir = 0;
                                    }
                                    // A direction of 1 here can still be replaced by 2 when bit 11
                                    // is processed, so bit 11 takes priority.
                                    break;

                                case 11:
                                    if (flag == 1)
                                    {
                                        battery_dir = 2;
                                    }
                                    else
                                    {
                                        //Inverter_Battery_Line normal off no charge no discharge
                                        if (battery_dir == 0)
                                            this.pictureBox_Inverter_Battery_Line.Image = TalreRa.Resource_Image.imagenull;
                                    }

                                    // Drawn at bit 11 so that both bits are known. Direction 1
                                    // gives Down_Gif, 2 gives Up_Gif, and 0 leaves the line blank.
                                    if (battery_dir == 1)
                                    {
                                        this.pictureBox_Inverter_Battery_Line.Image = TalreRa.Resource_Image.Down_Gif;
                                    }
                                    else if (battery_dir == 2)
                                    {
                                        this.pictureBox_Inverter_Battery_Line.Image = TalreRa.Resource_Image.Up_Gif;
                                    }

                                    break;

                                case 12:

                                    break;

                                case 13:

                                    break;

                                case 14:
                                    if (flag == 1)
                                    {
                                        grid_dir = 1;
                                    }
                                    else
                                    {
                                        battery_dir = 0;
                                    }
                                    break;

                                case 15:
                                    if (flag == 1)
                                    {
                                        grid_dir = 2;
                                    }
                                    else
                                    {
                                        //Inverter_Grid_Line no import no export
                                        if (grid_dir == 0)
                                            this.pictureBox_Inverter_Grid_Line.Image = TalreRa.Resource_Image.imagenull;
                                    }

                                    // Same pattern as the battery line: direction 1 from bit 14
                                    // gives Right_Gif, direction 2 from bit 15 gives Left_Gif, and
                                    // neither bit set leaves the line blank.
                                    if (grid_dir == 1)
                                    {
                                        this.pictureBox_Inverter_Grid_Line.Image = TalreRa.Resource_Image.Right_Gif;
                                    }
                                    else if (grid_dir == 2)
                                    {
                                        this.pictureBox_Inverter_Grid_Line.Image = TalreRa.Resource_Image.Left_Gif;
                                    }

                                    break;

                                default:
                                    break;
                            }

                        }
                    }//InverterONOFFline
                    else// Offline
                    {
                        // When offline, only the four flow lines and the house load are blanked.
                        // The solar, battery and grid icons keep their last images.
                        this.pictureBox_Inverter_Solor_Line.Image = TalreRa.Resource_Image.imagenull;
                        this.pictureBox_HouseLoad.Image = TalreRa.Resource_Image.imagenull;
                        this.pictureBox_Inverter_Home_Line.Image = TalreRa.Resource_Image.imagenull;
                        this.pictureBox_Inverter_Battery_Line.Image = TalreRa.Resource_Image.imagenull;
                        this.pictureBox_Inverter_Grid_Line.Image = TalreRa.Resource_Image.imagenull;

                    }
                }

            }
            catch (Exception) { }
        }

        
        /// <summary>
        /// Builds one "key=0" or "key=1" fragment for each of the 16 bits and joins them into
        /// showiconall. Each key comes from the format table for that bit, with inverter_index in
        /// place of {0}. name must be "Hybrid_Icon0" or "Hybrid_Icon1", and the matching table
        /// needs at least 16 entries.
        /// </summary>
        public void CreateHybridShowIconData(int inverter_index, uint data, ref string showiconall, string name)
        {
            int i;
            string strall = "";
            showiconall = "";

            for (i = 0; i < 16; i++)
            {
                if (name == "Hybrid_Icon0")
                    strall = String.Format(hybrid_show_icon0_str[i], inverter_index);                                    
                else if (name == "Hybrid_Icon1")
                    strall = String.Format(hybrid_show_icon1_str[i], inverter_index);

                if ((data >> i & 1) == 1)
                    strall += "=1";
                else
                    strall += "=0";

                showiconall += strall;
            }            
        }
        #endregion
      
        /// <summary>
        /// Does a linear search by exact name and returns the first match in
        /// globe.SaveDataTypeTable_MI. When nothing matches, a new default entry is built on each
        /// call, so callers always get a value back.
        /// </summary>
        public LastHistoryDataType GetSaveData(string dataname)
        {
            LastHistoryDataType data = new LastHistoryDataType(0, "", "", "", "", "0", "", false, false, false);

            for (int i = 0; i < globe.SaveDataTypeTable_MI.Length; i++)
            {
                if (globe.SaveDataTypeTable_MI[i].Name == dataname)
                {
                    return globe.SaveDataTypeTable_MI[i];
                }
            }
            return data;
        }

        public void savetolasterrorlist(uint errorcodeindex, uint errordata)
        {
            for (int i = 0; i < 16; i ++)
            {
                uint comp = (uint)1 << i;
                if ((errordata >> i & 1) == 1)
                {
                    lasterrorlist.Add("CODE" + errorcodeindex.ToString() + "_" + comp.ToString("X4"));

                }
            }
        }
       

        /// <summary>
        /// Posts one form-encoded snapshot of the first device to the portal. The logger SN comes
        /// from the ini file, or "AP" when that entry is blank.
        /// </summary>
        public void UpdateFakeHistoryLoggerStatusRealTimeHybrid()
        {
            string LoggerSN = ini.IniReadValue(iniSection, "FakeLoggerSN");
            if (LoggerSN == "") LoggerSN = "AP";

            // Within five minutes of the last attempt, the method sleeps one second and returns,
            // and that second also paces the polling loop. LastUploadtime is set before the post
            // is sent, so a failed post also waits the full five minutes.
            if (DateTime.Now < LastUploadtime.AddMinutes(5))
            {                
                Thread.Sleep(1000);
                return;
            }
            LastUploadtime = DateTime.Now;

            DateTime begin_time = DateTime.Now;

            var postDatas = "";
            // Uses DeviceAddressTable[0] outside any try, so the table must not be empty. The
            // model is characters 4..7 of the formatted SN, so the SN must be at least 8
            // characters long.
            string SN = globe.FormatSNtoName(DeviceAddressTable[0].ID);
            postDatas +=   "&dh1_model=" + SN.Substring(4, 4);
            postDatas +=   "&dh1_sn=" + SN;
            postDatas +=   "&dh1_address=" + DeviceAddressTable[0].Address.ToString();                   
            if(DeviceAddressTable[0].confirmed)
                postDatas +=   "&dh1_status=1";
            else
                postDatas +=   "&dh1_status=0";

            // The three error fields are only sent once lasterror_code has been set, and each is
            // followed by checkChar.
            if (lasterror_code != "")
            {
                postDatas += "&dh1_error_code=" + lasterror_code + checkChar;
                postDatas += "&dh1_error_string=" + lasterror_string + checkChar;
                postDatas += "&dh1_error_datetime=" + lasterrordatetime.ToString(globe.TimeFormatPartnerPeople) + checkChar;
            }           

            // Each row flagged upload_portal adds its own format string, with device number 1 as
            // {0} and its value plus checkChar as {1}.
            for (int i = 0; i < globe.SaveDataTypeTable_MI.Length; i++)
            {
                if (globe.SaveDataTypeTable_MI[i].upload_portal == true)
                    postDatas += String.Format(globe.SaveDataTypeTable_MI[i].uploadportalformat, 1, globe.SaveDataTypeTable_MI[i].Value + checkChar);
            }

            postDatas += "&dh1_firmware_status=1" + checkChar; //firmware_status
            //Hybrid SHOW ICON
            string icon0 = "";
            CreateHybridShowIconData(1, Convert.ToUInt16(GetSaveData("Hybrid_Icon0").Value), ref icon0, "Hybrid_Icon0");
            postDatas += icon0;            
            string icon1 = "";
            CreateHybridShowIconData(1, Convert.ToUInt16(GetSaveData("Hybrid_Icon1").Value), ref icon1, "Hybrid_Icon1");
            postDatas += icon1;

            //ALLCELL_V
            postDatas += "&dh1_BMS_ALLCELL_V=";
            // Sends cell voltages 1..64 as one comma-separated list with no trailing comma. A cell
            // missing from the table sends the placeholder value.
            string bmscellv = "BMS_Cell{0}_Voltage";

            for (int i = 0; i < 64; i++)
            {
                if (i == 63)
                    postDatas += GetSaveData(String.Format(bmscellv, (i + 1).ToString())).Value;
                else
                    postDatas += GetSaveData(String.Format(bmscellv, (i + 1).ToString())).Value + ",";
            }


            // The outer try covers the host lookup and request setup, and the inner one covers
            // sending and reading. They log "error2" and "error1" respectively, each with the
            // elapsed seconds.
            try
            {
                //GetNetworkIP
                string name = Dns.GetHostName();
                System.Net.IPHostEntry ipEntry = Dns.GetHostEntry(name);
                String IP = "";
                foreach (System.Net.IPAddress Add in ipEntry.AddressList)
                {
                    // Takes the first IPv4 address of this host. With none, IP stays empty.
                    if (Add.AddressFamily == AddressFamily.InterNetwork) { IP = Add.ToString();  break; }
                }

                var postData = "";
                // The logger fields are fixed "AP" text, plus the IP and the time of the upload.
                // dhcount=1 matches the single dh1 block built above.
                postData = "logger_sn=" + LoggerSN + 
                            "&internal_ip=AP" +
                            "&external_ip=AP"+IP +
                            "&firmware_version=AP" +
                            "&logger_mac=AP" +
                            "&logger_status=Active" +
                            "&local_datetime=" + globe.FormatTimeToYYYYMMDDHHMM(LastUploadtime).ToString(globe.TimeFormatPartnerPeople) +
                            "&dhcount=1";
                postData += postDatas;

                // ContentLength must be the UTF-8 byte count rather than the character count, or
                // the request body would be cut short or padded.
                byte[] data = UTF8Encoding.UTF8.GetBytes(postData);
                string Url = ini.IniReadValue(iniSection, "PortalUrl");
                // A fixed default URL is used when the ini entry is blank.
                if (Url == "") Url = "http://203.0.113.10/hybrid/data/postHData.php.";

                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";      
            
                request.ContentLength = data.Length;
                // The 50000 ms timeout bounds both GetRequestStream and GetResponse.
                request.Timeout = 50000;
                request.Proxy = WebRequest.DefaultWebProxy;
                request.Credentials = CredentialCache.DefaultNetworkCredentials;
                request.Proxy.Credentials = CredentialCache.DefaultNetworkCredentials;

                try
                {
                    using (var writer = request.GetRequestStream())
                    {
                        writer.Write(data, 0, data.Length);
                    }

                    // The reply is decoded as Windows-1252. Response and reader are closed even
                    // when reading the reply fails.
                    Encoding enc = Encoding.GetEncoding(1252);
                    string result2;
                    using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                    using (StreamReader loResponseStream = new StreamReader(response.GetResponseStream(), enc))
                        result2 = loResponseStream.ReadToEnd();
                    TimeSpan use_time = DateTime.Now - begin_time;

                    // Success is judged by marker text in the reply body. An HTTP error status
                    // makes GetResponse throw WebException, which ends up in the inner catch.
                    if (result2.IndexOf("The data below has been posted successfully") != -1)
                    {
                        globe.debuglog.DEBUG(LoggerSN + " Success:" + use_time.TotalSeconds.ToString("F2") + "s");
                    }
                    else                    
                    {
                        globe.debuglog.DEBUG(LoggerSN + " fail:" + use_time.TotalSeconds.ToString("F2") + "s");                      
                    }
                }
                catch (Exception)
                {
                    TimeSpan use_time = DateTime.Now - begin_time;
                    globe.debuglog.DEBUG(LoggerSN + " error1: " + use_time.TotalSeconds.ToString("F2") + "s");                    
                }
            }
            catch (Exception)
            {
                TimeSpan use_time = DateTime.Now - begin_time;
                globe.debuglog.DEBUG(LoggerSN + " error2: " + use_time.TotalSeconds.ToString("F2") + "s");                
            }            
        }
        
        #region Remote Setting GUI Func

        /// <summary>
        /// Resets setting items 1..16 to the text "Null".
        /// </summary>
        private void ClearSettingInfoTextBox()
        {
            for (int i = 1; i <= 16; i++)
                DoGUISetStandardInputItem(RemoteSettingInfoName + i.ToString(), "Null");
        }

        /// <summary>
        /// Puts H in the high byte and L in the low byte. For example, 0x12 and 0x34 give 0x1234,
        /// which is 4660.
        /// </summary>
        public ushort TwoBytetoUInt16(byte H, byte L)
        {
            ushort data = 0;
            data = H;
            data <<= 8;
            data += L;
            return data;
        }
        
        /// <summary>
        /// The compound shift narrows back to short, so an H of 0x80 or more gives a negative
        /// result. For example, 0xFF and 0xFE give 0xFF00, which is -256, plus 254, which is -2.
        /// </summary>
        public short TwoBytetoInt16(byte H, byte L)
        {
            short data = 0;
            data = H;
            data <<= 8;
            data += L;
            return data;
        }

        #endregion

        #region Button Control

        /// <summary>
        /// Fills Value two bytes per item, high byte first. A blank or invalid item fails the whole
        /// read. Checkbox items do not advance readmode; they OR or clear bit getcheckboxindex of
        /// the current word, where bits 0..7 go in the low byte and 8..15 in the high byte, and an
        /// index of 16 or more fails. A run of checkboxes fills one word, and every other item
        /// writes at readmode*2, the word after the ones before it.
        /// </summary>
        public bool ReadDataFromStandardInputItems(string itemname, int length, ref byte[] Value)
        {
            int readmode = 0;
            string inputtype = "";
            for (int i = 0; i < length; i++)
            {
                // Controls are named itemname1..itemnamelength. The cast throws if a control is
                // not a StandardInputItem.
                StandardInputItem item = (StandardInputItem)DoGUIFindControlOfRegisterPage(itemname + (i + 1).ToString());

                // The checkboxes before this item shared one word; this item takes the next.
                if (inputtype == "Checkbox" && item.getinputtype() != "Checkbox")
                    readmode++;
                inputtype = item.getinputtype();
                // Worked example: Textbox, Checkbox with bit 0 checked, Checkbox with bit 9
                // checked, Textbox. The first textbox writes bytes 0–1. Bit 0 is ORed into
                // Value[3] and bit 9 into Value[2]. The last textbox then writes bytes 4–5.
                if (item.getinputtype() == "Textbox")
                {
                    if (item.getstrvalue() != "" && item.ok)
                    {
                        Value[readmode * 2] = item.getbytevalue()[0];
                        Value[readmode * 2 + 1] = item.getbytevalue()[1];
                    }
                    else
                    {
                        return false;
                    }
                    // Value must hold two bytes for each word that is written, or this indexing
                    // throws.
                    readmode++;
                }
                else if (item.getinputtype() == "Checkbox")
                {
                    if (item.getstrvalue() != "" && item.ok)
                    {
                        // Setting or clearing one bit leaves the other bits of the word as they
                        // were in Value, so bits that no checkbox covers keep the caller's values.
                        if (item.getbytevalue()[0] == 1)
                        {
                            if (item.getcheckboxindex() < 8)
                                Value[readmode * 2 + 1] = (byte)(Value[readmode * 2 + 1] | (1 << (byte)item.getcheckboxindex()));
                            else if (item.getcheckboxindex() < 16)
                                Value[readmode * 2] = (byte)(Value[readmode * 2] | (1 << ((byte)item.getcheckboxindex() - 8)));
                            else
                                return false;
							
                        }
                        else
                        {
                            if (item.getcheckboxindex() < 8)
                                Value[readmode * 2 + 1] = (byte)(Value[readmode * 2 + 1] & ~(1 << (byte)item.getcheckboxindex()));
                            else if (item.getcheckboxindex() < 16)
                                Value[readmode * 2] = (byte)(Value[readmode * 2] & ~(1 << ((byte)item.getcheckboxindex() - 8)));
                            else
                                return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else if (item.getinputtype().Contains("Combobox"))
                {
                    if (item.getstrvalue() != "" && item.ok)
                    {
                        Value[readmode * 2] = item.getbytevalue()[0];
                        Value[readmode * 2 + 1] = item.getbytevalue()[1];
                    }
                    else
                    {
                        return false;
                    }
                    readmode++;
                }
                else if (item.getinputtype().Contains("Complexbox"))
                {
                    if (item.getstrvalue() != "" && item.ok)
                    {
                        Value[readmode * 2] = item.getbytevalue()[0];
                        Value[readmode * 2 + 1] = item.getbytevalue()[1];
                    }
                    else
                    {
                        return false;
                    }
                    readmode++;
                }
                else
                {
                    // An unknown input type still takes up one word, leaving those two bytes
                    // untouched.
                    readmode++;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the two bytes of a single item into Value[0..1]. It returns false, leaving Value
        /// as it was, when the item is blank or not ok.
        /// </summary>
        public bool ReadDataFromStandardInputItem(string itemname, ref byte[] Value)
        {
            StandardInputItem item = (StandardInputItem)DoGUIFindControlOfRegisterPage(itemname);

            if (item.getstrvalue() != "" && item.ok)
            {
                Value[0] = item.getbytevalue()[0];
                Value[1] = item.getbytevalue()[1];
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The CRC from mb.GetCRC overwrites the last two bytes of the buffer, so the buffer's
        /// final word must be left free for it.
        /// </summary>
        private void CalculateCRC(ref byte[] Value)
        {
            byte[] CRC16 = new byte[2];
            mb.GetCRC(Value, ref CRC16);
            Value[Value.Length - 2] = CRC16[0];
            Value[Value.Length - 1] = CRC16[1];
        }

        /// <summary>
        /// Calls ResetInverter on the configured slave up to trycount times and stops at the first
        /// success. A trycount of zero or less makes no attempt and returns true.
        /// </summary>
        private bool ResetDevice(int trycount)
        {
            int i = 0;
            bool bSuccess = true;
            while (i < trycount)
            {
                if (!ResetInverter(globe.globesetting.SlaveID))
                {
                    bSuccess = false;
                    i++;
                }
                else
                {
                    bSuccess = true;
                    break;
                }
            }
            return bSuccess;
        }

        /// <summary>
        /// Builds a write buffer from input items or from p.values, adds the CRC, finds the device
        /// and writes through UnlockAndWriteParameter. The result is reported in a message box.
        /// </summary>
        public void SetDeviceIDData(object o)
        {
            sReadWriteParameter p = (sReadWriteParameter)o;
            DoGUIParameterSettingEnableBtn(false);
            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);

            // The new array starts zeroed, so words that are not filled below are written as 0.
            // Its final word is where the CRC goes.
            byte[] Value = new byte[(int)p.totalparametercount * 2];
            if (p.readtextbox)
            {
                // Only availableparametercount items are read into the buffer, which can be fewer
                // than totalparametercount.
                if (!ReadDataFromStandardInputItems(p.name, (int)p.availableparametercount, ref Value))
                {
                    MessageBox.Show("Plaese fill all fields");
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }
            else
            {
                // The bytes are copied as given, so p.values must not be longer than the buffer.
                for (int i = 0; i < p.values.ToList().Count; i++)
                    Value[i] = p.values[i];
            }
            // The CRC is computed before any device is chosen, so it covers only the data bytes
            // and not the address.
            CalculateCRC(ref Value);

            // Find Device
            if (p.registermode == RegisterMode.All)
                LaunchStartRegisterProcessAndWait(300);
            else if (p.registermode == RegisterMode.OneDevice)
                LaunchStartRegisterProcessGetOneAndWait(40);

            byte pcs_id = 0;
            if (DeviceAddressTable.Count == 1)
                pcs_id = Convert.ToByte(DeviceAddressTable[0].Address.ToString());
            else
            {
                if (!UserSelectDevice("Read", ref pcs_id))
                {
                    DoGUIParameterSettingEnableBtn(true);
                    return;
                }
            }

            // The whole buffer is sent as totalparametercount words starting at p.startaddress.
            BuildWriteMessage(pcs_id, (ushort)p.startaddress, (int)p.totalparametercount, Value);

            bool bSuccess = true;
            bSuccess = UnlockAndWriteParameter(p.unlock);

            if (!bSuccess)
                MessageBox.Show("Write failed");
            else
            {
                MessageBox.Show("Write successfully");

                // The check callback runs only after a successful write, and always with true.
                if (this.CallbackCheckSuccess != null)
                    this.CallbackCheckSuccess.Invoke(true);
            }

            DoGUIParameterSettingEnableBtn(true);
        }

        #endregion
    }
}
