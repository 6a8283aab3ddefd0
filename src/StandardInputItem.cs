/*
 * Shows one settings value as a label plus a text box, check box or drop-down, validates what is
 * entered and encodes it into two bytes. The constructor picks which controls appear and how wide
 * they are from the input type string, and stores the value format and the Min/Max range. The edit
 * handlers, the update methods and getbytevalue all run CheckInputValue, which writes the encoded
 * result into the shared bytevalue array and the public ok flag. CheckInputValue first calls
 * DoGetcomboBox1, so the drop-down index is read on the UI thread into a cached field before the
 * Combobox and Complex branches use it. Outside code fills the row through the update methods and
 * reads it back through getstrvalue, getbytevalue and the other getters.
 */
using System;
using System.Drawing;
using Monitor_AP_PV_Inverter;
using System.Windows.Forms;


namespace Monitor_AP_PV_Inverter
{
    public partial class StandardInputItem : UserControl
    {
        /// <summary>
        /// Encoded value from the most recent check, high byte at index 0 and low byte at index 1.
        /// Every check overwrites it in place, and getbytevalue returns this same array rather than
        /// a copy, so a caller's reference changes with later checks.
        /// </summary>
        byte[] bytevalue = new byte[2];
        /// <summary>
        /// Drop-down index cached by DoGetcomboBox1, so CheckInputValue and getstrvalue can use it
        /// even when they run off the UI thread.
        /// </summary>
        int DoGetcomboBox1_temp = 0;
        /// <summary>
        /// Chooses which branch the two check methods take; the input type string only chooses
        /// layout and what getstrvalue reads.
        /// </summary>
        valueformat inputvalueformat;
        string inputtype;
        /// <summary>
        /// Bit position that updatecheckboxvalue tests; only the Checkbox constructor branch sets
        /// it, and 16 or more always leaves the box unchecked.
        /// </summary>
        UInt32 checkboxindex = 0;
        /// <summary>
        /// Inclusive range for the checks. When both are 0 the range check is skipped entirely, and
        /// the Textbox tooltip then reads "no range".
        /// </summary>
        int Min, Max;

        /// <summary>
        /// Result of the latest CheckInputValue run, set at the end of the constructor and again
        /// after each edit, index change, update call or getbytevalue call.
        /// </summary>
        public bool ok = false;


