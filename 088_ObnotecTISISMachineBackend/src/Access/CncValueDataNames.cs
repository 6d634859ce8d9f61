using System;
using TISIS.MachineBackend.Access.Data;

namespace Obnotec.TISIS.MachineBackend
{
    /// <summary>
    /// Names under which the backend reads and writes the value of a CNC data item (016's
    /// CncSingleDataBase / CncMultipleDataBase): they all go through CncDataValue, which reads from
    /// or writes to the CNC.
    /// </summary>
    public static class CncValueDataNames
    {
        extension<T>(CncSingleDataBase<T> _Data) where T : IConvertible
        {
            public T Value { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
            public T CValue { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
            public T Datas { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
            public T DataValue { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
            public T CommunicationValue { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
            public T CommunicationValueNcSimulated { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }

            public T Read() => _Data.CncDataValue;
            public void Write(T _Value) => _Data.CncDataValue = _Value;
            public void SetValue(T _Value) => _Data.CncDataValue = _Value;
            public void SendValueToMachine(T _Value) => _Data.CncDataValue = _Value;
        }

        extension<T>(CncMultipleDataBase<T> _Data) where T : IConvertible
        {
            public T[] Value { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
            public T[] Datas { get => _Data.CncDataValue; set => _Data.CncDataValue = value; }
        }
    }
}
