/*
 * Runs inverter address registration over the serial Modbus link and offers a dialog for picking a
 * registered device. RegisterProcess reaches the port settings, shared wait handles, reply
 * counters and DeviceAddressTable through mb.mainform. It opens the port, clears existing
 * registrations and broadcasts sync and offline queries. After each bounded wait it reads the
 * reply counters, then sends allocated addresses to table entries not yet confirmed. Both start
 * methods signal waitRegisterProcessEnd on every return path, so a caller blocked on it is
 * released. SelectDeviceForm lists the table entries and stores the chosen entry's address in
 * SelectedSlaveID.
 */
using System;
using System.Windows.Forms;
using System.Timers;
using System.IO.Ports;
using System.Drawing;

namespace Monitor_AP_PV_Inverter
{
    /// <summary>
    /// RegisterProcess keeps no state besides mb, which must be set before any method is called,
    /// since every method reaches the port and shared state through it.
    /// </summary>
    class RegisterProcess
    {
        private ModbusProtocol modbus;

        public ModbusProtocol mb {
            get { return modbus; }
            set { modbus = value; }
        }
        public RegisterProcess()
        {

        }
        ~RegisterProcess()
        {

        }

        /// <summary>
        /// Sends the remove-all query count times, pausing up to 200 ms on mainform.wait after each
        /// send. It then clears confirmed on every table entry so SendAddressToInverters offers
        /// them an address again. Entries stay in the table; only the flag changes. If the port
        /// fails to open, nothing is sent and no flag is cleared.
        /// </summary>
        public void RemoveAllRegister(int count)
        {
            // baudrate goes through ToString and Convert.ToInt32, so a value whose text is not an
            // integer throws FormatException here.
            if (mb.Open(mb.mainform.globe.globesetting.Port
                , Convert.ToInt32(mb.mainform.globe.globesetting.baudrate.ToString())
                , mb.mainform.globe.globesetting.databits
                , mb.mainform.globe.globesetting.parity
                , mb.mainform.globe.globesetting.stopBits))
            {
                for (int i = 0; i < count; i++)
                {
                    mb.SendRemoveAllRegisterQuery();
                    mb.mainform.wait.WaitOne(200);
                }
                for (int i = 0; i < mb.mainform.DeviceAddressTable.Count; i++)
                {
                    // The entry is copied out, changed and stored back; if DeviceData is a struct,
                    // changing the copy alone would leave the table as it was.
                    DeviceData temp = mb.mainform.DeviceAddressTable[i];
                    if (temp.confirmed) { temp.confirmed = false; }
                    mb.mainform.DeviceAddressTable[i] = temp;
                }
            }
        }

