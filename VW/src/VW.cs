/*
 * Plugin entry point that shows a modal UI_VW dialog for io's module and reports failures through
 * EventCenter rather than throwing.
 */
using System;
using System.Windows.Forms;
using IOModule;

namespace LANNOTRA
{
    public  class VW : IPlugin
	{
        public  void Execute(CIO io,bool ifOffline)
        {
           try 
	        {
                UI_VW form = new UI_VW(io,ifOffline); 
                if (form.ShowDialog() == DialogResult.OK)
                {
                    form.Text = io.module.ID + "====[" + io.module.Firmware +"]";

                }
                form.Dispose(); 
	        }
	        catch (Exception ex)
	        {
                // The event name joins the module ID and the text with no separator.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
       }
    }
}
