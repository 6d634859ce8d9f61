using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using ISISAnalyzer = Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Advanced function for the TMC ISO language corresponding to the feature 'ProgramInitialisationC2' available in the base.<br/>
    /// Counter spindle tool call (positioning of the counter spindle with the counter spindle tool).
    /// </summary>
    [ISISAnalyzer.Functions.Function(Name = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC2FunctionName),
            Description = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC2FunctionDescription),
            ShortName = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC2FunctionShortName))]
    public class ProgramInitialisationC2 : SimpleFunction
    {
        private ISISAnalyzer.Functions.FunctionParameter<int> _CounterSpindleToolNumber;
        /// <summary>
        /// Constructor of ProgramInitialisationC2
        /// </summary>
        public ProgramInitialisationC2()
        {
            // The parameter is bound to variable 564 and is optional, so it may have no value when
            // the call carries no counter spindle tool number.
            CounterSpindleToolNumber = new ISISAnalyzer.Functions.FunctionParameter<int>("564");
        }
        #region Fonction
        /// <summary>
        /// Counter spindle tool number
        /// </summary>
        [ISISAnalyzer.Functions.FunctionParameter(
            Name = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberName),
            Description = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC2CounterSpindleToolNumberDescription),
            IsToolNumber = true,
            IsOptional = true)]
        public ISISAnalyzer.Functions.FunctionParameter<int> CounterSpindleToolNumber
        {
            get { return _CounterSpindleToolNumber; }
            set { _CounterSpindleToolNumber = value; }
        }

        /// <summary>
        /// Function interpreter: does not take the variables that may be generated in this function into account.
        /// 
        /// - When programming a tool call TCAN command:
        /// * V000586 : Tool number
        /// * V000574 : Tool holder number
        /// * V000575 : Tool edge number
        /// * V000587 : Counter spindle geometry
        /// * V005222 : Tool length in X on the counter spindle
        /// * V005242 : Counter spindle tool dimension in X
        /// </summary>
        /// <param name="_InterpretationData">State of variables</param>
        /// <param name="_MachineDefinition">Machine definition</param>
        /// <returns>Result of the execution of the function</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            ISISAnalyzer.MachineStructure.MachineDefinition _MachineDefinition = _InterpretationData.MachineDefinition;
            InterpreterResult toReturn = new InterpreterResult();
            toReturn.Function = this;
            toReturn.StartState = _InterpretationData.Clone();

            int currentToolNumber;
            if (CounterSpindleToolNumber.HasValue)
            {
                currentToolNumber = CounterSpindleToolNumber.Value;
                // A single-digit number is taken as the holder alone with edge 0 and is scaled by
                // ten, so 7 becomes 70. A value of 0 stays 0.
                if (currentToolNumber < 10) // 1 becomes 10 and 9 becomes 90
                {
                    currentToolNumber *= 10;
                }
            }
            else
            {
                // Without a parameter the tool number comes from 722 and is not scaled, so it is
                // expected to already carry the edge in its last digit.
                currentToolNumber = (int)_InterpretationData.GetSettingVariableValue(722); //  numero-d-outil  722
            }

            // Numéro de l'outil : 10 fois le numéro A.A.x(1) possible que si x=0
            var currentToolNumberGv = new VariableSettingValue(new List<int> { 586 }, currentToolNumber);
            _InterpretationData.SetSettingVariableValue(currentToolNumberGv);

            // With 123, the holder is 12 and the edge is 3. A value from 722 with a fractional
            // part is truncated by the int cast first.
            var CurrentToolModel = currentToolNumber / 10; // A.A
            var CurrentToolEdgeNumber = currentToolNumber % 10; // A.x=0

            double toolGeometryValue = 0d;
            // The lookup key uses the same holder times 1000 plus edge scheme as the main spindle,
            // so holder 12 edge 3 gives 12003. With no entry, or no geometry for the axis, the
            // geometry is 0.
            if (_MachineDefinition.ToolInformations.ContainsKey(CurrentToolModel * 1000 + CurrentToolEdgeNumber))
            {
                IDictionary<string, ISISAnalyzer.MachineStructure.GeometryValues> geoTmp = _MachineDefinition.ToolInformations[CurrentToolModel * 1000 + CurrentToolEdgeNumber].GeometryValues;
                // 561	dimension-geometrique-axe-3	geoLongueurPointAttachementmesurée en X depuis l’origine machine
                string axisUsualname = _MachineDefinition.Channels[_InterpretationData.Channel].Axes["561"].UsualName;
                if (geoTmp.ContainsKey(axisUsualname))
                {
                    toolGeometryValue = geoTmp[axisUsualname].GetGlobalGeometry();
                }
            }

            // 574 n° porte-outil numero-support
            var CurToolHolderNumGV = new VariableSettingValue(new List<int> { 574 }, CurrentToolModel);
            _InterpretationData.SetSettingVariableValue(CurToolHolderNumGV);

            // 575 numéro outil (AAxx)
            var CurToolNumGV = new VariableSettingValue(new List<int> { 575 }, CurrentToolEdgeNumber);
            _InterpretationData.SetSettingVariableValue(CurToolNumGV);

            // 587	dimension-geometrique-axe-6_information	SautOutX	DG340-Info réelle 
            var toolGeometryValueGv = new VariableSettingValue(new List<int> { 587 }, toolGeometryValue);
            _InterpretationData.SetSettingVariableValue(toolGeometryValueGv);

            // DecaOutXSA	Longueur outil en X sur broche reprise
            var DecaOutXSAGV = new VariableSettingValue(new List<int> { 5222 }, Math.Abs(_InterpretationData.GetSettingVariableValue(562)));
            _InterpretationData.SetSettingVariableValue(DecaOutXSAGV);

            // 5242 is 4127 - 4368 plus the tool geometry; for example 300.0, 120.0 and 15.0 give
            // 195.0.
            var OutSPDXGV = new VariableSettingValue(new List<int> { 5242 }, _InterpretationData.GetSettingVariableValue(4127) - _InterpretationData.GetSettingVariableValue(4368) + toolGeometryValue);
            _InterpretationData.SetSettingVariableValue(OutSPDXGV);

            toReturn.EndState = _InterpretationData.Clone();
            return new List<InterpreterResult> { toReturn };
        }
        #endregion

        #region IFunction
        /// <summary>
        /// Creates a new instance of the type ProgramInitialisationC2.
        /// </summary>
        /// <param name="_FunctionCodeElement">Root code element beginning with the function</param>
        /// <returns>Instance of a ProgramInitialisationC2</returns>
        public override IInterpretableFunction CreateInstance(ISISAnalyzer.Tokens.CodeElement _FunctionCodeElement)
        {
            return new ProgramInitialisationC2() { CodeElement = _FunctionCodeElement };
        }
        #endregion
    }
}
