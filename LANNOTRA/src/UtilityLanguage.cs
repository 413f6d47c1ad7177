using System.Collections;
using System.Windows.Forms;

namespace LANNOTRA
{
    public static partial class Utility
    {
        /// <summary>
        /// Shows a dialog's captions in Utility.UseLanguage: each caption that Document.LoadLanguage has
        /// for the module goes to the control of that name (the form's controls, the tab pages and theirs)
        /// </summary>
        public static void LoadUILanguage(Form form, string id)
        {
            ArrayList names = new ArrayList();
            ArrayList captions = new ArrayList();
            if (!Document.LoadLanguage(id, UseLanguage, ref names, ref captions))
                return;
            for (int i = 0; i < names.Count; i++)
            {
                if ((string)captions[i] == "0")
                    continue;
                foreach (Control control in form.Controls.Find((string)names[i], true))
                    control.Text = (string)captions[i];
            }
        }
    }
}
