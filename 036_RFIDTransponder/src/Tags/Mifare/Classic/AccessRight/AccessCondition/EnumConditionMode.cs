using RFID.Transponder.Tags.Mifare.Classic.Memory;

namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition
{
    /// <summary>
    /// Block kinds (EnumBlockType flags) that allow an operation.
    /// </summary>
    public enum EnumConditionMode
    {
        /// <summary>
        /// Only data blocks hold values that may be incremented and decremented.
        /// </summary>
        DataIncrementableDecrementable = EnumBlockType.DataStandard
    }
}
