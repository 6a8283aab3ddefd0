namespace Monitor_AP_PV_Inverter
{
    partial class ViewCali_Step2
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flowLayoutPanelInputitems = new System.Windows.Forms.FlowLayoutPanel();
            this.labStatus = new System.Windows.Forms.Label();
            this.btnReadData = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.btnNext = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // flowLayoutPanelInputitems
            // 
            this.flowLayoutPanelInputitems.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanelInputitems.Location = new System.Drawing.Point(4, 29);
            this.flowLayoutPanelInputitems.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanelInputitems.Name = "flowLayoutPanelInputitems";
            this.flowLayoutPanelInputitems.Size = new System.Drawing.Size(1085, 327);
            this.flowLayoutPanelInputitems.TabIndex = 17;
            // 
            // labStatus
            // 
            this.labStatus.Font = new System.Drawing.Font("PMingLiU", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.labStatus.Location = new System.Drawing.Point(28, 377);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(307, 92);
            this.labStatus.TabIndex = 16;
            this.labStatus.Text = "label5";
            // 
            // btnReadData
            // 
            this.btnReadData.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.btnReadData.Location = new System.Drawing.Point(360, 538);
            this.btnReadData.Name = "btnReadData";
            this.btnReadData.Size = new System.Drawing.Size(406, 44);
            this.btnReadData.TabIndex = 15;
            this.btnReadData.Text = "Read";
            this.btnReadData.UseVisualStyleBackColor = true;
            this.btnReadData.Click += new System.EventHandler(this.btnReadData_Click);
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
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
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
            this.label1.Text = "Step 2";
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
            // ViewCali_Step2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.flowLayoutPanelInputitems);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.btnReadData);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnNext);
            this.Name = "ViewCali_Step2";
            this.Size = new System.Drawing.Size(1089, 599);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnNext;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnReadData;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelInputitems;
    }
}
