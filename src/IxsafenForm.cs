/*
 * Base form that gives derived forms a ResourceManager for translated strings, plus shared globe
 * and Modbus protocol references. Init must run first: it calls InitMultiLanguage, which loads the
 * resources named after the assembly title. GetString then reads from those resources.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using System.Xml.Serialization;


using System.Drawing.Imaging;
using System.Resources;

namespace Monitor_AP_PV_Inverter
{
    public class IxsafenForm : System.Windows.Forms.Form
    {
        private ResourceManager rm;
        private System.Globalization.CultureInfo culture;

        public Globe globe;

        private ModbusProtocol modbus;
        public ModbusProtocol mb
        {
            get { return modbus; }
            set { modbus = value; }
        }

        public void Init()
        {
            InitMultiLanguage();
        }

        public IxsafenForm()
        {
            
        }

        //取得特定字串
        public string GetString(string st)
        {
            string value;
            try
            {
                value = rm.GetString(st);
            }
            catch (Exception)
            {
                // Any lookup that throws returns the key itself, including a call made while rm is
                // still null before Init. A key that is only absent from the resources comes back
                // as null instead.
                value = st;
            }
            return value;
        }

        //自動取得Application title
        public string AssemblyTitle
        {
            get
            {

                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {

                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    if (titleAttribute.Title != "")
                    {

                        return titleAttribute.Title;

                    }

                }

                // Used when the assembly has no title attribute or its title is empty.
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);

            }
        }

        //初始化多國語系
        public void InitMultiLanguage()
        {
            try
            {
                culture = System.Globalization.CultureInfo.CurrentCulture;

                Assembly asm = this.GetType().Assembly;


                object[] attributes = asm.GetCustomAttributes(typeof(AssemblyTitleAttribute),false);


                // With an assembly title of X, the base name is X.lang, looked up in MainForm's
                // assembly. If the title attribute is missing, attributes[0] throws and the error
                // lands in the message box below.
                rm = new ResourceManager(((AssemblyTitleAttribute)attributes[0]).Title+".lang", typeof(MainForm).Assembly);


                // A failed lookup here, such as one for resources that cannot be found, is caught
                // below and shown in a message box.
                string test = rm.GetString("test",culture);

            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }



        public virtual void InitUI()
        {

        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "IxsafenForm";
            this.Load += new System.EventHandler(this.IxsafenForm_Load);
            this.ResumeLayout(false);
        }

        private void IxsafenForm_Load(object sender, EventArgs e)
        {

        }
   
    }
}
