/*
 * Entry point. It shows the login dialog until login is accepted, cancelled or retried too often.
 * It then always runs MainForm, with the dialog's ID index on success or 0 otherwise.
 */
using System;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;

namespace Monitor_AP_PV_Inverter
{
    static class Program
    {
        private static Mutex appMutex;
        /// <summary>
        /// 應用程式的主要進入點。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            int Etimes = 0;
            uint IDindex=0;
            string Temp_UserID="";
            uint GetIDindex=0;
            // OK breaks with the dialog's IDindex, and Cancel breaks with 0. Each Retry adds one
            // to Etimes and carries its IDindex into the next dialog, so the fourth Retry ends the
            // loop with 0. Any other result reopens the dialog without counting.
            while (true)
            {
                using (LoginForm login = new LoginForm(1))
                {
                    login.SetcomboBoxID(IDindex);
                    DialogResult result = login.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        Temp_UserID = login.LogID;
                        IDindex= login.IDindex;
                        GetIDindex = login.IDindex;
                        break;
                    }
                    else if (result == DialogResult.Cancel)
                    {
                        GetIDindex=0;
                        Etimes = 4;
                        break;
                    }
                    else if(result==DialogResult.Retry)
                    {
                        Temp_UserID = login.LogID;
                        IDindex=login.IDindex;
                        Etimes++;
                    }
                }
                if (Etimes > 3)
                {
                    GetIDindex=0;
                    break;
                }
                
            }
            Application.ApplicationExit += new EventHandler(OnApplicationExit);
            Application.EnableVisualStyles();
            Application.Run(new MainForm(GetIDindex));
        }

        /// <summary>
        /// Does nothing while appMutex is null.
        /// </summary>
        static void OnApplicationExit(object sender, EventArgs e)
        {
            //釋放mutex   
            if (appMutex != null)
            {
                appMutex.ReleaseMutex();
                appMutex.Close();
            }
        }
    }
}
