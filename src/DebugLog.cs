/*
 * Writes debug messages to DebugLog.txt in the startup folder, and per-device power history lines
 * to daily files under PW3_LOG. DEBUG first passes each message to the main form's display
 * callback, so the globe property must be set before DEBUG is called. It writes to the file only
 * when debug mode is 1, and empties the file once it reaches 5 MB. PW3_LOG opens, writes and
 * closes its file on each call.
 */
using System;
using System.IO;
using System.Windows.Forms;
namespace Monitor_AP_PV_Inverter
{
    public class DebugLog
    {
        private StreamWriter sw;
        private FileStream fs;

        private StreamWriter sw_PW3;
        private FileStream fs_PW3;
       
        /// <summary>
        /// Only the value 1 turns on file output in DEBUG.
        /// </summary>
        private int IfDebug;

        private Globe gb;
        public Globe globe
        {
            get { return gb; }
            set { gb = value; }
        }

        /// <summary>
        /// Lines written since the last size check; DEBUG reads the file size only once this passes
        /// 100.
        /// </summary>
        int count = 0;

        //避免多執行緒發生無法鎖定檔案的狀況
        private object thisLock = new object();

        //紀錄檔位置
        string SettingFilePath = Application.StartupPath + "\\DebugLog.txt";

        //PW3歷史資訊資料夾位置
        string PW3HistoryFolderPath = Application.StartupPath + "\\PW3_LOG\\";
        
        public DebugLog(int debug)
        {
            string loc = SettingFilePath;

            // FileMode.Create empties any log left from an earlier run.
            fs = new FileStream(loc, FileMode.Create, FileAccess.Write);

            sw = new StreamWriter(fs);// 設定寫入檔名
            sw.AutoFlush = true; // 設定自動更新 Buffer 的內容至檔案中
                        IfDebug = debug;
        }

        //destructor
        ~DebugLog()
        {
            // fs is null when the constructor could not open the file.
            if (fs != null) fs.Close();
        }

        //輸出Debug訊息
        public void DEBUG(string msg)
        {
            if (this.gb.main.CallbackShowDebugLog != null) this.gb.main.CallbackShowDebugLog(msg);

            if (IfDebug != 1)
                return;
            // Threads write one at a time, so none writes to a stream that another has just
            // closed at the 5 MB rollover.
            lock (thisLock)
            {
                try
                {
                    if (count > 100)
                    {
                        //檢查檔案大小
                        FileInfo info = new FileInfo(SettingFilePath);
                        long fileSize = info.Length;
                        // This is integer division in kilobytes: 5,242,880 bytes gives 5120 and
                        // triggers the reset, while 5,242,879 bytes gives 5119 and does not.
                        if ((fileSize / 1024) >= 5120) //檔案超過5M
                        {
                            fs.Close();
                            string loc = SettingFilePath;
                            fs = new FileStream(loc, FileMode.Create, FileAccess.Write);

                            sw = new StreamWriter(fs);// 設定寫入檔名
                            sw.AutoFlush = true; // 設定自動更新 Buffer 的內容至檔案中
                        }

                        // The count is reset whether or not the file was emptied, so the next
                        // check comes after another 101 lines.
                        count = 0;
                    }

                    string s = String.Format("{0:G}: {1}", System.DateTime.Now, msg);
                    sw.WriteLine(s);
                    count++;
                }
                finally
                {
                }
            }
        }

        //輸出Debug訊息
        public void PW3_LOG(string msg, string slaveid)
        {
            try
            {
                // Each slave id gets its own folder, and each day gets its own file named in
                // yyyyMMdd form.
                string loc = PW3HistoryFolderPath + slaveid + "\\";
                if (!Directory.Exists(loc)) //歷史資料夾不存在
                    Directory.CreateDirectory(loc);

                string todayDate = System.DateTime.Now.ToString("yyyyMMdd");

                string date_path = loc + todayDate + ".txt";

                bool isNew = false;

                if (!File.Exists(date_path)) //如果不存在，先創一個
                {
                    fs_PW3 = new FileStream(date_path, FileMode.Create, FileAccess.Write);

                    isNew = true;
                }
                else //存在的話，繼續寫
                {
                    fs_PW3 = new FileStream(date_path, FileMode.Append, FileAccess.Write);
                }

                sw_PW3 = new StreamWriter(fs_PW3);// 設定寫入檔名
                sw_PW3.AutoFlush = true; // 設定自動更新 Buffer 的內容至檔案中

                // The column header goes only into a file this call created, so later calls that
                // append to the same file do not repeat it.
                if (isNew) 
                    sw_PW3.WriteLine("Time,TotalWattHour,MonthWattHour,TotalWatt,RphaseWatt,SphaseWatt,TphaseWatt");


                sw_PW3.WriteLine(msg);

                fs_PW3.Close();
            }
            finally
            {
            }
    
            
        }
    }
}
