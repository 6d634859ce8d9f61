// Names the readable DT dialects (SwissDT38_5ISO_C, SwissDT26_6TWISO) and the plug-in that creates SwissDT38_5ISO_C use
// that exist nowhere else. Values the names do not state are hidden: reading one throws NotSupportedException. Function
// classes named nowhere whose work nothing shows are UndeterminedFunction.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// The ISO language variants as the SwissDT38.5 plug-in (029) passes them where SwissDT38_5ISO_C takes its channel
    /// count: the number behind a variant is a hidden value.
    /// </summary>
    public static class EnumISOLanguage
    {
        public static int ISO_C { get { throw new NotSupportedException("The value of EnumISOLanguage.ISO_C is not determined."); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_C.Working_Gang.WorkingGang_DT
{
    public class G916 : UndeterminedFunction { }
    public class M225_MirrorTiming_End_DT : UndeterminedFunction { }
    public class M5_SpindleSpeedManagement_DT : UndeterminedFunction { }
    public class M75_MirrorActivateState_DT : UndeterminedFunction { }

    /// <summary>Mirror timing (M217/M218) of the DT machines, created for one of the two codes.</summary>
    public class M217_M218_MirrorTiming_Management_DT : UndeterminedFunction
    {
        /// <summary>The two codes this function is created for.</summary>
        public enum M { M217, M218 }

        public M217_M218_MirrorTiming_Management_DT(M _Code)
        {
            this.Code = _Code;
        }

        public M Code { get; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_C.Default_function.MSpindle_Default_Dt
{
    public class M3 : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_C.Default_function.MSimulation_Default_Dt
{
    public class M364 : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    /// <summary>X-axis divisors of the DT machine file (hidden values).</summary>
    internal static class DTConsts
    {
        internal static double XAxisDivisor { get { throw new NotSupportedException("The value of DTConsts.XAxisDivisor is not determined."); } }
        internal static double XAxisDivisorInMilli { get { throw new NotSupportedException("The value of DTConsts.XAxisDivisorInMilli is not determined."); } }
    }

    /// <summary>Kinds of value of a variable of the ISO file.</summary>
    internal enum IsoFileValueType
    {
        ValueModel
    }

    /// <summary>A value of a variable of the ISO file with its kind.</summary>
    internal class IsoFileValue
    {
        public IsoFileValue(double _Value, IsoFileValueType _Type)
        {
            this.Value = _Value;
            this.Type = _Type;
        }

        public double Value { get; }
        public IsoFileValueType Type { get; }
    }

    public class M250Function : UndeterminedFunction { }
    public class M250SpecificFunction : UndeterminedFunction { }
    public class InternalOutEnableFunction : UndeterminedFunction { }
    public class M68LoadBarFunction : UndeterminedFunction { }
    public class WorkingGangPositionFunction : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.CoolantManagement
{
    /// <summary>
    /// Names of the coolant parameters of the DT coolant cycles and the setters that store a decoded one in the settings of
    /// a cycle (SwissDT26_6TWISO). The parameter names are hidden values, so storing one throws NotSupportedException.
    /// </summary>
    internal static class CoolantManagementBase
    {
        internal static string PP_327_REFROIDISSEUR_CIRCUIT_253_NAME { get { throw NotAvailable("PP_327_REFROIDISSEUR_CIRCUIT_253_NAME"); } }
        internal static string M3640_REFROIDISSEUR_COMMANDE_NAME { get { throw NotAvailable("M3640_REFROIDISSEUR_COMMANDE_NAME"); } }
        internal static string N2876_TEMPS_ATTENTE_SEC_NAME { get { throw NotAvailable("N2876_TEMPS_ATTENTE_SEC_NAME"); } }

        internal static void SetCoolantControlNumber(IDictionary<string, FunctionParameter> _Settings, FunctionParameter<int> _Value) { _Settings[PP_327_REFROIDISSEUR_CIRCUIT_253_NAME] = _Value; }
        internal static void SetCoolantCommand(IDictionary<string, FunctionParameter> _Settings, FunctionParameter<int> _Value) { _Settings[M3640_REFROIDISSEUR_COMMANDE_NAME] = _Value; }
        internal static void SetWaitingTem(IDictionary<string, FunctionParameter> _Settings, FunctionParameter<double> _Value) { _Settings[N2876_TEMPS_ATTENTE_SEC_NAME] = _Value; }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("The value of CoolantManagementBase." + _Name + " is not determined.");
        }
    }
}
