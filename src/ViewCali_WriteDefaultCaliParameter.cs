/*
 * Shows a calibration page whose input rows come from CaliDefault.txt in the application folder,
 * one space-separated name, value and input-type triple per line. The constructor builds the
 * designer controls, then OnInit loads the file into Name_DefaultValueDefinition and adds one
 * StandardInputItem per entry to flowLayoutPanelCali. Each item is named CaliInfo1 followed by the
 * entry's 1-based position. The Default button reuses those names to push the file values back
 * through the main form, and Next calls the main form's DoGUIMoveToNextCaliView with
 * ViewCaliStep1. The DoGUI helpers marshal button and status updates onto the UI thread, so other
 * threads may call them.
 */
#region Using

using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.IO;
using System.Linq;

#endregion

namespace Monitor_AP_PV_Inverter
{
    public class ViewCali_WriteDefaultCaliParameter : IxsafenCaliView
    {
        #region Event Handlers

        /// <summary>
        /// Matches the signature of the DoGUIEnable methods so each can pass itself to Invoke and
        /// run again on the UI thread.
        /// </summary>
        public delegate void GUIEnableBtn(bool enable);
        public delegate void GUIUpdateStatus(string paramString);

        #endregion
        #region parameters
        /// <summary>
        /// Host form, used for view navigation, for setting input items by name and for reading
        /// DeviceAddressTable.
        /// </summary>
        private MainForm main = null;

        /// <summary>
        /// Stays null until CaliDefault.txt is found; while null, building the panel and the
        /// Default button both do nothing. Entry i keeps file-line order and belongs to the item
        /// named "CaliInfo1" + (i + 1).
        /// </summary>
        public List<NameValueDefinition> Name_DefaultValueDefinition;

        #endregion

        #region Functions

        public ViewCali_WriteDefaultCaliParameter(MainForm mainform)
        {
            // Must run before OnInit, because OnInit fills flowLayoutPanelCali and sets btnNext
            // and labStatus, which exist only after this call.
            InitializeComponent();
            this.main = mainform;
            OnInit();
        }

        private void LoadModbusDefinition()
        {
            // Returning before the list is created leaves it null, so a later InitDisplayItems
            // call tries the file again.
            if (!System.IO.File.Exists(Application.StartupPath + "\\CaliDefault.txt")) return;
            Name_DefaultValueDefinition = new List<NameValueDefinition>();

            foreach (string line in System.IO.File.ReadLines(Application.StartupPath + "\\CaliDefault.txt"))
            {
                // A line with fewer than three fields throws on temp[1] or temp[2] and is dropped
                // silently; fields after the third are ignored. Because empty entries are kept, "A
                // 5 X" with a double space splits into "A", "", "5", "X", giving Value "" and
                // InputType "5".
                try
                {
                    string[] temp = new string[] { "" };
                    string[] parameters = new string[] { " " };
                    temp = line.Split(parameters, StringSplitOptions.None);
                    NameValueDefinition NameValue;
                    NameValue.Name = temp[0];
                    NameValue.Value = temp[1];
                    NameValue.InputType = temp[2];
                    Name_DefaultValueDefinition.Add(NameValue);
                }
                catch (Exception) { continue; }
            }
        }

