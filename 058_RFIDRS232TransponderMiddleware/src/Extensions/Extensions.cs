/*
 * Adds a bit-by-bit equality test for two BitArray values.
 */
using System.Collections;

namespace RFID.RS232.TransponderMiddleware.Extensions
{
    public static class Extensions
    {
        /// <summary>
        /// Compare two BitArray.
        /// </summary>
        public static bool IsEqual(this BitArray _Value, BitArray _Ba)
        {
            // Lengths are compared first, so the loop never indexes past the shorter array. For
            // example, 8 bits against 16 bits returns false.
            if (_Value.Length != _Ba.Length)
                return false;

            for (int i = 0; i < _Ba.Length; i += 1)
            {
                if (_Value[i] != _Ba[i])
                    return false;
            }
            return true;
        }
    }
}
