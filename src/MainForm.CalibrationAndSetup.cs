/*
 * Reads calibration values from the inverter over Modbus, builds the form's calibration and
 * parameter views, and loads and saves serial and Modbus settings in an INI file. The two read
 * methods choose a slave address, send repeated requests whose replies go to
 * HandleCalibrationItemResponse, and average the readings into the item's high or low digital read
 * value. A reading more than a tenth away from the running mean is rejected. Each item change goes
 * through GetCalibrationItemByIndex and SaveCalibrationItem before the next lookup, and
 * ReadOrWriting is changed only under thisLock. Close saves the settings first and then stops the
 * worker threads and closes the writers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;

namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        /// <summary>
        /// Reads every listed item together in up to 20 answered passes. It returns true only when
        /// the loop ends with Failcount at zero and each item holds at least one accepted reading.
        /// On success each item's average is stored as its high or low read value.
        /// </summary>
        public bool ReadMultiCalibrationValue(List<CalibrationItemInfo> DisplayCaliItems)
        {
            // Runs before DeviceAddressTable is checked below, so the choice of slave sees the
            // table as this call leaves it.
            LaunchStartRegisterProcessGetOneAndWait(40);

            // Zero is only the starting value. It is replaced by the single known address or by
            // the user's choice before any request is built.
            byte slaveID = 0x00;

            // With exactly one known device its address is used directly. With none or several the
            // user is asked, and a false result from UserSelectDevice ends the read at once.
            // Convert.ToByte on the text throws OverflowException for an address above 255.
            if (DeviceAddressTable.Count == 1) 
                slaveID = Convert.ToByte( DeviceAddressTable[0].Address.ToString() );
            else
            {
                if (!UserSelectDevice("Read", ref slaveID)) return false;
            }

            // The request is built once, before the loop, with the chosen slave. The passes below
            // only reset item state and call SendReadRegisterByModbus.
            BuildReadMessage(slaveID, 0xA0, 12);

            bool receive = false;
            // Failcount counts failures since the last accepted reading. An accepted reading of
            // any item sets it back to zero.
            int Failcount = 0;
            // ProcessCount advances only on passes where the send reports a reply, so passes
            // without a reply add to Failcount instead.
            int ProcessCount = 0;

            // Assigned before the first send, so replies in this loop are handled by
            // HandleCalibrationItemResponse and debug text goes to the register list box.
            CallbackHandleResponse = new ResponseCallbackType(HandleCalibrationItemResponse);
            CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
            // The loop ends after 20 answered passes, or at the start of a pass once five failures
            // have built up with no accepted reading between them. Each pass either raises
            // ProcessCount or raises Failcount, so the loop always ends.
            while (ProcessCount < 20)
            {
                // A 100 ms pause per pass means 20 answered passes take at least two seconds.
                Thread.Sleep(100);
                if (Failcount >= 5)
                {

                    break;
                }

                // Each pass clears the last reading. Totals and counts are cleared only before the
                // first answered pass, so the mean and the deviation check cover every pass.
                foreach (CalibrationItemInfo caliIteminfo in DisplayCaliItems)
                {
                    CalibrationItemInfo iteminfo = caliIteminfo;
                    // Changes made to this item are written back with SaveCalibrationItem before
                    // the next lookup of the same index.
                    CalibrationItemType itemInCaliItem = GetCalibrationItemByIndex(iteminfo.CaliItem.index);
                    itemInCaliItem.DigitalValueReceived = false;
                    itemInCaliItem.DigitalValueLast = 0x00;
                    //以新讀取時先把Total ,Totalcount ==0;
                    if (ProcessCount == 0)
                    {
                        itemInCaliItem.DigitalValueTotal = 0x00;
                        itemInCaliItem.DigitalValueTotalCount = 0x00;
                    }
                    // Saved so that a later lookup sees DigitalValueReceived as false until a new
                    // reading for this pass arrives.
                    SaveCalibrationItem(itemInCaliItem);
                }

                receive = false;
                // If this returns false, the pass adds one failure and leaves ProcessCount and all
                // totals unchanged.
                receive = SendReadRegisterByModbus(5);

                if (receive)
                {
                    foreach (CalibrationItemInfo caliIteminfo in DisplayCaliItems)
                    {
                        CalibrationItemInfo iteminfo = caliIteminfo;
                        CalibrationItemType itemInCaliItem = GetCalibrationItemByIndex(iteminfo.CaliItem.index);
                        // An item with no new reading in this pass is skipped without a failure,
                        // so an answered pass can leave some items unread.
                        if (itemInCaliItem.DigitalValueReceived)
                        {
                            //與目前平均值相差超過平均值的 1/10 則不計算
                            if (itemInCaliItem.DigitalValueTotalCount >= 1)
                            {
                                // The mean is an integer division done before the conversion to
                                // decimal, so it is truncated. For example, a total of 2005 over 2
                                // readings gives 1002.
                                decimal itemInAP = System.Convert.ToDecimal(itemInCaliItem.DigitalValueTotal / itemInCaliItem.DigitalValueTotalCount);
                                decimal actualvalue = Math.Abs(itemInAP - itemInCaliItem.DigitalValueLast);
                                decimal range = Math.Abs(itemInAP) / 10;
                                // With a mean of 1000 the range is 100. A reading of 1101 differs
                                // by 101 and is rejected. A reading of 1100 differs by exactly 100
                                // and is accepted, because the test is strictly greater-than.
                                if (actualvalue > range) 
                                {
                                    // A rejected reading counts as a failure and is left out of
                                    // the total. An accepted reading of a later item in the same
                                    // pass still sets Failcount back to zero.
                                    Failcount++;
                                    continue;
                                }
                            }

                            // The first reading is always accepted because there is no mean yet.
                            // Later readings are judged against a mean that includes it.
                            itemInCaliItem.DigitalValueTotal += itemInCaliItem.DigitalValueLast;                            
                            itemInCaliItem.DigitalValueTotalCount++;
                            SaveCalibrationItem(itemInCaliItem);
                            Failcount = 0x00;
                        }
                    }
                    // Counted once per answered pass, however many items were accepted in it.
                    ProcessCount ++;
                }
                else
                    Failcount++;
            }


            // Success requires the last pass to end with no pending failure, and every item to
            // hold at least one reading; any leftover Failcount, even one, makes the whole read
            // fail.
            if (Failcount == 0 && DisplayCaliItems.All(info => GetCalibrationItemByIndex(info.CaliItem.index).DigitalValueTotalCount > 0))
            {
                foreach (CalibrationItemInfo caliIteminfo in DisplayCaliItems)
                {
                    CalibrationItemInfo iteminfo = caliIteminfo;
                    CalibrationItemType itemInCaliItem = GetCalibrationItemByIndex(iteminfo.CaliItem.index);
                    // Divides by DigitalValueTotalCount, which the check above keeps above zero.
                    uint value = itemInCaliItem.DigitalValueTotal / itemInCaliItem.DigitalValueTotalCount ;
                    // An item whose HighLow is neither High nor Low gets no value, but it is still
                    // saved.
                    if (iteminfo.HighLow == CalibrationItemHighLow.High)
                        itemInCaliItem.DigitalReadValueH = value;
                    else if (iteminfo.HighLow == CalibrationItemHighLow.Low)
                        itemInCaliItem.DigitalReadValueL = value;

                    SaveCalibrationItem(itemInCaliItem);
                }
            }
            else
            {
                return false;
            }

            // The read/write flag is cleared here on the success path.
            SetReadOrWriting(false);
            return true;
        }
        /// <summary>
        /// The argument must be a CalibrationItemInfo, or the casts throw InvalidCastException. The
        /// method reads one item with single-register requests until 20 readings are accepted, and
        /// returns false if no slave is found or five failures stop the loop. Every return below
        /// clears the read/write flag.
        /// </summary>
        public bool ReadCalibrationValueByItem(object o)
        {
            CalibrationItemType itemInCaliItem = CalibrationItemTypeTable[0];
            // The item is looked up by the index carried in the info object.
            itemInCaliItem = GetCalibrationItemByIndex(((CalibrationItemInfo)o).CaliItem.index);
            // Set before any device traffic. Each return path below sets it back to false.
            SetReadOrWriting(true);

            //以新讀取時先把Total ,Totalcount ==0;
            itemInCaliItem.DigitalValueTotal = 0x00;
            itemInCaliItem.DigitalValueTotalCount = 0x00;
            // Saved with zeroed totals so the averaging below starts fresh and does not mix in an
            // earlier run.
            SaveCalibrationItem(itemInCaliItem);

            // With more than one known address the table is only cleared. No search runs, and the
            // reads below use whatever SlaveID the global settings already hold.
            if (mb.mainform.DeviceAddressTable.Count > 1) mb.mainform.DeviceAddressTable.Clear();
            else if (mb.mainform.DeviceAddressTable.Count == 1)
            {
                // The single known device is sent its address before the alive check, which
                // decides whether that address can be kept.
                registerprocess.SendAddressToOneInverter(mb.mainform.DeviceAddressTable[0].Address);
                //檢查所指定的單一Slave device是否異常，如果異常則尋找其他的Slave device
                if (CheckIfSlaveIDisAlive((byte)mb.mainform.DeviceAddressTable[0].Address) == true)
                { 
                    globe.globesetting.SlaveID = (byte)mb.mainform.DeviceAddressTable[0].Address; 
                }
                else
                { 
                    mb.mainform.DeviceAddressTable.Clear();
                    // Reset before the discovery thread starts, so an earlier signal cannot end
                    // the wait below at once.
                    waitRegisterProcessEnd.Reset();
                    tRegisterProcess = new Thread(new ThreadStart(registerprocess.StartRegisterProcessGetOne));
                    tRegisterProcess.Priority = ThreadPriority.Highest;
                    tRegisterProcess.Start();

                    // Waits at most 300 seconds (300 × 1000 ms). Success is judged only by the
                    // table count afterward, and the first address found becomes the slave.
                    waitRegisterProcessEnd.WaitOne(300 * 1000);
                    if (mb.mainform.DeviceAddressTable.Count < 1)
                    {
                        SetReadOrWriting(false);
                        return false;
                    }
                    else
                        globe.globesetting.SlaveID = (byte)mb.mainform.DeviceAddressTable[0].Address;
                }
            }
            else
            {
                // With no known address, the same discovery runs as when the single device fails
                // its alive check.
                mb.mainform.DeviceAddressTable.Clear();
                waitRegisterProcessEnd.Reset();
                tRegisterProcess = new Thread(new ThreadStart(registerprocess.StartRegisterProcessGetOne));
                tRegisterProcess.Priority = ThreadPriority.Highest;
                tRegisterProcess.Start();

                waitRegisterProcessEnd.WaitOne(300 * 1000);
                if (mb.mainform.DeviceAddressTable.Count < 1) { SetReadOrWriting(false); return false; }
                else globe.globesetting.SlaveID = (byte)mb.mainform.DeviceAddressTable[0].Address;
            
            }

            int Failcount = 0;

            // 0x14 is 20 accepted readings. Rejected or missing readings do not count toward it.
            while (itemInCaliItem.DigitalValueTotalCount < 0x14)
            {
                Thread.Sleep(100);
                if (Failcount >= 5)
                {
                    break;
                }

                // The callbacks are reassigned on every pass, so other code that replaces them
                // between passes cannot take this read's replies.
                CallbackHandleResponse = new ResponseCallbackType(HandleCalibrationItemResponse);
                CallbackShowDebugLog = new DebugLoggerCallbackType(ShowDebugLogInListBoxRegister);
                itemInCaliItem.DigitalValueReceived = false;
                itemInCaliItem.DigitalValueLast = 0x00;
                SaveCalibrationItem(itemInCaliItem);

                // These are the shared global settings. Close saves them to the INI file, so this
                // item's start address and a quantity of 1 can end up stored there.
                globe.globesetting.StartAddress = itemInCaliItem.startaddress;
                globe.globesetting.RegisterQuantity = 0x01;
                // Reset before the request, so the wait below ends only on a signal given after
                // this point.
                waitFn3Response.Reset();
                ReadCalibrationValue(itemInCaliItem.index);

                // No signal within one second counts as a failure, and the item is not looked up
                // again.
                if (!waitFn3Response.WaitOne(1 * 1000))
                {
                    Failcount++;
                    continue;
                }

                // Looked up again after the reply, so the fields tested below are the stored ones
                // and not what this method saved before the request.
                itemInCaliItem = GetCalibrationItemByIndex(((CalibrationItemInfo)o).CaliItem.index);
                if (itemInCaliItem.DigitalValueReceived)
                {
                    //與目前平均值相差超過平均值的 1/10 則不計算
                    if (itemInCaliItem.DigitalValueTotalCount >= 1)
                    {
                        // The mean is a truncated integer division, as in the multi-item read. For
                        // example, 10005 over 10 readings gives 1000, allowing readings from 900
                        // to 1100.
                        decimal itemInAP = System.Convert.ToDecimal(itemInCaliItem.DigitalValueTotal / itemInCaliItem.DigitalValueTotalCount);
                        decimal actualvalue = Math.Abs(itemInAP - itemInCaliItem.DigitalValueLast);
                        decimal range = Math.Abs(itemInAP) / 10;
                        if (actualvalue > range)
                        {
                            Failcount++;
                            continue;
                        }
                    }
                    itemInCaliItem.DigitalValueTotal += itemInCaliItem.DigitalValueLast;
                    itemInCaliItem.DigitalValueTotalCount++;
                    SaveCalibrationItem(itemInCaliItem);
                    Failcount = 0x00;
                }
                else
                {
                    // A reply that left no value marked as received still counts as a failure.
                    Failcount++;
                }
            }

            // The loop breaks only after five failures, so Failcount is zero exactly when 20
            // readings were accepted. The division below therefore never sees a zero count.
            if (Failcount == 0)
            {
                // The average comes from the item as saved at the last accepted reading. The
                // lookup after it only fetches the record that receives the result.
                uint value = itemInCaliItem.DigitalValueTotal / itemInCaliItem.DigitalValueTotalCount;
                itemInCaliItem = GetCalibrationItemByIndex(((CalibrationItemInfo)o).CaliItem.index);
                if (((CalibrationItemInfo)o).HighLow == CalibrationItemHighLow.High)
                    itemInCaliItem.DigitalReadValueH = value;
                else if (((CalibrationItemInfo)o).HighLow == CalibrationItemHighLow.Low)
                    itemInCaliItem.DigitalReadValueL = value;

                SaveCalibrationItem(itemInCaliItem);
            }
            else
            {
                // The read/write flag is released on failure as well.
                SetReadOrWriting(false);
                return false;
            }

            SetReadOrWriting(false);
            return true;
        }

        /// <summary>
        /// Can be called from any thread. Off the UI thread it re-enters itself through Invoke,
        /// which blocks the caller until the view is shown.
        /// </summary>
        public void DoGUIMoveToNextCaliView(IxsafenCaliView view, bool Refresh)
        {
            if (this.InvokeRequired)
            {
                GUIMoveToNextCaliView Owner = new GUIMoveToNextCaliView(DoGUIMoveToNextCaliView);
                this.Invoke(Owner, new object[] {view, Refresh});
            }
            else
            {
                // Only one calibration view is shown at a time. Clear removes the previous view
                // without disposing it, so the same view objects created in InitUI can be shown
                // again.
                if (tabCalibration.Controls.Count > 0) tabCalibration.Controls.Clear();
                // OnRefresh runs only when asked, and always before OnEnter. OnEnter runs before
                // the view is added to the tab.
                if (Refresh) view.OnRefresh();
                view.OnEnter();
                tabCalibration.Controls.Add(view);
            }
        }

        /// <summary>
        /// Every change to ReadOrWriting in these methods goes through here under thisLock.
        /// </summary>
        private void SetReadOrWriting(bool value)
        {
            lock (thisLock)
            {
                ReadOrWriting = value;
            }
        }

        /// <summary>
        /// Builds a fixed-size panel holding a title label and a value text box, named by the
        /// caller's two names.
        /// </summary>
        private FlowLayoutPanel NewParameterInputDisplayItem(string itemTitleLabname, string itemTitletext, string itemValueLabname, string itemValuetext)
        {
            FlowLayoutPanel flowRetPanel = new FlowLayoutPanel();
            Label flowlabeltitle = new Label();
            TextBox flowtextboxvalue = new TextBox();

            flowlabeltitle.AutoSize = false;
            // A FlowLayoutPanel places its children in the order they are added, so these Location
            // values do not decide where the label and text box appear.
            flowlabeltitle.Location = new System.Drawing.Point(3, 0);
            flowlabeltitle.Name = itemTitleLabname;
            flowlabeltitle.Size = new System.Drawing.Size(115, 20);
            flowlabeltitle.TabIndex = 0;
            flowlabeltitle.Text = itemTitletext;

            flowtextboxvalue.AutoSize = false;
            flowtextboxvalue.Location = new System.Drawing.Point(44, 0);
            flowtextboxvalue.Name = itemValueLabname;
            flowtextboxvalue.Size = new System.Drawing.Size(50, 20);
            flowtextboxvalue.TabIndex = 1;
            flowtextboxvalue.Text = itemValuetext;


            flowRetPanel.Controls.Add(flowlabeltitle);
            flowRetPanel.Controls.Add(flowtextboxvalue);
            // Every panel built here gets the same Name, so only the label and text box names tell
            // them apart.
            flowRetPanel.Name = "flowLayoutPanelMonitorRealTimePowerItem";
            flowRetPanel.Size = new System.Drawing.Size(180, 22);
            flowRetPanel.TabIndex = 4;
            return flowRetPanel;
        }

        /// <summary>
        /// Adds one StandardInputItem per table row. Each is named DeviceInfoName plus a one-based
        /// index, so the third row becomes DeviceInfoName + "3", and the row's limits, lock level,
        /// unit and the current LoginID are passed along.
        /// </summary>
        private void InitDeviceInfoDisplayPanel()
        {
            for (int i = 0; i < DeviceInfoParmeterTable.ToList().Count; i++)
            {
                flowLayoutPanelDeviceInfo.Controls.Add(
                    new StandardInputItem(new Size(210, 22), new Size(150, 20), new Size(85, 20), DeviceInfoName + (i + 1).ToString(), DeviceInfoParmeterTable.ToList()[i].Name + ":", "", "", DeviceInfoParmeterTable.ToList()[i].format, DeviceInfoParmeterTable.ToList()[i].Max, DeviceInfoParmeterTable.ToList()[i].Min, DeviceInfoParmeterTable.ToList()[i].InputType, DeviceInfoParmeterTable.ToList()[i].checkBoxIndex, DeviceInfoParmeterTable.ToList()[i].LockLevel, DeviceInfoParmeterTable.ToList()[i].Unit, globe.LoginID)
                    );
            }
        }

        /// <summary>
        /// Uses the same pattern as the device info panel, with a wider 340-pixel item and an
        /// 80-pixel value box, named RemoteSettingInfoName plus a one-based index.
        /// </summary>
        private void InitRemoteSettingInfoDisplayPanel()
        {

            for (int i = 0; i < RemoteSettingInfoParmeterTable.ToList().Count; i++)
            {
                flowLayoutPanelSettingInfo.Controls.Add(
                    new StandardInputItem(new Size(340, 22), new Size(150, 20), new Size(80, 20), RemoteSettingInfoName + (i + 1).ToString(), RemoteSettingInfoParmeterTable.ToList()[i].Name + ":", "", "", RemoteSettingInfoParmeterTable.ToList()[i].format, RemoteSettingInfoParmeterTable.ToList()[i].Max, RemoteSettingInfoParmeterTable.ToList()[i].Min, RemoteSettingInfoParmeterTable.ToList()[i].InputType, RemoteSettingInfoParmeterTable.ToList()[i].checkBoxIndex, RemoteSettingInfoParmeterTable.ToList()[i].LockLevel, RemoteSettingInfoParmeterTable.ToList()[i].Unit, globe.LoginID)
                    );
            }
        }
        /// <summary>
        /// Uses the same pattern for the real-time remote settings, with the same sizes as the
        /// remote settings panel.
        /// </summary>
        private void InitRemoteRealTimeSettingInfoDisplayPanel()
        {
            for (int i = 0; i < RemoteRealTimeSettingInfoParmeterTable.ToList().Count; i++)
            {
                flowLayoutPanelRealTimeRemoteSettingInfo.Controls.Add(
                    new StandardInputItem(new Size(340, 22), new Size(150, 20), new Size(80, 20), RemoteRealTimeSettingInfoName + (i + 1).ToString(), RemoteRealTimeSettingInfoParmeterTable.ToList()[i].Name + ":", "", "", RemoteRealTimeSettingInfoParmeterTable.ToList()[i].format, RemoteRealTimeSettingInfoParmeterTable.ToList()[i].Max, RemoteRealTimeSettingInfoParmeterTable.ToList()[i].Min, RemoteRealTimeSettingInfoParmeterTable.ToList()[i].InputType, RemoteRealTimeSettingInfoParmeterTable.ToList()[i].checkBoxIndex, RemoteRealTimeSettingInfoParmeterTable.ToList()[i].LockLevel, RemoteRealTimeSettingInfoParmeterTable.ToList()[i].Unit, globe.LoginID)
                    );
            }
        }
        /// <summary>
        /// Uses the same pattern with the smallest sizes. The items are named RTCInfoName plus "1",
        /// "2" and so on, the names InitUI uses when it fills in the current date and time.
        /// </summary>
        private void InitRTCInfoDisplayPanel()
        {
            for (int i = 0; i < RTCInfoParmeterTable.ToList().Count; i++)
            {
                flowLayoutPanelRTC.Controls.Add(
                    new StandardInputItem(new Size(180, 22), new Size(115, 20), new Size(50, 20), RTCInfoName + (i + 1).ToString(), RTCInfoParmeterTable.ToList()[i].Name + ":", "", "", RTCInfoParmeterTable.ToList()[i].format, RTCInfoParmeterTable.ToList()[i].Max, RTCInfoParmeterTable.ToList()[i].Min, RTCInfoParmeterTable.ToList()[i].InputType, RTCInfoParmeterTable.ToList()[i].checkBoxIndex, RTCInfoParmeterTable.ToList()[i].LockLevel, RTCInfoParmeterTable.ToList()[i].Unit, globe.LoginID)
                    );
            }
        }

        /// <summary>
        /// Sets up the date picker and RTC fields, builds the calibration table and views, shows
        /// the first view, adds the four parameter panels, and then sets the window title and tab
        /// pages from LoginID.
        /// </summary>
        public override void InitUI()
        {
            dateTimePicker.Format = DateTimePickerFormat.Custom;
            // HH gives a 24-hour clock, so 3 PM shows as 15.
            dateTimePicker.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            DateTime now = DateTime.Now;
            dateTimePicker.Value = now;
            // Items 1 to 6 receive year, month, day, hour, minute and second in that order, all
            // taken from the same DateTime value as the picker.
            DoGUISetStandardInputItem(RTCInfoName + "1", now.Year.ToString());
            DoGUISetStandardInputItem(RTCInfoName + "2", now.Month.ToString());
            DoGUISetStandardInputItem(RTCInfoName + "3", now.Day.ToString());
            DoGUISetStandardInputItem(RTCInfoName + "4", now.Hour.ToString());
            DoGUISetStandardInputItem(RTCInfoName + "5", now.Minute.ToString());
            DoGUISetStandardInputItem(RTCInfoName + "6", now.Second.ToString());

            // The calibration table is built before any calibration view is created or shown.
            NewCalibrationItemTypeTable(ref CalibrationItemTypeTable);

            ViewCaliWriteDefaultCaliParameter = new ViewCali_WriteDefaultCaliParameter(this);
            ViewCaliStep1 = new ViewCali_Step1(this);
            ViewCaliStep2 = new ViewCali_Step2(this);
            ViewCaliStep3 = new ViewCali_Step3(this);
            ViewCaliStep4 = new ViewCali_Step4(this);
            ViewCaliShowInfo = new ViewCali_ShowInfo(this);

            // The first view is shown with a refresh.
            DoGUIMoveToNextCaliView(ViewCaliWriteDefaultCaliParameter, true);

            InitDeviceInfoDisplayPanel();
            InitRemoteSettingInfoDisplayPanel();
            InitRemoteRealTimeSettingInfoDisplayPanel();
            InitRTCInfoDisplayPanel();
            // LoginID 1 adds " (Installer)" and 2 adds " (Engineer)". Any other value, including
            // 0, adds " (User)".
            if (globe.LoginID == 1)
            {
                this.Text = this.Text + " (Installer)";
            }
            else if (globe.LoginID == 2)
            {
                this.Text = this.Text + " (Engineer)";
            }
            else
            {
                this.Text = this.Text + " (User)";
            }
            Controltabpage(globe.LoginID);
            textBox1.Visible = false;
            textBox2.Visible = false;
        }

        #region Modbus其他規格定義
        /// <summary>
        /// Pairs a numeric Modbus address with its text description. LoadModbusDefinition fills a
        /// list of these, and GetModbusDescriptionByAddress searches it.
        /// </summary>
        public struct ModbusAddressDescriptionDefinition
        {
            //描述檔，讀取ModbusDefinition.txt檔，對應到address
            //如此再轉換address為10進位顯示出文字描述
            public int Address;  //與Modbus設備溝通的位置
            public string Description;
        }
        #endregion

        #region package 事件處理

        /// <summary>
        /// Without a settings file the current values are kept. Values are written into
        /// globe.globesetting. The first key that fails to convert stops the rest silently, while
        /// keys already read stay applied.
        /// </summary>
        private void LoadGlobeSetting(ref GlobeSetting setting)
        {
            if (!File.Exists(SettingFilePath))
                return;
            try
            {
                globe.globesetting.Port = ini.IniReadValue(iniSection, iniPort);
                globe.globesetting.baudrate = ini.IniReadValue(iniSection, inibaudrate);
                // Parity and stop bits are stored as the enum's integer value, the same form
                // SaveGlobeSetting writes.
                globe.globesetting.parity = (Parity)Convert.ToInt16(ini.IniReadValue(iniSection, iniparity));
                globe.globesetting.databits = Convert.ToInt16(ini.IniReadValue(iniSection, inidatabits));
                globe.globesetting.stopBits = (StopBits)Convert.ToInt16(ini.IniReadValue(iniSection, inistopBits));
                globe.globesetting.SlaveID = Convert.ToByte(ini.IniReadValue(iniSection, iniSlaveID));
                globe.globesetting.StartAddress = Convert.ToUInt16(ini.IniReadValue(iniSection, iniStartAddress));
                globe.globesetting.RegisterQuantity = Convert.ToUInt16(ini.IniReadValue(iniSection, iniRegisterQuantity));
                globe.globesetting.ScanRate = Convert.ToInt32(ini.IniReadValue(iniSection, iniScanRate));
                // The _Write keys are read after the plain ones and set the same two fields, so
                // their values are the ones that remain.
                globe.globesetting.SlaveID = Convert.ToByte(ini.IniReadValue(iniSection, iniSlaveID_Write));
                globe.globesetting.StartAddress = Convert.ToUInt16(ini.IniReadValue(iniSection, iniStartAddress_Write));
                globe.globesetting.debug = Convert.ToUInt16(ini.IniReadValue(iniSection, inidebug));
                // Read as Int16, so only values from 1 to 32767 replace the period. Zero or a
                // negative value keeps the current one.
                int p = Convert.ToInt16(ini.IniReadValue(iniSection, iniHistoryDataRecordPeriod));
                if (p > 0)
                    globe.globesetting.HistoryDataRecordPeriod = p;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Writes every setting except debug. The same SlaveID and StartAddress go to both the
        /// plain and the _Write keys.
        /// </summary>
        private void SaveGlobeSetting()
        {
            ini.IniWriteValue(iniSection, iniPort, globe.globesetting.Port);
            ini.IniWriteValue(iniSection, inibaudrate, globe.globesetting.baudrate);
            ini.IniWriteValue(iniSection, inidatabits, globe.globesetting.databits.ToString());
            ini.IniWriteValue(iniSection, iniparity, Convert.ToString(Convert.ToUInt16(globe.globesetting.parity)));
            ini.IniWriteValue(iniSection, inistopBits, Convert.ToString(Convert.ToUInt16(globe.globesetting.stopBits)));
            ini.IniWriteValue(iniSection, iniHistoryDataRecordPeriod, Convert.ToString(Convert.ToUInt16(globe.globesetting.HistoryDataRecordPeriod)));
            ini.IniWriteValue(iniSection, iniSlaveID, globe.globesetting.SlaveID.ToString());
            ini.IniWriteValue(iniSection, iniStartAddress, globe.globesetting.StartAddress.ToString());
            ini.IniWriteValue(iniSection, iniRegisterQuantity, globe.globesetting.RegisterQuantity.ToString());
            ini.IniWriteValue(iniSection, iniScanRate, globe.globesetting.ScanRate.ToString());
            ini.IniWriteValue(iniSection, iniSlaveID_Write, globe.globesetting.SlaveID.ToString());
            ini.IniWriteValue(iniSection, iniStartAddress_Write, globe.globesetting.StartAddress.ToString());
        }

        /// <summary>
        /// Sets defaults of COM8, 19200 baud, 8 data bits, no parity and one stop bit, a 1000 ms
        /// scan rate and a history period of 60. It also creates the ini object that
        /// LoadGlobeSetting and SaveGlobeSetting both use, so it must run before either.
        /// </summary>
        private void InitGlobeSetting()
        {

            globe.globesetting = new GlobeSetting();
            globe.globesetting.Port = "COM8";
            globe.globesetting.baudrate = "19200";
            globe.globesetting.parity = Parity.None;
            globe.globesetting.databits = 8;
            globe.globesetting.stopBits = StopBits.One;
            globe.globesetting.SlaveID = 0;
            globe.globesetting.StartAddress = 0;
            globe.globesetting.RegisterQuantity = 0;
            globe.globesetting.ScanRate = 1000;
            globe.globesetting.SlaveID = 0;
            globe.globesetting.StartAddress = 0;
            globe.globesetting.HistoryDataRecordPeriod = 60;
            // 0xF gives a write buffer of 15 values.
            globe.globesetting.WriteValue = new ushort[0xF];
            ReadThreadStatus = ReadResopnseStatus.Start;

            ini = new IniFile(SettingFilePath);
            // Starts empty. The calibration reads treat an empty table as a reason to search for a
            // device.
            this.DeviceAddressTable = new List<DeviceData>();

            globe.NewAllMonitorRealTimePowerTable();
            InitMonitorRealTimePowerInfoDisplayPanel();
        }

        /// <summary>
        /// Pads on the right with spaces up to the length. "AB" with length 4 becomes "AB  ". Text
        /// already that long or longer comes back unchanged.
        /// </summary>
        public string TexyToFixLength(string text, uint length)
        {
            while (text.Length < length)
            {
                text = text + " ";
            }
            return text;
        }

        /// <summary>
        /// Each line is split at single spaces. The first token is read as hexadecimal and only the
        /// second becomes the description. "1A Grid Voltage" gives address 26 and description
        /// "Grid", and "1A  Volt" gives an empty description. Lines that fail are skipped.
        /// </summary>
        private void LoadModbusDefinition()
        {
            //描述檔
            if (!File.Exists(Application.StartupPath + @"\ModbusDefinition.txt"))
                return;

            // A new list replaces any earlier one on each load. If the file is absent, the list is
            // left as it was.
            Modbus_DescriptionDefinition = new List<ModbusAddressDescriptionDefinition>();

            foreach (var line in File.ReadLines(Application.StartupPath + @"\ModbusDefinition.txt"))
            {
                try
                {
                    string[] strArray = new string[] { "" };
                    string[] strchar = new string[] { " " };
                    strArray = line.Split(strchar, StringSplitOptions.None);

                    ModbusAddressDescriptionDefinition record;
                    record.Address = Convert.ToInt32(strArray[0], 16);
                    record.Description = strArray[1];

                    Modbus_DescriptionDefinition.Add(record);
                }
                catch (Exception)
                { }
            }
        }

        /// <summary>
        /// Returns an empty string when nothing was loaded or the address is missing. If an address
        /// appears more than once, the last entry wins.
        /// </summary>
        public string GetModbusDescriptionByAddress(int address)
        {
            string description = "";
            if (Modbus_DescriptionDefinition == null)
                return description;

            for (int i = 0; i < Modbus_DescriptionDefinition.Count; i++)
            {
                if (Modbus_DescriptionDefinition[i].Address == address)
                    description = Modbus_DescriptionDefinition[i].Description;
            }

            return description;
        }
        #endregion

        /// <summary>
        /// Saves the settings first, sets the stop flags, aborts each worker thread that was
        /// created, closes both history writers and the Modbus connection, and then writes a final
        /// debug line.
        /// </summary>
        private void Close(object sender, EventArgs e)
        {
            SaveGlobeSetting();
            ReadThreadStatus = ReadResopnseStatus.Stop;
            StopAll = true;
            if (tMonitor != null) tMonitor.Abort();
            if (tReadResponse != null) tReadResponse.Abort();
            if (globe.SpecifyAddressHistoryDatawriter != null)
                globe.SpecifyAddressHistoryDatawriter.Close();
            if (tSaveSpecifyAddressHistoryDataThread != null) tSaveSpecifyAddressHistoryDataThread.Abort();
            if (tRWSpecifyAddress != null) tRWSpecifyAddress.Abort();
            if (tRegisterProcess != null) tRegisterProcess.Abort();

            if (globe.HistoryDatawriter != null)
                globe.HistoryDatawriter.Close();
            if (tMonitorRealTimePowerInfo != null) tMonitorRealTimePowerInfo.Abort();
            if (tSaveRealTimePowerInfoHistoryDataThread != null) tSaveRealTimePowerInfoHistoryDataThread.Abort();
            mb.Close();
            globe.debuglog.DEBUG("RDTool Close");
        }
        /// <summary>
        /// Creates the response thread only once and starts it only when it is not already running.
        /// </summary>
        private void InitReadResponseThread()
        {
            if (tReadResponse == null)
            {
                ReadThreadStatus = ReadResopnseStatus.Start;
                tReadResponse = new Thread(new ThreadStart(mb.tReadResponse));
            }

            if (!tReadResponse.IsAlive)
                tReadResponse.Start();
        }
    }
}
