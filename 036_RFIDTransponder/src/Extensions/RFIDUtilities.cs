using System.Collections;
using System.Text;

namespace RFID.Transponder
{
    public static class RFIDUtilities
    {
        /// <summary>
        /// The bits as '0' and '1', first bit first (C1 C2 C3 = 0 0 1 gives "001").
        /// </summary>
        public static string ToBinary(BitArray _Bits)
        {
            StringBuilder lText = new StringBuilder(_Bits.Length);
            for (int i = 0; i < _Bits.Length; i++)
            {
                lText.Append(_Bits[i] ? '1' : '0');
            }
            return lText.ToString();
        }
    }
}
