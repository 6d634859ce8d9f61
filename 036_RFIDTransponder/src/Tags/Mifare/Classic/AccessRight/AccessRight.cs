using RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;

namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight
{
    /// <summary>
    /// Access conditions of one sector: one per data block (0 to 2) and one for the trailer.
    /// </summary>
    public class AccessRight
    {
        public AccessRight()
        {
            DataBlockAccessConditionList = new DataBlockAccessCondition[]
            {
                new DataBlockAccessCondition(),
                new DataBlockAccessCondition(),
                new DataBlockAccessCondition()
            };
            TrailerAccessCondition = new TrailerAccessCondition();
        }

        public DataBlockAccessCondition[] DataBlockAccessConditionList { get; set; }

        public DataBlockAccessCondition[] ByteAccessRight => DataBlockAccessConditionList;

        public TrailerAccessCondition TrailerAccessCondition { get; set; }

        /// <summary>
        /// Reads the four access bytes of a trailer; null when they are not four.
        /// </summary>
        public static AccessRight FromByteArray(byte[] _AccessBytes)
        {
            return AccessRightConverter.GetAccessRight(_AccessBytes);
        }

        /// <summary>
        /// The four access bytes of these conditions, the fourth from the directory version.
        /// </summary>
        public byte[] ToByteArray(EnumMADVersion _MadVersion)
        {
            return AccessRightConverter.CalculateAccessBits(this, _MadVersion);
        }
    }
}