        /// <summary>
        /// Repeats rounds until a pass ends with RegisterResponseFailCount at zero. Each round
        /// restarts RegisterMODValue at 20 and runs up to two passes. A pass sends two sync
        /// queries, then RegisterMODValue offline queries, waiting up to 2.5 s on
        /// waitRegisterOfflineQuery after each. With 20 offline queries one pass takes up to about
        /// 55 s plus address sends.
        /// </summary>
        public void StartRegisterProcess()
        {
            if (!mb.Open(mb.mainform.globe.globesetting.Port
                , Convert.ToInt32(mb.mainform.globe.globesetting.baudrate.ToString())
                , mb.mainform.globe.globesetting.databits
                , mb.mainform.globe.globesetting.parity
                 , mb.mainform.globe.globesetting.stopBits))
            {
                mb.mainform.globe.debuglog.DEBUG("RegisterProcess End");
                mb.mainform.waitRegisterProcessEnd.Set();
                return;
            }

            // Three remove-all sends come before every registration, so earlier confirmations are
            // dropped before any query goes out.
            RemoveAllRegister(3);
            mb.mainform.globe.debuglog.DEBUG("RegisterProcess Start");

            mb.mainform.globe.globesetting.IfRegisterConflict = true;
            int times = 0;
            int mod_index = 20;
            mb.mainform.globe.globesetting.RegisterMODValue = 20;
             // times==0 forces the first round; later rounds run only while the last pass left a
             // nonzero fail count.
             while (mb.mainform.globe.globesetting.RegisterResponseFailCount > 0 || times==0)
             {
                 mb.mainform.globe.globesetting.RegisterMODValue = mod_index;
                  mb.mainform.globe.globesetting.RegisterResponseFailCount = 0;
                    mb.mainform.globe.globesetting.RegisterResponseSuccessCount = 0;
                    mb.mainform.globe.globesetting.RegisterNoResponseCount = 0;
                    if (times >= 5)
                        times = 0;

                    for (int i = 1; i <= 2; i++)
                    {
                        mb.mainform.globe.debuglog.DEBUG("MOD Status=" + i.ToString());
                        // Worked example with times=1: RegisterMODValue is reset to 20 and pass 1
                        // adds 1 to get 21. If that pass doubles it to 42, pass 2 adds 1 again for
                        // 43. With times=0 the passes use 20 and then 40 or 41.
                        mb.mainform.globe.globesetting.RegisterMODValue += times;
                        mb.mainform.globe.debuglog.DEBUG("MOD Value=" + mb.mainform.globe.globesetting.RegisterMODValue.ToString());

                        // Counter snapshots taken before the sync queries; if neither counter
                        // moved across the waits, the sync round is logged as unanswered.
                        int RegisterResponseFailCount_PRE = mb.mainform.globe.globesetting.RegisterResponseFailCount;
                        int RegisterResponseSuccessCount_PRE = mb.mainform.globe.globesetting.RegisterResponseSuccessCount;
                        // Conflict marking is on again for every pass's sync queries.
                        mb.mainform.globe.globesetting.IfRegisterConflict = true;
                        for (int j = 0; j < 2; j++)
                        {
                            mb.mainform.waitRegisterOfflineQuery.Reset();
                            SyncOffLineQuery();
                            mb.mainform.waitRegisterOfflineQuery.WaitOne(2500);
                        }
                        if (mb.mainform.globe.globesetting.RegisterResponseFailCount == RegisterResponseFailCount_PRE
                            && mb.mainform.globe.globesetting.RegisterResponseSuccessCount == RegisterResponseSuccessCount_PRE)
                        {
                            mb.mainform.globe.debuglog.DEBUG("SyncOffLineQuery:No Response");
                        }
                        // Exactly one new success and no new failure across both sync queries
                        // triggers an address send before the offline loop.
                        if (mb.mainform.globe.globesetting.RegisterResponseFailCount == RegisterResponseFailCount_PRE
                            && mb.mainform.globe.globesetting.RegisterResponseSuccessCount == RegisterResponseSuccessCount_PRE + 1)
                        {
                            SendAddressToInverters();
                        }

                        // Counters are zeroed so the offline loop's totals and the checks below
                        // cover only this pass.
                        mb.mainform.globe.globesetting.RegisterResponseFailCount = 0;
                        mb.mainform.globe.globesetting.RegisterResponseSuccessCount = 0;
                        mb.mainform.globe.globesetting.RegisterNoResponseCount = 0;
                        mb.mainform.globe.globesetting.IfRegisterConflict = false;
                        for (int j = 0; j < mb.mainform.globe.globesetting.RegisterMODValue; j++)
                        {
                            // StopAll is checked before each offline query; a stop leaves the
                            // whole process at once, without the trailing address send.
                            if (mb.mainform.StopAll)
                            {
                                mb.mainform.globe.debuglog.DEBUG("RegisterProcess End");
                                mb.mainform.waitRegisterProcessEnd.Set();
                                return;
                            }
                            RegisterResponseFailCount_PRE = mb.mainform.globe.globesetting.RegisterResponseFailCount;
                            RegisterResponseSuccessCount_PRE = mb.mainform.globe.globesetting.RegisterResponseSuccessCount;
                            mb.mainform.waitRegisterOfflineQuery.Reset();
                            OffLineQuery();
                            mb.mainform.waitRegisterOfflineQuery.WaitOne(2500);
                            // An offline query counts as unanswered when neither the fail nor the
                            // success counter moved during its wait.
                            if (mb.mainform.globe.globesetting.RegisterResponseFailCount == RegisterResponseFailCount_PRE
                                && mb.mainform.globe.globesetting.RegisterResponseSuccessCount == RegisterResponseSuccessCount_PRE)
                            {
                                mb.mainform.globe.globesetting.RegisterNoResponseCount++;
                                mb.mainform.globe.debuglog.DEBUG("OffLineQuery (" + (j + 1).ToString() + ") :No Response");
                            }

                        }
                        // Addresses go out after the offline loop whatever the replies were;
                        // entries already confirmed are skipped inside SendAddressToInverters.
                        SendAddressToInverters();

                        // If any offline query saw a counter move, the no-response count is below
                        // RegisterMODValue and the fail count is raised to at least 1. Such a pass
                        // therefore never ends the process.
                        if ((mb.mainform.globe.globesetting.RegisterNoResponseCount != mb.mainform.globe.globesetting.RegisterMODValue))
                        {
                            if (mb.mainform.globe.globesetting.RegisterResponseFailCount == 0)
                                mb.mainform.globe.globesetting.RegisterResponseFailCount++;
                        }


                        if (mb.mainform.globe.globesetting.RegisterResponseFailCount == 0)
                        {
                            break;
                        }
                        else
                        {
                            // A nonzero fail count doubles RegisterMODValue for the next pass, or
                            // doubles it and adds one when failures reach RegisterMODValue. For
                            // example, 20 with 3 failures becomes 40, and 20 with 25 failures
                            // becomes 41. The next round resets the value to 20 plus times.
                            if (mb.mainform.globe.globesetting.RegisterResponseFailCount < mb.mainform.globe.globesetting.RegisterMODValue)
                                mb.mainform.globe.globesetting.RegisterMODValue = mb.mainform.globe.globesetting.RegisterMODValue * 2;
                            else
                                mb.mainform.globe.globesetting.RegisterMODValue = mb.mainform.globe.globesetting.RegisterMODValue * 2 + 1;
                        }
                    }
                    // When times reaches 5 it wraps to 0 at the top of the next round, so the
                    // amount added to RegisterMODValue cycles through 0, 1, 2, 3 and 4.
                    times++;
                }
            mb.mainform.globe.debuglog.DEBUG("RegisterProcess End");
            mb.mainform.waitRegisterProcessEnd.Set();

        }

        
        /// <summary>
        /// Uses the same round structure as StartRegisterProcess, but with 700 ms waits and one
        /// sync query per pass. It stops as soon as DeviceAddressTable holds any entry, after
        /// sending addresses. RemoveAllRegister leaves existing entries in place, so a table that
        /// is already filled ends the process right after the first sync wait.
        /// </summary>
        public void StartRegisterProcessGetOne()
        {
            if (!mb.Open(mb.mainform.globe.globesetting.Port
                , Convert.ToInt32(mb.mainform.globe.globesetting.baudrate.ToString())
                , mb.mainform.globe.globesetting.databits
                , mb.mainform.globe.globesetting.parity
                 , mb.mainform.globe.globesetting.stopBits))
            {
                mb.mainform.globe.debuglog.DEBUG("RegisterProcess End");
                mb.mainform.waitRegisterProcessEnd.Set();
                return;
            }

            RemoveAllRegister(3);
            mb.mainform.globe.debuglog.DEBUG("RegisterProcess Start");

            mb.mainform.globe.globesetting.IfRegisterConflict = true;
            int times = 0;
            int mod_index = 20;
            mb.mainform.globe.globesetting.RegisterMODValue = 20;
            while (mb.mainform.globe.globesetting.RegisterResponseFailCount > 0 || times == 0)
            {
                mb.mainform.globe.globesetting.RegisterMODValue = mod_index;
                mb.mainform.globe.globesetting.RegisterResponseFailCount = 0;
                mb.mainform.globe.globesetting.RegisterResponseSuccessCount = 0;
                mb.mainform.globe.globesetting.RegisterNoResponseCount = 0;
                if (times >= 5)
                    times = 0;

                for (int i = 1; i <= 2; i++)
                {
                    mb.mainform.globe.debuglog.DEBUG("MOD Status=" + i.ToString());
                    mb.mainform.globe.globesetting.RegisterMODValue += times;
                    mb.mainform.globe.debuglog.DEBUG("MOD Value=" + mb.mainform.globe.globesetting.RegisterMODValue.ToString());

                    int RegisterResponseFailCount_PRE = mb.mainform.globe.globesetting.RegisterResponseFailCount;
                    int RegisterResponseSuccessCount_PRE = mb.mainform.globe.globesetting.RegisterResponseSuccessCount;
                    mb.mainform.globe.globesetting.IfRegisterConflict = true;
                    mb.mainform.waitRegisterOfflineQuery.Reset();
                    SyncOffLineQuery();
                    mb.mainform.waitRegisterOfflineQuery.WaitOne(700);
                    // A table entry present by the end of the first sync wait ends the process
                    // with a single address send.
                    if(mb.mainform.DeviceAddressTable.Count>0)
                    {
                        SendAddressToInverters();
                        mb.mainform.waitRegisterProcessEnd.Set();
                        return;
                    }

                    if (mb.mainform.globe.globesetting.RegisterResponseFailCount == RegisterResponseFailCount_PRE
                        && mb.mainform.globe.globesetting.RegisterResponseSuccessCount == RegisterResponseSuccessCount_PRE)
                    {
                        mb.mainform.globe.debuglog.DEBUG("SyncOffLineQuery:No Response");
                    }
                    // After the address send, the break leaves the pass loop. In pass 1 the fail
                    // count is still zero, so the while condition ends the process. In pass 2 it
                    // keeps pass 1's nonzero value, and a new round starts.
                    if (mb.mainform.globe.globesetting.RegisterResponseFailCount == RegisterResponseFailCount_PRE
                        && mb.mainform.globe.globesetting.RegisterResponseSuccessCount == RegisterResponseSuccessCount_PRE + 1)
                    {
                        SendAddressToInverters();
                        break;
                    }

                    mb.mainform.globe.globesetting.RegisterResponseFailCount = 0;
                    mb.mainform.globe.globesetting.RegisterResponseSuccessCount = 0;
                    mb.mainform.globe.globesetting.RegisterNoResponseCount = 0;
                    mb.mainform.globe.globesetting.IfRegisterConflict = false;
                    for (int j = 0; j < mb.mainform.globe.globesetting.RegisterMODValue; j++)
                    {
                        // The table is checked before each offline query, so the first entry to
                        // appear stops the loop.
                        if (mb.mainform.DeviceAddressTable.Count > 0)
                        {
                            SendAddressToInverters();
                            mb.mainform.waitRegisterProcessEnd.Set();
                            return;
                        }
                        RegisterResponseFailCount_PRE = mb.mainform.globe.globesetting.RegisterResponseFailCount;
                        RegisterResponseSuccessCount_PRE = mb.mainform.globe.globesetting.RegisterResponseSuccessCount;
                        mb.mainform.waitRegisterOfflineQuery.Reset();
                        OffLineQuery();
                        mb.mainform.waitRegisterOfflineQuery.WaitOne(700);
                        if (mb.mainform.globe.globesetting.RegisterResponseFailCount == RegisterResponseFailCount_PRE
                            && mb.mainform.globe.globesetting.RegisterResponseSuccessCount == RegisterResponseSuccessCount_PRE)
                        {
                            mb.mainform.globe.globesetting.RegisterNoResponseCount++;
                            mb.mainform.globe.debuglog.DEBUG("OffLineQuery (" + (j + 1).ToString() + ") :No Response");
                        }

                    }
                    SendAddressToInverters();

                    if ((mb.mainform.globe.globesetting.RegisterNoResponseCount != mb.mainform.globe.globesetting.RegisterMODValue))
                    {
                        if (mb.mainform.globe.globesetting.RegisterResponseFailCount == 0)
                            mb.mainform.globe.globesetting.RegisterResponseFailCount++;
                    }


                    if (mb.mainform.globe.globesetting.RegisterResponseFailCount == 0)
                    {
                        break;
                    }
                    else
                    {
                        if (mb.mainform.globe.globesetting.RegisterResponseFailCount < mb.mainform.globe.globesetting.RegisterMODValue)
                            mb.mainform.globe.globesetting.RegisterMODValue = mb.mainform.globe.globesetting.RegisterMODValue * 2;
                        else
                            mb.mainform.globe.globesetting.RegisterMODValue = mb.mainform.globe.globesetting.RegisterMODValue * 2 + 1;
                    }
                }
                times++;
            }

            mb.mainform.globe.debuglog.DEBUG("RegisterProcess End");
            mb.mainform.waitRegisterProcessEnd.Set();

        }

