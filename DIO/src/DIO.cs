/*
 * Plugin entry point that opens a modal DIO dialog for the given module, passing along the offline
 * flag, and reports any exception through EventCenter under the module's ID.
 */
using System;
using System.Windows.Forms;


namespace LANNOTRA
{
    public class DIO : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                //判断是载入哪个窗体
                UI_DIO uiform = new UI_DIO(io, ifOffline);
                //窗体载入
                if (uiform.ShowDialog() == DialogResult.OK)
                {
                    uiform.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is released
                // here.
                uiform.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }
}
