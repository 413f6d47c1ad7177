/*
 * Runs the program once: it picks the saved language, fills IOAPI's port lists by searching the
 * configured port or from the last search's saved list, prints one line per module and loads each
 * module's dialog dll. An online start saves its findings before listing, so a later offline start
 * can read them back; if the port won't open, Main returns before listing anything.
 */
using System;
using System.Collections;

namespace LANNOTRA
{
    /// <summary>
    /// The start: search the port of the search options (or, with the argument "offline", read the modules
    /// found last time from system/io.ini), list the modules and open each one's dialog.
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            // Only an exact first argument "offline" skips the port; any other argument searches.
            bool offline = args.Length > 0 && args[0] == "offline";
            Utility.Init();
            ArrayList languages = new ArrayList();
            int current = -1;
            Document.LoadLanguageList(ref languages, ref current);
            if (current >= 0)
                Utility.UseLanguage = (string)languages[current];

            if (offline)
                Document.LoadSearchIOInfo();
            else
            {
                if (!Utility.OpenCom(Utility.sOption.portNumber))
                    return;
                Utility.SearchComport();
                Document.SaveSearchIOInfo();
            }

            ArrayList found = new ArrayList();
            foreach (ClientInterface client in IOAPI.InterfaceContainer)
            {
                foreach (CIO io in client)
                {
                    // Modbus ASCII's protocol number is mapped to its protocolStr index; other
                    // protocols index protocolStr directly.
                    Console.WriteLine("COM" + io.usePort + " address " + io.netAddress + " " + io.module.ID + " "
                        + Var.protocolStr[io.useProtocol == (short)Var.ProtocolUsed.MODBUSASCII ? (int)Var.protocol.MODBUS_ASCII : io.useProtocol] + (io.useChecksum == 1 ? " checksum" : "")
                        + " " + Var.BaudRateSelection[io.useBaudrate] + " baud");
                    found.Add(io);
                }
            }
            foreach (CIO io in found)
            {
                // The copy is needed because a foreach variable can't be passed by ref; a module
                // whose INI doesn't load gets no dialog.
                CIO module = io;
                if (Document.LoadModuleINI(module.module.ID, ref module))
                    Utility.LoadIO(Platform.GetAppPath() + "\\" + module.module.moduleDLL, module, offline);
            }
        }
    }
}
