// The names of the assistant elements (the parameters of the G9xx assistants) as the assistants look them up.
// Their texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    public static partial class AssistantElementsNames
    {
        public static string G938_A1 { get { throw new NotSupportedException("Assistant element name G938_A1 is not available."); } }
        public static string G938_A2 { get { throw new NotSupportedException("Assistant element name G938_A2 is not available."); } }
        public static string G938_A3 { get { throw new NotSupportedException("Assistant element name G938_A3 is not available."); } }
        public static string G938_A5 { get { throw new NotSupportedException("Assistant element name G938_A5 is not available."); } }
        public static string G938_A6 { get { throw new NotSupportedException("Assistant element name G938_A6 is not available."); } }
        public static string G938_Alpha { get { throw new NotSupportedException("Assistant element name G938_Alpha is not available."); } }
        public static string G938_Axis1 { get { throw new NotSupportedException("Assistant element name G938_Axis1 is not available."); } }
        public static string G938_Axis2 { get { throw new NotSupportedException("Assistant element name G938_Axis2 is not available."); } }
        public static string G938_Axis3 { get { throw new NotSupportedException("Assistant element name G938_Axis3 is not available."); } }
        public static string G938_Axis4 { get { throw new NotSupportedException("Assistant element name G938_Axis4 is not available."); } }
        public static string G938_Axis5 { get { throw new NotSupportedException("Assistant element name G938_Axis5 is not available."); } }
        public static string G938_Axis6 { get { throw new NotSupportedException("Assistant element name G938_Axis6 is not available."); } }
        public static string G938_B1 { get { throw new NotSupportedException("Assistant element name G938_B1 is not available."); } }
        public static string G938_B2 { get { throw new NotSupportedException("Assistant element name G938_B2 is not available."); } }
        public static string G938_B3 { get { throw new NotSupportedException("Assistant element name G938_B3 is not available."); } }
        public static string G938_B5 { get { throw new NotSupportedException("Assistant element name G938_B5 is not available."); } }
        public static string G938_B6 { get { throw new NotSupportedException("Assistant element name G938_B6 is not available."); } }
        public static string G938_Beta { get { throw new NotSupportedException("Assistant element name G938_Beta is not available."); } }
        public static string G938_CenterU { get { throw new NotSupportedException("Assistant element name G938_CenterU is not available."); } }
        public static string G938_CenterV { get { throw new NotSupportedException("Assistant element name G938_CenterV is not available."); } }
        public static string G938_CenterW { get { throw new NotSupportedException("Assistant element name G938_CenterW is not available."); } }
        public static string G938_CenterX { get { throw new NotSupportedException("Assistant element name G938_CenterX is not available."); } }
        public static string G938_CenterY { get { throw new NotSupportedException("Assistant element name G938_CenterY is not available."); } }
        public static string G938_CenterZ { get { throw new NotSupportedException("Assistant element name G938_CenterZ is not available."); } }
        public static string G938_U1 { get { throw new NotSupportedException("Assistant element name G938_U1 is not available."); } }
        public static string G938_U2 { get { throw new NotSupportedException("Assistant element name G938_U2 is not available."); } }
        public static string G938_U3 { get { throw new NotSupportedException("Assistant element name G938_U3 is not available."); } }
        public static string G938_U4 { get { throw new NotSupportedException("Assistant element name G938_U4 is not available."); } }
        public static string G938_U5 { get { throw new NotSupportedException("Assistant element name G938_U5 is not available."); } }
        public static string G938_U6 { get { throw new NotSupportedException("Assistant element name G938_U6 is not available."); } }
        public static string G938_V3 { get { throw new NotSupportedException("Assistant element name G938_V3 is not available."); } }
        public static string G938_V4 { get { throw new NotSupportedException("Assistant element name G938_V4 is not available."); } }
        public static string G938_V5 { get { throw new NotSupportedException("Assistant element name G938_V5 is not available."); } }
        public static string G938_V6 { get { throw new NotSupportedException("Assistant element name G938_V6 is not available."); } }
        public static string G938_W3 { get { throw new NotSupportedException("Assistant element name G938_W3 is not available."); } }
        public static string G938_W4 { get { throw new NotSupportedException("Assistant element name G938_W4 is not available."); } }
        public static string G938_W5 { get { throw new NotSupportedException("Assistant element name G938_W5 is not available."); } }
        public static string G938_W6 { get { throw new NotSupportedException("Assistant element name G938_W6 is not available."); } }
        public static string G938_X1 { get { throw new NotSupportedException("Assistant element name G938_X1 is not available."); } }
        public static string G938_X2 { get { throw new NotSupportedException("Assistant element name G938_X2 is not available."); } }
        public static string G938_X3 { get { throw new NotSupportedException("Assistant element name G938_X3 is not available."); } }
        public static string G938_X4 { get { throw new NotSupportedException("Assistant element name G938_X4 is not available."); } }
        public static string G938_Y1 { get { throw new NotSupportedException("Assistant element name G938_Y1 is not available."); } }
        public static string G938_Y2 { get { throw new NotSupportedException("Assistant element name G938_Y2 is not available."); } }
        public static string G938_Y3 { get { throw new NotSupportedException("Assistant element name G938_Y3 is not available."); } }
        public static string G938_Y4 { get { throw new NotSupportedException("Assistant element name G938_Y4 is not available."); } }
        public static string G938_Z1 { get { throw new NotSupportedException("Assistant element name G938_Z1 is not available."); } }
        public static string G938_Z2 { get { throw new NotSupportedException("Assistant element name G938_Z2 is not available."); } }
        public static string G938_Z3 { get { throw new NotSupportedException("Assistant element name G938_Z3 is not available."); } }
        public static string G938_Z4 { get { throw new NotSupportedException("Assistant element name G938_Z4 is not available."); } }
        public static string G938_Z5 { get { throw new NotSupportedException("Assistant element name G938_Z5 is not available."); } }
        public static string G938_Z6 { get { throw new NotSupportedException("Assistant element name G938_Z6 is not available."); } }
        public static string M_938_Mode { get { throw new NotSupportedException("Assistant element name M_938_Mode is not available."); } }
        public static string M_938_TimeMode { get { throw new NotSupportedException("Assistant element name M_938_TimeMode is not available."); } }
        public static string PreciseEllipseArg { get { throw new NotSupportedException("Assistant element name PreciseEllipseArg is not available."); } }
    }
}
