namespace Monitor_AP_PV_Inverter
{
    partial class CalibrationModule
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;        

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBoxCaliItem = new System.Windows.Forms.GroupBox();
            this.labCaliStatus = new System.Windows.Forms.Label();
            this.btnCaliWrite = new System.Windows.Forms.Button();
            this.labCalislope = new System.Windows.Forms.Label();
            this.labCalioffsetshow = new System.Windows.Forms.Label();
            this.labCalioffset = new System.Windows.Forms.Label();
            this.labCalislopeshow = new System.Windows.Forms.Label();
            this.btnCaliReadValueH = new System.Windows.Forms.Button();
            this.btnCaliReadValueL = new System.Windows.Forms.Button();
            this.labCaliValueL2 = new System.Windows.Forms.Label();
            this.labCaliValueShowH = new System.Windows.Forms.Label();
            this.labCaliValueH2 = new System.Windows.Forms.Label();
            this.labCaliValueShowL = new System.Windows.Forms.Label();
            this.labCaliValueH1 = new System.Windows.Forms.Label();
            this.labCaliValueL1 = new System.Windows.Forms.Label();
            this.labCaliItemName = new System.Windows.Forms.Label();
            this.groupBoxCaliItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxCaliItem
            // 
            this.groupBoxCaliItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBoxCaliItem.Controls.Add(this.labCaliStatus);
            this.groupBoxCaliItem.Controls.Add(this.btnCaliWrite);
            this.groupBoxCaliItem.Controls.Add(this.labCalislope);
            this.groupBoxCaliItem.Controls.Add(this.labCalioffsetshow);
            this.groupBoxCaliItem.Controls.Add(this.labCalioffset);
            this.groupBoxCaliItem.Controls.Add(this.labCalislopeshow);
            this.groupBoxCaliItem.Controls.Add(this.btnCaliReadValueH);
            this.groupBoxCaliItem.Controls.Add(this.btnCaliReadValueL);
            this.groupBoxCaliItem.Controls.Add(this.labCaliValueL2);
            this.groupBoxCaliItem.Controls.Add(this.labCaliValueShowH);
            this.groupBoxCaliItem.Controls.Add(this.labCaliValueH2);
            this.groupBoxCaliItem.Controls.Add(this.labCaliValueShowL);
            this.groupBoxCaliItem.Controls.Add(this.labCaliValueH1);
            this.groupBoxCaliItem.Controls.Add(this.labCaliValueL1);
            this.groupBoxCaliItem.Controls.Add(this.labCaliItemName);
            this.groupBoxCaliItem.Location = new System.Drawing.Point(0, 0);
            this.groupBoxCaliItem.Name = "groupBoxCaliItem";
            this.groupBoxCaliItem.Size = new System.Drawing.Size(1269, 91);
            this.groupBoxCaliItem.TabIndex = 0;
            this.groupBoxCaliItem.TabStop = false;
            this.groupBoxCaliItem.Text = "groupBoxCaliItem";
            this.groupBoxCaliItem.Enter += new System.EventHandler(this.groupBoxCaliItem_Enter);
            // 
            // labCaliStatus
            // 
            this.labCaliStatus.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labCaliStatus.Font = new System.Drawing.Font("PMingLiU", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliStatus.Location = new System.Drawing.Point(1099, 27);
            this.labCaliStatus.Name = "labCaliStatus";
            this.labCaliStatus.Size = new System.Drawing.Size(144, 42);
            this.labCaliStatus.TabIndex = 14;
            this.labCaliStatus.Text = "Done";
            this.labCaliStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnCaliWrite
            // 
            this.btnCaliWrite.Location = new System.Drawing.Point(993, 22);
            this.btnCaliWrite.Name = "btnCaliWrite";
            this.btnCaliWrite.Size = new System.Drawing.Size(75, 48);
            this.btnCaliWrite.TabIndex = 13;
            this.btnCaliWrite.Text = "Write";
            this.btnCaliWrite.UseVisualStyleBackColor = true;
            // 
            // labCalislope
            // 
            this.labCalislope.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCalislope.Location = new System.Drawing.Point(714, 27);
            this.labCalislope.Name = "labCalislope";
            this.labCalislope.Size = new System.Drawing.Size(122, 12);
            this.labCalislope.TabIndex = 12;
            this.labCalislope.Text = "slope";
            // 
            // labCalioffsetshow
            // 
            this.labCalioffsetshow.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labCalioffsetshow.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Bold);
            this.labCalioffsetshow.Location = new System.Drawing.Point(856, 57);
            this.labCalioffsetshow.Name = "labCalioffsetshow";
            this.labCalioffsetshow.Size = new System.Drawing.Size(122, 12);
            this.labCalioffsetshow.TabIndex = 11;
            this.labCalioffsetshow.Text = "567";
            // 
            // labCalioffset
            // 
            this.labCalioffset.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCalioffset.Location = new System.Drawing.Point(856, 27);
            this.labCalioffset.Name = "labCalioffset";
            this.labCalioffset.Size = new System.Drawing.Size(122, 12);
            this.labCalioffset.TabIndex = 10;
            this.labCalioffset.Text = "offset";
            // 
            // labCalislopeshow
            // 
            this.labCalislopeshow.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labCalislopeshow.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCalislopeshow.Location = new System.Drawing.Point(714, 57);
            this.labCalislopeshow.Name = "labCalislopeshow";
            this.labCalislopeshow.Size = new System.Drawing.Size(122, 12);
            this.labCalislopeshow.TabIndex = 9;
            this.labCalislopeshow.Text = "123";
            // 
            // btnCaliReadValueH
            // 
            this.btnCaliReadValueH.Location = new System.Drawing.Point(275, 52);
            this.btnCaliReadValueH.Name = "btnCaliReadValueH";
            this.btnCaliReadValueH.Size = new System.Drawing.Size(75, 23);
            this.btnCaliReadValueH.TabIndex = 8;
            this.btnCaliReadValueH.Text = "Read";
            this.btnCaliReadValueH.UseVisualStyleBackColor = true;
            this.btnCaliReadValueH.Click += new System.EventHandler(this.btnCaliReadValueB_Click);
            // 
            // btnCaliReadValueL
            // 
            this.btnCaliReadValueL.Location = new System.Drawing.Point(163, 52);
            this.btnCaliReadValueL.Name = "btnCaliReadValueL";
            this.btnCaliReadValueL.Size = new System.Drawing.Size(75, 23);
            this.btnCaliReadValueL.TabIndex = 7;
            this.btnCaliReadValueL.Text = "Read";
            this.btnCaliReadValueL.UseVisualStyleBackColor = true;
            this.btnCaliReadValueL.Click += new System.EventHandler(this.btnCaliReadValueA_Click);
            // 
            // labCaliValueL2
            // 
            this.labCaliValueL2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliValueL2.Location = new System.Drawing.Point(408, 27);
            this.labCaliValueL2.Name = "labCaliValueL2";
            this.labCaliValueL2.Size = new System.Drawing.Size(122, 12);
            this.labCaliValueL2.TabIndex = 6;
            this.labCaliValueL2.Text = "labCaliValueA2";
            // 
            // labCaliValueShowH
            // 
            this.labCaliValueShowH.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labCaliValueShowH.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Bold);
            this.labCaliValueShowH.Location = new System.Drawing.Point(550, 57);
            this.labCaliValueShowH.Name = "labCaliValueShowH";
            this.labCaliValueShowH.Size = new System.Drawing.Size(122, 12);
            this.labCaliValueShowH.TabIndex = 5;
            this.labCaliValueShowH.Text = "333";
            // 
            // labCaliValueH2
            // 
            this.labCaliValueH2.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliValueH2.Location = new System.Drawing.Point(550, 27);
            this.labCaliValueH2.Name = "labCaliValueH2";
            this.labCaliValueH2.Size = new System.Drawing.Size(122, 12);
            this.labCaliValueH2.TabIndex = 4;
            this.labCaliValueH2.Text = "labCaliValueB2";
            // 
            // labCaliValueShowL
            // 
            this.labCaliValueShowL.BackColor = System.Drawing.SystemColors.InactiveBorder;
            this.labCaliValueShowL.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliValueShowL.Location = new System.Drawing.Point(408, 57);
            this.labCaliValueShowL.Name = "labCaliValueShowL";
            this.labCaliValueShowL.Size = new System.Drawing.Size(122, 12);
            this.labCaliValueShowL.TabIndex = 3;
            this.labCaliValueShowL.Text = "222";
            // 
            // labCaliValueH1
            // 
            this.labCaliValueH1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliValueH1.Location = new System.Drawing.Point(273, 27);
            this.labCaliValueH1.Name = "labCaliValueH1";
            this.labCaliValueH1.Size = new System.Drawing.Size(79, 12);
            this.labCaliValueH1.TabIndex = 2;
            this.labCaliValueH1.Text = "labCaliValueB1";
            this.labCaliValueH1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labCaliValueL1
            // 
            this.labCaliValueL1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliValueL1.Location = new System.Drawing.Point(161, 27);
            this.labCaliValueL1.Name = "labCaliValueL1";
            this.labCaliValueL1.Size = new System.Drawing.Size(79, 12);
            this.labCaliValueL1.TabIndex = 1;
            this.labCaliValueL1.Text = "labCaliValueA1";
            this.labCaliValueL1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labCaliItemName
            // 
            this.labCaliItemName.AutoSize = true;
            this.labCaliItemName.Font = new System.Drawing.Font("PMingLiU", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labCaliItemName.Location = new System.Drawing.Point(17, 37);
            this.labCaliItemName.Name = "labCaliItemName";
            this.labCaliItemName.Size = new System.Drawing.Size(110, 16);
            this.labCaliItemName.TabIndex = 0;
            this.labCaliItemName.Text = "CaliItemName";
            // 
            // CalibrationModule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.NavajoWhite;
            this.Controls.Add(this.groupBoxCaliItem);
            this.Name = "CalibrationModule";
            this.Size = new System.Drawing.Size(1283, 96);
            this.groupBoxCaliItem.ResumeLayout(false);
            this.groupBoxCaliItem.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.GroupBox groupBoxCaliItem;
        public System.Windows.Forms.Button btnCaliReadValueH;
        public System.Windows.Forms.Button btnCaliReadValueL;
        public System.Windows.Forms.Label labCaliValueL2;
        public System.Windows.Forms.Label labCaliValueShowH;
        public System.Windows.Forms.Label labCaliValueH2;
        public System.Windows.Forms.Label labCaliValueShowL;
        public System.Windows.Forms.Label labCaliValueH1;
        public System.Windows.Forms.Label labCaliValueL1;
        public System.Windows.Forms.Label labCaliItemName;
        public System.Windows.Forms.Label labCalislope;
        public System.Windows.Forms.Label labCalioffsetshow;
        public System.Windows.Forms.Label labCalioffset;
        public System.Windows.Forms.Label labCalislopeshow;
        public System.Windows.Forms.Label labCaliStatus;
        private System.Windows.Forms.Button btnCaliWrite;
    }
}