        /// <summary>
        /// InputType chooses exactly one branch below. A string that matches none leaves the
        /// designer layout with all four controls and unset format fields, and only the final check
        /// runs. In the branches that test it, a LoginID below locklevel makes the editable control
        /// read-only or disabled.
        /// </summary>
        public StandardInputItem(Size flowlayoutSize, Size labSize, Size textboxSize, string itemname, string itemTitletext, string itemValuetext, string tag, valueformat format, int max, int min, string InputType, UInt32 itemCheckBoxIndex, UInt32 locklevel, string Unit,UInt32 LoginID)
        {
            InitializeComponent();
            if (InputType == "Textbox")
            {
                // Only the text entry branches create a tooltip, and it shows the accepted range
                // when the text box is hovered.
                System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
                // The tooltip goes with the row when a page is rebuilt.
                this.Disposed += delegate { ToolTip1.Dispose(); };
                ToolTip1.AutomaticDelay = 100;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                // The label takes the width left over: for a 300-pixel row and a 70-pixel text box
                // it gets 300 - 10 - 70 = 220 pixels.
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 10 - textboxSize.Width, 20);
                this.textBox1.Name = "Textbox" + itemname;
                this.textBox1.Text = itemValuetext;
                this.textBox1.Size = textboxSize;
                if (LoginID < locklevel)
                {
                    this.textBox1.ReadOnly = true;
                }
                else
                {
                    this.textBox1.ReadOnly = false;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                // The designer adds all four controls to the panel; clearing and re-adding keeps
                // only the label and text box, and FlowLayoutPanel places them left to right in
                // the order they are added.
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.textBox1);
                // The row takes the panel's size, so a parent layout spaces rows by flowlayoutSize
                // instead of the designer's 180x25.
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
                // Same both-zero rule as the checks. With Min 0, Max 600 and Unit "V" the tooltip
                // reads "0~600,Unit=V"; Unit "None" drops the unit part.
                if ((this.Min == 0) && (this.Max == 0))
                {
                    ToolTip1.SetToolTip(this.textBox1, "no range");
                }
                else
                {
                    if (Unit != "None")
                    {
                        ToolTip1.SetToolTip(this.textBox1, this.Min.ToString() + "~" + this.Max.ToString() + ",Unit=" + Unit);
                    }
                    else
                    {
                        ToolTip1.SetToolTip(this.textBox1, this.Min.ToString() + "~" + this.Max.ToString());
                    }
                }
            }
            else if (InputType == "Checkbox")
            {
                this.label1.Name = "Title" + itemname;
                // The empty 10-pixel label acts as an indent, while the check box's own text
                // carries the title.
                this.label1.Text = "";
                this.label1.Size = new System.Drawing.Size(10, 20);
                this.checkBox1.Name = "Checkbox" + itemname;
                this.checkBox1.Text = itemTitletext;
                if (LoginID < locklevel)
                {
                    this.checkBox1.Enabled = false;
                }
                else
                {
                    this.checkBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.checkBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                // Only this branch stores the bit index; rows of other types keep 0.
                this.checkboxindex = itemCheckBoxIndex;
                this.Min = min;
                this.Max = max;
            }
            else if (InputType == "ComplexboxDegree")
            {
                System.Windows.Forms.ToolTip ToolTip1 = new System.Windows.Forms.ToolTip();
                // The tooltip goes with the row when a page is rebuilt.
                this.Disposed += delegate { ToolTip1.Dispose(); };
                ToolTip1.AutomaticDelay = 100;
                
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                // Two boxes share the row here: 300 - 15 - 2 * 70 = 145 pixels for the label on a
                // 300-wide row.
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 15 - textboxSize.Width * 2  , 22);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "Disable";
                this.comboBox1.Size =  textboxSize ;
                // The order matters: the Complex checks leave index 0 as zero, add 100 for index 1
                // and 200 for index 2, and updateComplexboxvalue splits values back using the same
                // order.
                this.comboBox1.Items.Add("Disable");
                this.comboBox1.Items.Add("Lead");
                this.comboBox1.Items.Add("Lag");
                // DropDownList limits the user to listed items, so once something is picked the
                // index is always 0, 1 or 2.
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.textBox1.Name = "Textbox" + itemname;
                this.textBox1.Text = itemValuetext;
                this.textBox1.Size = textboxSize;
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.flowLayoutPanel1.Controls.Add(this.textBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
                // The fixed 0~50 range keeps the Complex encoding within one byte: 50 + 200 = 250.
                ToolTip1.SetToolTip(this.textBox1, "0~50,Unit=1°");
            }

            else if (InputType == "ComboboxGridVoltage")
            {
                // Fixed drop-down width; on a 300-wide row the label gets 300 - 13 - 85 = 202
                // pixels.
                int ComboboxWidghtInt=85;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - ComboboxWidghtInt, 20);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "240V";
                this.comboBox1.Size = new System.Drawing.Size(ComboboxWidghtInt, 10);
                // The stored value is the item index, so the order of these Add calls fixes which
                // number 0 to 4 each voltage is reported as by getstrvalue and the Combobox check.
                this.comboBox1.Items.Add("240V");
                this.comboBox1.Items.Add("230V");
                this.comboBox1.Items.Add("220V");
                this.comboBox1.Items.Add("208V");
                this.comboBox1.Items.Add("208V~240V");
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                // Locked users see the current choice but cannot change it, so
                // SelectedIndexChanged only fires from code.
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "ComboboxModel")
            {
                int ComboboxWidghtInt = 85;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - ComboboxWidghtInt, 18);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "None";
                this.comboBox1.Size = new System.Drawing.Size(ComboboxWidghtInt,20);
                // Index 0 is the first item; updatecomboxvalue("0") selects it, and an index past
                // the fifth item makes that call throw.
                this.comboBox1.Items.Add("None");
                this.comboBox1.Items.Add("H5000");
                this.comboBox1.Items.Add("H5001");
                this.comboBox1.Items.Add("HB5");
                this.comboBox1.Items.Add("HB51");
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "ComboboxMode")
            {
                // The wider drop-down leaves 300 - 13 - 210 = 77 pixels for the label on a
                // 300-wide row.
                int combowightInt = 210;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - combowightInt, 18);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "Back up";
                this.comboBox1.Size = new System.Drawing.Size(combowightInt, 20);
                // Eight items give indexes 0 to 7. A Min/Max range on this row, if set, is
                // compared against that index.
                this.comboBox1.Items.Add("Back up");
                this.comboBox1.Items.Add("Residential");
                this.comboBox1.Items.Add("Back up without feed-in");
                this.comboBox1.Items.Add("Residential without feed-in");
                this.comboBox1.Items.Add("TOU without battery.feed-in");
                this.comboBox1.Items.Add("TOU with battery.feed-in");
                this.comboBox1.Items.Add("String inverter");
                this.comboBox1.Items.Add("Remote control");
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "ComboboxMultimodule")
            {
                int comboboxWindthInt = 120;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - comboboxWindthInt, 18);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "Single";
                this.comboBox1.Size = new System.Drawing.Size(comboboxWindthInt, 20);
                // Index order 0 to 2 is the number this row reports and accepts through
                // updatecomboxvalue.
                this.comboBox1.Items.Add("Single");
                this.comboBox1.Items.Add("Parallel");
                this.comboBox1.Items.Add("Three phase");
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "ComboboxBatteryType")
            {
                int comboboxWindthInt = 120;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - comboboxWindthInt, 18);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "None(Default)";
                this.comboBox1.Size = new System.Drawing.Size(comboboxWindthInt,20);
                // Some item strings end in a space; only the index is reported, so the text itself
                // is never compared.
                this.comboBox1.Items.Add("None(Default)");
                this.comboBox1.Items.Add("Lead-Acid");
                this.comboBox1.Items.Add("Golden Crown ");
                this.comboBox1.Items.Add("Ixsafen ");
                this.comboBox1.Items.Add("Panasonic");
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "ComboboxVoltVAr")
            {
                int comboboxWindthInt = 200;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - comboboxWindthInt, 18);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "Specified Power factor";
                this.comboBox1.Size = new System.Drawing.Size(comboboxWindthInt, 20);
                // Index 0 is the first item, the one pre-set as the text above.
                this.comboBox1.Items.Add("Specified Power factor");
                this.comboBox1.Items.Add("Most aggressive");
                this.comboBox1.Items.Add("Average");
                this.comboBox1.Items.Add("Least aggressive ");
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "ComboboxChargeDischarge")
            {
                int comboboxWindthInt = 120;
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(flowlayoutSize.Width - 13 - comboboxWindthInt, 18);
                this.comboBox1.Name = "comboBox1" + itemname;
                this.comboBox1.Text = "Charge";
                this.comboBox1.Size = new System.Drawing.Size(comboboxWindthInt, 20);
                // Two items, so only indexes 0 and 1 can be selected.
                this.comboBox1.Items.Add("Charge");
                this.comboBox1.Items.Add("Discharge");
                if (LoginID < locklevel)
                {
                    this.comboBox1.Enabled = false;
                }
                else
                {
                    this.comboBox1.Enabled = true;
                }
                this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.Name = itemname;
                this.flowLayoutPanel1.Size = flowlayoutSize;
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.comboBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }

            else if (InputType == "None")
            {
                // Hidden row: everything is zero-sized, and the text is set to "0" so a numeric
                // format still parses and passes whenever the range admits 0.
                this.label1.Name = "Title" + itemname;
                this.label1.Text = itemTitletext;
                this.label1.Size = new System.Drawing.Size(0, 0);
                this.textBox1.Name = "Textbox" + itemname;
                this.textBox1.Text = "0";
                this.textBox1.Size = new System.Drawing.Size(0, 0);
                this.Name = itemname;
                this.flowLayoutPanel1.Size = new System.Drawing.Size(0, 0);
                this.flowLayoutPanel1.Controls.Clear();
                this.flowLayoutPanel1.Controls.Add(this.label1);
                this.flowLayoutPanel1.Controls.Add(this.textBox1);
                this.Size = flowLayoutPanel1.Size;
                this.inputvalueformat = format;
                this.inputtype = InputType;
                this.Min = min;
                this.Max = max;
            }
            // Runs once more with every field in place, so ok reflects the final format, range and
            // control values.
            ok = CheckInputValue();
        }

        /// <summary>
        /// Each keystroke rechecks the text, recolours the box and refreshes ok and bytevalue.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            ok=CheckInputValue();
        }

        private void checkBox1_checkChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Changing the selection rechecks Combobox and Complex rows immediately, refreshing ok and
        /// bytevalue.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ok=CheckInputValue();
        }
        /// <summary>
        /// Joins big-endian bytes: H = 0x01, L = 0xF4 gives 0x0100 + 0xF4 = 500.
        /// </summary>
        public UInt16 TwoBytetoUInt16(byte H, byte L)
        {
            UInt16 temp=0x00;
            temp = H;
            temp <<= 8;
            temp += L;
            return temp;
        }

        /// <summary>
        /// Same join read as signed: H = 0xFF, L = 0x38 gives 0xFF00 (-256) + 56 = -200, the
        /// inverse of how the int16 branches split a negative number.
        /// </summary>
        public Int16 TwoBytetoInt16(byte H, byte L)
        {
            Int16 temp = 0x00;
            temp = H;
            temp <<= 8;
            temp += L;
            return temp;
        }

        /// <summary>
        /// Same checks as CheckInputValue, but reads comboBox1.SelectedIndex directly. When called
        /// off the UI thread it runs itself through Invoke and returns that call's result.
        /// </summary>
        public Boolean DoGetGUIUpdateCheckInputValue()
        {
            // Any exception, including one from Invoke, ends in the outer catch and returns false.
            try
            {
                if (this.InvokeRequired)
                {
                    GetGUIUpdateCheckInputValue d = new GetGUIUpdateCheckInputValue(DoGetGUIUpdateCheckInputValue);
                    // Invoke blocks until the UI thread has run the same method, and its boxed
                    // Boolean result is returned as is.
                    return (Boolean)this.Invoke(d, new object[] { });
                }
                else
                {
                    // This variant does not assign ok, so callers must use the return value.
                    if (inputvalueformat == valueformat.int16)
                    {
                        try
                        {
                            // Convert.ToUInt16 with base 16 accepts a "0x" or "0X" prefix: "0x1F4"
                            // is 500, stored as 0x01, 0xF4. "0xFFFF" read back as Int16 becomes
                            // -1.
                            if ((textBox1.Text.IndexOf("0x") != -1) || (textBox1.Text.IndexOf("0X") != -1))
                            {
                                bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text, 16) >> 8);
                                bytevalue[1] = (byte)Convert.ToUInt16(textBox1.Text, 16);
                            }
                            else if (textBox1.Text.IndexOf("-") != -1)
                            {
                                // A minus sign parses as Int16: "-200" gives high byte (byte)(-200
                                // >> 8) = 0xFF and low byte 0x38, which TwoBytetoInt16 turns back
                                // into -200.
                                bytevalue[0] = (byte)(Convert.ToInt16(textBox1.Text) >> 8);
                                bytevalue[1] = (byte)(Convert.ToInt16(textBox1.Text));
                            }
                            else
                            {
                                // Text that is empty, not a number or above 65535 makes Convert
                                // throw, and the catch below marks the box red.
                                bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text) >> 8);
                                bytevalue[1] = (byte)(Convert.ToUInt16(textBox1.Text));
                            }

                            Int16 tempvalue = TwoBytetoInt16(bytevalue[0], bytevalue[1]);
                            // Min and Max are int, so the signed value is compared directly; for
                            // example -200 passes a -500~500 range.
                            if ((Min != 0) || (Max != 0))
                            {
                                if ((tempvalue < Min) || (tempvalue > Max))
                                {
                                    textBox1.BackColor = Color.Red;
                                    return false;
                                }
                            }
                            // Passing input restores the normal background, clearing the red from
                            // an earlier failure.
                            textBox1.BackColor = SystemColors.Window;
                        }
                        catch
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    }
                    else if (inputvalueformat == valueformat.uint16)
                    {
                        try
                        {
                            if ((textBox1.Text.IndexOf("0x") != -1) || (textBox1.Text.IndexOf("0X") != -1))
                            {
                                bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text, 16) >> 8);
                                bytevalue[1] = (byte)Convert.ToUInt16(textBox1.Text, 16);
                            }
                            else
                                if (textBox1.Text.IndexOf("-") != -1)
                                {
                                    // Unsigned rows reject a minus sign before parsing, so "-5"
                                    // fails at once without reaching Convert.
                                    textBox1.BackColor = Color.Red;
                                    return false;
                                }
                            else
                            {
                                bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text) >> 8);
                                bytevalue[1] = (byte)(Convert.ToUInt16(textBox1.Text));
                            }

                            UInt16 tempvalue = TwoBytetoUInt16(bytevalue[0], bytevalue[1]);
                            if ((Min != 0) || (Max != 0))
                            {
                                // A negative Min or Max makes Convert.ToUInt16 throw, and the
                                // catch then reports every value on this row as invalid.
                                if ((tempvalue < Convert.ToUInt16(Min)) || (tempvalue > Convert.ToUInt16(Max)))
                                {
                                    textBox1.BackColor = Color.Red;
                                    return false;
                                }
                            }
                            textBox1.BackColor = SystemColors.Window;
                        }
                        catch
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    }
                    else if (inputvalueformat == valueformat.BOOL)
                    {
                        try
                        {
                            // A checked box encodes as 0x01, 0x00, which TwoBytetoUInt16 would
                            // read as 256; an unchecked box gives 0.
                            if (checkBox1.Checked == true)
                            {
                                bytevalue[0] = 0x01;
                                bytevalue[1] = 0x00;
                            }
                            else if (checkBox1.Checked == false)
                            {
                                bytevalue[0] = 0x00;
                                bytevalue[1] = 0x00;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (inputvalueformat == valueformat.Combobox)
                    {
                        try
                        {
                            // Reads SelectedIndex directly because this method is already on the
                            // UI thread. This branch leaves the text box colour unchanged.
                            bytevalue[0] = (byte)(((UInt16)comboBox1.SelectedIndex) >> 8);
                            bytevalue[1] = (byte)((UInt16)comboBox1.SelectedIndex);
                            UInt16 tempvalue = TwoBytetoUInt16(bytevalue[0], bytevalue[1]);
                            if ((Min != 0) || (Max != 0))
                            {
                                if ((tempvalue < Convert.ToUInt16(Min)) || (tempvalue > Convert.ToUInt16(Max)))
                                {
                                    return false;
                                }
                            }
                        }
                        catch
                        {
                            return false;
                        }
                    }
                    else if (inputvalueformat == valueformat.Complex)
                    {
                        try
                        {
                            if ((textBox1.Text.IndexOf("0x") != -1) || (textBox1.Text.IndexOf("0X") != -1))
                            {
                                bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text, 16) >> 8);
                                bytevalue[1] = (byte)Convert.ToUInt16(textBox1.Text, 16);
                            }
                            else
                                if (textBox1.Text.IndexOf("-") != -1)
                                {
                                    textBox1.BackColor = Color.Red;
                                    return false;
                                }
                            else
                            {
                                bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text) >> 8);
                                bytevalue[1] = (byte)(Convert.ToUInt16(textBox1.Text));
                            }
                            // The drop-down picks the hundreds: text "30" with Lead gives low byte
                            // 130, with Lag 230. Disable or no selection forces 0, and writing
                            // Text raises TextChanged when it changes, which reruns the check.
                            switch (comboBox1.SelectedIndex)
                            {
                                case 0:
                                    {
                                        bytevalue[1] = 0;
                                        textBox1.Text = "0";
                                        break;
                                    }
                                case 1:
                                    {
                                        bytevalue[1] = (byte)(bytevalue[1] + 100);
                                        break;
                                    }
                                case 2:
                                    {
                                        bytevalue[1] = (byte)(bytevalue[1] + 200);
                                        break;
                                    }
                                default:
                                    {

                                        bytevalue[1] = 0;
                                        textBox1.Text = "0";
                                        break;
                                    }
                                    
                            }
                            
                            UInt16 tempvalue = TwoBytetoUInt16(bytevalue[0], bytevalue[1]);
                            if ((Min != 0) || (Max != 0))
                            {
                                if ((tempvalue < Convert.ToUInt16(Min)) || (tempvalue > Convert.ToUInt16(Max)))
                                {
                                    textBox1.BackColor = Color.Red;
                                    return false;
                                }
                            }
                            textBox1.BackColor = SystemColors.Window;
                        }
                        catch
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    }
                    // Reaching here means the value passed, and bytevalue now holds its encoding.
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Copies comboBox1.SelectedIndex into DoGetcomboBox1_temp, hopping to the UI thread
        /// through Invoke when needed. Exceptions are swallowed, so on failure the cached index
        /// keeps its previous value.
        /// </summary>
        public void DoGetcomboBox1()
        {
            try
            {
                if (this.InvokeRequired)
                {
                    GetcomboBox1 d = new GetcomboBox1(DoGetcomboBox1);
                    this.Invoke(d, new object[] { });
                }
                else
                {
                      DoGetcomboBox1_temp = comboBox1.SelectedIndex;
                  }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Validates the current control state for the stored format, writes the encoding into
        /// bytevalue and colours the text box. It returns true for formats it does not handle and
        /// for BOOL rows.
        /// </summary>
        private Boolean CheckInputValue()
        {
            // The cached index must be refreshed first, because the Combobox and Complex branches
            // below read DoGetcomboBox1_temp rather than the control.
            DoGetcomboBox1();
            if (inputvalueformat == valueformat.int16)
            {
                try
                {
                    if ((textBox1.Text.IndexOf("0x") != -1) || (textBox1.Text.IndexOf("0X") != -1))
                    {
                        bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text, 16) >> 8);
                        bytevalue[1] = (byte)Convert.ToUInt16(textBox1.Text, 16);
                    }
                    else if (textBox1.Text.IndexOf("-") != -1)
                    {
                        bytevalue[0] = (byte)(Convert.ToInt16(textBox1.Text) >> 8);
                        bytevalue[1] = (byte)(Convert.ToInt16(textBox1.Text));
                    }
                    else
                    {
                        bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text) >> 8);
                        bytevalue[1] = (byte)(Convert.ToUInt16(textBox1.Text));
                    }

                    Int16 tempvalue = TwoBytetoInt16(bytevalue[0], bytevalue[1]);
                    if ((Min != 0) || (Max != 0))
                    {
                        if ((tempvalue < Min) || (tempvalue > Max))
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    }
                    textBox1.BackColor = SystemColors.Window;
                }
                catch
                {
                    textBox1.BackColor = Color.Red;
                    return false;
                }
            }
            else if (inputvalueformat == valueformat.uint16)
            {
                try
                {
                    if ((textBox1.Text.IndexOf("0x") != -1) || (textBox1.Text.IndexOf("0X") != -1))
                    {
                        bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text, 16) >> 8);
                        bytevalue[1] = (byte)Convert.ToUInt16(textBox1.Text, 16);
                    }
                    else
                        if (textBox1.Text.IndexOf("-") != -1)
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    else
                    {
                        bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text) >> 8);
                        bytevalue[1] = (byte)(Convert.ToUInt16(textBox1.Text));
                    }

                    UInt16 tempvalue = TwoBytetoUInt16(bytevalue[0], bytevalue[1]);
                    if ((Min != 0) || (Max != 0))
                    {
                        if ((tempvalue < Convert.ToUInt16(Min)) || (tempvalue > Convert.ToUInt16(Max)))
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    }
                    textBox1.BackColor = SystemColors.Window;
                }
                catch
                {
                    textBox1.BackColor = Color.Red;
                    return false;
                }
            }
            else if (inputvalueformat == valueformat.BOOL)
            {
                try
                {
                    if (checkBox1.Checked == true)
                    {
                        bytevalue[0] = 0x01;
                        bytevalue[1] = 0x00;
                    }
                    else if (checkBox1.Checked == false)
                    {
                        bytevalue[0] = 0x00;
                        bytevalue[1] = 0x00;
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            else if (inputvalueformat == valueformat.Combobox)
            {
                try
                {
                    bytevalue[0] = (byte)(((UInt16)DoGetcomboBox1_temp) >> 8);
                    // Cached index split into bytes: index 3 gives 0x00, 0x03 and tempvalue 3,
                    // which is then compared with Min and Max.
                    bytevalue[1] = (byte)(DoGetcomboBox1_temp);
                    UInt16 tempvalue = TwoBytetoUInt16(bytevalue[0], bytevalue[1]);

                    if ((Min != 0) || (Max != 0))
                    {
                        if ((tempvalue < Convert.ToUInt16(Min)) || (tempvalue > Convert.ToUInt16(Max)))
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    // Only a conversion failure colours the text box here; a value out of range
                    // just returns false.
                    textBox1.BackColor = Color.Red;
                    return false;
                }
            }
            else if (inputvalueformat == valueformat.Complex)
            {
                try
                {
                    if ((textBox1.Text.IndexOf("0x") != -1) || (textBox1.Text.IndexOf("0X") != -1))
                    {
                        bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text, 16) >> 8);
                        bytevalue[1] = (byte)Convert.ToUInt16(textBox1.Text, 16);
                    }
                    else
                        if (textBox1.Text.IndexOf("-") != -1)
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    else
                    {
                        bytevalue[0] = (byte)(Convert.ToUInt16(textBox1.Text) >> 8);
                        bytevalue[1] = (byte)(Convert.ToUInt16(textBox1.Text));
                    }
                    // Same hundreds encoding as above, driven by the cached index so it matches
                    // what getstrvalue reports.
                    switch (DoGetcomboBox1_temp)
                    {
                        case 0:
                            {
                                bytevalue[1] = 0;
                                // Writing "0" reruns this method through TextChanged; that nested
                                // run sees "0" again, so the text no longer changes and no further
                                // event follows.
                                textBox1.Text = "0";

                                break;
                            }
                        case 1:
                            {
                                bytevalue[1] = (byte)(bytevalue[1] + 100);
                                break;
                            }
                        case 2:
                            {
                                bytevalue[1] = (byte)(bytevalue[1] + 200);
                                break;
                            }
                        default:
                            {

                                bytevalue[1] = 0;
                                textBox1.Text = "0";
                                break;
                            }
                    }
                    
                    // The combined value is range-checked, so with Lag selected a Min/Max must
                    // allow numbers from 200 up.
                    UInt16 tempvalue = TwoBytetoUInt16(bytevalue[0], bytevalue[1]);
                    if ((Min != 0) || (Max != 0))
                    {
                        if ((tempvalue < Convert.ToUInt16(Min)) || (tempvalue > Convert.ToUInt16(Max)))
                        {
                            textBox1.BackColor = Color.Red;
                            return false;
                        }
                    }
                    textBox1.BackColor = SystemColors.Window;
                }
                catch
                {
                    textBox1.BackColor = Color.Red;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Delegate types passed to Invoke so both methods can rerun themselves on the UI thread.
        /// </summary>
        public delegate Boolean GetGUIUpdateCheckInputValue();
        public delegate void GetcomboBox1();

        /// <summary>
        /// 以外部值更新此物件的值
        /// </summary>
        /// <param name="strvalue"></param>
        public void updatevalue(string strvalue)
        {
            // Setting Text already fires TextChanged when the text differs; the explicit check
            // also covers an unchanged string.
            textBox1.Text = strvalue;
            ok=CheckInputValue();
        }

        public void updatecheckboxvalue(string checkboxvaluestr)
        {
            UInt16 bitmask = 0;
            // Empty input counts as 0. Convert.ToDecimal accepts forms like "5.0", and the cast
            // drops any fraction; values outside 0 to 65535 make the cast throw, and nothing here
            // catches it.
            if (checkboxvaluestr == "") checkboxvaluestr = "0";
            UInt16 checkboxvalue = 0;
            checkboxvalue = (UInt16)Convert.ToDecimal(checkboxvaluestr);
            if (checkboxindex < 16)
            {
                // Tests one bit: value 5 (binary 101) with index 2 gives mask 4, and 5 & 4 = 4, so
                // the box is checked; with index 1, 5 & 2 = 0 leaves it unchecked.
                bitmask = (UInt16)Math.Pow(2.0f, checkboxindex);
                bitmask = (UInt16)(checkboxvalue & bitmask);
                if (bitmask > 0) checkBox1.Checked = true;
                else checkBox1.Checked = false;
            }
            else
            {
                checkBox1.Checked = false;
            }
            ok=CheckInputValue();
        }

        public void updateComplexboxvalue(string comboxvaluestr)
        {
            // Empty input counts as 0, which selects the first drop-down item with the text "0".
            if (comboxvaluestr == "") comboxvaluestr = "0";
            UInt16 comboxvalue = 0;
            comboxvalue = (UInt16)Convert.ToDecimal(comboxvaluestr);
            // Inverse of the Complex encoding: 230 gives index 230 / 100 = 2 and text 230 % 100 =
            // 30.
            UInt16 comboboxindex = (UInt16)(comboxvalue / 100);
            // Setting SelectedIndex reruns the check with the old text; the final call below sees
            // both parts updated. An index above 2 throws ArgumentOutOfRangeException.
            comboBox1.SelectedIndex = comboboxindex;
            comboboxindex = (UInt16)(comboxvalue % 100);
            textBox1.Text = comboboxindex.ToString();
            ok=CheckInputValue();
        }

        public void updatecomboxvalue(string comboxvaluestr)
        {
            if (comboxvaluestr == "") comboxvaluestr = "0";
            UInt16 comboxvalue = 0;
            comboxvalue = (UInt16)Convert.ToDecimal(comboxvaluestr);
            // The number is used directly as an item index; a value past the list's last index
            // throws ArgumentOutOfRangeException.
            comboBox1.SelectedIndex = comboxvalue;
            ok=CheckInputValue();
        }

        public UInt32 getcheckboxindex()
        {
            return checkboxindex;
        }
        public string getinputtype()
        {
            return inputtype;
        }

        /// <summary>
        /// Read directly from the control, unlike the cached index, so it needs the UI thread.
        /// </summary>
        public Int32 getcomboxindex()
        {
            return comboBox1.SelectedIndex;
        }

        /// <summary>
        /// Reports the value as text according to the input type. Drop-down rows give the index,
        /// Complexbox rows give only the text box part without the hundreds, and "None" or unknown
        /// types give "0".
        /// </summary>
        public string getstrvalue()
        {
            if (getinputtype() == "Textbox")
            {
                if (textBox1.Text != null) return textBox1.Text;
                else return "0";
            }
            else if (getinputtype() == "Checkbox")
            {
                if (checkBox1.Checked) { return "1"; }
                else { return "0"; }
            }
            else if (getinputtype().Contains("Combobox"))
            {
                // Refreshes the cached index first, so this works from another thread; with
                // nothing selected it reports "-1".
                if (comboBox1 != null) { DoGetcomboBox1(); return DoGetcomboBox1_temp.ToString(); }
                else return "0";
            }
            else if (getinputtype().Contains("Complexbox"))
            {
                if (textBox1.Text != null) return textBox1.Text;
                else return "0";
            }
            else
            {
                return "0";
            }
        }

        /// <summary>
        /// Rechecks first so the returned bytes match the current controls. The same array object
        /// is returned on each call.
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
    }
}
