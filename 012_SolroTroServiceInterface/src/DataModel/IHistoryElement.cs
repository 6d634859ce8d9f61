/*
 * History entry with a message, a numeric timestamp and a DateTime.
 */
using System;

namespace SolroTro.ServiceInterface.DataModel
{
    public interface IHistoryElement
    {
        string Message { get; set; }

        long TimeStamp { get; set; }

        DateTime Time { get; set; }
    }
}
