using System;

namespace LANNOTRA
{
    /// <summary>
    /// Hands the events of the communication and the modules to the dialogs that listen;
    /// while none listens, the console shows them.
    /// </summary>
    public static class EventCenter
    {
        public delegate void ConfigEventHandler(int grade, string title, string message);
        public delegate void ExceptionHandler(string source, string msg);

        public static event ConfigEventHandler doConfigEvent;
        public static event ExceptionHandler ExceptionEvent;

        public static void Raise(string source, string msg)
        {
            ExceptionHandler handler = ExceptionEvent;
            if (handler != null)
                handler(source, msg);
            else
                Console.WriteLine(msg + ": " + source);
        }

        public static void ConfigEvent(int grade, string title, string message)
        {
            ConfigEventHandler handler = doConfigEvent;
            if (handler != null)
                handler(grade, title, message);
            else
                Console.WriteLine(title + message);
        }

        /// <summary>
        /// A dialog tells that the module's window is up
        /// </summary>
        public static void ActivatedEvent(string id)
        {
            ConfigEvent((int)Var.trace_grade.TRACE_LEVEL_INFORMATION, id, " activated");
        }
    }
}
