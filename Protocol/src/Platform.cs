using System;
using System.Diagnostics;

namespace LANNOTRA
{
    /// <summary>
    /// Services of the operating system: the high-resolution counter, the platform and the program's folder.
    /// </summary>
    public static class Platform
    {
        /// <summary>
        /// Ticks per second of the high-resolution counter
        /// </summary>
        /// <returns>non-zero: the counter is there</returns>
        public static int QueryPerformanceFrequency(ref long frequency)
        {
            frequency = Stopwatch.Frequency;
            return Stopwatch.IsHighResolution ? 1 : 0;
        }

        public static int QueryPerformanceCounter(ref long count)
        {
            count = Stopwatch.GetTimestamp();
            return 1;
        }

        /// <summary>
        /// 0: PC, 1: WinPAC (Windows CE)
        /// </summary>
        public static int GetPlatForm()
        {
            return Environment.OSVersion.Platform == PlatformID.WinCE ? 1 : 0;
        }

        /// <summary>
        /// The program's folder, without a trailing separator
        /// </summary>
        public static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        }

        /// <summary>
        /// The IEEE-754 bits of a float
        /// </summary>
        public static uint FloatToHex(float fVal)
        {
            return BitConverter.ToUInt32(BitConverter.GetBytes(fVal), 0);
        }
    }
}
