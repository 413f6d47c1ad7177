/*
 * Plug-in entry for the thermocouple module: Execute shows UI_Thermo modally for the module,
 * online or offline, and turns any exception into an event.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;

namespace LANNOTRA
{
    public class Thermo:IPlugin 
    {
        public void Execute(CIO io,bool ifOffline)
        {
            try
            {
                UI_Thermo dlg1 = new UI_Thermo(io, ifOffline);
                if (dlg1.ShowDialog() == DialogResult.OK)
                {
                    dlg1.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                dlg1.Dispose();
            }
            catch (System.Exception ex)
            {
                // The event's title is the module ID followed directly by the text, with no
                // separator.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }
}
