// The ISO terms (the codes and addresses of the language) the PELDANIX part of SwissDT13S_ISO_A keys its M-auxiliary
// table and its tool decoder by (Data.ISOTerms.SpindleDirectionLeft ...). No table of 021 names these terms and their
// codes are not shown anywhere: reading one throws NotSupportedException ("target not determined").
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public static class ISOTerms
    {
        public static string Air1 { get { throw NotDetermined("Air1"); } }
        public static string Air2 { get { throw NotDetermined("Air2"); } }
        public static string Air3 { get { throw NotDetermined("Air3"); } }
        public static string Air4 { get { throw NotDetermined("Air4"); } }
        public static string Air5 { get { throw NotDetermined("Air5"); } }
        public static string CancelActualProfilOneChannel { get { throw NotDetermined("CancelActualProfilOneChannel"); } }
        public static string Clamping { get { throw NotDetermined("Clamping"); } }
        public static string Coolant1 { get { throw NotDetermined("Coolant1"); } }
        public static string Coolant2 { get { throw NotDetermined("Coolant2"); } }
        public static string Coolant3 { get { throw NotDetermined("Coolant3"); } }
        public static string Coolant4 { get { throw NotDetermined("Coolant4"); } }
        public static string Coolant5 { get { throw NotDetermined("Coolant5"); } }
        public static string Dwell { get { throw NotDetermined("Dwell"); } }
        public static string EndOfProgramForContinuous { get { throw NotDetermined("EndOfProgramForContinuous"); } }
        public static string EndOfProgramWithPopMemory { get { throw NotDetermined("EndOfProgramWithPopMemory"); } }
        public static string Mirroring { get { throw NotDetermined("Mirroring"); } }
        public static string ProgramStop { get { throw NotDetermined("ProgramStop"); } }
        public static string Scaling { get { throw NotDetermined("Scaling"); } }
        public static string Spindle2ClampingClamp { get { throw NotDetermined("Spindle2ClampingClamp"); } }
        public static string Spindle2ClampingUnclamp { get { throw NotDetermined("Spindle2ClampingUnclamp"); } }
        public static string SpindleDirectionLeft { get { throw NotDetermined("SpindleDirectionLeft"); } }
        public static string SpindleDirectionRight { get { throw NotDetermined("SpindleDirectionRight"); } }
        public static string SpindleDirectionStop { get { throw NotDetermined("SpindleDirectionStop"); } }
        public static string SpindleIndexing { get { throw NotDetermined("SpindleIndexing"); } }
        public static string SpindleOrientation { get { throw NotDetermined("SpindleOrientation"); } }
        public static string ToolLengthCompensation { get { throw NotDetermined("ToolLengthCompensation"); } }
        public static string ToolPosition { get { throw NotDetermined("ToolPosition"); } }
        public static string ToolRadiusCompensation { get { throw NotDetermined("ToolRadiusCompensation"); } }
        public static string Unclamping { get { throw NotDetermined("Unclamping"); } }
        public static string WorkOffset { get { throw NotDetermined("WorkOffset"); } }

        private static NotSupportedException NotDetermined(string _Term)
        {
            return new NotSupportedException("ISOTerms." + _Term + ": target not determined");
        }
    }
}