        /// <summary>
        /// Thin wrappers; callers reset waitRegisterOfflineQuery before calling these and wait on
        /// it afterwards.
        /// </summary>
        public void OffLineQuery()
        {
            mb.SendOffLineQuery();
        }
        public void SyncOffLineQuery()
        {
            mb.SendSyncOffLineQuery();
        }

        /// <summary>
        /// Offers each unconfirmed entry its Address by ID, up to three times, with a wait of up to
        /// 2.5 s on waitRegisterACK each time, so one silent entry costs up to 7.5 s. Confirmed
        /// entries are skipped. Nothing is sent when StopAll is set or the port cannot open.
        /// </summary>
        public void SendAddressToInverters() {
            if (mb.mainform.StopAll)
                return;
            if (!mb.Open(mb.mainform.globe.globesetting.Port
              , Convert.ToInt32(mb.mainform.globe.globesetting.baudrate.ToString())
              , mb.mainform.globe.globesetting.databits
              , mb.mainform.globe.globesetting.parity
              , mb.mainform.globe.globesetting.stopBits))
                return;
            for (int j = 0; j < mb.mainform.DeviceAddressTable.Count; j++)
            {
                if (!mb.mainform.DeviceAddressTable[j].confirmed)
                {
                    // CheckRegisterACK is cleared once per entry and read after each wait; a set
                    // flag marks the entry confirmed.
                    mb.mainform.globe.globesetting.CheckRegisterACK = false;
                    for (int k = 0; k < 3; k++)
                    {
                        // If the flag turns true after a wait has already timed out, this check
                        // stops further sends, but the entry keeps the confirmed=false written
                        // below.
                        if (mb.mainform.globe.globesetting.CheckRegisterACK)
                            break;
                        // The handle is reset before sending, so a signal left from an earlier ACK
                        // cannot end this wait early.
                        mb.mainform.waitRegisterACK.Reset();
                        mb.SendAllocatedAddress(mb.mainform.DeviceAddressTable[j].ID, mb.mainform.DeviceAddressTable[j].Address);
                        mb.mainform.waitRegisterACK.WaitOne(2500);

                        if (mb.mainform.globe.globesetting.CheckRegisterACK)
                        {
                            DeviceData temp = mb.mainform.DeviceAddressTable[j];
                            temp.confirmed = true;
                            mb.mainform.DeviceAddressTable[j] = temp;
                            mb.mainform.globe.debuglog.DEBUG("SendAllocatedAddress:Get ACK, set confirmed=true");
                            // The layout key is string.Join of ID with "_". The same key is used
                            // for the existence check and the add, so each inverter is added to
                            // the layout once.
                            if (!mb.mainform.CheckIfInverterExistInLayout(string.Join("_", mb.mainform.DeviceAddressTable[j].ID)))
                                mb.mainform.DoGUIAddMultiInverterToLayout(string.Join("_", mb.mainform.DeviceAddressTable[j].ID));
                            break;
                        }
                        else
                        {
                            DeviceData temp = mb.mainform.DeviceAddressTable[j];
                            temp.confirmed = false;
                            mb.mainform.DeviceAddressTable[j] = temp;
                            mb.mainform.globe.debuglog.DEBUG("SendAllocatedAddress:No response, set confirmed=false");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sends one remove query and pauses up to 2 s on mainform.wait. It then re-sends the
        /// address to the first table entry whose Address equals slaveid, confirmed or not, with up
        /// to two tries of 2.5 s each. Only that first match is handled, and no layout entry is
        /// added here.
        /// </summary>
        public void SendAddressToOneInverter(UInt32 slaveid)
        {
            if (mb.mainform.StopAll)
                return;
            if (!mb.Open(mb.mainform.globe.globesetting.Port
              , Convert.ToInt32(mb.mainform.globe.globesetting.baudrate.ToString())
              , mb.mainform.globe.globesetting.databits
              , mb.mainform.globe.globesetting.parity
                 , mb.mainform.globe.globesetting.stopBits))
                return;
            {
                // The cast keeps only the low eight bits of slaveid, while the table match below
                // compares the full value.
                mb.SendRemoveOneRegisterQuery((byte)slaveid);
                mb.mainform.wait.WaitOne(2000);
                for (int j = 0; j < mb.mainform.DeviceAddressTable.Count; j++)
                {
                    if (mb.mainform.DeviceAddressTable[j].Address == slaveid)
                    {
                        mb.mainform.globe.globesetting.CheckRegisterACK = false;
                        for (int k = 0; k < 2; k++)
                        {
                            if (mb.mainform.globe.globesetting.CheckRegisterACK)
                                break;
                            mb.mainform.waitRegisterACK.Reset();
                            mb.SendAllocatedAddress(mb.mainform.DeviceAddressTable[j].ID, mb.mainform.DeviceAddressTable[j].Address);
                            mb.mainform.waitRegisterACK.WaitOne(2500);

                            if (mb.mainform.globe.globesetting.CheckRegisterACK)
                            {
                                DeviceData temp = mb.mainform.DeviceAddressTable[j];
                                temp.confirmed = true;
                                mb.mainform.DeviceAddressTable[j] = temp;
                                mb.mainform.globe.debuglog.DEBUG("SendAllocatedAddress:Get ACK, set confirmed=true");
                                break;
                            }
                            else
                            {
                                DeviceData temp = mb.mainform.DeviceAddressTable[j];
                                temp.confirmed = false;
                                mb.mainform.DeviceAddressTable[j] = temp;
                                mb.mainform.globe.debuglog.DEBUG("SendAllocatedAddress:No response, set confirmed=false");
                            }
                        }
                        break;
                    }
                }
            }
        }
        };
    
    /// <summary>
    /// Lists every DeviceAddressTable entry with its online state. On OK it writes the selected
    /// entry's address to SelectedSlaveID; the caller supplies the OK button caption.
    /// </summary>
    public class SelectDeviceForm : Form
    {
        MainForm mainform;
        string textofbuttonOK;
        private Button buttonOK;
        private ComboBox comboBoxInverterNameAddress;
        private Label labInverterNameAddress;
        private Button buttonCancel;
        private System.ComponentModel.IContainer components = null;

        public SelectDeviceForm(MainForm main, string OkBtnName)
        {
            mainform = main;
            InitializeComponent();
            // Set after InitializeComponent, which creates the button and gives it the caption
            // "OK".
            buttonOK.Text = OkBtnName;
            this.BringToFront();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // SelectedIndex indexes DeviceAddressTable directly, which holds only while the table
            // keeps the order and length it had when Load filled the list. Convert.ToByte throws
            // OverflowException for an address above 255. With nothing selected, SelectedSlaveID
            // keeps its previous value.
            if (comboBoxInverterNameAddress.SelectedIndex != -1)
                mainform.globe.globesetting.SelectedSlaveID = Convert.ToByte(mainform.DeviceAddressTable[comboBoxInverterNameAddress.SelectedIndex].Address.ToString());
            Close();
        }

        private void SelectDeviceForm_Load(object sender, EventArgs e)
        {
            this.BringToFront();
            // Adds one item per entry in table order, labeled On Line when confirmed and Off Line
            // otherwise. An empty table leaves the list empty with SelectedIndex at -1.
            foreach (DeviceData J in mainform.DeviceAddressTable)
            {
                if (J.confirmed)
                    comboBoxInverterNameAddress.Items.Add(mainform.globe.FormatSNtoName(J.ID) + " Slave ID(" + J.Address.ToString() + ") On Line");
                else
                    comboBoxInverterNameAddress.Items.Add(mainform.globe.FormatSNtoName(J.ID) + " Slave ID(" + J.Address.ToString() + ") Off Line");

                // Runs on every pass but always sets 0, so the first entry ends up selected.
                comboBoxInverterNameAddress.SelectedIndex = 0;

            }
        }

        private void comboBoxInverterNameAddress_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closes without touching SelectedSlaveID; the form's result is not set here or by OK.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout: the device combo box with its label, a wide OK button and a
        /// smaller Cancel button. Load is hooked here so the list fills when the form is shown.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonOK = new System.Windows.Forms.Button();
            this.comboBoxInverterNameAddress = new System.Windows.Forms.ComboBox();
            this.labInverterNameAddress = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(23, 58);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(273, 52);
            this.buttonOK.TabIndex = 3;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // comboBoxInverterNameAddress
            // 
            this.comboBoxInverterNameAddress.FormattingEnabled = true;
            this.comboBoxInverterNameAddress.Location = new System.Drawing.Point(89, 19);
            this.comboBoxInverterNameAddress.Name = "comboBoxInverterNameAddress";
            this.comboBoxInverterNameAddress.Size = new System.Drawing.Size(332, 20);
            this.comboBoxInverterNameAddress.TabIndex = 2;
            this.comboBoxInverterNameAddress.SelectedIndexChanged += new System.EventHandler(this.comboBoxInverterNameAddress_SelectedIndexChanged);
            // 
            // labInverterNameAddress
            // 
            this.labInverterNameAddress.AutoSize = true;
            this.labInverterNameAddress.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labInverterNameAddress.Location = new System.Drawing.Point(26, 19);
            this.labInverterNameAddress.Name = "labInverterNameAddress";
            this.labInverterNameAddress.Size = new System.Drawing.Size(52, 16);
            this.labInverterNameAddress.TabIndex = 0;
            this.labInverterNameAddress.Text = "Device";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(340, 76);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(81, 34);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // SelectDeviceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 126);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labInverterNameAddress);
            this.Controls.Add(this.comboBoxInverterNameAddress);
            this.Controls.Add(this.buttonOK);
            this.Name = "SelectInverterForUpgradeForm";
            this.Load += new System.EventHandler(this.SelectDeviceForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
