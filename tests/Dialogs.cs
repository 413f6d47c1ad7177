using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace LANNOTRA.Tests
{
    /// <summary>
    /// Opens a module's dialog through its plug-in as the program does (Utility.LoadIO) and works it
    /// from a timer while it is shown; the dialog is closed afterwards.
    /// </summary>
    public static class Dialogs
    {
        public static void Open(string dll, CIO io, bool offline, Action<Form> work)
        {
            Exception failure = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                Form form = Application.OpenForms.Cast<Form>().Last();
                try
                {
                    work(form);
                }
                catch (Exception ex)
                {
                    failure = ex;
                }
                finally
                {
                    form.Close();
                }
            };
            timer.Start();
            bool loaded = Utility.LoadIO(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dll), io, offline);
            timer.Dispose();
            if (failure != null)
                throw new Exception("in the dialog", failure);
            Assert.True(loaded);
        }

        /// <summary>
        /// Opens the dialog and closes it with its Exit button; the dialog
        /// </summary>
        public static Form OpenAndExit(string dll, CIO io)
        {
            Form shown = null;
            Open(dll, io, false, form =>
            {
                shown = form;
                Click(form, "btnExit");
            });
            return shown;
        }

        /// <summary>
        /// The dialog's window is activated, as a window manager does, and its monitor runs for ms
        /// </summary>
        public static void Activate(Form form, string handler, int ms)
        {
            Timer stop = new Timer { Interval = ms };
            stop.Tick += (sender, e) => { stop.Stop(); Set(form, "runFlag", false); };
            stop.Start();
            Set(form, "activated", false);
            Call(form, handler, form, EventArgs.Empty);
            stop.Dispose();
        }

        /// <summary>
        /// Lets the dialog run for ms
        /// </summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The caption of the message box that the action shows; the box is closed
        /// </summary>
        public static string MessageBoxOf(Action action)
        {
            string caption = null;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.GetType().Name.Contains("MessageBox"));
                if (box == null)
                    return;
                timer.Stop();
                caption = box.Text;
                box.Close();
            };
            timer.Start();
            action();
            timer.Dispose();
            return caption;
        }

        /// <summary>
        /// Runs open with Deutsch chosen in config.ini and these captions in language/UI_Deutsch.ini
        /// </summary>
        public static void InLanguage(string captions, Action open)
        {
            string appPath = AppDomain.CurrentDomain.BaseDirectory;
            File.WriteAllText(Path.Combine(appPath, "system", "config.ini"), "[OS]\nlanguage=Deutsch\n");
            File.WriteAllText(Path.Combine(appPath, "language", "UI_Deutsch.ini"), "[LANGUAGE]\n" + captions);
            Utility.UseLanguage = "Deutsch";
            try
            {
                open();
            }
            finally
            {
                Utility.UseLanguage = string.Empty;
                File.Delete(Path.Combine(appPath, "system", "config.ini"));
            }
        }

        /// <summary>
        /// With the log option ticked, work's commands are listed (listed) and saved to log/ (saved); Clear empties the list
        /// </summary>
        public static void EventLogListsSavesAndClears(Form form, string id, Action work, string listed, string saved)
        {
            ((CheckBox)Find(form, "ckLogOption")).Checked = true;
            work();
            ListBox events = (ListBox)Find(form, "lstEvent");
            Assert.Contains(events.Items.Cast<string>(), item => item.Contains(listed));
            Assert.Contains(saved, SavedLog(form, id));
            Click(form, "btnClear");
            Assert.Empty(events.Items);
        }

        /// <summary>
        /// Clicks Save To Log; the text of the log file it writes
        /// </summary>
        public static string SavedLog(Form form, string id)
        {
            DateTime before = DateTime.Now;
            Click(form, "btnSaveEvent");
            return File.ReadAllText(Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log"), id + "_Log_*.txt")
                .Single(file => File.GetLastWriteTime(file) >= before.AddSeconds(-1)));
        }

        /// <summary>
        /// The auto-configuration commands saved for a slot, read back by Document
        /// </summary>
        public static string[] SlotCommands(int slot, string id)
        {
            string saved = string.Empty;
            string[] commands = new string[16];
            int count = Document.GetSlotAutoConfigCmd(string.Empty, slot, ref saved, commands);
            Assert.Equal(id, saved);
            return commands.Take(count).ToArray();
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        /// <summary>
        /// Clicks a button, on its tab page
        /// </summary>
        public static void Click(Form form, string name)
        {
            Button button = (Button)Find(form, name);
            if (button.Parent is TabPage)
                ((TabControl)button.Parent.Parent).SelectedTab = (TabPage)button.Parent;
            button.PerformClick();
        }

        public static Control Find(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// A module as the program hands it to its plug-in: with its descriptor read
        /// </summary>
        public static CIO Module(string id, short address, int baudIndex, short protocol = 0)
        {
            CIO io = ModuleLine.Module(address, baudIndex, protocol);
            io.module.ID = id;
            Assert.True(Document.LoadModuleINI(id, ref io));
            return io;
        }
    }
}
