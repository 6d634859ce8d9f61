/*
 * Turns the optional integer letters of a G908 coolant macro into comment attributes for the ISO
 * analyzer. The class attributes declare letters A, L to P and R to V as optional integers with
 * names, images and resource keys, and mark the function as a post-processor.
 * ControlAndInitializeParameters reads each letter into its m_ field by ref, and tells the control
 * step whether that letter's configured minimum and maximum are nonzero. InterpreteFunction then
 * looks up each letter and, for every one present, calls a per-letter method. For the valve and
 * pump letters, that method reads the matching field and hands CommentElement a False set for 0 or
 * a True set for 1, and ignores any other value; the calls run in the order A, the eight valves M
 * to P and S to V, then the pumps L and R.
 */
using System;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  // Macros
  [MacroParameters(KeyName = "A", ParameterName = "StandardCoolant", LineOrder = 1, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_A_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerStandardCoolantDescription", Name = "ISOAnalyzerStandardCoolantName")]
  [MacroParameters(KeyName = "L", ParameterName = "CoolantHighPressurePump1", LineOrder = 10, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_L_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantHighPressurePump1Description", Name = "ISOAnalyzerCoolantHighPressurePump1Name")]
  [MacroParameters(KeyName = "M", ParameterName = "CoolantValveHighPressurePump1Valve1", LineOrder = 11, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_M_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve1Description", Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve1Name")]
  [MacroParameters(KeyName = "N", ParameterName = "CoolantValveHighPressurePump1Valve2", LineOrder = 12, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_N_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve2Description", Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve2Name")]
  [MacroParameters(KeyName = "O", ParameterName = "CoolantValveHighPressurePump1Valve3", LineOrder = 13, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_O_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve3Description", Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve3Name")]
  [MacroParameters(KeyName = "P", ParameterName = "CoolantValveHighPressurePump1Valve4", LineOrder = 14, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_P_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump1Valve4Description", Name = "ISOAnalyzerCoolantValveHighPressurePump1Valve4Name")]
  [MacroParameters(KeyName = "R", ParameterName = "CoolantHighPressurePump2", LineOrder = 15, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_R_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantHighPressurePump2Description", Name = "ISOAnalyzerCoolantHighPressurePump2Name")]
  [MacroParameters(KeyName = "S", ParameterName = "CoolantValveHighPressurePump2Valve1", LineOrder = 16, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_S_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve1Description", Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve1Name")]
  [MacroParameters(KeyName = "T", ParameterName = "CoolantValveHighPressurePump2Valve2", LineOrder = 17, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_T_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve2Description", Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve2Name")]
  [MacroParameters(KeyName = "U", ParameterName = "CoolantValveHighPressurePump2Valve3", LineOrder = 18, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_U_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve3Description", Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve3Name")]
  [MacroParameters(KeyName = "V", ParameterName = "CoolantValveHighPressurePump2Valve4", LineOrder = 19, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_V_PTO.png", IsOptional = true, UnitType = EnumUnitType.None, ParameterType = typeof(int), Description = "ISOAnalyzerCoolantValveHighPressurePump2Valve4Description", Name = "ISOAnalyzerCoolantValveHighPressurePump2Valve4Name")]
  [Function(HelpIdent = "G908", PostProcessor = true, Name = "ISOAnalyzerG908_CoolantManagementFunctionName")]
  public abstract partial class G908_PP_BASE_SWISS_CoolantManagement : MacroFunctionBase
  {
    // Value of letter A, written by ControlAndInitializeParameters through ref and read by
    // ManagementStandardCoolant; as an Int32 field it holds 0 until that write happens, and 0 is
    // the value that selects the False comment.
    protected Int32 m_StandardCoolant;
    // Value of letter L, the first high-pressure pump, filled by ref in
    // ControlAndInitializeParameters and tested for 0 or 1 by CommentCoolantHighPressurePump1.
    protected Int32 m_CoolantHighPressurePump1;
    // Value of letter R, the second pump, filled the same way and tested by
    // CommentCoolantHighPressurePump2.
    protected Int32 m_CoolantHighPressurePump2;
    protected Int32 m_StandardCoolantValveToolSystem1;
    protected Int32 m_StandardCoolantValveToolSystem2;
    protected Int32 m_StandardCoolantValveExtractor;
    protected Int32 m_StandardCoolantValveCounterSpindle;
    protected Int32 m_StandardCoolantValveBlockBackOperation;
    protected Int32 m_StandardCoolantValveSlidingMetalSheet;
    protected Int32 m_StandardCoolantValveSlidingZ2;
    protected Int32 m_StandardCoolantValveCleaningToolSystem1And2;
    // Letters M, N, O and P in that order, one field per valve of pump 1; each is filled by ref
    // and tested for 0 or 1 by its matching comment method below.
    protected Int32 m_CoolantValveHighPressurePump1Valve1;
    protected Int32 m_CoolantValveHighPressurePump1Valve2;
    protected Int32 m_CoolantValveHighPressurePump1Valve3;
    protected Int32 m_CoolantValveHighPressurePump1Valve4;
    // Letters S, T, U and V in that order, the four valves of pump 2, filled and tested the same
    // way as the pump 1 valves.
    protected Int32 m_CoolantValveHighPressurePump2Valve1;
    protected Int32 m_CoolantValveHighPressurePump2Valve2;
    protected Int32 m_CoolantValveHighPressurePump2Valve3;
    protected Int32 m_CoolantValveHighPressurePump2Valve4;

    // The presence tests below read the macro variables, but the comment methods read the m_
    // fields, so those fields must already hold the parsed values. A field that was never filled
    // reads as 0 and yields the False comments even if the letter was given as 1.
    protected override void InterpreteFunction()
    {
      // Local alias of this; every call below reaches the same instance, so the fields set through
      // ControlAndInitializeParameters are the ones the comment methods read.
      G908_PP_BASE_SWISS_CoolantManagement G908 = this;
      // Runs ahead of every variable lookup and comment call in this method.
      G908.InitializedInterpreter();

      // Letter A is checked first, so when A is present CommentStandardCoolant runs before any
      // valve or pump comment method.
      if (G908.EvaluateVariable(g_VariableConstants.ConstStandardCoolant).IsNotNull)
      {
        G908.CommentStandardCoolant();
      }
      // Pump 1 valve letters M, N, O and P follow in that order; each test stands alone, so any
      // subset may be present, e.g. only N and P gives just those two sets of comments.
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve1).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump1Valve1();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve2).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump1Valve2();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve3).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump1Valve3();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump1Valve4).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump1Valve4();
      }
      // Pump 2 valve letters S, T, U and V come next, with the same independent test for each.
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve1).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump2Valve1();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve2).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump2Valve2();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve3).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump2Valve3();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantValveHighPressurePump2Valve4).IsNotNull)
      {
        G908.CommentCoolantValveHighPressurePump2Valve4();
      }
      // The pump letters L and R are checked last, so their comments follow every valve comment
      // even though L and R precede the valves in LineOrder.
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantHighPressurePump1).IsNotNull)
      {
        G908.CommentCoolantHighPressurePump1();
      }
      if (G908.EvaluateVariable(g_VariableConstants.ConstCoolantHighPressurePump2).IsNotNull)
      {
        G908.CommentCoolantHighPressurePump2();
      }
    }

    // Reads every letter into its m_ field through ref, in LineOrder order A, L, M to P, R, S to
    // V. For each letter the last two arguments are true when the configured minimum or maximum
    // differs from zero; e.g. a minimum of 0 and a maximum of 1 pass false and true. Being
    // virtual, the whole sequence can be replaced in a derived class.
    protected virtual void ControlAndInitializeParameters()
    {
      G908_PP_BASE_SWISS_CoolantManagement G908 = this;

      // Runs once, before any of the per-letter calls below.
      G908.InitilaizeControlParameters();

      // Letter A; its two bound flags come from StandardCoolantMinValue and
      // StandardCoolantMaxValue, each compared with UtilConstants.Zero.
      G908.ControlAndInitializeParameter(ref m_StandardCoolant, g_VariableConstants.ConstStandardCoolant
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.StandardCoolantMinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.StandardCoolantMaxValue));
      // Letter L is read right after A, matching its LineOrder of 10 ahead of the valves at 11 to
      // 14.
      G908.ControlAndInitializeParameter(ref m_CoolantHighPressurePump1, g_VariableConstants.ConstCoolantHighPressurePump1
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump1MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump1MaxValue));
      // Letters M to P: each call writes one pump 1 valve field and takes its own pair of bound
      // flags, so the limits of one valve do not feed into another.
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve1, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve1
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve1MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve1MaxValue));
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve2, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve2
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve2MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve2MaxValue));
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve3, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve3
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve3MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve3MaxValue));
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump1Valve4, g_VariableConstants.ConstCoolantValveHighPressurePump1Valve4
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve4MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump1Valve4MaxValue));
      // Letter R, pump 2 itself, is read before its valves, as in the attribute order with
      // LineOrder 15.
      G908.ControlAndInitializeParameter(ref m_CoolantHighPressurePump2, g_VariableConstants.ConstCoolantHighPressurePump2
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump2MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantHighPressurePump2MaxValue));
      // Letters S to V, the pump 2 valves, follow the same per-letter pattern as M to P.
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve1, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve1
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve1MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve1MaxValue));
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve2, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve2
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve2MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve2MaxValue));
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve3, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve3
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve3MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve3MaxValue));
      G908.ControlAndInitializeParameter(ref m_CoolantValveHighPressurePump2Valve4, g_VariableConstants.ConstCoolantValveHighPressurePump2Valve4
                                         , !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve4MinValue),
                                         !UtilConstants.Zero.Equals(g_ISOAnalyzerValues.CoolantValveHighPressurePump2Valve4MaxValue));
    }

    // Maps m_StandardCoolant to one comment: 0 gives StandardCoolantFalse, 1 gives
    // StandardCoolantTrue, and any other value such as 2 or -1 gives none. Unlike the valve and
    // pump methods, it passes a single attribute to CommentElement instead of three.
    protected void ManagementStandardCoolant()
    {
      // The off case is tested against the literal 0, while the on case below compares with
      // UtilConstants.One.
      if (m_StandardCoolant.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_StandardCoolantFalse);
      }
      else if (UtilConstants.One.Equals(m_StandardCoolant))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_StandardCoolantTrue);
      }
    }

    // Macro Letter M
    private void CommentCoolantValveHighPressurePump1Valve1()
    {
      // Letter M: 0 passes the three False attributes to CommentElement in one call, 1 passes the
      // three True ones, and any other value, for example 3, emits nothing, because the field is
      // not range-checked here.
      if (m_CoolantValveHighPressurePump1Valve1.Equals(0))
      {
        // The three attributes go over together, in the order False, False2, False3.
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump1Valve1))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve1True3);
      }
    }

    // Macro Letter N
    private void CommentCoolantValveHighPressurePump1Valve2()
    {
      // Letter N, the same three-way choice on the second pump 1 valve field.
      if (m_CoolantValveHighPressurePump1Valve2.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump1Valve2))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve2True3);
      }
    }

    // Macro Letter O
    private void CommentCoolantValveHighPressurePump1Valve3()
    {
      // Letter O, same rule: only 0 and 1 produce output.
      if (m_CoolantValveHighPressurePump1Valve3.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump1Valve3))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve3True3);
      }
    }

    // Macro Letter P
    private void CommentCoolantValveHighPressurePump1Valve4()
    {
      // Letter P, the last pump 1 valve, same rule; it is also the last pump 1 method called
      // before the pump 2 valves.
      if (m_CoolantValveHighPressurePump1Valve4.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump1Valve4))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump1Valve4True3);
      }
    }

    // Macro Letter S
    private void CommentCoolantValveHighPressurePump2Valve1()
    {
      // Letter S, the first pump 2 valve: 0 gives the False set, 1 the True set, and anything else
      // nothing.
      if (m_CoolantValveHighPressurePump2Valve1.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump2Valve1))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve1True3);
      }
    }

    // Macro Letter T
    private void CommentCoolantValveHighPressurePump2Valve2()
    {
      // Letter T, the same rule on the second pump 2 valve.
      if (m_CoolantValveHighPressurePump2Valve2.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump2Valve2))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve2True3);
      }
    }

    // Macro Letter U
    private void CommentCoolantValveHighPressurePump2Valve3()
    {
      // Letter U, the same rule on the third pump 2 valve.
      if (m_CoolantValveHighPressurePump2Valve3.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump2Valve3))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve3True3);
      }
    }

    // Macro Letter V
    private void CommentCoolantValveHighPressurePump2Valve4()
    {
      // Letter V, the last valve of pump 2; with V set to 1 the three True attributes are passed
      // in the order True, True2, True3.
      if (m_CoolantValveHighPressurePump2Valve4.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantValveHighPressurePump2Valve4))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantValveHighPressurePump2Valve4True3);
      }
    }

    // Macro Letter L
    private void CommentCoolantHighPressurePump1()
    {
      // Letter L, pump 1 itself. InterpreteFunction calls it after all eight valve methods, so for
      // L=1 its three True attributes come after any valve comments.
      if (m_CoolantHighPressurePump1.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump1False, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump1False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump1False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantHighPressurePump1))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump1True, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump1True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump1True3);
      }
    }

    // Macro Letter R
    private void CommentCoolantHighPressurePump2()
    {
      // Letter R, pump 2. This is the last method InterpreteFunction calls, so when R is present
      // its three attributes are the final ones passed to CommentElement for this macro.
      if (m_CoolantHighPressurePump2.Equals(0))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump2False, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump2False2, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump2False3);
      }
      else if (UtilConstants.One.Equals(m_CoolantHighPressurePump2))
      {
        CommentElement(g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump2True, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump2True2, g_MacroAttributes.CommentCommonG908Coolant_CoolantHighPressurePump2True3);
      }
    }
  }
}
