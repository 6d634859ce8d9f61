/*
 * Lists address layouts as short codes numbered implicitly from 0 in declaration order, so each
 * value's number depends on its position.
 */
namespace TISIS.MachineBackend.Access.Data.Enum
{
    public enum EnumCncArrayValueAccesType : short
    {
        /// <summary>
        /// Only this member sets its value. Every later one is the previous plus one, so inserting
        /// or reordering a member renumbers all that follow.
        /// </summary>
        PmcPath80Axis10 = 0,
        PmcPath80,
        PmcPath1000AxisBit,
        PmcPath1AxisBit,
        PmcPathBit,
        PmcPath1000Bit4,
        PmcPath1000Spindle2,
        PmcPath1000,
        PmcPath8Axis1,
        PmcPath16Axis2,
        PmcPath16Axis4,
        PmcPath32,
        PmcPath32Axis4,
        PmcPath2,
        PmcPath4,
        PmcPathAxis,
        PathAndAxis,
        Path,
        BitM2X,
        Bit2X,
        PmcAxis2,
        PmcSpindle4,
        /// <summary>
        /// Address layouts computed by CncDataAccessService.CncVariableCreation.
        /// </summary>
        ReadByte_ExtAdrPath,
        /// <summary>
        /// Continues the count: ReadByte_ExtAdrPath is 22, so this is 23.
        /// </summary>
        ReadByte_ExtAdrPath_ExtAdrAxis,
        ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte,
        ReadByte_IntAdrPath_ExtAdrAxisSByte,
        ReadByte_IntAdrPath_ExtAdrAxis,
        ReadByte_IntAdrPath_ExtAdrAxisByte,
        ReadByte_ExtAdrPathByte_IntAdrAxisInt16,
        ReadByte_IntAdrPathByte_ExtAdrAxisInt16,
        ReadByte_IntAdrPathInt_ExtAdrAxisSbyte,
        ReadByte_IntAdrPathInt_ExtAdrAxisInt,
        ReadByte_IntAdrPathByte_ExtAdrAxis,
        ReadByte_IntAdrPath,
        ReadByte_IntAdrPathByte,
        ReadByte_IntAdrPathBit,
        ReadByte_IntAdrPathBit_ExtAdrAxis,
        ReadByteInPath,
        ReadWordInPath,
        ReadDWordInPath,
        ReadDWordInPathAndAxis,
        ReadDWordWithAdrPathInPathAndAxis,
        ReadWordCAxis,
        /// <summary>
        /// The last member, so its code 43 is the highest.
        /// </summary>
        ReadWordCAxisByteArray
    }
}
