namespace Monitor_AP_PV_Inverter
{
    partial class ViewCali_ShowInfo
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
            this.labInfo = new System.Windows.Forms.Label();
            this.btnToStep1 = new System.Windows.Forms.Button();
            this.btnPrev = new System.Windows.Forms.Button();
            this.btnWriteCail = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Location = new System.Drawing.Point(3, 5);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(810, 328);
            this.labInfo.TabIndex = 0;
            this.labInfo.Text = "label1";
            // 
            // btnToStep1
            // 
            this.btnToStep1.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.btnToStep1.Location = new System.Drawing.Point(898, 538);
            this.btnToStep1.Name = "btnToStep1";
            this.btnToStep1.Size = new System.Drawing.Size(178, 44);
            this.btnToStep1.TabIndex = 15;
            this.btnToStep1.Text = "TOP";
            this.btnToStep1.UseVisualStyleBackColor = true;
            this.btnToStep1.Click += new System.EventHandler(this.btnToStep1_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.btnPrev.Location = new System.Drawing.Point(16, 538);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(178, 44);
            this.btnPrev.TabIndex = 19;
            this.btnPrev.Text = "<-Prev";
            this.btnPrev.UseVisualStyleBackColor = true;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnWriteCail
            // 
            this.btnWriteCail.Font = new System.Drawing.Font("PMingLiU", 9F, System.Drawing.FontStyle.Bold);
            this.btnWriteCail.Location = new System.Drawing.Point(360, 538);
            this.btnWriteCail.Name = "btnWriteCail";
            this.btnWriteCail.Size = new System.Drawing.Size(406, 44);
            this.btnWriteCail.TabIndex = 20;
            this.btnWriteCail.Text = "Write Cail";
            this.btnWriteCail.UseVisualStyleBackColor = true;
            this.btnWriteCail.Click += new System.EventHandler(this.btnWriteCail_Click);
            // 
            // ViewCali_ShowInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.btnWriteCail);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.btnToStep1);
            this.Controls.Add(this.labInfo);
            this.Name = "ViewCali_ShowInfo";
            this.Size = new System.Drawing.Size(1089, 599);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Button btnToStep1;
        private System.Windows.Forms.Button btnPrev;
        private System.Windows.Forms.Button btnWriteCail;
    }
}
