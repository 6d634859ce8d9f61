using RFID.Transponder.Transponders.Enums;

namespace RFID.Transponder.Cards
{
    /// <summary>
    /// A sector key as hex digits and whether it is key A or key B.
    /// </summary>
    public class KeyAB
    {
        public KeyAB(string _Key, EnumTypeKeyMifareClassic _TypeKey)
        {
            Key = _Key;
            TypeKey = _TypeKey;
        }

        public string Key { get; private set; }

        public EnumTypeKeyMifareClassic TypeKey { get; private set; }
    }
}
