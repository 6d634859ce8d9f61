// Members G908_PP_BASE_SWISS_CoolantManagement and its machine variants (G908_PP_EvoDECO, G908_PP_SwissNano,
// G908_PP_SwissDECO) call that exist nowhere: the keys and configured limits of its parameters, its comment texts
// (hidden: every read throws NotSupportedException), the set-up of its interpretation, the comment of parameter A
// under the name InterpreteFunction calls it, and the two steps of its processing that a variant calls after its own
// start (the bodies of InterpreteFunction and ControlAndInitializeParameters, which a variant overrides).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G908_PP_BASE_SWISS_CoolantManagement
    {
        /// <summary>Parameter keys: the program letters of the class's MacroParameters attributes (KeyName), by ParameterName.</summary>
        protected static class g_VariableConstants
        {
            internal const string ConstStandardCoolant = "A";
            internal const string ConstCoolantHighPressurePump1 = "L";
            internal const string ConstCoolantValveHighPressurePump1Valve1 = "M";
            internal const string ConstCoolantValveHighPressurePump1Valve2 = "N";
            internal const string ConstCoolantValveHighPressurePump1Valve3 = "O";
            internal const string ConstCoolantValveHighPressurePump1Valve4 = "P";
            internal const string ConstCoolantHighPressurePump2 = "R";
            internal const string ConstCoolantValveHighPressurePump2Valve1 = "S";
            internal const string ConstCoolantValveHighPressurePump2Valve2 = "T";
            internal const string ConstCoolantValveHighPressurePump2Valve3 = "U";
            internal const string ConstCoolantValveHighPressurePump2Valve4 = "V";
        }

        /// <summary>Configured limits of the parameters, read as flags (limit not zero); not part of the source.</summary>
        protected static class g_ISOAnalyzerValues
        {
            internal static int StandardCoolantMinValue { get { throw NotAvailable("StandardCoolantMinValue"); } }
            internal static int StandardCoolantMaxValue { get { throw NotAvailable("StandardCoolantMaxValue"); } }
            internal static int CoolantHighPressurePump1MinValue { get { throw NotAvailable("CoolantHighPressurePump1MinValue"); } }
            internal static int CoolantHighPressurePump1MaxValue { get { throw NotAvailable("CoolantHighPressurePump1MaxValue"); } }
            internal static int CoolantValveHighPressurePump1Valve1MinValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve1MinValue"); } }
            internal static int CoolantValveHighPressurePump1Valve1MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve1MaxValue"); } }
            internal static int CoolantValveHighPressurePump1Valve2MinValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve2MinValue"); } }
            internal static int CoolantValveHighPressurePump1Valve2MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve2MaxValue"); } }
            internal static int CoolantValveHighPressurePump1Valve3MinValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve3MinValue"); } }
            internal static int CoolantValveHighPressurePump1Valve3MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve3MaxValue"); } }
            internal static int CoolantValveHighPressurePump1Valve4MinValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve4MinValue"); } }
            internal static int CoolantValveHighPressurePump1Valve4MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump1Valve4MaxValue"); } }
            internal static int CoolantHighPressurePump2MinValue { get { throw NotAvailable("CoolantHighPressurePump2MinValue"); } }
            internal static int CoolantHighPressurePump2MaxValue { get { throw NotAvailable("CoolantHighPressurePump2MaxValue"); } }
            internal static int CoolantValveHighPressurePump2Valve1MinValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve1MinValue"); } }
            internal static int CoolantValveHighPressurePump2Valve1MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve1MaxValue"); } }
            internal static int CoolantValveHighPressurePump2Valve2MinValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve2MinValue"); } }
            internal static int CoolantValveHighPressurePump2Valve2MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve2MaxValue"); } }
            internal static int CoolantValveHighPressurePump2Valve3MinValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve3MinValue"); } }
            internal static int CoolantValveHighPressurePump2Valve3MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve3MaxValue"); } }
            internal static int CoolantValveHighPressurePump2Valve4MinValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve4MinValue"); } }
            internal static int CoolantValveHighPressurePump2Valve4MaxValue { get { throw NotAvailable("CoolantValveHighPressurePump2Valve4MaxValue"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Value " + _Name + " is a hidden constant.");
            }
        }

        /// <summary>Comment texts of the cycle; not part of the source.</summary>
        protected static class g_MacroAttributes
        {
            internal static string CommentCommonG908Coolant_StandardCoolantFalse { get { throw NotAvailable("CommentCommonG908Coolant_StandardCoolantFalse"); } }
            internal static string CommentCommonG908Coolant_StandardCoolantTrue { get { throw NotAvailable("CommentCommonG908Coolant_StandardCoolantTrue"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False3"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True2"); } }
            internal static string CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True3"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump1False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump1False"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump1False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump1False2"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump1False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump1False3"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump1True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump1True"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump1True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump1True2"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump1True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump1True3"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump2False { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump2False"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump2False2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump2False2"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump2False3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump2False3"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump2True { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump2True"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump2True2 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump2True2"); } }
            internal static string CommentCommonG908Coolant_CoolantHighPressurePump2True3 { get { throw NotAvailable("CommentCommonG908Coolant_CoolantHighPressurePump2True3"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Resource " + _Name + " is not available.");
            }
        }

        /// <summary>Switch values, as the comments of the cycle state them: 0 is off, 1 is on.</summary>
        protected static class UtilConstants
        {
            internal const int Zero = 0;
            internal const int One = 1;
        }

        /// <summary>
        /// Sets up the interpretation: opens the cycle (<see cref="MacroFunctionBase.InitInterpreteFunction"/>) and
        /// reads the parameters into their fields (<see cref="ControlAndInitializeParameters"/>, a variant's override
        /// included), so the checks and comments that follow read them.
        /// </summary>
        protected void InitializedInterpreter()
        {
            this.InitInterpreteFunction();
            this.ControlAndInitializeParameters();
        }

        /// <summary>Sets up the parameter set before the parameters are read (<see cref="MacroFunctionBase.InitializeBaseParameters"/>).</summary>
        protected void InitilaizeControlParameters()
        {
            this.InitializeBaseParameters();
        }

        /// <summary>Comment of the standard coolant, letter A (<see cref="ManagementStandardCoolant"/>).</summary>
        protected void CommentStandardCoolant()
        {
            this.ManagementStandardCoolant();
        }

        /// <summary>
        /// Start of a machine variant's execution, before the base processing (<see cref="InterpreteBase"/>); the
        /// plain G908_EvoDECO_CoolantManagement starts at the same point with ExecutionInitialization.
        /// </summary>
        protected void CreateInterpreters()
        {
            this.ExecutionInitialization();
        }

        /// <summary>
        /// Closes the interpretation of a variant once all its parameters are written
        /// (<see cref="MacroFunctionBase.EndInterpreteFunction"/>, the pair of the opening in InitializedInterpreter).
        /// </summary>
        protected void CompleteInterpretation()
        {
            this.EndInterpreteFunction();
        }

        /// <summary>Processing of the base class (the body of <see cref="InterpreteFunction"/>), for a variant that overrides InterpreteFunction.</summary>
        protected void InterpreteBase()
        {
            this.InitializedInterpreter();
            if (this.EvaluateVariable(g_VariableConstants.ConstStandardCoolant).IsNotNull) this.CommentStandardCoolant();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve1).IsNotNull) this.CommentCoolantValveHighPressurePump1Valve1();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve2).IsNotNull) this.CommentCoolantValveHighPressurePump1Valve2();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve3).IsNotNull) this.CommentCoolantValveHighPressurePump1Valve3();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve4).IsNotNull) this.CommentCoolantValveHighPressurePump1Valve4();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve1).IsNotNull) this.CommentCoolantValveHighPressurePump2Valve1();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve2).IsNotNull) this.CommentCoolantValveHighPressurePump2Valve2();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve3).IsNotNull) this.CommentCoolantValveHighPressurePump2Valve3();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve4).IsNotNull) this.CommentCoolantValveHighPressurePump2Valve4();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantHighPressurePump1).IsNotNull) this.CommentCoolantHighPressurePump1();
            if (this.EvaluateVariable(g_VariableConstants.ConstCoolantHighPressurePump2).IsNotNull) this.CommentCoolantHighPressurePump2();
        }

        /// <summary>Parameter reads of the base class (the body of <see cref="ControlAndInitializeParameters"/>), for a variant that overrides it.</summary>
        protected void InternalControlAndInitializeParameters()
        {
            this.InitilaizeControlParameters();
            this.ControlAndInitializeParameter(ref m_StandardCoolant, g_VariableConstants.ConstStandardCoolant, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.StandardCoolantMinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.StandardCoolantMaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantHighPressurePump1, g_VariableConstants.ConstCoolantHighPressurePump1, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump1MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump1MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve1, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve1, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve1MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve1MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve2, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve2, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve2MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve2MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve3, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve3, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve3MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve3MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve4, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve4, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve4MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve4MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantHighPressurePump2, g_VariableConstants.ConstCoolantHighPressurePump2, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump2MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump2MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve1, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve1, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve1MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve1MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve2, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve2, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve2MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve2MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve3, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve3, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve3MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve3MaxValue));
            this.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve4, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve4, !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve4MinValue), !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve4MaxValue));
        }
    }
}
