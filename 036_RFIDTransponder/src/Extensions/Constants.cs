using System;

namespace RFID.Transponder
{
    /// <summary>
    /// Stand-in for the product's packed message texts, which are not in the source: every read
    /// throws.
    /// </summary>
    public static class Constants
    {
        public static PackedTexts AuthentificationErrorMessages { get; } = new PackedTexts();

        public class PackedTexts
        {
            public string this[int _Id]
            {
                get { throw new NotSupportedException("Packed text " + _Id + " is not available."); }
            }
        }
    }
}
