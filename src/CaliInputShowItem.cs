/*
 * A WinForms control for one calibration item, showing its name, its setting string for the high
 * or low point, its unit, and a text box for the meter value. The constructor builds the controls,
 * then OnInit reads the item from the main form and fills them. Each text change reruns
 * CheckInputValue, which parses the text into a two-byte buffer, turns the box red on failure and
 * stores the result in ok. getbytevalue repeats that check before returning the buffer.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Monitor_AP_PV_Inverter
{
    public class CaliInputShowItem : UserControl
    {
        /// <summary>
        /// Selects which item OnInit asks main for.
        /// </summary>
        public MainForm.CalibrationItemIndex ModuleIndex;
        private MainForm main;
        private MainForm.CalibrationItemHighLow HighLow;
        private int Min;
        private int Max;
        private valueformat inputvalueformat = valueformat.DECIMAL;
        /// <summary>
        /// Holds the high byte at index 0. getbytevalue returns this same array, so callers see
        /// later rewrites.
        /// </summary>
        private byte[] bytevalue = new byte[2];
        /// <summary>
        /// Result of the latest check, refreshed on each text change and each getbytevalue call.
        /// </summary>
        public bool ok = false;

        private System.ComponentModel.IContainer components = null;
        private Label label2;
        private Label label9;
        private TextBox textBoxCaliMeterValueInput;
        private Label labCaliItemValueUnitName;
        private Label label11;
        private Label labCaliItemNameTag1;
        private Label label4;
        private Label labCaliItemValueString;
        private Label labCaliItemNameTag2;
        private GroupBox groupBox1;

        public CaliInputShowItem(MainForm.CalibrationItemIndex Num, MainForm.CalibrationItemHighLow highlow, MainForm mainform)
        {
            InitializeComponent();
            ModuleIndex = Num;
            main = mainform;
            HighLow = highlow;
            OnInit();
        }

        /// <summary>
        /// Needs main, ModuleIndex and HighLow set first, so the constructor calls it last. Setting
        /// the box text here raises TextChanged, which runs the first check.
        /// </summary>
        public void OnInit()
        {
            MainForm.CalibrationItemType tmpItem = main.GetCalibrationItemByIndex(ModuleIndex);
            this.labCaliItemNameTag1.Text = tmpItem.Name;
            this.labCaliItemNameTag2.Text = tmpItem.Name;
            if (HighLow == MainForm.CalibrationItemHighLow.High)
                this.labCaliItemValueString.Text = tmpItem.StringAnalogySetValueH;
            else
                this.labCaliItemValueString.Text = tmpItem.StringAnalogySetValueL;
            this.labCaliItemValueUnitName.Text = tmpItem.StringAnalogySetValueUnitName;
            this.textBoxCaliMeterValueInput.Name = "textBox" + tmpItem.Name;
            if (HighLow == MainForm.CalibrationItemHighLow.High)
                this.textBoxCaliMeterValueInput.Text = tmpItem.AnalogySetValueH.ToString();
            else
                this.textBoxCaliMeterValueInput.Text = tmpItem.AnalogySetValueL.ToString();
        }

        public string getstrvalue()
        {
            return this.textBoxCaliMeterValueInput.Text;
        }
        /// <summary>
        /// Rechecks first, so ok describes the text the returned bytes came from.
        /// </summary>
        public byte[] getbytevalue()
        {
             ok = CheckInputValue();
             return bytevalue;
        }
        public valueformat getvalueformat()
        {
             return inputvalueformat;
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }
        private void labCaliItemValueUnitName_Click(object sender, EventArgs e)
        {
        }
        private void textBoxCaliMeterValueInput_TextChanged(object sender, EventArgs e)
        {
            ok = this.CheckInputValue();
        }

        public ushort TwoBytetoUInt16(byte H, byte L)
        {
            ushort tmpValue = 0;
            tmpValue = H;
            tmpValue = (ushort)(tmpValue << 8);
            tmpValue += L;
            return tmpValue;
        }
        /// <summary>
        /// For example, H = 0xFF and L = 0x01 give 0xFF01, read as -255.
        /// </summary>
        public short TwoBytetoInt16(byte H, byte L)
        {
            short tmpValue = 0;
            tmpValue = H;
            tmpValue = (short)(tmpValue << 8);
            tmpValue += L;
            return tmpValue;
        }

        /// <summary>
        /// Traces: "0x1F4" is read as hex, giving 500, then bytes 0x01, 0xF4. "12.7" gives 12, then
        /// 0x00, 0x0C. "-1" gives 0xFF, 0xFF.
        /// </summary>
        private bool CheckInputValue()
        {
            if (inputvalueformat == valueformat.DECIMAL)
            {
                try
                {
                    Decimal idata;
                    if (getstrvalue().IndexOf("0x") != -1 || getstrvalue().IndexOf("0X") != -1)
                        idata = Convert.ToDecimal(Convert.ToUInt16(getstrvalue(), 16));
                    else
                        idata = Convert.ToDecimal(getstrvalue());
                    // The register word, high byte first, that getbytevalue hands out. Fractions are
                    // dropped and a negative value is kept as its two's complement.
                    UInt16 word = (UInt16)Decimal.ToInt32(idata);
                    // The buffer is written before the range test, so it also holds values that
                    // fail that test.
                    bytevalue[0] = (byte)(word >> 8);
                    bytevalue[1] = (byte)word;

                    // The range test applies only when a bound is nonzero. A negative bound makes
                    // Convert.ToUInt16 throw, which ends in the catch.
                    if (Min != 0 || Max != 0)
                    {
                        if (idata < Convert.ToUInt16(Min) || idata > Convert.ToUInt16(Max))
                        {
                            this.textBoxCaliMeterValueInput.BackColor = Color.Red;
                            return false;
                        }
                    }
                    this.textBoxCaliMeterValueInput.BackColor = SystemColors.Window;

                }
                catch
                {
                    // Empty or unparsable text, or a value beyond the Int32 range, lands here and
                    // leaves the buffer at its previous bytes.
                    this.textBoxCaliMeterValueInput.BackColor = Color.Red;
                    return false;
                }
            }
            // Formats other than DECIMAL pass without any parsing.
            return true;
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
        /// Places every label and the text box inside one group box and wires TextChanged to the
        /// check.
        /// </summary>
        private void InitializeComponent()
        {
            this.label11 = new System.Windows.Forms.Label();
            this.labCaliItemNameTag1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.labCaliItemValueString = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxCaliMeterValueInput = new System.Windows.Forms.TextBox();
            this.labCaliItemValueUnitName = new System.Windows.Forms.Label();
            this.labCaliItemNameTag2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(186, 14);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(32, 12);
            this.label11.TabIndex = 10;
            this.label11.Text = "Meter";
            this.label11.Click += new System.EventHandler(this.label11_Click);
            // 
            // labCaliItemNameTag1
            // 
            this.labCaliItemNameTag1.Location = new System.Drawing.Point(28, 36);
            this.labCaliItemNameTag1.Name = "labCaliItemNameTag1";
            this.labCaliItemNameTag1.Size = new System.Drawing.Size(78, 22);
            this.labCaliItemNameTag1.TabIndex = 3;
            this.labCaliItemNameTag1.Text = "CaliItemNameTag1";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(104, 36);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(11, 12);
            this.label4.TabIndex = 6;
            this.label4.Text = "=";
            // 
            // labCaliItemValueString
            // 
            this.labCaliItemValueString.AutoSize = true;
            this.labCaliItemValueString.Location = new System.Drawing.Point(121, 36);
            this.labCaliItemValueString.Name = "labCaliItemValueString";
            this.labCaliItemValueString.Size = new System.Drawing.Size(33, 12);
            this.labCaliItemValueString.TabIndex = 7;
            this.labCaliItemValueString.Text = "String";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "Setting";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(290, 31);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(11, 22);
            this.label9.TabIndex = 6;
            this.label9.Text = "=";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxCaliMeterValueInput
            // 
            this.textBoxCaliMeterValueInput.BackColor = System.Drawing.SystemColors.Window;
            this.textBoxCaliMeterValueInput.Location = new System.Drawing.Point(312, 31);
            this.textBoxCaliMeterValueInput.Name = "textBoxCaliMeterValueInput";
            this.textBoxCaliMeterValueInput.Size = new System.Drawing.Size(100, 22);
            this.textBoxCaliMeterValueInput.TabIndex = 14;
            this.textBoxCaliMeterValueInput.TextChanged += new System.EventHandler(this.textBoxCaliMeterValueInput_TextChanged);
            // 
            // labCaliItemValueUnitName
            // 
            this.labCaliItemValueUnitName.Location = new System.Drawing.Point(418, 29);
            this.labCaliItemValueUnitName.Name = "labCaliItemValueUnitName";
            this.labCaliItemValueUnitName.Size = new System.Drawing.Size(32, 22);
            this.labCaliItemValueUnitName.TabIndex = 13;
            this.labCaliItemValueUnitName.Text = "Unit";
            this.labCaliItemValueUnitName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labCaliItemValueUnitName.Click += new System.EventHandler(this.labCaliItemValueUnitName_Click);
            // 
            // labCaliItemNameTag2
            // 
            this.labCaliItemNameTag2.Location = new System.Drawing.Point(206, 36);
            this.labCaliItemNameTag2.Name = "labCaliItemNameTag2";
            this.labCaliItemNameTag2.Size = new System.Drawing.Size(78, 22);
            this.labCaliItemNameTag2.TabIndex = 15;
            this.labCaliItemNameTag2.Text = "CaliItemNameTag1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labCaliItemNameTag1);
            this.groupBox1.Controls.Add(this.labCaliItemNameTag2);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.textBoxCaliMeterValueInput);
            this.groupBox1.Controls.Add(this.labCaliItemValueString);
            this.groupBox1.Controls.Add(this.labCaliItemValueUnitName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(1, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 63);
            this.groupBox1.TabIndex = 16;
            this.groupBox1.TabStop = false;
            // 
            // CaliInputShowItem
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupBox1);
            this.Name = "CaliInputShowItem";
            this.Size = new System.Drawing.Size(469, 66);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
    }

}