        /// <summary>
        /// Builds a small panel with a 100x20 label and a 70x20 text box holding the given title
        /// and value.
        /// </summary>
        private FlowLayoutPanel NewCaliInfoDisplayItem(string itemTitleLabname, string itemTitletext, string itemValueLabname, string itemValuetext, string itemname)
        {
            FlowLayoutPanel PanelItem = new FlowLayoutPanel();
            Label label = new Label();
            TextBox textBox1 = new TextBox();

            // 
            // labelECItemName
            // 
            label.AutoSize = false;
            label.Location = new Point(3, 0);
            label.Name = itemTitleLabname;
            label.Size = new Size(100, 20);
            label.TabIndex = 0;
            label.Text = itemTitletext;

            // 
            // textBoxECItemValue
            // 
            textBox1.AutoSize = false;
            textBox1.Location = new Point(44, 0);
            textBox1.Name = itemValueLabname;
            textBox1.Size = new Size(70, 20);
            textBox1.TabIndex = 1;
            textBox1.Text = itemValuetext;

            // The match is case-sensitive and can be anywhere in the name: "Vout_Offset" tags the
            // box "signed", "offset" does not.
            if (itemname.IndexOf("Offset") != -1)
            {
                textBox1.Tag = "signed";
            }

            PanelItem.Controls.Add(label);
            PanelItem.Controls.Add(textBox1);
            PanelItem.Name = "flowLayoutPanelMonitorRealTimePowerItem";
            PanelItem.Size = new Size(190, 25);
            PanelItem.TabIndex = 4;

            return PanelItem;
        }

