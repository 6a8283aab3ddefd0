/*
 * Holds the flags, INI key names, register buffers, wait events and parameter tables that the rest
 * of MainForm uses for Modbus polling and inverter registration, and supplies the helpers that let
 * worker threads update controls. The constructor builds the four parameter tables, then creates
 * globe, loads settings, and cross-links ModbusProtocol, RegisterProcess, the debug log and this
 * form before starting the response thread and the UI. Nearly every DoGUI method checks
 * InvokeRequired and, off the UI thread, re-invokes itself through a matching delegate, so callers
 * on any thread may use it directly. ReadRegisterByModbus opens the port and sends one function-3
 * read, and LaunchStartRegisterProcessAndWait runs the registration on its own thread and blocks
 * on waitRegisterProcessEnd. ReadPowerRecordHistoryData loads a CSV power history and pads gaps in
 * it with zero samples.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows;
using System.Threading;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.IO.Ports;
using System.ComponentModel;
using System.Security.Principal;
namespace Monitor_AP_PV_Inverter
{
	public partial class MainForm : IxsafenForm
	{
        
        public bool PollStart = false;
        public bool PW3PollStart = false;
        public bool MonitorStart = false;
        public bool Monitoring = false;
        /// <summary>
        /// Set true at the start of ReadRegisterByModbus and set false at its end, even when the
        /// port fails to open or the send throws.
        /// </summary>
        public bool ReadOrWriting = false;
        public bool ReadingResponse = false;
        public bool bWriteSuccessful = false;
        public int MaxWriteDataLength = 10;
        public bool StopAll = false;
		//modbus monitor model========================
		#region param string
	    private string SettingFilePath = Application.StartupPath + @"\Setting.ini";
	    /// <summary>
	    /// Names of the INI section and keys that go with the Setting.ini path in SettingFilePath;
	    /// each field holds the literal key text.
	    /// </summary>
	    public string iniSection="Setting"; 
		public string iniPort="Port";
		public string inibaudrate="Baudrate";  
		public string inidatabits="Databits";  
		public string iniparity="Parity";   
		public string inistopBits="StopBits";
		public string inidebug="debug";
		public string iniHistoryDataRecordPeriod="HistoryDataRecordPeriod";
		public string iniSlaveID="SlaveID";
		public string iniStartAddress="StartAddress";
		public string iniRegisterQuantity="RegisterQuantity";
		public string iniScanRate="ScanRate";
		public string iniSlaveID_Write="SlaveID_Write";
		public string iniStartAddress_Write="StartAddress_Write";
		#endregion
        
		/// <summary>
		/// Raw 16-bit register buffers of 128 entries each, all zero at construction.
		/// </summary>
		public ushort[]  DeviceInfoParmeter_values = new ushort[128];
		public ushort[]  SetInfoParmeter_values = new ushort[128];
		public ushort[]  RemoteSettingInfoParmeterTable_values = new ushort[128];
		public ushort[]  RemoteRealTimeSettingInfoParmeterTable_values = new ushort[128];
		public ushort[]  RTCInfoParmeterTable_values = new ushort[128];
		
		/// <summary>
		/// Each AutoResetEvent releases one waiting thread per Set and then resets itself, so a Set
		/// made while no thread waits stays pending until the next WaitOne.
		/// </summary>
		public AutoResetEvent wait = new AutoResetEvent(false);
		public AutoResetEvent waitFn3Response = new AutoResetEvent(false);
		public AutoResetEvent waitFn5Response = new AutoResetEvent(false);
		public AutoResetEvent waitFn0x10Response = new AutoResetEvent(false);
		public AutoResetEvent waitRegisterACK = new AutoResetEvent(false);
		/// <summary>
		/// Reset and then waited on by LaunchStartRegisterProcessAndWait.
		/// </summary>
		public AutoResetEvent waitRegisterProcessEnd = new AutoResetEvent(false);
		public AutoResetEvent waitRegisterOfflineQuery = new AutoResetEvent(false);
		
		private string UpgradeToolProcessName = "16-Bit Flash Programmer";
		
		private object thisLock = new Object();
		
		private Random random = new Random();
		
		private Random rand = new Random();
		private DateTime LastUploadtime = DateTime.Now.AddMinutes(-15);
		private string checkChar = "";
		
   	#region control path files define
		/// <summary>
		/// Each entry is a composite format string whose {0} slot takes an index; with 1, the first
		/// entry becomes "&amp;dh1_pv_icon". This array and the next one hold 16 templates each.
		/// </summary>
		string[] hybrid_show_icon0_str = new string[]{"&dh{0}_pv_icon",
												"&dh{0}_mppt_icon",
												"&dh{0}_battery_icon",
												"&dh{0}_inverter_icon",
												"&dh{0}_grid_icon",
												"&dh{0}_load_icon",
												"&dh{0}_overload_icon",
												"&dh{0}_error_icon",
												"&dh{0}_warring_icon",
												"&dh{0}_pc_icon",
												"&dh{0}_bat_charge_icon",
												"&dh{0}_bat_discharge_icon",
												"&dh{0}_feeding_grid_icon",
												"&dh{0}_pfc_mode_icon",
												"&dh{0}_grid_charge_icon",
												"&dh{0}_grid_discharge_icon"};
		/// <summary>
		/// Second set of 16 templates, filled through the same {0} placeholder.
		/// </summary>
		string[] hybrid_show_icon1_str = new string[]{"&dh{0}_comm_station_icon",
												"&df{0}_residential_icon",
												"&df{0}_comm_station_nogrid_icon",
												"&df{0}_residential_nogrid_icon",
												"&df{0}_powershift_application_icon",
												"&df{0}_setting_ok_icon",
												"&df{0}_bat_type0_icon",
												"&df{0}_bat_type1_icon",
												"&df{0}_bat_type2_icon",
												"&df{0}_multi_inv0_icon",
												"&df{0}_multi_inv1_icon",
												"&df{0}_load_charge_icon",
												"&df{0}_load_discharge_icon",
												"&df{0}_lead_lag0_icon",
												"&df{0}_lead_lag1_icon",
												"&df{0}_none"};
		#endregion
		#region ParmeterTableViewer	
		private DateTime lasterrordatetime = DateTime.Now;
		private string lasterror_code= "";
		private string lasterror_string= "";
		private List<string> lasterrorlist = new List<string>();
		private uint ValueTotalWH = 0;
		private uint ValueMonthWH = 0;
		private uint ValueTotalW = 0;
		private uint ValueRPhaseW = 0;
		private uint ValueSPhaseW = 0;
		private uint ValueTPhaseW = 0;
		/// <summary>
		/// DoGUIUpdateRegisterStatus sets i back to 0 and dot back to empty whenever it is called
		/// with clearfirst.
		/// </summary>
		int i=0;
		string processing = "processing";
		string dot = "";
		#endregion
		
		public List<ComboboxItem> CountryParameterTable = new List<ComboboxItem>();
		private bool allowchangetextbox1 = false;
		private bool allowchangetextbox2 = false;
		private IContainer components = null;
		
		public MainForm(uint longinID)
		{
            InitializeComponent();
            // InitParameterTable runs only for login ID 2; the four table builders below run for
            // every ID.
            if(longinID==2)
			{
			InitParameterTable();
			}
			InitDeviceInfoParmeterTable();
			InitSettingInfoParmeterTable();
			InitSettingInfoRealtimeRemoteParmeterTable();
			InitRTCInfoParmeterTable();
			
			// globe is created after the table builders and before the chart setup, Init and the
			// settings load, so those later steps run with globe in place.
			globe = new Globe(); 
			globe.LoginID = longinID; 
			DoGUIUpdateInitChartSet((int)EnviromentOption.NORMAL, null);
			
			Init();
			
			InitGlobeSetting(); 
			// Settings are loaded before the debug log is built, because DebugLog takes
			// globe.globesetting.debug.
			LoadGlobeSetting(ref globe.globesetting); 
			// The objects are cross-linked here: the protocol gets this form, the register process
			// gets the protocol, and globe gets both the form and the protocol.
			mb=new ModbusProtocol(); 
			mb.mainform=this; 
			registerprocess = new RegisterProcess();
			registerprocess.mb = mb;
			globe.main = this;
			globe.modbus = mb;
			globe.debuglog = new DebugLog(globe.globesetting.debug);
			globe.debuglog.globe = globe;
			// The response thread is started only after mb and the debug log exist.
			InitReadResponseThread();
			LoadModbusDefinition();
			InitUI();
			// Close is hooked to ApplicationExit.
			Application.ApplicationExit+=new EventHandler(Close);
			
        }
		void ConnectionSetting_Click(object sender, EventArgs e)
		{
			// Each click builds a new OptionsForm and stores it in the options field.
			options=new OptionsForm(this); 
			// The hidden owner is released once the dialog closes.
			using (Form owner = new Form())
				options.ShowDialog(owner);
		}
		
		#region Cross Thread Access GUI
		///GUI threadaccess===================================================================
		public void DoGUIEnableWriteBtn(bool enable)
		{
		}
		public void DoGUIEnableFWUpgradeBtn(bool enable)
		{
			// The DoGUI methods below share this pattern: off the UI thread, Invoke re-enters the
			// same method on the UI thread and blocks the caller until it returns. Any exception
			// raised there is rethrown on the calling thread.
			if (this.InvokeRequired)
			{
				GUIEnableWriteBtn invokeDelegate = new GUIEnableWriteBtn(DoGUIEnableFWUpgradeBtn);   
				this.Invoke(invokeDelegate, new object[] { enable }); 
			}
			else
			{
				btnLaunchFirmwareApp_dsPIC33F.Enabled = enable;
				btnLaunchFirmwareApp_PIC24H.Enabled = enable;
				btnLaunchFirmwareApp_NoRegister.Enabled = enable;
				btnLaunchFirmwareApp_KnownInverter.Enabled = enable;
				btnLaunchFirmwareApp_OneInverter.Enabled = enable;
			}		
		}		
		//Find Control===================================================================
		public Control DoGUIFindControlOfRegisterPage(string name)
		{
			if (this.InvokeRequired)
			{
				GUIFindControlOfRegisterPage invokeDelegate = new GUIFindControlOfRegisterPage(DoGUIFindControlOfRegisterPage);   
				return (Control)this.Invoke(invokeDelegate, new object[] { name }); 
			}
			else
			{
				// The parameter-setting tab is searched first, then the calibration tab. Find
				// returns an empty array when nothing matches, so [0] throws and the empty catch
				// falls through to the next search. With several matches the first one wins, and
				// null comes back when neither tab has the name.
				try
				{
					return tabParameterSetting.Controls.Find(name,true)[0];
				}
				catch
				{
					
				}
				try
				{
					return tabCalibration.Controls.Find(name,true)[0];
				}
				catch
				{
					
				}
				return null;
			}		
		}
		
		//Combobox===================================================================
		public int  DoGUIGetChartComboboxSelected(int index)
		{
			if (this.InvokeRequired)
			{
				GUIGetChartComboboxSelected getvalue = new GUIGetChartComboboxSelected(DoGUIGetChartComboboxSelected);   
				return (int)this.Invoke(getvalue, new object[] { index }); 
			}
			else
			{
				// Index 0 maps to the device ID box, 1 to the year box and 2 to the power-type
				// box; any other index gives -1. This numbering differs from
				// DoGUIGetChartCombobox, where 2 is the month box and 4 is the power-type box.
				if(index==0)
				{
				return comboBox_DeviceID.SelectedIndex;
				}
				else if(index==1)
				{
				return comboBox_Chartyear.SelectedIndex;
				}
				else if(index==2)
				{
				return comboBox_PowerType.SelectedIndex;
				}
				else{
				return -1;
				}
			}	
		}
		public string  DoGUIGetChartCombobox(int index)
		{
			if (this.InvokeRequired)
			{
				GUIGetChartCombobox getvalue = new GUIGetChartCombobox(DoGUIGetChartCombobox);   
				return (string)this.Invoke(getvalue, new object[] { index }); 
			}
			else
			{
				// Indexes 0 to 5 map to the device ID, year, month, day, power-type and time-axis
				// boxes. The result is SelectedItem.ToString(), or null when nothing is selected
				// or the index is out of range.
				if(index==0)
				{
					if (comboBox_DeviceID.SelectedItem==null)
					{
						return null;
					}
					else
					{
						return comboBox_DeviceID.SelectedItem.ToString();
					}
				}
				else if(index==1)
				{
					if (comboBox_Chartyear.SelectedItem==null)
					{
						return null;
					}
					else
					{
						return comboBox_Chartyear.SelectedItem.ToString();
					}					
				}
				else if(index==2)
				{
					if (comboBox_Chartmonth.SelectedItem==null)
					{
						return null;
					}
					else
					{
						return comboBox_Chartmonth.SelectedItem.ToString();
					}					
				}
				else if(index==3)
				{
					if (comboBox_Chartday.SelectedItem==null)
					{
						return null;
					}
					else
					{
						return comboBox_Chartday.SelectedItem.ToString();
					}					
				}
				else if(index==4)
				{
					if (comboBox_PowerType.SelectedItem==null)
					{
						return null;
					}
					else
					{
						return comboBox_PowerType.SelectedItem.ToString();
					}					
				}
				else if(index==5)
				{
					if (comboBox_AxisOfTime.SelectedItem==null)
					{
						return null;
					}
					else
					{
						return comboBox_AxisOfTime.SelectedItem.ToString();
					}					
				}
				else
				{
					return null;
				}
			}	
		}
		//TextBox===================================================================	
		public void DoGUIUpdateControlBackColor(Control control, Color color)
		{
			if (this.InvokeRequired)
			{
				GUIUpdateControlBackColor invokeDelegate = new GUIUpdateControlBackColor(DoGUIUpdateControlBackColor);   
				this.Invoke(invokeDelegate, new object[] { control,color }); 
			}
			else
			{
				control.BackColor = color;
			}
		}
		
		public void DoGUISetpanelParaCheckResultStatus(string name,string value)
		{
			if (this.InvokeRequired)
			{
				GUISetpanelParaCheckResultStatus invokeDelegate = new GUISetpanelParaCheckResultStatus(DoGUISetpanelParaCheckResultStatus);   
				this.Invoke(invokeDelegate, new object[] { name,value }); 
			}
			else
			{
				// Names not found on panelParaCheckResult are ignored, and Find runs a second time
				// to take the first match. If setting Text throws, the control shows "????"
				// instead.
				if (panelParaCheckResult.Controls.Find(name,true).Length>0)
				{
					Control control1 = panelParaCheckResult.Controls.Find(name,true)[0];
					try
					{
						control1.Text = value;
					}
					catch
					{
						control1.Text = "????";
					}
				}
			}		
		}
		public void DoGUISetpanelParaCheckResult(string name,string value,string csvname)
		{
			if (this.InvokeRequired)
			{
				GUISetpanelParaCheckResult invokeDelegate = new GUISetpanelParaCheckResult(DoGUISetpanelParaCheckResult);   
				this.Invoke(invokeDelegate, new object[] { name,value,csvname }); 
			}
			else
			{
				int len = panelParaCheckResult.Controls.Find(name,true).Length;
				if (panelParaCheckResult.Controls.Find(name,true).Length>0)
				{
					Control control1 = panelParaCheckResult.Controls.Find(name,true)[0];
					Control control2 = panelParaCheckResult.Controls.Find(csvname,true)[0];
					// Nothing happens when value is empty; the first match for csvname is read
					// before this test.
					if (control1!=null && value!="" && control2!=null && value!="")
					{
						// Any exception thrown inside this block, including a failed number
						// conversion, leaves "????" in control1.
						try
						{
							if (control1.Tag == "signed")
							{
								short int_value = Convert.ToInt16(Convert.ToUInt16(value));
								control1.Text = int_value.ToString();
							}
							else
							{
								control1.Text = value;
								// When the new text differs from the companion control named
								// csvname, and the companion is not blank, control1 turns red.
								// This method never sets the colour back.
								if (control1.Text != control2.Text)
								{
									if (control2.Text != "")
        							control1.ForeColor = Color.Red;
								}
							}
						}
						catch
						{
							control1.Text = "????";
						}
					}
				}
			}		
		}
		public void DoGUISetStandardInputItem(string name,string value)
		{
			if (this.InvokeRequired)
			{
				GUISetParameter invokeDelegate = new GUISetParameter(DoGUISetStandardInputItem);   
				this.Invoke(invokeDelegate, new object[] { name,value }); 
			}
			else
			{
				// The parameter-setting tab is updated only when exactly one control has the name.
				// The same name is then tried on the calibration tab as well, so a name present on
				// both tabs updates both.
				if (tabParameterSetting.Controls.Find(name,true).Length==1)
				{
					
					StandardInputItem control1 = (StandardInputItem)tabParameterSetting.Controls.Find(name,true)[0];
				    
				    string inputtype = control1.getinputtype();
				    // The input types are tested in this order, so a type string containing both
				    // "Complexbox" and "Combobox" takes the Complexbox path. Any other type is
				    // ignored.
				    if (inputtype=="Textbox")
				    {
				    	control1.updatevalue(value);
				    }
				    else if (inputtype=="Checkbox")
				    {
				       	control1.updatecheckboxvalue(value);	
				    }
				    else if (inputtype.Contains("Complexbox"))
				    {
				       	control1.updateComplexboxvalue(value);	
				    }
				    else if (inputtype.Contains("Combobox"))
				    {
				    	control1.updatecomboxvalue(value);	
				    }
				}
				if (tabCalibration.Controls.Find(name,true).Length==1)
				{
					
					StandardInputItem control1 = (StandardInputItem)tabCalibration.Controls.Find(name,true)[0];
				    
				    // Empty values are skipped on the calibration tab only; the parameter-setting
				    // branch above passes them through.
				    if (value!="")
				    {
				    	if (control1.getvalueformat()==valueformat.int16)
				    	{
				    		short int_value = Convert.ToInt16(Convert.ToUInt16(value));
				    		control1.updatevalue(int_value.ToString());
				    	}
				    	else
				    	{
				       	control1.updatevalue(value);	
				    	}
				    }
				}
			}	
		}
		public void DoGUIUpdateTimeValue(string name,string value,Color color)
		{
			if (this.InvokeRequired)
			{
				GUIUpdateTimeValue invokeDelegate = new GUIUpdateTimeValue(DoGUIUpdateTimeValue);   
				this.Invoke(invokeDelegate, new object[] { name,value,color }); 
			}
			else
			{
				// A name missing from tabMain makes [0] throw, and the empty catch turns the call
				// into a no-op.
				try
				{
					Control control1 = tabMain.Controls.Find(name,true)[0];
					if (control1!=null)
					{
						control1.Text = value;
						control1.ForeColor = color;
					}
				}
				catch
				{}
			}		
		}
		public void DoGUIUpdateRealTimePowerItemValue(string name,string value,Color color)
		{
			if (this.InvokeRequired)
			{
				GUIUpdateRealTimePowerItemValue invokeDelegate = new GUIUpdateRealTimePowerItemValue(DoGUIUpdateRealTimePowerItemValue);   
				this.Invoke(invokeDelegate, new object[] { name,value,color }); 
			}
			else
			{
				// Same lookup as DoGUIUpdateTimeValue, but on tabMonitorRealTimeInfo; a missing
				// name does nothing.
				try
				{
					Control control1 = tabMonitorRealTimeInfo.Controls.Find(name,true)[0];
					if (control1!=null)
					{
						control1.Text = value;
						control1.ForeColor = color;
					}
				}
				catch
				{
					
				}
			}		
		}
		//DateTimePicker===================================================================
		public void DoGUIdateTimePickerSetDateTime(DateTime time)
		{
			if (this.InvokeRequired)
			{
				GUISetDateTime invokeDelegate = new GUISetDateTime(DoGUIdateTimePickerSetDateTime);   
				this.Invoke(invokeDelegate, new object[] { time }); 
			}
			else
			{
				
				// A time outside the picker's MinDate to MaxDate range throws
				// ArgumentOutOfRangeException, which Invoke passes back to the calling thread.
				dateTimePicker.Value = time;
			}
		}
		//ALL===================================================================
		public void DoGUIParameterSettingEnableBtn(bool enable)
		{
			if (this.InvokeRequired)
			{
				GUIEnableWriteBtn invokeDelegate = new GUIEnableWriteBtn(DoGUIParameterSettingEnableBtn);   
				this.Invoke(invokeDelegate, new object[] { enable }); 
			}
			else
			{
				// The read and write buttons, three group boxes and the calibration tab are
				// switched together.
				btnReadAllParameter.Enabled = enable;
				groupBox1.Enabled = enable;
				groupBox2.Enabled = enable;
				groupBox6.Enabled = enable;
				btnMonitorRealTimeInfo.Enabled = enable;
				btnRWSpecifyAddress.Enabled = enable;
				tabCalibration.Enabled = enable;
				buttonParameterCheck.Enabled = enable;
				buttonParameterWrite.Enabled = enable;
			}		
		}
		public void DoGUIRWSpecifyAddressEnableBtn(bool enable)
		{
			if (this.InvokeRequired)
			{
				GUIEnableWriteBtn invokeDelegate = new GUIEnableWriteBtn(DoGUIRWSpecifyAddressEnableBtn);   
				this.Invoke(invokeDelegate, new object[] { enable }); 
			}
			else
			{
				// Switches the other tabs and the start-address and quantity text boxes together,
				// leaving the specified-address tab itself as it is.
				tabCalibration.Enabled = enable;
                tabParameterSetting.Enabled = enable;
                tabMonitorRealTimeInfo.Enabled = enable;
                tabCalibration.Enabled = enable;
                tabPageFW_Upgrade.Enabled = enable;
                textBoxRWSpecifyAddressStartAddress.Enabled = enable;
                textBoxRWSpecifyAddressRegisterQuantity.Enabled = enable;
			}		
		}
		public void DoGUIRealTimePowerFnEnableBtn(bool enable)
		{
			if (this.InvokeRequired)
			{
				GUIEnableWriteBtn invokeDelegate = new GUIEnableWriteBtn(DoGUIRealTimePowerFnEnableBtn);   
				this.Invoke(invokeDelegate, new object[] { enable }); 
			}
			else
			{
				// Unlike DoGUIRWSpecifyAddressEnableBtn, this also switches the specified-address
				// and parameter-control tabs, and it leaves the real-time monitor tab unchanged.
				tabCalibration.Enabled = enable;
                tabParameterSetting.Enabled = enable;
				tabRWSpecifyAddress.Enabled = enable;
                tabCalibration.Enabled = enable;
                tabPageFW_Upgrade.Enabled = enable;
				tabParameterControl.Enabled = enable;
			}		
		}
		public void DoGUIEnableAllBtn(bool enable)
		{
			if (this.InvokeRequired)
			{
				GUIEnableWriteBtn invokeDelegate = new GUIEnableWriteBtn(DoGUIEnableAllBtn);   
				this.Invoke(invokeDelegate, new object[] { enable }); 
			}
			else
			{
				// enable is also passed as clearfirst to both logs. Enabling therefore clears both
				// lists and then adds one empty entry, while disabling only appends an empty
				// entry.
				DoGUIEnableFWUpgradeBtn(enable);
				DoGUIParameterSettingEnableBtn(enable);
				DoGUIUpdateFWUpgradeLog("",enable);
				DoGUIUpdateRegisterStatus("",enable);
				
				
			}		
		}
		public void DoGUIUpdateSlaveIDandEEPROMStatue(string paramStringSlaveID, string paramStringEEPROMStatue)
		{
		}
		public void DoGUIAddMultiInverterToLayout(string InverterID)
		{
			if (this.InvokeRequired)
			{
				GUIAddMultiInverterToLayout invokeDelegate = new GUIAddMultiInverterToLayout(DoGUIAddMultiInverterToLayout);   
				this.Invoke(invokeDelegate, new object[] { InverterID }); 
			}
			else
			{
				AddInverterToLayout(InverterID);
			}		
		}
		public void PaintOldPowerRecord()
		{
		}
		public void DoGUIUpdatePowerValueAverage(string value)
		{
		}
		
		public void ReadPowerRecordHistoryData(ref PowerRecordData history)
		{
			// The file holds three header lines (start time, the time format string, and the
			// interval in seconds), followed by one "time,value" line per sample.
			string historyfile = Application.StartupPath + @"\PowerHistory.csv";
			
			if (!File.Exists(historyfile))
			{
				// When the file is missing, history is returned untouched, including any samples
				// it already holds.
				return;
			}
			
			StreamReader reader=new StreamReader(historyfile);
			
			string s = "";
			
			//第一行
			history.StartTime = reader.ReadLine();
			//第二行
			history.TimeFormat = reader.ReadLine();
			//第三行
			history.Interval = Convert.ToInt16(reader.ReadLine());
			
			// Earlier samples are cleared before loading.
			history.PowerValueData.RemoveRange(0,history.PowerValueData.Count);
			// Every time in the file is parsed with the zh-TW culture and the format string read
			// from the file's second line.
			IFormatProvider thiscultureInfo = new System.Globalization.CultureInfo("zh-TW", true);
			
			// lasttime starts at the header start time, but it is compared only once at least one
			// sample has been added, so the first row is never padded.
			DateTime lasttime = DateTime.ParseExact(history.StartTime,history.TimeFormat,thiscultureInfo);
			while (s!=null)
			{
				s = reader.ReadLine();
				//读取内容
				if (s!=null && s.Length>0)
				{
					// Blank lines are skipped by the test above. A line with no comma makes ss[1]
					// throw, and fields after the second are ignored.
					String[] ss = s.Split(',');
					
					Time_PowerValue add;
					
					add.SaveTime = ss[0];
					
					add.PowerValue = ss[1];
					
					
					if (history.PowerValueData.Count>=1)
					{
						int time = history.Interval;
						// Example with Interval 10, the previous sample at 12:00:00 and the next
						// at 12:00:35. The loop adds zero rows at 12:00:10, 12:00:20 and 12:00:30,
						// then stops because 12:00:42 is not before 12:00:35. A next sample at
						// 12:00:12 adds no rows.
						while(lasttime.AddSeconds(time+2).ToOADate() < DateTime.ParseExact(add.SaveTime,history.TimeFormat,thiscultureInfo).ToOADate())
					    {
							//读取文件可能会造成功率断线情况，如果断线超过周期2秒就会插入一组0数据
							Time_PowerValue addcount;
							addcount.PowerValue = "0";
							addcount.SaveTime = lasttime.AddSeconds(time).ToString(history.TimeFormat);
							history.PowerValueData.Add(addcount);
							time+=history.Interval;
					    }
					}
					history.PowerValueData.Add(add);
					
					// lasttime follows the real samples only, never the inserted zero rows.
					lasttime  = DateTime.ParseExact(add.SaveTime,history.TimeFormat,thiscultureInfo);
				}
			}
			reader.Close();
		
		}
		//==========for GUI invoke update listBoxRegisterStatus and listBoxRWSpecifyAddressResponse =============		
		public void DoGUIUpdateRegisterStatus(string text,bool clearfirst)
		{
			
			if (this.InvokeRequired)
			{
				GUIUpdateString invokeDelegate = new GUIUpdateString(DoGUIUpdateRegisterStatus);   
				this.Invoke(invokeDelegate, new object[] {text,clearfirst}); 
			}
			else
			{
				// With clearfirst, the list and label are wiped and i and dot are reset. The text
				// is still added afterwards, so clearing with "" leaves one blank entry.
				if (clearfirst)
				{
					
					DoGUIClearlistBoxRegisterStatus();
					labelRegisterStatus.Text = "";
					i = 0;
					dot = "";
				}
				// The label always mirrors the newest entry.
				listBoxRegisterStatus.Items.Add(text);
				labelRegisterStatus.Text = text;
				
			}
		
		}
		public void DoGUIUpdatelistBoxRWSpecifyAddressResponse(string text,bool clearfirst)
		{
			
			if (this.InvokeRequired)
			{
				GUIUpdateString invokeDelegate = new GUIUpdateString(DoGUIUpdatelistBoxRWSpecifyAddressResponse);   
				this.Invoke(invokeDelegate, new object[] {text,clearfirst}); 
			}
			else
			{
				if (clearfirst)
				{
					
					// Same clear-then-add pattern as the register-status log, but without a label.
					listBoxRWSpecifyAddressResponse.Items.Clear();
				}
				listBoxRWSpecifyAddressResponse.Items.Add(text);
				
			}
		
		}
		public void DoGUIUpdateFWUpgradeLog(string text,bool clearfirst)
		{
			
			if (this.InvokeRequired)
			{
				GUIUpdateString invokeDelegate = new GUIUpdateString(DoGUIUpdateFWUpgradeLog);   
				this.Invoke(invokeDelegate, new object[] {text,clearfirst}); 
			}
			else
			{
				if (clearfirst)
				{
					
					// The firmware log label is cleared along with the list and then set to the
					// newest entry.
					listBoxFWUpgradeLog.Items.Clear();
					labFWUpgradeLog.Text = "";
				}
				listBoxFWUpgradeLog.Items.Add(text);
				labFWUpgradeLog.Text = text;
			}
		
		}
		
		public void DoGUIUpdate(String paramString, int Function, bool clean)
		{
			//It's not on the original thread
			if (this.InvokeRequired) 
			{
				// Unlike the other helpers, this one swallows any exception thrown by Invoke, so a
				// failed marshal is silent.
				try 
				{ 
					GUIDelegate GUIforDelegate = new GUIDelegate(DoGUIUpdate); 
					this.Invoke(GUIforDelegate, new object[] { paramString, Function, clean }); 
				}
				catch (Exception) 
				{}	
			
			}
			else
			{
				if (clean)
				{
					// Only function code 3 touches the response list; function 16 and all other
					// codes do nothing.
					switch (Function) 
					{ 
						case 3: 
							listBoxRWSpecifyAddressResponse.Items.Clear(); 
							break; 
						case 16: 
							break; 
					} 
				} 
				switch (Function) 
				{ 
					case 3: 
						listBoxRWSpecifyAddressResponse.Items.Add(paramString); 
					break; 
					case 16: 
					break; 
				}	
			
			}
		}
		
		#endregion
		#region Modbus User funcion as buttom start		
		
		//寄存器读取逻辑
		void Invoke_ReadRegisterByModbus()
		{
			ReadRegisterByModbus();
		}
		void ReadRegisterByModbus()
		{
		    ReadOrWriting = true;
			// The port is opened with the current settings on every call, and nothing is sent if
			// it fails to open. The method returns right after sending and does not wait for any
			// reply.
			if (mb.Open(globe.globesetting.Port, Convert.ToInt32(globe.globesetting.baudrate.ToString()),globe.globesetting.databits, globe.globesetting.parity, globe.globesetting.stopBits))
		    {
		        try
		        {
		            mb.SendReadSingleRegisterFC3(globe.globesetting.SlaveID, globe.globesetting.StartAddress, globe.globesetting.RegisterQuantity);
		        }
		        catch (Exception ex)
		        {
		            // The failed send goes to the debug log; the caller then sees no reply.
		            globe.debuglog.DEBUG(ex.Message);
		        }
		    }
		    ReadOrWriting = false;
		}
		#endregion
		#region ModbusMonitorModel
			//modbus definition
		
		
		void InitDeviceInfoParmeterTable()
		{
			// Registers 1 to 13 each have one entry. Register 14 has seven checkbox entries that
			// differ in the seventh argument (0 through 6), and all seven carry 7 as the eighth
			// argument.
			DeviceInfoParmeterTable = new ParmeterTableType[]
										{	
			
											new ParmeterTableType("Grid Voltage",					1,0,4,valueformat.Combobox,"ComboboxGridVoltage",0,0,false,1,"None"),
											new ParmeterTableType("Model",							2,0,4,valueformat.Combobox,"ComboboxModel",0,0,false,2,"None"),
											new ParmeterTableType("Serial Number1",					3,0,0,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("Serial Number0",					4,0,0,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("Produce Year",					5,2000,3000,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("Produce Mon",					6,1,12,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("Produce Day",					7,1,31,valueformat.uint16,"Textbox",0,0,false,2,"None"),										
		                                    new ParmeterTableType("DSP1 Ver",						8,0,0,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("DSP2 Ver",						9,0,0,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("EEPROM Ver",						10,0,0,valueformat.uint16,"Textbox",0,0,false,2,"None"),
											new ParmeterTableType("None1",							11,0,0,valueformat.uint16,"None",0,0,false,2,"None"),
											new ParmeterTableType("None2",							12,0,0,valueformat.uint16,"None",0,0,false,2,"None"),
											new ParmeterTableType("None3",							13,0,0,valueformat.uint16,"None",0,0,false,2,"None"),
							                new ParmeterTableType("Rule 21 Enable",					14,0,0,valueformat.BOOL,"Checkbox",0,7,false,1,"None"),
							                new ParmeterTableType("PV Parallel",					14,0,0,valueformat.BOOL,"Checkbox",1,7,false,1,"None"),
							                new ParmeterTableType("PV Off Grid",					14,0,0,valueformat.BOOL,"Checkbox",2,7,false,1,"None"),
							                new ParmeterTableType("Heco 1",							14,0,0,valueformat.BOOL,"Checkbox",3,7,false,1,"None"),
							                new ParmeterTableType("Heco 2",							14,0,0,valueformat.BOOL,"Checkbox",4,7,true,1,"None"),
							                new ParmeterTableType("AC Coupling",					14,0,0,valueformat.BOOL,"Checkbox",5,7,false,1,"None"),
							                new ParmeterTableType("Fre Control",					14,0,0,valueformat.BOOL,"Checkbox",6,7,true,1,"None")
										};
													
			
		}
		
		void InitSettingInfoParmeterTable()
		{
			// One entry per register, from 144 to 158 in ascending order; only the last entry
			// passes true as the ninth argument.
			RemoteSettingInfoParmeterTable = new ParmeterTableType[]
										{	
											new ParmeterTableType("Operation Mode",						144,0,7,valueformat.Combobox,"ComboboxMode",0,0,false,1,"None"),
											new ParmeterTableType("High Price Period Start Hour",		145,0,23,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("High Price Period Star Min",			146,0,59,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("High Price Period End Hour",			147,0,23,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("High Price Period End Min",			148,0,59,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("Multi-module",						149,0,2,valueformat.Combobox,"ComboboxMultimodule",0,0,false,1,"None"),
											new ParmeterTableType("Battery Type",						150,0,4,valueformat.Combobox,"ComboboxBatteryType",0,0,false,1,"None"),
											new ParmeterTableType("Max Battery Charging Current",		151,1,100,valueformat.uint16,"Textbox",0,0,false,1,"1A"),
											new ParmeterTableType("Battery Shutdown Voltage",			152,440,480,valueformat.uint16,"Textbox",0,0,false,1,"0.1V"),
											new ParmeterTableType("Battery Floating Charging Voltage",	153,540,580,valueformat.uint16,"Textbox",0,0,false,1,"0.1V"),
											new ParmeterTableType("Battery Reserve Percent",			154,10,60,valueformat.uint16,"Textbox",0,0,false,1,"1%"),
											new ParmeterTableType("Volt/VAr Q(V)",						155,0,3,valueformat.Combobox,"ComboboxVoltVAr",0,0,false,1,"None"),
											new ParmeterTableType("Start Frequency",					156,600,650,valueformat.uint16,"Textbox",0,0,false,1,"0.1Hz"),
											new ParmeterTableType("End Frequency",						157,600,650,valueformat.uint16,"Textbox",0,0,false,1,"0.1Hz"),
											new ParmeterTableType("Feed-in Power",						158,0,5500,valueformat.uint16,"Textbox",0,0,true,1,"1W")
										};
		}
		
		
		void InitSettingInfoRealtimeRemoteParmeterTable()
		{
			// Registers 160 to 164 in ascending order; only the last entry passes true as the
			// ninth argument.
			RemoteRealTimeSettingInfoParmeterTable = new ParmeterTableType[]
										{	
											new ParmeterTableType("Charge/Discharge Setting ",			160,0,2,valueformat.Combobox,"ComboboxChargeDischarge",0,0,false,1,"None"),
											new ParmeterTableType("Charge Power",						161,0,3500,valueformat.uint16,"Textbox",0,0,false,1,"1W"),
											new ParmeterTableType("Discharge Power",					162,0,5500,valueformat.uint16,"Textbox",0,0,false,1,"1W"),
											new ParmeterTableType("Ramp Rate Percentage",				163,0,50,valueformat.uint16,"Textbox",0,0,false,1,"1%"),
											new ParmeterTableType("Degree",								164,0,0,valueformat.Complex,"ComplexboxDegree",0,0,true,1,"1°")
										};
		}
		void InitRTCInfoParmeterTable()
		{
			// Entries run from register 69 (Second) down to 64 (Year), so array index 0 holds the
			// highest register.
			RTCInfoParmeterTable = new ParmeterTableType[]
										{	
											new ParmeterTableType("Second",				69,0,59,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("Minute",				68,0,59,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("Hour",				67,0,23,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("Day",				66,1,31,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("Month",				65,1,12,valueformat.uint16,"Textbox",0,0,false,1,"None"),
											new ParmeterTableType("Year",				64,2000,65535,valueformat.uint16,"Textbox",0,0,true,1,"None"),
										};
		}

		//=================== Launch Function ==============================
		void LaunchStartRegisterProcessAndWait(int timeoutsec)
		{
			// The device table is cleared and the end event reset before the thread starts, so a
			// Set left over from an earlier run cannot end this wait at once.
			DeviceAddressTable.Clear();
			waitRegisterProcessEnd.Reset();
			tRegisterProcess=new Thread(registerprocess.StartRegisterProcess); 
			tRegisterProcess.Priority=ThreadPriority.Highest; 
			tRegisterProcess.Start(); 
			// Waits up to timeoutsec seconds (30 gives 30000 ms) for the end event. The WaitOne
			// result is not checked, so returning after a timeout looks the same as completion,
			// and the register thread may still be running.
			waitRegisterProcessEnd.WaitOne(timeoutsec*1000);

		}
		#endregion
	}
}
