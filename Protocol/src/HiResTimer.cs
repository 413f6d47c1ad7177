/*
 * Gives a raw tick count and its ticks per second, so elapsed seconds are the difference between
 * two Value readings divided by Frequency.
 */
using System;

namespace LANNOTRA
{
    public class HiResTimer
    {
        public long frequency;
        /// <summary>
        /// Shared by all instances, so Value uses TickCount until a constructor enables the
        /// counter.
        /// </summary>
        private static bool isPerfCounterSupported = false;
        public long Frequency
        {
            get => frequency;
        }
        public long Value
        {
            get
            {
                long lpPerformanceCount = 0L;
                if (isPerfCounterSupported)
                {
                    Platform.QueryPerformanceCounter(ref lpPerformanceCount);
                    return lpPerformanceCount;
                }
                else return Environment.TickCount;
            }
        }
        public HiResTimer()
        {
            frequency = 1000L;
            // A reported frequency of exactly 1000 is handled like a zero result and falls back to
            // TickCount.
            if (Platform.QueryPerformanceFrequency(ref frequency) != 0 && frequency != 1000L)
            {
                isPerfCounterSupported = true;
            }
            else
            {
                // Resets to 1000 whatever value the query wrote.
                frequency = 1000L;
            }
        }
    }
}
