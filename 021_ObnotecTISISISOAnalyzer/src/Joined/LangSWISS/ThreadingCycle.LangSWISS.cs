// Address letters of the threading cycle parameters that the G933 decoder of SwissDT13S_ISO_A (.15) compares block keys
// with and names its defaults after (ThreadingCycle.Constants.ParameterNames.N_...). The letters are not part of the
// source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class ThreadingCycle
    {
        public static class Constants
        {
            public static class ParameterNames
            {
                public static char N_2021Common { get { throw NotAvailable("N_2021Common"); } }
                public static char N_2035Common { get { throw NotAvailable("N_2035Common"); } }
                public static char N_2036Common { get { throw NotAvailable("N_2036Common"); } }
                public static char N_2039Common { get { throw NotAvailable("N_2039Common"); } }
                public static char N_BaseMaterialX { get { throw NotAvailable("N_BaseMaterialX"); } }
                public static char N_BaseMaterialZ { get { throw NotAvailable("N_BaseMaterialZ"); } }
                public static char N_CuttingStrategy { get { throw NotAvailable("N_CuttingStrategy"); } }
                public static char N_CuttingStrategyParameter { get { throw NotAvailable("N_CuttingStrategyParameter"); } }
                public static char N_EngagedThread { get { throw NotAvailable("N_EngagedThread"); } }
                public static char N_PlungeAngle { get { throw NotAvailable("N_PlungeAngle"); } }
                public static char N_RetractXDistance { get { throw NotAvailable("N_RetractXDistance"); } }
                public static char N_TotalCutUsedSurface { get { throw NotAvailable("N_TotalCutUsedSurface"); } }

                private static NotSupportedException NotAvailable(string _Name)
                {
                    return new NotSupportedException("The value of ThreadingCycle.Constants.ParameterNames." + _Name + " is not determined.");
                }
            }
        }
    }
}