        private void InitMonitorRealTimePowerInfoDisplayPanel()
        {
            if (Name_DefaultValueDefinition == null)
                return;

            for (int i = 0; i < Name_DefaultValueDefinition.ToList().Count; i++)
            {
                // "_Slope" anywhere in the name picks uint16, anything else int16: "Vin_Slope"
                // gives uint16, "Vin_Offset" int16. Names are "CaliInfo1" plus the position, so
                // entry 1 is "CaliInfo11" and entry 11 is "CaliInfo111", which keeps every name
                // distinct.
                flowLayoutPanelCali.Controls.Add(new StandardInputItem(new Size(190, 25),
                                                                    new Size(100, 20),
                                                                    new Size(70, 20),
                                                                    "CaliInfo1" + (i + 1).ToString(),
                                                                    Name_DefaultValueDefinition.ToList()[i].Name + ":",
                                                                    Name_DefaultValueDefinition.ToList()[i].Value.ToString(),
                                                                    Name_DefaultValueDefinition.ToList()[i].Name,
                                                                    (Name_DefaultValueDefinition.ToList()[i].Name.IndexOf("_Slope") == -1) ? valueformat.int16 : valueformat.uint16,
                                                                   0,
                                                                   0,
                                                                   Name_DefaultValueDefinition.ToList()[i].InputType,
                                                                    0,
                                                                   0,
                                                                    "None",
                                                                    0));
            }
        }

        
        /// <summary>
        /// Off the UI thread, Invoke runs this method again on the UI thread and waits for it. Any
        /// exception, such as Invoke before the control has a handle, is swallowed, so the button
        /// may simply keep its state.
        /// </summary>
        public void DoGUIEnablePrevBtn(bool enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIEnableBtn guiupdate = new GUIEnableBtn(DoGUIEnablePrevBtn);
                    Invoke(guiupdate, new object[] { enable });
                }
                else
                {
                    btnPrev.Enabled = enable;
                }
            }
            catch (Exception) { }
        }

        public void DoGUIEnableNextBtn(bool enable)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIEnableBtn guiupdate = new GUIEnableBtn(DoGUIEnableNextBtn);
                    Invoke(guiupdate, new object[] { enable });
                }
                else
                {
                    btnNext.Enabled = enable;
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Same marshalling pattern as the button helpers, applied to labStatus text.
        /// </summary>
        public void DoGUIUpdateStatus(string status)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GUIUpdateStatus guiupdate = new GUIUpdateStatus(DoGUIUpdateStatus);
                    Invoke(guiupdate, new object[] { status });
                }
                else
                {
                    labStatus.Text = status;
                }
            }
            catch (Exception) { }
        }

        #endregion

        #region IxsafenCaliView implementation

        /// <summary>
        /// Each refresh locks Next and clears the status; OnEnter below locks Next but keeps the
        /// status text.
        /// </summary>
        public override void OnRefresh()
        {
            DoGUIEnableNextBtn(false);
            DoGUIUpdateStatus("");
        }

        public override void OnEnter()
        {
            DoGUIEnableNextBtn(false);
        }

        public override void OnInit()
        {
            InitDisplayItems();
            DoGUIEnableNextBtn(false);
            DoGUIUpdateStatus("");
        }

        /// <summary>
        /// Next is disabled by OnInit, OnEnter and OnRefresh; within this class, only EnableAllBtn
        /// turns it back on.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            main.DoGUIMoveToNextCaliView(main.ViewCaliStep1, true);
        }

        public void InitDisplayItems()
        {
            // Once entries are loaded, returning here keeps a second OnInit from adding duplicate
            // items to flowLayoutPanelCali.
            if (Name_DefaultValueDefinition != null)
                return;

            LoadModbusDefinition();

            InitMonitorRealTimePowerInfoDisplayPanel();
        }

        private void EnableAllBtn(bool enable)
        {
            DoGUIEnableNextBtn(enable);
            DoGUIEnablePrevBtn(enable);
        }

        /// <summary>
        /// On false nothing happens and the buttons keep their state. On true the status shows the
        /// ID of DeviceAddressTable[0] as lowercase two-digit hex per element; ID values 10 and 255
        /// give "0aff". The status is set after the view change is requested.
        /// </summary>
        private void WriteSuccess(bool success)
        {
            if (success)
            {
                EnableAllBtn(success);
                main.DoGUIMoveToNextCaliView(main.ViewCaliStep1, true);
                string mm = "";

                for (int i = 0; i < main.DeviceAddressTable[0].ID.Length; i++)
                {
                    mm += main.DeviceAddressTable[0].ID[i].ToString("x2");
                }
                DoGUIUpdateStatus(mm);
            }
        }

        #endregion

        private void btnPrev_Click(object sender, EventArgs e)
        {
        }

        public void DoGUIParameterSettingEnableBtn(bool enable)
        {
            if (this.InvokeRequired)
            {
                GUIEnableBtn guiupdate = new GUIEnableBtn(DoGUIParameterSettingEnableBtn);
                Invoke(guiupdate, new object[] { enable });
            }
        }

        private void btnReadCaliInfoOneDevice_Click(object sender, EventArgs e)
        {

        }


        private void btnSetSettingInfoOneDevice_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pushes each file value back into the item with the same name built at start-up. This
        /// works only while the list order still matches the order in which the items were created.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e)
        {
            if (Name_DefaultValueDefinition == null)
                return;

            for (int i = 0; i < Name_DefaultValueDefinition.ToList().Count; i++)
            {
                main.DoGUISetStandardInputItem("CaliInfo1" + (i + 1).ToString(), Name_DefaultValueDefinition.ToList()[i].Value.ToString());
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// flowLayoutPanelCali is the top-down container filled at runtime; flowLayoutPanel4,
        /// label3 and btnPrev are created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSetSettingInfoOneDevice = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanelCali = new System.Windows.Forms.FlowLayoutPanel();
            this.flowLayoutPanel4 = new System.Windows.Forms.FlowLayoutPanel();
            this.textBoxAux25 = new System.Windows.Forms.TextBox();

            this.textBoxAux26 = new System.Windows.Forms.TextBox();
            this.textBoxAux27 = new System.Windows.Forms.TextBox();
            this.textBoxAux28 = new System.Windows.Forms.TextBox();
            this.textBoxAux29 = new System.Windows.Forms.TextBox();
            this.textBoxAux30 = new System.Windows.Forms.TextBox();
            this.textBoxAux31 = new System.Windows.Forms.TextBox();

            this.label3 = new System.Windows.Forms.Label();
            this.btnPrev = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnReadSettingInfoOneDevice = new System.Windows.Forms.Button();
            this.btnReadSettingInfoKnownDevice = new System.Windows.Forms.Button();
            this.labStatus = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.flowLayoutPanel4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnSetSettingInfoOneDevice
            // 
            this.btnSetSettingInfoOneDevice.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.btnSetSettingInfoOneDevice.Location = new System.Drawing.Point(360, 538);
            this.btnSetSettingInfoOneDevice.Name = "btnSetSettingInfoOneDevice";
            this.btnSetSettingInfoOneDevice.Size = new System.Drawing.Size(406, 44);

            this.btnSetSettingInfoOneDevice.TabIndex = 62;
            this.btnSetSettingInfoOneDevice.Text = "Write";
            this.btnSetSettingInfoOneDevice.UseVisualStyleBackColor = true;
            this.btnSetSettingInfoOneDevice.Click += new System.EventHandler(this.btnSetSettingInfoOneDevice_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.flowLayoutPanelCali);
            this.groupBox2.Controls.Add(this.flowLayoutPanel4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.btnPrev);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Location = new System.Drawing.Point(14, 30);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(1062, 375);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Setting";
            // 
            // flowLayoutPanelCali
            // 
            this.flowLayoutPanelCali.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelCali.Location = new System.Drawing.Point(7, 21);
            this.flowLayoutPanelCali.Name = "flowLayoutPanelCali";
            this.flowLayoutPanelCali.Size = new System.Drawing.Size(826, 348);
            this.flowLayoutPanelCali.TabIndex = 70;
            // 
            // flowLayoutPanel4
            // 
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux25);
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux26);
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux27);
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux28);
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux29);
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux30);
            this.flowLayoutPanel4.Controls.Add(this.textBoxAux31);
            this.flowLayoutPanel4.Location = new System.Drawing.Point(368, 403);
            this.flowLayoutPanel4.Name = "flowLayoutPanel4";
            this.flowLayoutPanel4.Size = new System.Drawing.Size(229, 32);
            this.flowLayoutPanel4.TabIndex = 27;
            this.flowLayoutPanel4.Visible = false;
            // 
            // textBoxAux25
            // 
            this.textBoxAux25.Location = new System.Drawing.Point(3, 3);
            this.textBoxAux25.Name = "textBoxAux25";
            this.textBoxAux25.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux25.TabIndex = 16;
            // 
            // textBoxAux26
            // 
            this.textBoxAux26.Location = new System.Drawing.Point(49, 3);
            this.textBoxAux26.Name = "textBoxAux26";
            this.textBoxAux26.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux26.TabIndex = 19;
            // 
            // textBoxAux27
            // 
            this.textBoxAux27.Location = new System.Drawing.Point(95, 3);
            this.textBoxAux27.Name = "textBoxAux27";
            this.textBoxAux27.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux27.TabIndex = 20;
            // 
            // textBoxAux28
            // 
            this.textBoxAux28.Location = new System.Drawing.Point(141, 3);
            this.textBoxAux28.Name = "textBoxAux28";
            this.textBoxAux28.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux28.TabIndex = 21;
            // 
            // textBoxAux29
            // 
            this.textBoxAux29.Location = new System.Drawing.Point(3, 31);
            this.textBoxAux29.Name = "textBoxAux29";
            this.textBoxAux29.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux29.TabIndex = 22;
            // 
            // textBoxAux30
            // 
            this.textBoxAux30.Location = new System.Drawing.Point(49, 31);
            this.textBoxAux30.Name = "textBoxAux30";
            this.textBoxAux30.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux30.TabIndex = 23;
            // 
            // textBoxAux31
            // 
            this.textBoxAux31.Location = new System.Drawing.Point(95, 31);
            this.textBoxAux31.Name = "textBoxAux31";
            this.textBoxAux31.Size = new System.Drawing.Size(40, 22);
            this.textBoxAux31.TabIndex = 24;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(13, 75);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 12);
            this.label3.TabIndex = 30;
            this.label3.Text = "0x10~0x1B";
            this.label3.Visible = false;
            // 
            // btnPrev
            // 
            this.btnPrev.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnPrev.Location = new System.Drawing.Point(16, 538);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(178, 44);
            this.btnPrev.TabIndex = 13;
            this.btnPrev.Text = "<-Prev";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Visible = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnDefault);
            this.groupBox3.Controls.Add(this.btnReadSettingInfoOneDevice);
            this.groupBox3.Controls.Add(this.btnReadSettingInfoKnownDevice);
            this.groupBox3.Location = new System.Drawing.Point(839, 11);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(200, 106);
            this.groupBox3.TabIndex = 62;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Read";
            // 
            // btnReadSettingInfoOneDevice
            // 
            this.btnReadSettingInfoOneDevice.Location = new System.Drawing.Point(17, 21);
            this.btnReadSettingInfoOneDevice.Name = "btnReadReadCaliInfoOneDevice";
            this.btnReadSettingInfoOneDevice.Size = new System.Drawing.Size(160, 33);
            this.btnReadSettingInfoOneDevice.TabIndex = 63;
            this.btnReadSettingInfoOneDevice.Text = "From Inverter";
            this.btnReadSettingInfoOneDevice.UseVisualStyleBackColor = true;
            this.btnReadSettingInfoOneDevice.Click += new System.EventHandler(this.btnReadCaliInfoOneDevice_Click);
            // 
            // btnReadSettingInfoKnownDevice
            // 
            this.btnReadSettingInfoKnownDevice.Location = new System.Drawing.Point(17, 107);
            this.btnReadSettingInfoKnownDevice.Name = "btnReadSettingInfoKnownDevice";
            this.btnReadSettingInfoKnownDevice.Size = new System.Drawing.Size(160, 33);
            this.btnReadSettingInfoKnownDevice.TabIndex = 61;
            this.btnReadSettingInfoKnownDevice.Text = "Known Inverter";
            this.btnReadSettingInfoKnownDevice.UseVisualStyleBackColor = true;


            // 
            // labStatus
            // 
            this.labStatus.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labStatus.Location = new System.Drawing.Point(33, 413);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(400, 102);
            this.labStatus.TabIndex = 16;
            this.labStatus.Text = "label5";
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.Red;
            this.label1.Font = new System.Drawing.Font("PMingLiU", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(1089, 25);
            this.label1.TabIndex = 1;
            this.label1.Text = "Default Calibration Value";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnNext
            // 
            this.btnNext.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnNext.Location = new System.Drawing.Point(898, 538);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(178, 44);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next->";
            this.btnNext.UseVisualStyleBackColor = true;
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnDefault
            // 
            this.btnDefault.Location = new System.Drawing.Point(17, 64);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(160, 26);
            this.btnDefault.TabIndex = 71;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // ViewCali_WriteDefaultCaliParameter
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.Controls.Add(this.btnSetSettingInfoOneDevice);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNext);
            this.Name = "ViewCali_WriteDefaultCaliParameter";
            this.Size = new System.Drawing.Size(1089, 599);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.flowLayoutPanel4.ResumeLayout(false);
            this.flowLayoutPanel4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// One line of CaliDefault.txt; Value stays text and reaches the input items unchanged.
        /// </summary>
        public struct NameValueDefinition
        {
            public string Name;
            public string Value;
            public string InputType;
        }

        private Button btnNext;
        private Label label1;
        private Button btnPrev;
        private Label labStatus;
        private GroupBox groupBox2;
        private Label label3;
        private FlowLayoutPanel flowLayoutPanel4;
        private TextBox textBoxAux25;
        private TextBox textBoxAux26;
        private TextBox textBoxAux27;
        private TextBox textBoxAux28;
        private TextBox textBoxAux29;
        private TextBox textBoxAux30;
        private TextBox textBoxAux31;
        private Button btnSetSettingInfoOneDevice;
        private GroupBox groupBox3;
        private Button btnReadSettingInfoOneDevice;
        private Button btnReadSettingInfoKnownDevice;
        private FlowLayoutPanel flowLayoutPanelCali;
        private Button btnDefault;
    }
}
