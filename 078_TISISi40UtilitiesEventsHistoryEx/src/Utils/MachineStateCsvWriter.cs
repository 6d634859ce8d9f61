/*
 * Turns a MachineStateList into a CSV file. It writes a commented header with the machine ID and
 * range, then a column row, then one row per state. Every field goes through AppendField, which
 * wraps it in EscapeSequence and doubles any embedded occurrence, and columns are separated by
 * CsvDelimiter. The whole text is built in memory and written in one go, replacing any existing
 * file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using SolroTro.OEE.DataModel.State;
using SolroTro.OEE.ServiceInterface.DataModel;

namespace TISIS.i40.Utilities.EventsHistoryExportCLI.Utils
{
    public class MachineStateCsvWriter
    {
        #region public properties
        public string CsvDelimiter
        {
            get;
            set;
        }

        public string EscapeSequence
        {
            get;
            set;
        }

        public string NewLineSequence
        {
            get;
            set;
        }
        #endregion public properties


        #region public methods
        public MachineStateCsvWriter()
        {
            // The delimiter follows the current culture's list separator, so the same data may be
            // comma- or semicolon-separated depending on the machine's regional settings.
            CsvDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            EscapeSequence = "\"";
            NewLineSequence = "\n";
        }

        /// <summary>
        /// Runs Write on a thread-pool task; the int machine ID widens to Write's long parameter.
        /// </summary>
        public Task WriteAsync(MachineStateList _MachineStates, int _MachineId, DateTime _StartDate, DateTime _EndDate, string _OutputFilePath)
        {
            return Task.Run(() => { Write(_MachineStates, _MachineId, _StartDate, _EndDate, _OutputFilePath); });
        }

        /// <summary>
        /// Any failure while building or writing, including an invalid path, prints the message and
        /// exits the process with -1 instead of throwing.
        /// </summary>
        public void Write(MachineStateList _MachineStates, long _MachineId, DateTime _StartDate, DateTime _EndDate, string _OutputFilePath)
        {
            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                // The header values are quoted fields that start with "#" and use the sortable "s"
                // format, for example 2001-02-03T04:05:06.
                AppendField(stringBuilder, string.Format("#Machine id {0}", _MachineId));
                AppendNewLine(stringBuilder);
                AppendField(stringBuilder, string.Format("#From {0:s}", _StartDate));
                AppendNewLine(stringBuilder);
                AppendField(stringBuilder, string.Format("#To {0:s}", _EndDate));
                AppendNewLine(stringBuilder);
                AppendNewLine(stringBuilder);

                // Seven header columns; every data row must write the same number of separators to
                // stay aligned with them.
                AppendField(stringBuilder, "Start time");
                AppendDelimiter(stringBuilder);
                AppendField(stringBuilder, "End time");
                AppendDelimiter(stringBuilder);
                AppendField(stringBuilder, "Machine state");
                AppendDelimiter(stringBuilder);
                AppendField(stringBuilder, "Min part time");
                AppendDelimiter(stringBuilder);
                AppendField(stringBuilder, "Part count");
                AppendDelimiter(stringBuilder);
                AppendField(stringBuilder, "Work order");
                AppendDelimiter(stringBuilder);
                AppendField(stringBuilder, "Alarms");

                AppendNewLine(stringBuilder);

                foreach (MachineStateBase machineState in _MachineStates)
                {
                    // State times are converted to local time before formatting, so they match the
                    // local range shown in the header.
                    AppendField(stringBuilder, string.Format("{0:s}", machineState.StartDateTime.ToLocalTime()));
                    AppendDelimiter(stringBuilder);
                    AppendField(stringBuilder, string.Format("{0:s}", machineState.EndDateTime.ToLocalTime()));
                    AppendDelimiter(stringBuilder);
                    AppendField(stringBuilder, machineState.MachineState.ToString());
                    AppendDelimiter(stringBuilder);

                    if (machineState.MachineState == SolroTro.OEE.DataModel.EnumMachineState.Production)
                    {
                        // The cast depends on Production states always being
                        // ProductionMachineState objects.
                        ProductionMachineState productionState = (ProductionMachineState)machineState;

                        AppendField(stringBuilder, productionState.MinimalPartTime.ToString());
                        AppendDelimiter(stringBuilder);
                        AppendField(stringBuilder, productionState.PartCount.ToString());
                        AppendDelimiter(stringBuilder);

                        // A null work order leaves that column empty but still writes its
                        // delimiter, keeping the alarms column in place.
                        if (productionState.WorkOrderId != null)
                        {
                            AppendField(stringBuilder, productionState.WorkOrderId);
                        }

                        AppendDelimiter(stringBuilder);
                    }
                    else
                    {
                        // Non-production states fill the three production columns with empty
                        // values, one delimiter each.
                        AppendDelimiter(stringBuilder);
                        AppendDelimiter(stringBuilder);
                        AppendDelimiter(stringBuilder);
                    }

                    if (machineState.MachineState == SolroTro.OEE.DataModel.EnumMachineState.Alarm)
                    {
                        // The cast depends on Alarm states always being AlarmMachineState objects.
                        AlarmMachineState alarmMachineState = (AlarmMachineState)machineState;
                        AppendField(stringBuilder, FormatAlarms(alarmMachineState.AlarmMachineStateAlarms));
                    }
                    else
                    {
                        AppendDelimiter(stringBuilder);
                    }

                    AppendNewLine(stringBuilder);
                }

                // FileMode.Create truncates an existing file, so each run overwrites earlier
                // output at the same path.
                using (FileStream stream = new FileStream(_OutputFilePath, FileMode.Create, FileAccess.ReadWrite))
                {
                    using (StreamWriter writer = new StreamWriter(stream))
                    {
                        writer.Write(stringBuilder.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Environment.Exit(-1);
            }
        }
        #endregion public methods

        #region private methods
        /// <summary>
        /// Concatenates each alarm as "[id, message] " with a trailing space. For example, alarms
        /// 12 and 7 give "[12, A] [7, B] ", and an empty list gives "".
        /// </summary>
        private string FormatAlarms(IList<AlarmMachineStateAlarm> _Alarms)
        {
            string alarmsList = "";

            foreach (AlarmMachineStateAlarm alarmMachineStateAlarm in _Alarms)
            {
                alarmsList += "[" + alarmMachineStateAlarm.Alarm.AlarmId.ToString() + ", " + alarmMachineStateAlarm.Alarm.Message + "] ";
            }

            return alarmsList;
        }

        private void AppendField(StringBuilder _StringBuilder, string _Value)
        {
            _StringBuilder.Append(EscapeSequence);
            // EscapeSequence is used as a regex pattern, and each match is doubled. With the
            // default quote, ab"c becomes "ab""c".
            _StringBuilder.Append(Regex.Replace(_Value, EscapeSequence, EscapeSequence + EscapeSequence));
            _StringBuilder.Append(EscapeSequence);
        }

        private void AppendNewLine(StringBuilder _StringBuilder)
        {
            _StringBuilder.Append(NewLineSequence);
        }

        private void AppendDelimiter(StringBuilder _StringBuilder)
        {
            _StringBuilder.Append(CsvDelimiter);
        }
        #endregion private methods
    }
}
