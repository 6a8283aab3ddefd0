/*
 * Base user control for views, giving empty virtual OnInit, OnRefresh and OnEnter hooks that
 * derived views override.
 */
using System.ComponentModel;
using System.Windows.Forms;

using System.Data.Common;






namespace Monitor_AP_PV_Inverter
{
    //based on user control.All changed at this file.
    public class IxsafenCaliView : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        public IxsafenCaliView()
        {
            
        }


        public virtual void OnInit() { }
        public virtual void OnRefresh() { }
        public virtual void OnEnter() { }
//----------------------------------------------------
        //All changed at code before this line.
        protected override void Dispose(bool disposing)
        {
            // components stays null unless InitializeComponent has run, and the null check then
            // skips it; the base Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion
    }
}
