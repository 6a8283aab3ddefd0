/*
 * Serves as an options dialog for the serial link and Modbus values kept in the main form's
 * settings object. The constructor keeps the MainForm reference, Load fills the controls from
 * those settings, and OK checks the three number boxes, writes every value back into the same
 * settings, then closes.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;

namespace Monitor_AP_PV_Inverter
{
    public partial class OptionsForm : IxsafenForm
    {
        private MainForm mainform;
        
        public OptionsForm(MainForm main)
        {
            mainform = main;
            InitializeComponent();
        }// OptionsForm

        
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            LoadListboxes();
        }// OptionsForm_Load
        
        private void LoadListboxes()
        {
            // Lists only the ports present when the form loads; with none, the port box stays
            // empty and unselected.
            string[] ports = SerialPort.GetPortNames();
            foreach (string port in ports)
            {
                comboBoxPort.Items.Add(port);

            }
            // An empty stored port picks the first listed port, if any; otherwise the stored name
            // is matched against the list text.
            if (mainform.globe.globesetting.Port.ToString() == "")
            {
                if (comboBoxPort.Items.Count > 0)
                    comboBoxPort.SelectedIndex = 0;
            }
            else
                comboBoxPort.SelectedItem = mainform.globe.globesetting.Port.ToString();
            
            // Listed highest first, so index 0 is 230400.
            string[] baudrate = { "230400","115200","57600","38400","19200","9600"};
            foreach (string port in baudrate)
            {
                comboBoxBaudrate.Items.Add(port);

            }
            comboBoxBaudrate.SelectedIndex = 1;
            // An empty stored rate selects 230400; otherwise the stored text is matched, e.g.
            // "9600" picks the last entry.
            if (mainform.globe.globesetting.baudrate.ToString() == "")
                comboBoxBaudrate.SelectedIndex = 0;
            else
                comboBoxBaudrate.SelectedItem = mainform.globe.globesetting.baudrate.ToString();
            // Numbers are shown through ToString, so a stored 0 appears as "0".
            if (mainform.globe.globesetting.SlaveID.ToString() != "")
                textBoxSlaveID.Text = mainform.globe.globesetting.SlaveID.ToString();
            if (mainform.globe.globesetting.StartAddress.ToString() != "")
                textBoxStartAddress.Text = mainform.globe.globesetting.StartAddress.ToString();
            if (mainform.globe.globesetting.RegisterQuantity.ToString() != "")
                textBoxRegisterQuantity.Text = mainform.globe.globesetting.RegisterQuantity.ToString();
        }// LoadListboxes

        /// <summary>
        /// Values are written straight into the shared settings, and the form closes only after
        /// every field has been stored. A number box that does not convert stores nothing and
        /// keeps the form open.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            byte slaveID;
            UInt16 number;
            // An empty box passes; only text that fails to parse as a byte (0–255) or UInt16
            // (0–65535), such as "300" for the slave ID, stops the save.
            if ((textBoxSlaveID.Text != "" && !byte.TryParse(textBoxSlaveID.Text, out slaveID))
                || (textBoxStartAddress.Text != "" && !UInt16.TryParse(textBoxStartAddress.Text, out number))
                || (textBoxRegisterQuantity.Text != "" && !UInt16.TryParse(textBoxRegisterQuantity.Text, out number)))
            {
                MessageBox.Show("Plaese fill all fields");
                return;
            }
            // With no selection, the stored port and baud rate stay as they were.
            if(comboBoxPort.SelectedIndex !=-1)
                mainform.globe.globesetting.Port = comboBoxPort.SelectedItem.ToString();
            if (comboBoxBaudrate.SelectedIndex != -1)
                mainform.globe.globesetting.baudrate = comboBoxBaudrate.SelectedItem.ToString();            
            // An empty box stores 0, and Convert cannot fail here because the text already parsed
            // above.
            if (textBoxSlaveID.Text != "")
                mainform.globe.globesetting.SlaveID = Convert.ToByte(textBoxSlaveID.Text);
            else mainform.globe.globesetting.SlaveID = 0;
            if (textBoxStartAddress.Text != "")
                mainform.globe.globesetting.StartAddress = Convert.ToUInt16(textBoxStartAddress.Text);
            else mainform.globe.globesetting.StartAddress = 0;
            if (textBoxRegisterQuantity.Text != "")
                mainform.globe.globesetting.RegisterQuantity = Convert.ToUInt16(textBoxRegisterQuantity.Text);
            else mainform.globe.globesetting.RegisterQuantity = 0;
            Close();
        }// buttonOK_Click

        private void comboBoxPort_SelectedIndexChanged(object sender, EventArgs e)
        {
        }// comboBoxPort_SelectedIndexChanged

   
    }// Class OptionsForm
}// Namespace
