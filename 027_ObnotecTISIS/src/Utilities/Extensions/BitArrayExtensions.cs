/*
 * Turns an eight-bit BitArray into one byte. BitArray.CopyTo fills the byte from its lowest bit,
 * so a BitArray with only index 0 set gives 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Obnotec.TISIS.Utilities.Extensions
{
    public static class BitArrayExtensions
    {
        public static byte ConvertToByte(this BitArray _BitArray)
        {
            // Any other length throws ArgumentException before anything is copied.
            if (_BitArray.Count != 8)
                throw new System.ArgumentException("");

            byte[] lByteArray = new byte[1];

            _BitArray.CopyTo(lByteArray, 0);

            return lByteArray[0];
        }
    }
}
