using System;
using System.Windows.Forms;

namespace Monitor_AP_PV_Inverter
{
    public partial class ViewCali_ShowInfo : IxsafenCaliView
    {
        MainForm main;
        public ViewCali_ShowInfo(MainForm mainform)
        {
            this.InitializeComponent();
            this.main = mainform;
            this.OnInit();
        }

        public override void OnRefresh()
        {
            string strinfo = "";
            for (int i = 0; i < main.CalibrationItemTypeTable.Length; i++)
            {
                MainForm.CalibrationItemType item = main.CalibrationItemTypeTable[i];

                // An item whose slope and offset could not be worked out keeps the error mark in
                // its line, ahead of the values it still holds.
                if (!GetSlopeOffsetFn1(item.index))
                    strinfo += "error:" + item.Name + " ";
                // Reloads the entry from the table after GetSlopeOffsetFn1 has saved it. The local
                // copy taken above still holds the old Slope and Offset, so printing it would show
                // stale values.
                item = main.CalibrationItemTypeTable[i];
                strinfo += "0x" + item.startaddress.ToString("x4") + " " + item.Name + " High:" + item.DigitalReadValueH
                    + "(" + item.AnalogyInputValueH + ")" + " Low:" + item.DigitalReadValueL + "(" + item.AnalogyInputValueL + ")"
                    + " slope:" + item.Slope + " offset:" + item.Offset + "\n";                    
                // The label is set on every pass, so it ends up showing all the lines. If the
                // table is empty, the label keeps its previous text.
                labInfo.Text = strinfo;
            }

        }

        public override void OnEnter()
        {
        }

        public override void OnInit()
        {
           
        }

        public bool GetSlopeOffsetFn1(MainForm.CalibrationItemIndex CaliItemIndex)
		{
			  MainForm.CalibrationItemType item =  main.GetCalibrationItemByIndex(CaliItemIndex);
              try
              {
                  // Converts the low and high readings back into a 12-bit AD count using the
                  // default calibration. For example, with DefaultOffset 0 and DefaultSlope 8192,
                  // a reading of 100 gives 100*4096/8192 = 50.
                  decimal  VIN_AD_L = (item.DigitalReadValueL - System.Convert.ToDecimal(item.DefaultOffset)) * Convert.ToDecimal(4096) / Convert.ToDecimal(item.DefaultSlope);
                  decimal VIN_AD_H = (item.DigitalReadValueH - System.Convert.ToDecimal(item.DefaultOffset)) * Convert.ToDecimal(4096) / Convert.ToDecimal(item.DefaultSlope);

                  VIN_AD_L = Math.Floor(VIN_AD_L);
                  VIN_AD_H = Math.Floor(VIN_AD_H);

                  // Assigns Slope only to be replaced by the same floored value below.
                  // Convert.ToUInt16 throws on a negative result or one above 65535.
                  item.Slope = System.Convert.ToUInt16(Math.Floor((item.AnalogyInputValueH - item.AnalogyInputValueL) * System.Convert.ToDecimal(4096) / (VIN_AD_H - VIN_AD_L)));

                  item.Slope = System.Convert.ToUInt16(Math.Floor((item.AnalogyInputValueH - item.AnalogyInputValueL) * System.Convert.ToDecimal(4096) / (VIN_AD_H - VIN_AD_L)));

                  // Offset is what remains after removing the slope term from the low reference.
                  // Slope 4096, AD 50 and input 55 give Offset 5. The value must fit in Int16.
                  item.Offset = System.Convert.ToInt16(Math.Round(item.AnalogyInputValueL - (VIN_AD_L * System.Convert.ToDecimal(item.Slope) / (Convert.ToDecimal(4096)))));
                  // Saves only when every conversion succeeds. If VIN_AD_H equals VIN_AD_L, the
                  // division throws, the catch runs, nothing is stored and false is returned.
                  main.SaveCalibrationItem(item);
                  return true;
              }
              catch (Exception)
              {
                  // Replaces the whole label text. OnRefresh writes the label again right after
                  // this call and keeps the error in the item's line.
                  labInfo.Text = "error:" + item.Name;
                  return false;
              }


		}

        public void GetSlopeOffsetFnRCMU(MainForm.CalibrationItemIndex CaliItemIndex)
        {
            MainForm.CalibrationItemType item = main.GetCalibrationItemByIndex(CaliItemIndex);
            try
            {
                // Maps the signed reference current onto a 10-bit scale centred on 512. For
                // example, with a full scale of 10, an input of 5 gives 512 + 256 = 768.
                decimal L = Convert.ToDecimal(Math.Pow(2,9)) - (-item.AnalogyInputValueL / item.Iintfullscale) * Convert.ToDecimal(Math.Pow(2, 9));
                decimal H = (item.AnalogyInputValueH / item.Iintfullscale) * Convert.ToDecimal(Math.Pow(2,9)) + Convert.ToDecimal(Math.Pow(2,9));
                
                // If both digital readings are equal, the division throws. A negative slope fails
                // the UInt16 conversion, and in either case the item is not saved.
                item.Slope = Convert.ToUInt16((L - H) / (item.DigitalReadValueL - item.DigitalReadValueH));
                item.Offset = Convert.ToInt16(L - item.Slope * item.DigitalReadValueL);

                main.SaveCalibrationItem(item);

            }
            catch (Exception)
            {
                labInfo.Text = "error:" + item.Name;
            }


        }

        private void btnToStep1_Click(object sender, EventArgs e)
        {
            this.main.DoGUIMoveToNextCaliView(main.ViewCaliWriteDefaultCaliParameter, true);
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            this.main.DoGUIMoveToNextCaliView(main.ViewCaliStep4, false);
        }

        private void WriteSuccess(bool success)
        {
            if (success)
            {
            }
        }

        private void btnWriteCail_Click(object sender, EventArgs e)
        {
        }
    }
}
