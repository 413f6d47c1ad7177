using System.Collections;
using System.Globalization;

namespace LANNOTRA
{
    /// <summary>
    /// A vibrating-wire sensor module as UI_VW reads and sets it: frequency range, trigger time, and per board
    /// (0..8) and channel (1..8) the frequency, RTD and thermistor temperatures and the resistance.
    /// </summary>
    public class Config_VW : Config_IO
    {
        private short freqIndex = 0;
        private short triggerTime = 0;

        public Config_VW(CIO io, bool ifOffline) : base(io, ifOffline)
        {
        }

        /// <summary>
        /// Frequency range 0..4, the positions of the dialog's list
        /// </summary>
        public short GetFreqIndex(ref short index)
        {
            short error = QueryHex("Read Frequency Range", "~" + AA + "VF", ref index);
            if (error == 0)
                freqIndex = index;
            return error;
        }

        public short SetFreqIndex(short index)
        {
            freqIndex = index;
            return Command("Set Frequency Range", "~" + AA + "VF" + index);
        }

        /// <summary>
        /// Trigger time 0..15
        /// </summary>
        public short GetTriggerTime(ref short index)
        {
            short error = QueryHex("Read Trigger Time", "~" + AA + "VT", ref index);
            if (error == 0)
                triggerTime = index;
            return error;
        }

        public short SetTriggerTime(short index)
        {
            triggerTime = index;
            return Command("Set Trigger Time", "~" + AA + "VT" + index.ToString("X"));
        }

        /// <summary>
        /// #AABbcK answers &gt; and the reading of board b, channel c: K is F frequency, R RTD, T thermistor,
        /// O resistance
        /// </summary>
        private short ReadBoard(string name, short board, short ch, string kind, ref float value)
        {
            string rec = string.Empty;
            short error = DCON(name, "#" + AA + "B" + board + ch + kind, ref rec);
            if (error == 0 && (rec.Length < 2 || rec[0] != '>'))
                error = (short)Var.ErrorCode.ERR_ResponseFormat;
            if (error == 0)
                value = float.Parse(rec.Substring(1), CultureInfo.InvariantCulture);
            return error;
        }

        public short ReadBoard_Ch_Freq(short board, short ch, ref float value)
        {
            return ReadBoard("Read Frequency", board, ch, "F", ref value);
        }

        public short ReadBoard_Ch_RTD(short board, short ch, ref float value)
        {
            return ReadBoard("Read RTD", board, ch, "R", ref value);
        }

        public short ReadBoard_Ch_Thermistor(short board, short ch, ref float value)
        {
            return ReadBoard("Read Thermistor", board, ch, "T", ref value);
        }

        public short ReadBoard_Ch_Registor(short board, short ch, ref float value)
        {
            return ReadBoard("Read Resistance", board, ch, "O", ref value);
        }

        protected override void AutoConfigCmd(ArrayList cmd, ArrayList name, ArrayList descr)
        {
            GetFreqIndex(ref freqIndex);
            GetTriggerTime(ref triggerTime);
            cmd.Add("~" + AA + "VF" + freqIndex);
            name.Add("FrequencyRange");
            descr.Add("Frequency range " + freqIndex);
            cmd.Add("~" + AA + "VT" + triggerTime.ToString("X"));
            name.Add("TriggerTime");
            descr.Add("Trigger time " + triggerTime);
        }
    }
}
