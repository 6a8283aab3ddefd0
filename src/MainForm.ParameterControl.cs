using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace Monitor_AP_PV_Inverter
{
    public partial class MainForm : IxsafenForm
    {
        /// <summary>
        /// Builds the four parameter grids (ID Data, Set Info, Calibration Info, Remote Setting
        /// Info) inside panelParaCheckResult. A status of 0 means the CSV read failed, so it only
        /// disables the check and write buttons and builds nothing. Otherwise every globe parameter
        /// list must already be filled, because the label arrays are sized from their Count values.
        /// </summary>
        public void GreateParameterLabel(int status)
        {
            if (status == 0)
            {
                buttonParameterCheck.Enabled = false;
                buttonParameterWrite.Enabled = false;
            }
            else
            {
                labelID_DataParameterAddress = new Label[globe.ID_Data_Parameter.Count];
                tooltipID_DataParameterName = new ToolTip[globe.ID_Data_Parameter.Count];
                labelID_DataParameterValue = new Label[globe.ID_Data_Parameter.Count];
                labelID_DataParameterDeviceRead = new Label[globe.ID_Data_Parameter.Count];
                // Each parameter takes one column 60 pixels wide (infoposi_y) with three stacked
                // rows: address, expected value and device value. line_cnt sets 16 columns per
                // band. positionY is the top of the first band; the section header sits 25 pixels
                // above it.
                int positionX = 5, positionY = 40, rowPositionY = 0, line_cnt = 16, infoposi_y = 60;
                #region first parameter
                //first parameter
                Label labelParameterData = new Label();
                labelParameterData.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                labelParameterData.Name = "labelID_DataParameter";
                labelParameterData.Text = "ID Data          :";
                labelParameterData.Height = 20;
                labelParameterData.Width = 200;
                labelParameterData.Location = new System.Drawing.Point(positionX, positionY - 25);
                Font fontParameterData = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelParameterData.Font = fontParameterData;
                panelParaCheckResult.Controls.Add(labelParameterData);

                Label labelParameterData_Result = new Label();
                labelParameterData_Result.Name = "labelID_DataParameter_Result";
                labelParameterData_Result.Text = "";
                labelParameterData_Result.Height = 20;
                labelParameterData_Result.Width = 350;
                labelParameterData_Result.Location = new System.Drawing.Point(positionX + labelParameterData.Width + 20, positionY - 25);
                Font fontParameterData_Result = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelParameterData_Result.Font = fontParameterData_Result;
                panelParaCheckResult.Controls.Add(labelParameterData_Result);

                for (int i = 0; i < globe.ID_Data_Parameter.Count; i++)
                {
                    labelID_DataParameterAddress[i] = new Label();
                    labelID_DataParameterAddress[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelID_DataParameterAddress[i].Name = "labelID_DataParameterAddress" + i;
                    labelID_DataParameterAddress[i].Text = globe.ID_Data_Parameter[i].Address;
                    labelID_DataParameterAddress[i].Height = 20;
                    labelID_DataParameterAddress[i].Width = infoposi_y;
                    // Each band of 16 parameters is three rows tall, so the band offset is (i /
                    // 16) * 20 + (i / 16) * 2 * 20 = (i / 16) * 60. For i = 17 (band 1, column 1)
                    // the address label lands at x = 5 + 1 * 60 = 65 and y = 40 + 60 = 100. The
                    // value label then goes to y 120 and the device label to y 140.
                    rowPositionY = positionY + i / line_cnt * labelID_DataParameterAddress[i].Height + ((i / line_cnt) * 2 * labelID_DataParameterAddress[i].Height);
                    // The column is i % 16, so every 16th parameter wraps back to x = 5 at the
                    // start of a new band.
                    labelID_DataParameterAddress[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelID_DataParameterAddress[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelID_DataParameterAddress[i]);

                    labelID_DataParameterValue[i] = new Label();
                    labelID_DataParameterValue[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelID_DataParameterValue[i].Name = "labelID_DataParameterValue" + i;
                    labelID_DataParameterValue[i].Text = globe.ID_Data_Parameter[i].Value;
                    labelID_DataParameterValue[i].Height = 20;
                    labelID_DataParameterValue[i].Width = infoposi_y;
                    labelID_DataParameterValue[i].BackColor = System.Drawing.Color.YellowGreen;
                    // The expected value sits one row (20 pixels) below the address, which is why
                    // rowPositionY is moved on before Location is set.
                    rowPositionY = rowPositionY + labelID_DataParameterValue[i].Height;
                    labelID_DataParameterValue[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelID_DataParameterValue[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelID_DataParameterValue[i]);

                    labelID_DataParameterDeviceRead[i] = new Label();
                    labelID_DataParameterDeviceRead[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelID_DataParameterDeviceRead[i].Name = "labelID_DataParameterDeviceRead" + i;
                    // "--" stays until a check thread fills in the value read from the device.
                    labelID_DataParameterDeviceRead[i].Text = "--";
                    labelID_DataParameterDeviceRead[i].Height = 20;
                    labelID_DataParameterDeviceRead[i].Width = infoposi_y;
                    labelID_DataParameterDeviceRead[i].BackColor = System.Drawing.Color.Yellow;
                    // After this step rowPositionY is the top of the last device row drawn, and
                    // the next section is placed relative to it.
                    rowPositionY = rowPositionY + labelID_DataParameterDeviceRead[i].Height;
                    labelID_DataParameterDeviceRead[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelID_DataParameterDeviceRead[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelID_DataParameterDeviceRead[i]);

                    // All three labels of a column share one ToolTip, so hovering over any of them
                    // shows the parameter name.
                    tooltipID_DataParameterName[i] = new ToolTip();
                    tooltipID_DataParameterName[i].SetToolTip(labelID_DataParameterAddress[i], globe.ID_Data_Parameter[i].Name);
                    tooltipID_DataParameterName[i].SetToolTip(labelID_DataParameterValue[i], globe.ID_Data_Parameter[i].Name);
                    tooltipID_DataParameterName[i].SetToolTip(labelID_DataParameterDeviceRead[i], globe.ID_Data_Parameter[i].Name);
                }
                #endregion First 

                #region second parameter

                labelSet_InfoParameterAddress = new Label[globe.Set_Info_Parameter.Count];
                tooltipSet_InfoParameterName = new ToolTip[globe.Set_Info_Parameter.Count];
                labelSet_InfoParameterValue = new Label[globe.Set_Info_Parameter.Count];
                labelSet_InfoParameterDeviceRead = new Label[globe.Set_Info_Parameter.Count];
                positionX = 5;
                // Each section starts 50 pixels below the top of the last device row of the
                // section above. Its header therefore lands 25 pixels below that row, just clear
                // of its 20 pixel height. If a section list is empty, rowPositionY does not move
                // and the next header is drawn only 50 pixels lower.
                positionY = rowPositionY + 50;
                line_cnt = 16;

                //second parameter
                Label labelSet_InfoParameter = new Label();
                labelSet_InfoParameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                labelSet_InfoParameter.Name = "labelSet_InfoParameter";
                labelSet_InfoParameter.Text = "Set Info         :";
                labelSet_InfoParameter.Height = 20;
                labelSet_InfoParameter.Width = 200;
                labelSet_InfoParameter.Location = new System.Drawing.Point(positionX, positionY - 25);
                Font fontSet_InfoParameter = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelSet_InfoParameter.Font = fontSet_InfoParameter;
                panelParaCheckResult.Controls.Add(labelSet_InfoParameter);

                Label labelSet_InfoParameter_Result = new Label();
                labelSet_InfoParameter_Result.Name = "labelSet_InfoParameter_Result";
                labelSet_InfoParameter_Result.Text = "";
                labelSet_InfoParameter_Result.Height = 20;
                labelSet_InfoParameter_Result.Width = 350;
                labelSet_InfoParameter_Result.Location = new System.Drawing.Point(positionX + labelSet_InfoParameter.Width + 20, positionY - 25);
                Font fontSet_InfoParameter_Result = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelSet_InfoParameter_Result.Font = fontSet_InfoParameter_Result;
                panelParaCheckResult.Controls.Add(labelSet_InfoParameter_Result);

                for (int i = 0; i < globe.Set_Info_Parameter.Count; i++)
                {
                    labelSet_InfoParameterAddress[i] = new Label();
                    labelSet_InfoParameterAddress[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelSet_InfoParameterAddress[i].Name = "labelSet_InfoParameterAddress" + i;
                    labelSet_InfoParameterAddress[i].Text = globe.Set_Info_Parameter[i].Address;
                    labelSet_InfoParameterAddress[i].Height = 20;
                    labelSet_InfoParameterAddress[i].Width = infoposi_y;
                    rowPositionY = positionY + i / line_cnt * labelSet_InfoParameterAddress[i].Height + ((i / line_cnt) * 2 * labelSet_InfoParameterAddress[i].Height);
                    labelSet_InfoParameterAddress[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelSet_InfoParameterAddress[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelSet_InfoParameterAddress[i]);

                    labelSet_InfoParameterValue[i] = new Label();
                    labelSet_InfoParameterValue[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelSet_InfoParameterValue[i].Name = "labelSet_InfoParameterValue" + i;
                    labelSet_InfoParameterValue[i].Text = globe.Set_Info_Parameter[i].Value;
                    labelSet_InfoParameterValue[i].Height = 20;
                    labelSet_InfoParameterValue[i].Width = infoposi_y;
                    labelSet_InfoParameterValue[i].BackColor = System.Drawing.Color.YellowGreen;
                    rowPositionY = rowPositionY + labelSet_InfoParameterValue[i].Height;
                    labelSet_InfoParameterValue[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelSet_InfoParameterValue[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelSet_InfoParameterValue[i]);

                    labelSet_InfoParameterDeviceRead[i] = new Label();
                    labelSet_InfoParameterDeviceRead[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelSet_InfoParameterDeviceRead[i].Name = "labelSet_InfoParameterDeviceRead" + i;
                    labelSet_InfoParameterDeviceRead[i].Text = "--";
                    labelSet_InfoParameterDeviceRead[i].Height = 20;
                    labelSet_InfoParameterDeviceRead[i].Width = infoposi_y;
                    labelSet_InfoParameterDeviceRead[i].BackColor = System.Drawing.Color.Yellow;
                    rowPositionY = rowPositionY + labelSet_InfoParameterDeviceRead[i].Height;
                    labelSet_InfoParameterDeviceRead[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelSet_InfoParameterDeviceRead[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelSet_InfoParameterDeviceRead[i]);

                    tooltipSet_InfoParameterName[i] = new ToolTip();
                    tooltipSet_InfoParameterName[i].SetToolTip(labelSet_InfoParameterAddress[i], globe.Set_Info_Parameter[i].Name);
                    tooltipSet_InfoParameterName[i].SetToolTip(labelSet_InfoParameterValue[i], globe.Set_Info_Parameter[i].Name);
                    tooltipSet_InfoParameterName[i].SetToolTip(labelSet_InfoParameterDeviceRead[i], globe.Set_Info_Parameter[i].Name);

                }
                #endregion Second 

                #region third parameter
                labelCalibration_InfoParameterAddress = new Label[globe.Calibration_Info_Parameter.Count];
                tooltipCalibration_InfoParameterName = new ToolTip[globe.Calibration_Info_Parameter.Count];
                labelCalibration_InfoParameterValue = new Label[globe.Calibration_Info_Parameter.Count];
                labelCalibration_InfoParameterDeviceRead = new Label[globe.Calibration_Info_Parameter.Count];
                positionX = 5;
                positionY = rowPositionY + 50;
                line_cnt = 16;

                //third parameter
                Label labelCalibration_InfoParameter = new Label();
                labelCalibration_InfoParameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                labelCalibration_InfoParameter.Name = "labelCalibration_InfoParameter";
                labelCalibration_InfoParameter.Text = "Calibration Info :";
                labelCalibration_InfoParameter.Height = 20;
                labelCalibration_InfoParameter.Width = 200;
                labelCalibration_InfoParameter.Location = new System.Drawing.Point(positionX, positionY - 25);
                Font fontCalibration_InfoParameter = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelCalibration_InfoParameter.Font = fontCalibration_InfoParameter;
                panelParaCheckResult.Controls.Add(labelCalibration_InfoParameter);

                Label labelCalibration_InfoParameter1_Result = new Label();
                labelCalibration_InfoParameter1_Result.Name = "labelCalibration_Info1Parameter_Result";
                labelCalibration_InfoParameter1_Result.Text = "";
                labelCalibration_InfoParameter1_Result.Height = 20;
                labelCalibration_InfoParameter1_Result.Width = 350;
                labelCalibration_InfoParameter1_Result.Location = new System.Drawing.Point(positionX + labelCalibration_InfoParameter.Width + 20, positionY - 25);
                Font fontCalibration_InfoParameter1_Result = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelCalibration_InfoParameter1_Result.Font = fontCalibration_InfoParameter1_Result;
                panelParaCheckResult.Controls.Add(labelCalibration_InfoParameter1_Result);

                Label labelCalibration_InfoParameter2_Result = new Label();
                labelCalibration_InfoParameter2_Result.Name = "labelCalibration_Info2Parameter_Result";
                labelCalibration_InfoParameter2_Result.Text = "";
                labelCalibration_InfoParameter2_Result.Height = 20;
                labelCalibration_InfoParameter2_Result.Width = 350;
                // Calibration Info has two result labels side by side. The second starts at x = 5
                // + 200 + 350 + 20 = 575, right after the first.
                labelCalibration_InfoParameter2_Result.Location = new System.Drawing.Point(positionX + labelCalibration_InfoParameter.Width + labelCalibration_InfoParameter1_Result.Width + 20, positionY - 25);
                Font fontCalibration_InfoParameter2_Result = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelCalibration_InfoParameter2_Result.Font = fontCalibration_InfoParameter2_Result;
                panelParaCheckResult.Controls.Add(labelCalibration_InfoParameter2_Result);
                for (int i = 0; i < globe.Calibration_Info_Parameter.Count; i++)
                {
                    labelCalibration_InfoParameterAddress[i] = new Label();
                    labelCalibration_InfoParameterAddress[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelCalibration_InfoParameterAddress[i].Name = "labelCalibration_InfoParameterAddress" + i;
                    labelCalibration_InfoParameterAddress[i].Text = globe.Calibration_Info_Parameter[i].Address;
                    labelCalibration_InfoParameterAddress[i].Height = 20;
                    labelCalibration_InfoParameterAddress[i].Width = infoposi_y;
                    rowPositionY = positionY + i / line_cnt * labelCalibration_InfoParameterAddress[i].Height + ((i / line_cnt) * 2 * labelCalibration_InfoParameterAddress[i].Height);
                    labelCalibration_InfoParameterAddress[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelCalibration_InfoParameterAddress[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelCalibration_InfoParameterAddress[i]);

                    labelCalibration_InfoParameterValue[i] = new Label();
                    labelCalibration_InfoParameterValue[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelCalibration_InfoParameterValue[i].Name = "labelCalibration_InfoParameterValue" + i;
                    labelCalibration_InfoParameterValue[i].Text = globe.Calibration_Info_Parameter[i].Value;
                    labelCalibration_InfoParameterValue[i].Height = 20;
                    labelCalibration_InfoParameterValue[i].Width = infoposi_y;
                    rowPositionY = rowPositionY + labelCalibration_InfoParameterValue[i].Height;
                    labelCalibration_InfoParameterValue[i].BackColor = System.Drawing.Color.YellowGreen;
                    labelCalibration_InfoParameterValue[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelCalibration_InfoParameterValue[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelCalibration_InfoParameterValue[i]);

                    labelCalibration_InfoParameterDeviceRead[i] = new Label();
                    labelCalibration_InfoParameterDeviceRead[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelCalibration_InfoParameterDeviceRead[i].Name = "labelCalibration_InfoParameterDeviceRead" + i;
                    labelCalibration_InfoParameterDeviceRead[i].Text = "--";
                    labelCalibration_InfoParameterDeviceRead[i].Height = 20;
                    labelCalibration_InfoParameterDeviceRead[i].Width = infoposi_y;
                    rowPositionY = rowPositionY + labelCalibration_InfoParameterDeviceRead[i].Height;
                    labelCalibration_InfoParameterDeviceRead[i].BackColor = System.Drawing.Color.Yellow;
                    labelCalibration_InfoParameterDeviceRead[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelCalibration_InfoParameterDeviceRead[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelCalibration_InfoParameterDeviceRead[i]);

                    tooltipCalibration_InfoParameterName[i] = new ToolTip();
                    tooltipCalibration_InfoParameterName[i].SetToolTip(labelCalibration_InfoParameterAddress[i], globe.Calibration_Info_Parameter[i].Name);
                    tooltipCalibration_InfoParameterName[i].SetToolTip(labelCalibration_InfoParameterValue[i], globe.Calibration_Info_Parameter[i].Name);
                    tooltipCalibration_InfoParameterName[i].SetToolTip(labelCalibration_InfoParameterDeviceRead[i], globe.Calibration_Info_Parameter[i].Name);
                }
                #endregion third

                #region fourth parameter
                

                labelRemote_Setting_InfoParameterAddress = new Label[globe.Remote_Setting_Info_Parameter.Count];
                tooltipRemote_Setting_InfoParameterName = new ToolTip[globe.Remote_Setting_Info_Parameter.Count];
                labelRemote_Setting_InfoParameterValue = new Label[globe.Remote_Setting_Info_Parameter.Count];
                labelRemote_Setting_InfoParameterDeviceRead = new Label[globe.Remote_Setting_Info_Parameter.Count];
                positionX = 5;
                positionY = rowPositionY + 50;
                line_cnt = 16;

                //fourth parameter
                Label labelRemote_Setting_InfoParameter = new Label();
                labelRemote_Setting_InfoParameter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                labelRemote_Setting_InfoParameter.Name = "labelRemote_Setting_InfoParameter";
                labelRemote_Setting_InfoParameter.Text = "Remote Setting Info:";
                labelRemote_Setting_InfoParameter.Height = 20;
                labelRemote_Setting_InfoParameter.Width = 200;
                labelRemote_Setting_InfoParameter.Location = new System.Drawing.Point(positionX, positionY - 25);
                Font fontRemote_Setting_InfoParameter = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelRemote_Setting_InfoParameter.Font = fontRemote_Setting_InfoParameter;
                panelParaCheckResult.Controls.Add(labelRemote_Setting_InfoParameter);


                Label labelRemote_Setting_InfoParameter_Result = new Label();
                labelRemote_Setting_InfoParameter_Result.Name = "labelRemote_Setting_InfoParameter_Result";
                labelRemote_Setting_InfoParameter_Result.Text = "";
                labelRemote_Setting_InfoParameter_Result.Height = 20;
                labelRemote_Setting_InfoParameter_Result.Width = 350;
                labelRemote_Setting_InfoParameter_Result.Location = new System.Drawing.Point(positionX + labelRemote_Setting_InfoParameter.Width + 20, positionY - 25);
                Font fontRemote_Setting_InfoParameter_Result = new Font("新細明體", 12.0f, FontStyle.Bold, GraphicsUnit.Point,
                    ((Byte)(136)));
                labelRemote_Setting_InfoParameter_Result.Font = fontRemote_Setting_InfoParameter_Result;
                panelParaCheckResult.Controls.Add(labelRemote_Setting_InfoParameter_Result);

                for (int i = 0; i < globe.Remote_Setting_Info_Parameter.Count; i++)
                {
                    labelRemote_Setting_InfoParameterAddress[i] = new Label();
                    labelRemote_Setting_InfoParameterAddress[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelRemote_Setting_InfoParameterAddress[i].Name = "labelRemote_Setting_InfoParameterAddress" + i;
                    labelRemote_Setting_InfoParameterAddress[i].Text = globe.Remote_Setting_Info_Parameter[i].Address;
                    labelRemote_Setting_InfoParameterAddress[i].Height = 20;
                    labelRemote_Setting_InfoParameterAddress[i].Width = infoposi_y;
                    rowPositionY = positionY + i / line_cnt * labelRemote_Setting_InfoParameterAddress[i].Height + ((i / line_cnt) * 2 * labelRemote_Setting_InfoParameterAddress[i].Height);
                    labelRemote_Setting_InfoParameterAddress[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelRemote_Setting_InfoParameterAddress[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelRemote_Setting_InfoParameterAddress[i]);

                    labelRemote_Setting_InfoParameterValue[i] = new Label();
                    labelRemote_Setting_InfoParameterValue[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelRemote_Setting_InfoParameterValue[i].Name = "labelRemote_Setting_InfoParameterValue" + i;
                    labelRemote_Setting_InfoParameterValue[i].Text = globe.Remote_Setting_Info_Parameter[i].Value;
                    labelRemote_Setting_InfoParameterValue[i].Height = 20;
                    labelRemote_Setting_InfoParameterValue[i].Width = infoposi_y;
                    rowPositionY = rowPositionY + labelRemote_Setting_InfoParameterValue[i].Height;
                    labelRemote_Setting_InfoParameterValue[i].BackColor = System.Drawing.Color.YellowGreen;
                    labelRemote_Setting_InfoParameterValue[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelRemote_Setting_InfoParameterValue[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelRemote_Setting_InfoParameterValue[i]);

                    labelRemote_Setting_InfoParameterDeviceRead[i] = new Label();
                    labelRemote_Setting_InfoParameterDeviceRead[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                    labelRemote_Setting_InfoParameterDeviceRead[i].Name = "labelRemote_Setting_InfoParameterDeviceRead" + i;
                    labelRemote_Setting_InfoParameterDeviceRead[i].Text = "--";
                    labelRemote_Setting_InfoParameterDeviceRead[i].Height = 20;
                    labelRemote_Setting_InfoParameterDeviceRead[i].Width = infoposi_y;
                    rowPositionY = rowPositionY + labelRemote_Setting_InfoParameterDeviceRead[i].Height;
                    labelRemote_Setting_InfoParameterDeviceRead[i].BackColor = System.Drawing.Color.Yellow;
                    labelRemote_Setting_InfoParameterDeviceRead[i].Location = new System.Drawing.Point(positionX + i % line_cnt * labelRemote_Setting_InfoParameterDeviceRead[i].Width, rowPositionY);
                    panelParaCheckResult.Controls.Add(labelRemote_Setting_InfoParameterDeviceRead[i]);

                    tooltipRemote_Setting_InfoParameterName[i] = new ToolTip();
                    tooltipRemote_Setting_InfoParameterName[i].SetToolTip(labelRemote_Setting_InfoParameterAddress[i], globe.Remote_Setting_Info_Parameter[i].Name);
                    tooltipRemote_Setting_InfoParameterName[i].SetToolTip(labelRemote_Setting_InfoParameterValue[i], globe.Remote_Setting_Info_Parameter[i].Name);
                    tooltipRemote_Setting_InfoParameterName[i].SetToolTip(labelRemote_Setting_InfoParameterDeviceRead[i], globe.Remote_Setting_Info_Parameter[i].Name);
                }
                #endregion fourth parameter
            }

        }

        /// <summary>
        /// Reads one parameter set from ParameterFile\&lt;filename&gt;.csv next to the executable
        /// and appends it to data. Returns 1 on success and 0 on any failure. The sheet needs a
        /// version row first, then for this set three rows in order: "&lt;ParameterName&gt;
        /// Address", "&lt;ParameterName&gt; Name" and "&lt;ParameterName&gt; Value". Each row keeps
        /// its label in the first cell and one parameter per column after it.
        /// </summary>
        public int GetParameterfileDate(string filename, string ParameterName, ref List<ParameterTable> data, ref string Version)
        {
            // status counts the markers found: the version label, the address row found while
            // scanning, the address label again while parsing, the name label and the value label.
            // The method fails unless all five are seen (status >= 5).
            int status = 0;
            string str_catname = filename + ".csv";
            string File_Dir_Path = Application.StartupPath + "\\ParameterFile";
            //檢查是否有原始檔案
            if (!File.Exists(File_Dir_Path + "\\" + str_catname))
            {
                return 0;
            }
            if (!Directory.Exists(File_Dir_Path))
            {
                return 0;
            }
            else
            {
                //備份一份原始檔案
                string paranamefilename = File_Dir_Path + "\\" + filename + "temp.csv";
                if (File.Exists(paranamefilename))
                {
                    File.SetAttributes(paranamefilename, FileAttributes.Normal);
                    File.Delete(paranamefilename);
                }
                File.Copy(File_Dir_Path + "\\" + str_catname, paranamefilename, true);
                using (CsvFileReader reader = new CsvFileReader(paranamefilename))
                {

                    CsvRow row = new CsvRow();
                    //read version
                    reader.ReadRow(row);
                    foreach (string s in row)
                    {
                        if (s.Contains("Version"))
                        {
                            status++;
                        }
                        else
                        {
                            if (status > 0)
                            {
                                Version = s;
                                break;
                            }
                            else
                            {
                                return 0;
                            }
                        }
                    }
                    uint offset = 0, readcnt = 0;
                    // Only the first cell of each row is tested (note the break). The scan stops
                    // on the first row whose label holds both ParameterName and "Address", and
                    // that row is left in row for parsing.
                    while (reader.ReadRow(row))
                    {
                        foreach (string s in row)
                        {
                            if (s.Contains(ParameterName) && s.Contains("Address"))
                            {
                                status++;
                                readcnt = offset;
                            }
                            else
                            {
                                offset++;
                            }
                            break;
                        }
                        if (status > 1)
                        {
                            break;
                        }
                        // offset counts the rows skipped. After more than 50 rows without the
                        // address label, the set is treated as missing.
                        if (offset > 50)
                        {
                            return 0;
                        }
                    }
                    //read address
                    int index = 0;
                    // Empty address cells are dropped, so data holds one entry per non-empty
                    // address, in column order. columns keeps each column's entry in data, or -1
                    // for an empty address, so names and values below land on their own address.
                    List<int> columns = new List<int>();
                    foreach (string s in row)
                    {
                        if (s.Contains(ParameterName) && s.Contains("Address"))
                        {
                            status++;
                        }
                        else if (s != "")
                        {
                            columns.Add(data.Count);
                            ParameterTable parametertable = new ParameterTable();
                            parametertable.SetParameterAddress(s);
                            data.Add(parametertable);
                        }
                        else
                        {
                            columns.Add(-1);
                        }
                    }

                    // A set with no addresses counts as a failure even when all its labels are
                    // present.
                    if (data.Count == 0)
                    {
                        return 0;
                    }

                    //read name
                    reader.ReadRow(row);
                    index = 0;
                    foreach (string s in row)
                    {
                        if (s.Contains(ParameterName) && s.Contains("Name"))
                        {
                            status++;
                        }
                        else
                        {
                            if (s != "" && index < columns.Count && columns[index] >= 0)
                            {
                                data[columns[index]].SetParameterName(s);
                            }
                            // Here index also advances on empty cells, so names and values are
                            // matched to addresses by column position; a column without an
                            // address is skipped.
                            index++;
                        }
                    }


                    //read value
                    reader.ReadRow(row);
                    index = 0;
                    foreach (string s in row)
                    {
                        if (s.Contains(ParameterName) && s.Contains("Value"))
                        {
                            status++;
                        }
                        else
                        {
                            if (s != "" && index < columns.Count && columns[index] >= 0)
                            {
                                data[columns[index]].SetParameterValue(s);
                            }
                            index++;
                        }
                    }
                }
                //刪除備份檔案
                File.Delete(paranamefilename);
                // Fewer than five markers means a label row was missing or misnamed, and the
                // caller gets 0 even though data may already hold entries.
                if (status < 5)
                {
                    return 0;
                }
                return 1;
            }
        }
        /// <summary>
        /// Reloads all four parameter sets from EEPROM_parameter.csv, rebuilds the grids, then
        /// starts a background thread that checks the device against them. The parameter buttons
        /// stay disabled until a thread or the error path enables them again.
        /// </summary>
        private void buttonParameterCheck_Click(object sender, EventArgs e)
        {
            //待機狀態
            DoGUIParameterSettingEnableBtn(false);
            checkBoxCurrentTime.Checked = false;

            globe.ID_Data_Parameter.Clear();
            // Every GetParameterfileDate call writes the version from the same first row into
            // CsvParameterVersion, so the later calls leave it unchanged.
            globe.ReadCsvFileStatus = GetParameterfileDate("EEPROM_parameter", "ID Data", ref globe.ID_Data_Parameter, ref globe.CsvParameterVersion);
            int i = 0;
            double dTemp = 0;
            //將csv檔案版本加入EEPROM Version
            if (globe.ReadCsvFileStatus != 0)
            {
                //從第一個parameter裡面找EEPROM Version
                foreach (ParameterTable pmt in globe.ID_Data_Parameter)
                {
                    if (pmt.Name == "EEPROM Version")
                    {
                        break;
                    }
                    else
                    {
                        i++;
                    }
                }
                // The sheet version is turned into a whole number by moving the decimal point
                // right until none is left. For example "1.23" becomes 12.3 and then 123. That
                // number replaces the expected value of the "EEPROM Version" parameter.
                dTemp = double.Parse(globe.CsvParameterVersion);
                while (true)
                {
                    if (dTemp.ToString().IndexOf(".") == -1)
                    {
                        break;
                    }
                    dTemp = dTemp * 10;
                }
                // If no ID Data parameter is named "EEPROM Version", i ends equal to Count and no
                // value is changed.
                if (i < globe.ID_Data_Parameter.Count)
                {
                    globe.ID_Data_Parameter[i].SetParameterValue(dTemp.ToString());
                }
            }
            //clear all data
            globe.Set_Info_Parameter.Clear();
            // Each call keeps an earlier failure, so the error branch below sees a failure of any
            // of the four reads.
            globe.ReadCsvFileStatus &= GetParameterfileDate("EEPROM_parameter", "Set Info", ref globe.Set_Info_Parameter, ref globe.CsvParameterVersion);

            globe.Calibration_Info_Parameter.Clear();
            globe.ReadCsvFileStatus &= GetParameterfileDate("EEPROM_parameter", "Calibration Info", ref globe.Calibration_Info_Parameter, ref globe.CsvParameterVersion);

            globe.Remote_Setting_Info_Parameter.Clear();
            globe.ReadCsvFileStatus &= GetParameterfileDate("EEPROM_parameter", "Remote Setting Info", ref globe.Remote_Setting_Info_Parameter, ref globe.CsvParameterVersion);
            //if something wrong
            if (globe.ReadCsvFileStatus == 0)
            {
                labelCSVParameterVersion.Text = "error";
                //待機狀態
                DoGUIParameterSettingEnableBtn(true);
            }
            else
            {
                //clear parameter panel
                // The last check's tooltips, labels and the labels' own fonts are released first.
                foreach (ToolTip[] tooltips in new ToolTip[][] { tooltipID_DataParameterName, tooltipSet_InfoParameterName, tooltipCalibration_InfoParameterName, tooltipRemote_Setting_InfoParameterName })
                    if (tooltips != null) foreach (ToolTip tooltip in tooltips) tooltip.Dispose();
                Control[] oldLabels = new Control[panelParaCheckResult.Controls.Count];
                panelParaCheckResult.Controls.CopyTo(oldLabels, 0);
                foreach (Control oldLabel in oldLabels)
                {
                    Font font = oldLabel.Font;
                    oldLabel.Dispose();
                    if (font != panelParaCheckResult.Font) font.Dispose();
                }
                panelParaCheckResult.Controls.Clear();

                //greate parameter table
                GreateParameterLabel(globe.ReadCsvFileStatus);
                //set csv Parameter version
                labelCSVParameterVersion.Text = globe.CsvParameterVersion;

                mb.Close();

                //clear listBox                
                DoGUIClearlistBoxRegisterStatus();


                // Check ID Data
                ParameterizedThreadStart parameterizedthreadstartTemp1 = new ParameterizedThreadStart(CheckAllParameter);
                // The check runs on its own thread, which keeps the UI thread responsive during
                // device I/O.
                Thread ThreadRegister1 = new Thread(parameterizedthreadstartTemp1);
                sReadWriteParameter sReadWriteParameter_Temp1;
                // sReadWriteParameter is a struct. Boxing it into arg11 copies it, so the thread
                // gets its own set of settings.
                sReadWriteParameter_Temp1.registermode = RegisterMode.OneDevice;
                sReadWriteParameter_Temp1.name = DeviceInfoName;
                sReadWriteParameter_Temp1.totalparametercount = DeviceInfoDataLength;
                sReadWriteParameter_Temp1.availableparametercount = AvailableDeviceInfoDataLength;
                sReadWriteParameter_Temp1.startaddress = DeviceInfoDataStartAddress;
                sReadWriteParameter_Temp1.unlock = true;
                sReadWriteParameter_Temp1.readtextbox = true;
                sReadWriteParameter_Temp1.values = new byte[0];
                object arg11 = sReadWriteParameter_Temp1;
                ThreadRegister1.Priority = ThreadPriority.Highest;
                ThreadRegister1.Start(arg11);
            }
        }

        /// <summary>
        /// Writes the CSV parameter sets to the device on a background thread. It uses whatever
        /// sets the last check loaded into globe.
        /// </summary>
        private void buttonParameterWrite_Click(object sender, EventArgs e)
        {
            DoGUIClearlistBoxRegisterStatus();
            DoGUIUpdateRegisterStatus("", false);
            // Write CSV Parameter
            ParameterizedThreadStart parameterizedthreadstartTemp = new ParameterizedThreadStart(SetCSVParameter);
            Thread setThread = new Thread(parameterizedthreadstartTemp);
            sReadWriteParameter sReadWriteParameter_Temp;
            sReadWriteParameter_Temp.registermode = RegisterMode.OneDevice;
            sReadWriteParameter_Temp.name = DeviceInfoName;
            sReadWriteParameter_Temp.totalparametercount = DeviceInfoDataLength;
            // Unlike the check path, which passes AvailableDeviceInfoDataLength, this path passes
            // a fixed 20.
            sReadWriteParameter_Temp.availableparametercount = AvailableDeviceInfoDataLength;
            sReadWriteParameter_Temp.startaddress = DeviceInfoDataStartAddress;
            sReadWriteParameter_Temp.unlock = true;
            sReadWriteParameter_Temp.readtextbox = true;
            sReadWriteParameter_Temp.values = new byte[0];
            object arg12 = sReadWriteParameter_Temp;
            setThread.Priority = ThreadPriority.Highest;
            setThread.Start(arg12);            
        }
    }
}
