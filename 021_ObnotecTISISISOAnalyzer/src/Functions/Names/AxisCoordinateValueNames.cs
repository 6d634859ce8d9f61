using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer
{
    /// <summary>
    /// The function classes name the two coordinates of an axis value (Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.IAxisCoordinateValue) by other names than it declares.
    /// </summary>
    internal static class AxisCoordinateValueNames
    {
        extension(IAxisCoordinateValue _Value)
        {
            /// <summary><see cref="ProgramCoordinate"/> under the name the functions use.</summary>
            internal double ProgrammedValue
            {
                get { return _Value.ProgramCoordinate; }
            }

            /// <summary><see cref="MachineCoordinate"/> under the name the functions use.</summary>
            internal double MachineValue
            {
                get { return _Value.MachineCoordinate; }
            }

            /// <summary><see cref="ProgramCoordinate"/> under the name the functions use.</summary>
            internal double Current
            {
                get { return _Value.ProgramCoordinate; }
            }
        }
    }
}
