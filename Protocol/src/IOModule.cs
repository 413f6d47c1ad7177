/*
 * Holds what the module INI files tell of a module: its ID and firmware, the dll, namespace and
 * class of its dialog, its channel counts per kind, the service commands with their read and write
 * registers, and named configuration command patterns. Each CIO starts with an empty descriptor;
 * Program loads moduleDLL, and Config_DIO takes its channel counts from doCh and diCh.
 */
using System.Collections.Generic;

namespace IOModule
{
    /// <summary>
    /// What system/module/&lt;ID&gt;.ini and io.ini tell of a module.
    /// </summary>
    public class ModuleDescriptor
    {
        public string ID = string.Empty;
        /// <summary>
        /// Config_IO overwrites it with the $AAF answer when opened online and parses it to a
        /// number, which is 0 if parsing fails.
        /// </summary>
        public string Firmware = string.Empty;
        public string ioDescr = string.Empty;
        public string moduleDLL = string.Empty;
        public string moduleNameSpace = string.Empty;
        public string moduleClass = string.Empty;
        public short moduleType = 0;
        public short serviceCnt = 0;
        public short diCh = 0;
        public short doCh = 0;
        public short aiCh = 0;
        public short aoCh = 0;
        public short cfCh = 0;
        public short pwmCh = 0;
        public CmdStruct cmdList = new CmdStruct();
        public ConfigStruct configList = new ConfigStruct();
    }

    public class CmdStruct : List<ServiceCmd> { }

    public class ServiceCmd
    {
        public short serviceType;
        public string readCmd = string.Empty;
        public short readRegType;
        public short readRegOffset;
        public short readRegDataSize;
        public short readRegCount;
        public short readTypeCode;
        public string writeCmd = string.Empty;
        public short writeRegType;
        public short writeRegOffset;
        public short writeRegDataSize;
        public short writeRegCount;
        public short writeTypeCode;
        public uint updateInterval;
    }

    public class ConfigStruct : List<CmdPattern> { }

    public class CmdPattern
    {
        public string name;
        public string cmd = string.Empty;

        public CmdPattern(string cmdName)
        {
            name = cmdName;
        }
    }
}
