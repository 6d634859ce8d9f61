/*
 * Interprets one bar-loader initialization function call and writes the bar-loader settings into
 * the shared interpretation data. Interprete runs only when the absolute value of the
 * part-length-error setting already stored is above a default threshold. In that case it handles
 * each of six parameters the same way: a value given in the call is written, otherwise the value
 * already stored is read and written back. Before the stored end-bar position and torque are
 * written back, DefaultOperationValues and DefaultTorqueValues recompute related settings.
 * CreateInstance gives each call its own parameter values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    [Function(Name = "ISOAnalyzerG804_VariableInitializationIntegratedBarloader",
      HelpIdent = "G804",
      Description = "ISOAnalyzerVariableInitializationBarLoaderFunctionDescription",
      IsVariableInitializationFunction = true, ShortName =
      "ISOAnalyzerVariableInitializationBarLoaderFunctionShortName")]
    public partial class VariableIntializationIntergratedBarLoader : SimpleFunction
    {
        /// <summary>
        /// Each parameter gets its own numeric value here, from 250 down to 0. Interprete does not
        /// test these numbers; it checks HasValue on each parameter to choose between the call's
        /// value and the setting already stored.
        /// </summary>
        public VariableIntializationIntergratedBarLoader()
        {
            EndBarPosition = new FunctionParameter<double>(string.Empty, 250, null);
            WorkingFeed = new FunctionParameter<double>(string.Empty, 400, null);
            Torque = new FunctionParameter<double>(string.Empty, 100, null);
            TestPartLength = new FunctionParameter<int>(string.Empty, 3, null);            
            PartLengthError = new FunctionParameter<double>(string.Empty, 0.5, null);
            TestCutting = new FunctionParameter<int>(string.Empty, 0, null);
        }

        /// <summary>
        /// Optional length parameter, first in LineOrder. It is written without Math.Abs, so a
        /// negative end-bar position is stored with its sign.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationBarLoaderEndBarPositionDescription",
          UnitType = EnumUnitType.Length, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G804_A_ISO.png",
          IsOptional = true, LineOrder = 1, Name = "ISOAnalyzerVariableInitializationIntegratedBarloaderEndBarPositionName"), MastercamParameter(Name = "BarLoaderEndBarPosition")]
        public FunctionParameter<double> EndBarPosition { get; set; }

        /// <summary>
        /// Optional feed parameter. Interprete stores its absolute value, so -400 and 400 both
        /// become 400.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationBarLoaderWorkingFeedDescription",
          UnitType = EnumUnitType.Feed, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G804_B_ISO.png",
          IsOptional = true, LineOrder = 2, Name = "ISOAnalyzerVariableInitializationIntegratedBarloaderFeedrateName"), MastercamParameter(Name = "BarLoaderWorkingFeed")]
        public FunctionParameter<double> WorkingFeed { get; set; }

        /// <summary>
        /// Optional torque parameter, stored as an absolute value. When it is missing,
        /// DefaultTorqueValues runs before the stored torque is read back.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationBarLoaderTorqueDescription",
          UnitType = EnumUnitType.spindleTorque, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G804_C_ISO.png", IsOptional = true,
          LineOrder = 3, Name = "ISOAnalyzerVariableInitializationIntegratedBarloaderTorqueName"), MastercamParameter(Name = "BarLoaderTorque")]
        public FunctionParameter<double> Torque { get; set; }

        /// <summary>
        /// Integer parameter, written as given with no Math.Abs.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationBarLoaderTestPartLengthDescription", Image =
          "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G804_D_ISO.png", IsOptional = true, LineOrder = 4,
          Name = "ISOAnalyzerVariableInitializationIntegratedBarloaderCheckLenghtPartName"), MastercamParameter(Name = "BarLoaderTestPartLength")]
        public FunctionParameter<int> TestPartLength { get; set; }

        /// <summary>
        /// Optional length parameter, stored as an absolute value. The part-length-error setting
        /// that gates Interprete is a separate value: the gate reads it before this parameter can
        /// overwrite it.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationBarLoaderPartLengthErrorDescription",
          UnitType = EnumUnitType.Length, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G804_E_ISO.png", LineOrder = 5,
          IsOptional = true, Name = "ISOAnalyzerVariableInitializationIntegratedBarloaderAdmissibleErrorLenghtPartName"), MastercamParameter(Name = "BarLoaderPartLengthError")]
        public FunctionParameter<double> PartLengthError { get; set; }

        /// <summary>
        /// Integer parameter, written as given like TestPartLength.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerVariableInitializationBarLoaderTestCuttingDescription", Image =
          "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G804_F_ISO.png", IsOptional = true, LineOrder = 6,
          Name = "ISOAnalyzerVariableInitializationIntegratedBarloaderCheckCutterBreakName"), MastercamParameter(Name = "BarLoaderTestCutting")]
        public FunctionParameter<int> TestCutting { get; set; }

        /// <summary>
        /// Produces exactly one result in a one-element list. The push onto FunctionResults and the
        /// Pop at the end must stay paired. A return or exception between them would leave this
        /// function on the stack.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var functionResult = new InterpreterResult();
            _InterpretationData.FunctionResults.Push(this);
            // The result is added to the composite before any parameter is read, because each
            // GetFunctionParameterValue call receives this same functionResult.
            _InterpretationData.InterpretationResultsComposite.Add(functionResult);

            // Reads the stored setting, not this call's PartLengthError parameter. Math.Abs makes
            // a stored -0.8 and 0.8 pass or fail the gate alike.
            double value = Math.Abs(_InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderPartLengthError,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderPartLengthError, true, true));

            // Uses a strict greater-than. If the value equals or is below the default, no settings
            // are written and the result is returned with only the stack push and pop done.
            if (value > TMCISOLanguageBaseVariables.StatusChangePartLengthErrorError.Default)
            {
                if (HasValue(() => EndBarPosition))
                {
                    VariableValue variableEndBarPosition = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderEndBarPosition,
                      GetFunctionParameterValue<double>(() => EndBarPosition, _InterpretationData, functionResult));
                    _InterpretationData.SetSetting(variableEndBarPosition, true);
                }
                else
                {
                    // Must run before the end-bar position is read back, so the sweep position it
                    // writes is set in the same pass. It never changes the end-bar setting itself.
                    DefaultOperationValues(_InterpretationData);

                    // Uses the four-argument overload of GetNumericValue with the same variable id
                    // twice and both flags true. The other fallbacks use the plain overload.
                    VariableValue endBarPosition = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderEndBarPosition,
                      _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                        TMCISOLanguageBaseVariables.Parameters.BarLoaderEndBarPosition,
                        TMCISOLanguageBaseVariables.Parameters.BarLoaderEndBarPosition, true, true));

                    _InterpretationData.SetSetting(endBarPosition, true);
                }

                if (HasValue(() => WorkingFeed))
                {
                    VariableValue variableWorkingFeed = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderWorkingFeed,
                      Math.Abs(GetFunctionParameterValue<double>(() => WorkingFeed, _InterpretationData, functionResult)));
                    _InterpretationData.SetSetting(variableWorkingFeed, true);
                }
                else
                {
                    VariableValue variableWorkingFeed = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderWorkingFeed,
                      _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters, TMCISOLanguageBaseVariables.Parameters.BarLoaderWorkingFeed));
                    _InterpretationData.SetSetting(variableWorkingFeed, true);
                }

                if (HasValue(() => Torque))
                {
                    VariableValue variableTorque = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderTorque,
                      Math.Abs(GetFunctionParameterValue<double>(() => Torque, _InterpretationData, functionResult)));
                    _InterpretationData.SetSetting(variableTorque, true);
                }
                else
                {
                    // Recomputes the setting chosen from the embedded data first, then reads the
                    // torque setting back as it stands.
                    DefaultTorqueValues(_InterpretationData);
                    VariableValue variableTorque = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderTorque,
                      _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters, TMCISOLanguageBaseVariables.Parameters.BarLoaderTorque));
                    _InterpretationData.SetSetting(variableTorque, true);
                }
               
                if (HasValue(() => PartLengthError))
                {
                    VariableValue variablePartLengthError = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderPartLengthError,
                      Math.Abs(GetFunctionParameterValue<double>(() => PartLengthError, _InterpretationData, functionResult)));
                    _InterpretationData.SetSetting(variablePartLengthError, true);
                }
                else
                {
                    // Reads the same setting that the gate checked, so a missing parameter writes
                    // that value back unchanged, without Math.Abs.
                    VariableValue variablePartLengthError = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderPartLengthError,
                      _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                        TMCISOLanguageBaseVariables.Parameters.BarLoaderPartLengthError));
                    _InterpretationData.SetSetting(variablePartLengthError, true);
                }

                if (HasValue(() => TestPartLength))
                {
                    VariableValue variableTestPartLength = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderTestPartLength,
                      GetFunctionParameterValue<int>(() => TestPartLength, _InterpretationData, functionResult));
                    _InterpretationData.SetSetting(variableTestPartLength, true);
                }
                else
                {
                    VariableValue variableTestPartLength = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderTestPartLength,
                      _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                        TMCISOLanguageBaseVariables.Parameters.BarLoaderTestPartLength));
                    _InterpretationData.SetSetting(variableTestPartLength, true);
                }

                if (HasValue(() => TestCutting))
                {
                    VariableValue variableTestCutting = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderTestCutting,
                      GetFunctionParameterValue<int>(() => TestCutting, _InterpretationData, functionResult));
                    _InterpretationData.SetSetting(variableTestCutting, true);
                }
                else
                {
                    VariableValue variableTestCutting = new VariableValue(TMCISOLanguageBaseVariables.Parameters.BarLoaderTestCutting,
                      _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                        TMCISOLanguageBaseVariables.Parameters.BarLoaderTestCutting));
                    _InterpretationData.SetSetting(variableTestCutting, true);
                }
            }

            // Balances the Push above. Code added after this point no longer sees this function on
            // the FunctionResults stack.
            _InterpretationData.FunctionResults.Pop();
            List<InterpreterResult> list = new List<InterpreterResult>();
            list.Add(functionResult);
            return list;
        }

        /// <summary>
        /// Computes StandardSweepPartPosZ from stored bar-loader positions. Each position is read
        /// with the X/Z overload and the flags false, true. It is called only when the end-bar
        /// position is missing in Interprete.
        /// </summary>
        private void DefaultOperationValues(InterpretationDataGeneral _InterpretationData)
        {
            double cycleStartLimit = _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialStartPushLimitPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialStartPushLimitPosZ,
              false, true) +
              _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyStartPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyStartPosZ,
              false, true);

            // This sum shares the safety-start term with cycleStartLimit. The two sums are equal
            // only when the start-push value equals the safety-ToM value, up to floating-point
            // rounding.
            double spindleTomLimit = _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyStartPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyStartPosZ,
              false, true) +
              _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyTomPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyTomPosZ,
              false, true);

            // This first assignment is overwritten in both branches below. The result only depends
            // on which branch is taken.
            double standardLimitToCut = cycleStartLimit;
            // Example of the equal case: start-push 7, safety-start 5, safety-ToM 7 give 12 for
            // both sums, so 12 is kept. With start-push 10 the sums are 15 and 12, so the else
            // branch runs.
            if (spindleTomLimit == cycleStartLimit)
            {
                standardLimitToCut = cycleStartLimit;
            }
            else
            {
                // Start-push, ToM start-push, safety-start and safety-ToM positions are summed,
                // each counted once.
                standardLimitToCut = _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                  TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialStartPushLimitPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialStartPushLimitPosZ,
                  false, true) + _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                  TMCISOLanguageBaseVariables.Parameters.BarLoaderToMStartPushLimitPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderToMStartPushLimitPosZ,
                  false, true) + _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                  TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyStartPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyStartPosZ,
                  false, true) + _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                  TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyTomPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderInitialSafetyTomPosZ,
                  false, true);
            }

            // The flag must be exactly 1. A stored 0, 2 or 0.5 skips the retraction term.
            if (_InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
              TMCISOLanguageBaseVariables.Parameters.BarLoaderUsePartRetractionPos) == 1)
            {
                // Continuing the unequal example: start-push 10, ToM start-push 3, safety-start 5
                // and safety-ToM 7 give 25. A retraction position of 4 then makes 29.
                standardLimitToCut += _InterpretationData.GetNumericValue(VariablesInFANUC.Parameters,
                   TMCISOLanguageBaseVariables.Parameters.BarLoaderPartRetractionPosX, TMCISOLanguageBaseVariables.Parameters.BarLoaderPartRetractionPosZ,
                   false, true);
            }

            VariableValue variableSweepPartPosZ = new VariableValue(TMCISOLanguageBaseVariables.Parameters.StandardSweepPartPosZ, standardLimitToCut);
            // Only StandardSweepPartPosZ is written here. The caller sets the end-bar position
            // afterwards from its own stored value.
            _InterpretationData.SetSetting(variableSweepPartPosZ, true);
        }

        /// <summary>
        /// Chooses one value from constants read through EmbeddedDataReader and writes it to a
        /// setting. The variable id and the write flag also come from that data.
        /// </summary>
        private void DefaultTorqueValues(InterpretationDataGeneral _InterpretationData)
        {
            // Starting value. It is kept when the reference value exceeds none of the thresholds
            // below.
            double tableValue = EmbeddedDataReader.ReadDouble(112472);
            // The lookup arguments also come from the embedded data: two are used as they are, and
            // two integers become booleans by comparing them with 0.
            double referenceValue = _InterpretationData.GetNumericValue(EmbeddedDataReader.ReadInt32(112480), EmbeddedDataReader.ReadDouble(112484),
              EmbeddedDataReader.ReadInt32(112492) != 0, EmbeddedDataReader.ReadInt32(112496) != 0);

            // The thresholds are tested in order with a strict greater-than, and the first one
            // exceeded picks the value. Reordering the branches can change the result whenever the
            // reference value is above more than one threshold.
            if (referenceValue > EmbeddedDataReader.ReadDouble(112500))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112508);
            }
            else if (referenceValue > EmbeddedDataReader.ReadDouble(112516))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112524);
            }
            else if (referenceValue > EmbeddedDataReader.ReadDouble(112532))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112540);
            }
            else if (referenceValue > EmbeddedDataReader.ReadDouble(112548))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112556);
            }
            else if (referenceValue > EmbeddedDataReader.ReadDouble(112564))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112572);
            }
            else if (referenceValue > EmbeddedDataReader.ReadDouble(112580))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112588);
            }
            else if (referenceValue > EmbeddedDataReader.ReadDouble(112596))
            {
                tableValue = EmbeddedDataReader.ReadDouble(112604);
            }

            VariableValue variableTableValue = new VariableValue(EmbeddedDataReader.ReadInt32(112612), tableValue);
            // Unlike the other writes in this class, the second SetSetting argument is not fixed
            // to true; it comes from the embedded data.
            _InterpretationData.SetSetting(variableTableValue, EmbeddedDataReader.ReadInt32(112616) != 0);
        }
        
        /// <summary>
        /// Builds a fresh instance with constructor values and fills it from the function's code
        /// element. Parameter values therefore stay with the instance made for that code element,
        /// not with this one.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            VariableIntializationIntergratedBarLoader newInstance = new VariableIntializationIntergratedBarLoader();
            newInstance.InitializeFromFunctionToken(_FunctionCodeElement);
            return newInstance;
        }
    }
}
