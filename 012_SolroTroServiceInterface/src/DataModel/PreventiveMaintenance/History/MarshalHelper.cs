using System;
using System.Text;

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History
{
    /// <summary>
    /// Writes text into fixed-size fields of a byte buffer, as History.ToBytes lays them out.
    /// </summary>
    internal static class MarshalHelper
    {
        /// <summary>
        /// Clears the field of _FieldSize bytes at _Offset, then writes at most _MaxLength ASCII
        /// characters of _Text at its start. The field is cut at the end of the buffer.
        /// </summary>
        public static void CopyStringIntoByteBuffer(string _Text, int _MaxLength, byte[] _Buffer, int _Offset, int _FieldSize)
        {
            int fieldEnd = Math.Min(_Buffer.Length, _Offset + _FieldSize);
            for (int index = _Offset; index < fieldEnd; index++)
            {
                _Buffer[index] = 0;
            }

            string text = _Text ?? string.Empty;
            if (text.Length > _MaxLength)
            {
                text = text.Substring(0, _MaxLength);
            }

            byte[] bytes = Encoding.ASCII.GetBytes(text);
            Buffer.BlockCopy(bytes, 0, _Buffer, _Offset, Math.Min(bytes.Length, fieldEnd - _Offset));
        }
    }
}
