using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Common.Utils
{
    /// <summary>
    /// Builds a CSV of machine history elements (events and alarms) the way MachineStateCsvWriter
    /// builds the states file: three commented header lines, a blank line, a column header row,
    /// then one row per element with six columns.
    /// </summary>
    public class MachineHistoryCsvWriter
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
        public MachineHistoryCsvWriter()
        {
            CsvDelimiter = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            EscapeSequence = "\"";
            NewLineSequence = "\n";
        }

        /// <summary>
        /// Writes the file on a worker thread; failures surface through the returned task.
        /// </summary>
        public Task WriteAsync(IList<IHistoryElement> _HistoryElements, long _MachineId, DateTime _StartDate, DateTime _EndDate, string _OutputFilePath)
        {
            return Task.Run(() => { Write(_HistoryElements, _MachineId, _StartDate, _EndDate, _OutputFilePath); });
        }

        public void Write(IList<IHistoryElement> _HistoryElements, long _MachineId, DateTime _StartDate, DateTime _EndDate, string _OutputFilePath)
        {
            StringBuilder stringBuilder = new StringBuilder();

            AppendField(stringBuilder, string.Format("#Machine id {0}", _MachineId));
            AppendNewLine(stringBuilder);
            AppendField(stringBuilder, string.Format("#From {0:s}", _StartDate));
            AppendNewLine(stringBuilder);
            AppendField(stringBuilder, string.Format("#To {0:s}", _EndDate));
            AppendNewLine(stringBuilder);
            AppendNewLine(stringBuilder);

            AppendField(stringBuilder, "Time");
            AppendDelimiter(stringBuilder);
            AppendField(stringBuilder, "Type");
            AppendDelimiter(stringBuilder);
            AppendField(stringBuilder, "Id");
            AppendDelimiter(stringBuilder);
            AppendField(stringBuilder, "Path");
            AppendDelimiter(stringBuilder);
            AppendField(stringBuilder, "State");
            AppendDelimiter(stringBuilder);
            AppendField(stringBuilder, "Message");
            AppendNewLine(stringBuilder);

            foreach (IHistoryElement historyElement in _HistoryElements)
            {
                // Time is the element's own conversion of its TimeStamp.
                AppendField(stringBuilder, string.Format("{0:s}", historyElement.Time));
                AppendDelimiter(stringBuilder);

                // Alarms fill type, id, path and state; events give their event id, and the path
                // and state columns stay empty.
                Alarm alarm = historyElement as Alarm;
                MachineEvent machineEvent = historyElement as MachineEvent;
                if (alarm != null)
                {
                    AppendField(stringBuilder, alarm.Type.ToString());
                    AppendDelimiter(stringBuilder);
                    AppendField(stringBuilder, alarm.AlarmID.ToString());
                    AppendDelimiter(stringBuilder);
                    AppendField(stringBuilder, alarm.Path.ToString());
                    AppendDelimiter(stringBuilder);
                    AppendField(stringBuilder, alarm.State.ToString());
                    AppendDelimiter(stringBuilder);
                }
                else
                {
                    AppendField(stringBuilder, "EVENT");
                    AppendDelimiter(stringBuilder);
                    if (machineEvent != null)
                    {
                        AppendField(stringBuilder, machineEvent.EventId.ToString());
                    }
                    AppendDelimiter(stringBuilder);
                    AppendDelimiter(stringBuilder);
                    AppendDelimiter(stringBuilder);
                }

                AppendField(stringBuilder, historyElement.Message ?? "");
                AppendNewLine(stringBuilder);
            }

            using (FileStream stream = new FileStream(_OutputFilePath, FileMode.Create, FileAccess.ReadWrite))
            {
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    writer.Write(stringBuilder.ToString());
                }
            }
        }
        #endregion public methods

        #region private methods
        private void AppendField(StringBuilder _StringBuilder, string _Value)
        {
            _StringBuilder.Append(EscapeSequence);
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
