/*
 * Interprets a G908 coolant call by adding eight optional integer macro parameters to the checks
 * and lines of G908_BASE_CoolantManagement. CreateInstance builds a fresh object for each code
 * element and binds that element to it through Initialize. ControlAndInitializeParameters runs the
 * base checks first. It then reads each parameter into its field with the same arguments.
 * InterpreteFunction runs the base interpretation, adds one line for each set parameter whose
 * value is 0 or 1, and ends with the function line. Every parameter follows the same rule: 0 gives
 * M10 with a closed text, and 1 gives M9 with an opened text.
 */
using System;
using System.ComponentModel;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;



namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
  [Function(Name = "ISOAnalyzerG908_CoolantManagementFunctionName", HelpIdent = "G908")]
  [MacroParameters(KeyName = "B", ParameterName = "StandardCoolantValveToolSystem1", Name = "ISOAnalyzerStandardCoolantValveToolSystem1Name", Description = "ISOAnalyzerStandardCoolantValveToolSystem1Description", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 2,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_B_PTO.png")]
  [MacroParameters(KeyName = "C", ParameterName = "StandardCoolantValveToolSystem2", Name = "ISOAnalyzerStandardCoolantValveToolSystem2Name", Description = "ISOAnalyzerStandardCoolantValveToolSystem2Description", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 3,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_C_PTO.png")]
  [MacroParameters(KeyName = "D", ParameterName = "StandardCoolantValveExtractor", Name = "ISOAnalyzerStandardCoolantValveExtractorName", Description = "ISOAnalyzerStandardCoolantValveExtractorDescription", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 4,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_D_PTO.png")]
  [MacroParameters(KeyName = "E", ParameterName = "StandardCoolantValveCounterSpindle", Name = "ISOAnalyzerStandardCoolantValveCounterSpindleName", Description = "ISOAnalyzerStandardCoolantValveCounterSpindleDescription", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 5,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_E_PTO.png")]
  [MacroParameters(KeyName = "F", ParameterName = "StandardCoolantValveBlockBackOperation", Name = "ISOAnalyzerStandardCoolantValveBlockBackOperationName", Description = "ISOAnalyzerStandardCoolantValveBlockBackOperationDescription", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 6,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_F_PTO.png")]
  [MacroParameters(KeyName = "H", ParameterName = "StandardCoolantValveSlidingMetalSheet", Name = "ISOAnalyzerStandardCoolantValveSlidingMetalSheetName", Description = "ISOAnalyzerStandardCoolantValveSlidingMetalSheetDescription", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 7,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_H_PTO.png")]
  [MacroParameters(KeyName = "I", ParameterName = "StandardCoolantValveSlidingZ2", Name = "ISOAnalyzerStandardCoolantValveSlidingZ2Name", Description = "ISOAnalyzerStandardCoolantValveSlidingZ2Description", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 8,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_I_PTO.png")]
  [MacroParameters(KeyName = "J", ParameterName = "StandardCoolantValveCleaningToolSystem1And2", Name = "ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Name", Description = "ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Description", UnitType = EnumUnitType.None,
                   IsOptional = true, ParameterType = typeof(Int32), LineOrder = 9,
                   Image = @"pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G908_J_PTO.png")]
  public partial class G908_SwissDECO_CoolantManagement : G908_BASE_CoolantManagement
  {
    #region Constructors

    /// <summary>
    /// Constructor.
    /// </summary>
    public G908_SwissDECO_CoolantManagement()
      : base()
    {
    } // Constructor.

    #endregion Constructors

    #region Override methods

    /// <summary>
    /// Create a new instance of the function G908_CoolantManagement.
    /// </summary>
    /// <param name="_FunctionCodeElement">Associated code element.</param>
    /// <returns>New instance.</returns> 
    public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
    {
      // A new object is created on every call instead of reusing this one. The parameter fields
      // filled in later therefore belong only to the code element passed here and are never shared
      // between two G908 calls.
      G908_SwissDECO_CoolantManagement instance = new G908_SwissDECO_CoolantManagement();
      instance.Initialize(_FunctionCodeElement);

      return instance;
    } // CreateInstance.

    /// <summary>
    /// Interprete the G908_CoolantManagement function.
    /// </summary>
    protected override void InterpreteFunction()
    {
      // The base interpretation finishes before any valve line is added. The order of the checks
      // below, not the order in which the parameters are written in the call, sets the order of
      // the added lines: B, C, D, E, F, H, I, then J.
      base.InterpreteFunction();

      // An absent parameter adds nothing. A present one is handed to its own method, which can
      // still add nothing if the value is neither 0 nor 1.
      if (this.IsParameterSet("B"))
        InterpreteStandardCoolantValveToolSystem1();

      if (this.IsParameterSet("C"))
        InterpreteStandardCoolantValveToolSystem2();
      
      if (this.IsParameterSet("D"))
        InterpreteStandardCoolantValveExtractor();

      if (this.IsParameterSet("E"))
        InterpreteStandardCoolantValveCounterSpindle();

      if (this.IsParameterSet("F"))
        InterpreteStandardCoolantValveBlockBackOperation();

      if (this.IsParameterSet("H"))
        InterpreteStandardCoolantValveSlidingMetalSheet();

      if (this.IsParameterSet("I"))
        InterpreteStandardCoolantValveSlidingZ2();

      if (this.IsParameterSet("J"))
        InterpreteStandardCoolantValveCleaningToolSystem1And2();

      // AddFunctionLine runs last and without any condition. A G908 with no parameters set still
      // gets its function line, and when valve lines are added, this line always follows them.
      AddFunctionLine();
    } // InterpreteFunction.

    /// <summary>
    /// Control the parameters and set as valid if needed.
    /// </summary>
    protected override void ControlAndInitializeParameters()
    {
      // Base checks run before any of the eight fields is read. All eight calls below pass the
      // same arguments and differ only in the target field and the operand constant. A change to
      // those shared arguments must therefore be repeated in every call to keep the parameters
      // consistent.
      base.ControlAndInitializeParameters();

      // B
      InitializeIntegerParameter(ref m_StandardCoolantValveToolSystem1,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_B,
                                 null, null, null, null, Constants.THREE, 8.0d);

      // C
      InitializeIntegerParameter(ref m_StandardCoolantValveToolSystem2,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_C,
                                 null, null, null, null, Constants.THREE, 8.0d);

      // D
      InitializeIntegerParameter(ref m_StandardCoolantValveExtractor,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_D,
                                 null, null, null, null, Constants.THREE, 8.0d);
      // E
      InitializeIntegerParameter(ref m_StandardCoolantValveCounterSpindle,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_E,
                                 null, null, null, null, Constants.THREE, 8.0d);

      // F
      InitializeIntegerParameter(ref m_StandardCoolantValveBlockBackOperation,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_F,
                                 null, null, null, null, Constants.THREE, 8.0d);

      // H
      InitializeIntegerParameter(ref m_StandardCoolantValveSlidingMetalSheet,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_H,
                                 null, null, null, null, Constants.THREE, 8.0d);

      // I
      InitializeIntegerParameter(ref m_StandardCoolantValveSlidingZ2,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_I,
                                 null, null, null, null, Constants.THREE, 8.0d);

      // J
      InitializeIntegerParameter(ref m_StandardCoolantValveCleaningToolSystem1And2,
                                 CommandConstants.OPERAND_PROGRAM_REQUEST_MACRO_PARAMETER_J,
                                 null, null, null, null, Constants.THREE, 8.0d);
    } // ControlAndInitializeParameters.

    #endregion Override methods

    #region Private functions

    /// <summary>
    /// Interprete what is necessary for parameter B.
    /// </summary>
    private void InterpreteStandardCoolantValveToolSystem1()
    {
      // Value 0 adds an M10 line with the closed text, and value 1 adds an M9 line with the opened
      // text. Any other value, such as 2 if it gets this far, adds no line, with no error raised
      // here. MacroParameters[1] is the entry used for B, and each later key uses the next index.
      if (m_StandardCoolantValveToolSystem1 == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveToolSystem1Closed,
                         MacroParameters[1]);
      }
      else if (m_StandardCoolantValveToolSystem1 == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveToolSystem1Opened,
                         MacroParameters[1]);
      }
    } // InterpreteStandardCoolantValveToolSystem1.

    /// <summary>
    /// Interprete what is necessary for parameter C.
    /// </summary>
    private void InterpreteStandardCoolantValveToolSystem2()
    {
      // The mapping is the same as for B. Only the resource texts and index 2 differ, so the M10
      // and M9 codes are shared by every valve parameter.
      if (m_StandardCoolantValveToolSystem2 == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveToolSystem2Closed,
                         MacroParameters[2]);
      }
      else if (m_StandardCoolantValveToolSystem2 == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveToolSystem2Opened,
                         MacroParameters[2]);
      }
    } // InterpreteStandardCoolantValveToolSystem2.

    /// <summary>
    /// Interprete what is necessary for parameter D.
    /// </summary>
    private void InterpreteStandardCoolantValveExtractor()
    {
      // D uses index 3, one below its place in the alphabet. That offset holds for B through F
      // because the index counts declared parameters starting at 1 for B.
      if (m_StandardCoolantValveExtractor == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveExtractorClosed,
                         MacroParameters[3]);
      }
      else if (m_StandardCoolantValveExtractor == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveExtractorOpened,
                         MacroParameters[3]);
      }
    } // InterpreteStandardCoolantValveExtractor.

    /// <summary>
    /// Interprete what is necessary for parameter E.
    /// </summary>
    private void InterpreteStandardCoolantValveCounterSpindle()
    {
      // E uses index 4. As with every valve method, a value of 0 or 1 decides between the M10 and
      // M9 line, and other values are silently ignored.
      if (m_StandardCoolantValveCounterSpindle == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveCounterSpindleClosed,
                         MacroParameters[4]);
      }
      else if (m_StandardCoolantValveCounterSpindle == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveCounterSpindleOpened,
                         MacroParameters[4]);
      }
    } // InterpreteStandardCoolantValveCounterSpindle.

    /// <summary>
    /// Interprete what is necessary for parameter F.
    /// </summary>
    private void InterpreteStandardCoolantValveBlockBackOperation()
    {
      // F uses index 5. It is the last key before the skipped letter G, so the index still equals
      // the letter position minus one.
      if (m_StandardCoolantValveBlockBackOperation == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveBlockBackOperationClosed,
                         MacroParameters[5]);
      }
      else if (m_StandardCoolantValveBlockBackOperation == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveBlockBackOperationOpened,
                         MacroParameters[5]);
      }
    } // InterpreteStandardCoolantValveBlockBackOperation.

    /// <summary>
    /// Interprete what is necessary for parameter H.
    /// </summary>
    private void InterpreteStandardCoolantValveSlidingMetalSheet()
    {
      // H uses index 6, not 7, because the key sequence skips G. The indices count parameters, not
      // letters, so inserting a G parameter would shift this index and every index after it.
      if (m_StandardCoolantValveSlidingMetalSheet == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveSlidingMetalSheetClosed,
                         MacroParameters[6]);
      }
      else if (m_StandardCoolantValveSlidingMetalSheet == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveSlidingMetalSheetOpened,
                         MacroParameters[6]);
      }
    } // InterpreteStandardCoolantValveSlidingMetalSheet.

    /// <summary>
    /// Interprete what is necessary for parameter I.
    /// </summary>
    private void InterpreteStandardCoolantValveSlidingZ2()
    {
      if (m_StandardCoolantValveSlidingZ2 == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveSlidingZ2Closed,
                         MacroParameters[7]);
      }
      else if (m_StandardCoolantValveSlidingZ2 == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveSlidingZ2Opened,
                         MacroParameters[7]);
      }
    } // InterpreteStandardCoolantValveSlidingZ2.

    /// <summary>
    /// Interprete what is necessary for parameter J.
    /// </summary>
    private void InterpreteStandardCoolantValveCleaningToolSystem1And2()
    {
      // J is the last parameter and uses index 8, the highest used here. When J is set to 0 or 1,
      // its line is the last valve line, added directly before AddFunctionLine.
      if (m_StandardCoolantValveCleaningToolSystem1And2 == 0)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M10,
                         Resources.ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Closed,
                         MacroParameters[8]);
      }
      else if (m_StandardCoolantValveCleaningToolSystem1And2 == 1)
      {
        AddAndDefineLine(CommandConstants.OPERAND_FUNCTION_M9,
                         Resources.ISOAnalyzerStandardCoolantValveCleaningToolSystem1And2Opened,
                         MacroParameters[8]);
      }
    } // InterpreteStandardCoolantValveCleaningToolSystem1And2.

    #endregion Private functions
  } // G908_SwissDECO_CoolantManagement.
} // namespace Obnotec.TISIS.ISOAnalyzer.Cycles.
