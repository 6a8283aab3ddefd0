namespace Monitor_AP_PV_Inverter
{
    partial class OptionsForm
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxComSetting = new System.Windows.Forms.GroupBox();
            this.comboBoxBaudrate = new System.Windows.Forms.ComboBox();
            this.comboBoxPort = new System.Windows.Forms.ComboBox();
            this.labBaudrate = new System.Windows.Forms.Label();
            this.labPort = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxModbusSetting = new System.Windows.Forms.GroupBox();
            this.textBoxRegisterQuantity = new System.Windows.Forms.TextBox();
            this.textBoxStartAddress = new System.Windows.Forms.TextBox();
            this.textBoxSlaveID = new System.Windows.Forms.TextBox();
            this.labRegisterQuantity = new System.Windows.Forms.Label();
            this.labStartAddress = new System.Windows.Forms.Label();
            this.labSlaveID = new System.Windows.Forms.Label();
            this.groupBoxComSetting.SuspendLayout();
            this.groupBoxModbusSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxComSetting
            // 
            this.groupBoxComSetting.Controls.Add(this.comboBoxBaudrate);
            this.groupBoxComSetting.Controls.Add(this.comboBoxPort);
            this.groupBoxComSetting.Controls.Add(this.labBaudrate);
            this.groupBoxComSetting.Controls.Add(this.labPort);
            this.groupBoxComSetting.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBoxComSetting.Location = new System.Drawing.Point(7, 3);
            this.groupBoxComSetting.Name = "groupBoxComSetting";
            this.groupBoxComSetting.Size = new System.Drawing.Size(237, 100);
            this.groupBoxComSetting.TabIndex = 0;
            this.groupBoxComSetting.TabStop = false;
            this.groupBoxComSetting.Text = "Com Setting";
            // 
            // comboBoxBaudrate
            // 
            this.comboBoxBaudrate.FormattingEnabled = true;
            this.comboBoxBaudrate.Location = new System.Drawing.Point(106, 54);
            this.comboBoxBaudrate.Name = "comboBoxBaudrate";
            this.comboBoxBaudrate.Size = new System.Drawing.Size(121, 20);
            this.comboBoxBaudrate.TabIndex = 3;
            // 
            // comboBoxPort
            // 
            this.comboBoxPort.FormattingEnabled = true;
            this.comboBoxPort.Location = new System.Drawing.Point(106, 22);
            this.comboBoxPort.Name = "comboBoxPort";
            this.comboBoxPort.Size = new System.Drawing.Size(121, 20);
            this.comboBoxPort.TabIndex = 2;
            this.comboBoxPort.SelectedIndexChanged += new System.EventHandler(this.comboBoxPort_SelectedIndexChanged);
            // 
            // labBaudrate
            // 
            this.labBaudrate.AutoSize = true;
            this.labBaudrate.Location = new System.Drawing.Point(14, 57);
            this.labBaudrate.Name = "labBaudrate";
            this.labBaudrate.Size = new System.Drawing.Size(47, 12);
            this.labBaudrate.TabIndex = 1;
            this.labBaudrate.Text = "Baudrate";
            // 
            // labPort
            // 
            this.labPort.AutoSize = true;
            this.labPort.Location = new System.Drawing.Point(14, 25);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(24, 12);
            this.labPort.TabIndex = 0;
            this.labPort.Text = "Port";
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(169, 121);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // groupBoxModbusSetting
            // 
            this.groupBoxModbusSetting.Controls.Add(this.textBoxRegisterQuantity);
            this.groupBoxModbusSetting.Controls.Add(this.textBoxStartAddress);
            this.groupBoxModbusSetting.Controls.Add(this.textBoxSlaveID);
            this.groupBoxModbusSetting.Controls.Add(this.labRegisterQuantity);
            this.groupBoxModbusSetting.Controls.Add(this.labStartAddress);
            this.groupBoxModbusSetting.Controls.Add(this.labSlaveID);
            this.groupBoxModbusSetting.Location = new System.Drawing.Point(197, 120);
            this.groupBoxModbusSetting.Name = "groupBoxModbusSetting";
            this.groupBoxModbusSetting.Size = new System.Drawing.Size(19, 10);
            this.groupBoxModbusSetting.TabIndex = 2;
            this.groupBoxModbusSetting.TabStop = false;
            this.groupBoxModbusSetting.Text = "groupBoxModbusSetting";
            // 
            // textBoxRegisterQuantity
            // 
            this.textBoxRegisterQuantity.Location = new System.Drawing.Point(106, 70);
            this.textBoxRegisterQuantity.Name = "textBoxRegisterQuantity";
            this.textBoxRegisterQuantity.Size = new System.Drawing.Size(121, 22);
            this.textBoxRegisterQuantity.TabIndex = 5;
            // 
            // textBoxStartAddress
            // 
            this.textBoxStartAddress.Location = new System.Drawing.Point(106, 42);
            this.textBoxStartAddress.Name = "textBoxStartAddress";
            this.textBoxStartAddress.Size = new System.Drawing.Size(121, 22);
            this.textBoxStartAddress.TabIndex = 4;
            // 
            // textBoxSlaveID
            // 
            this.textBoxSlaveID.Location = new System.Drawing.Point(106, 15);
            this.textBoxSlaveID.Name = "textBoxSlaveID";
            this.textBoxSlaveID.Size = new System.Drawing.Size(121, 22);
            this.textBoxSlaveID.TabIndex = 3;
            // 
            // labRegisterQuantity
            // 
            this.labRegisterQuantity.AutoSize = true;
            this.labRegisterQuantity.Location = new System.Drawing.Point(14, 75);
            this.labRegisterQuantity.Name = "labRegisterQuantity";
            this.labRegisterQuantity.Size = new System.Drawing.Size(86, 12);
            this.labRegisterQuantity.TabIndex = 2;
            this.labRegisterQuantity.Text = "Register Quantity";
            // 
            // labStartAddress
            // 
            this.labStartAddress.AutoSize = true;
            this.labStartAddress.Location = new System.Drawing.Point(14, 45);
            this.labStartAddress.Name = "labStartAddress";
            this.labStartAddress.Size = new System.Drawing.Size(66, 12);
            this.labStartAddress.TabIndex = 1;
            this.labStartAddress.Text = "Start Address";
            // 
            // labSlaveID
            // 
            this.labSlaveID.AutoSize = true;
            this.labSlaveID.Location = new System.Drawing.Point(14, 18);
            this.labSlaveID.Name = "labSlaveID";
            this.labSlaveID.Size = new System.Drawing.Size(42, 12);
            this.labSlaveID.TabIndex = 0;
            this.labSlaveID.Text = "SlaveID";
            // 
            // OptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(253, 156);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxModbusSetting);
            this.Controls.Add(this.groupBoxComSetting);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionsForm";
            this.Text = "Options";
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.groupBoxComSetting.ResumeLayout(false);
            this.groupBoxComSetting.PerformLayout();
            this.groupBoxModbusSetting.ResumeLayout(false);
            this.groupBoxModbusSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxComSetting;
        private System.Windows.Forms.ComboBox comboBoxBaudrate;
        private System.Windows.Forms.ComboBox comboBoxPort;
        private System.Windows.Forms.Label labBaudrate;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.GroupBox groupBoxModbusSetting;
        private System.Windows.Forms.Label labRegisterQuantity;
        private System.Windows.Forms.Label labStartAddress;
        private System.Windows.Forms.Label labSlaveID;
        private System.Windows.Forms.TextBox textBoxRegisterQuantity;
        private System.Windows.Forms.TextBox textBoxStartAddress;
        private System.Windows.Forms.TextBox textBoxSlaveID;
    }
}
