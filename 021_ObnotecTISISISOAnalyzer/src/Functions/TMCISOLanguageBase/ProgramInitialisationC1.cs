using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using ISISAnalyzer = Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Advanced function for the TMC ISO language corresponding to the feature 'ProgramInitialisationC1' available in the base.
    /// </summary>
    [ISISAnalyzer.Functions.Function(Name = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC1FunctionName),
            Description = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC1FunctionDescription),
            ShortName = nameof(Resources.ISOAnalyzerFunctionsRes.ISOAnalyzerProgramInitialisationC1FunctionShortName))]
    public class ProgramInitialisationC1 : SimpleFunction
    {
        /// <summary>
        /// Constructor of ProgramInitialisationC1
        /// </summary>
        public ProgramInitialisationC1()
        {
        }
        #region SimpleFunction
        /// <summary>
        /// Function interpreter: does not take the variables that may be generated in this function into account.
        /// - When programming a tool call TCAN command:
        /// * V000561: distance of the tool zero point according to the spindle nose geometry
        /// * V000562: distance of the tool zero point according to the spindle nose center
        /// * V000580: variable axis dimension compensation
        /// </summary>
        /// <param name="_InterpretationData">State of variables</param>
        /// <param name="_MachineDefinition">Machine definition</param>
        /// <returns>Result of the execution of the function</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            ISISAnalyzer.MachineStructure.MachineDefinition _MachineDefinition = _InterpretationData.MachineDefinition;
            InterpreterResult toReturn = new InterpreterResult();
            toReturn.Function = this;
            // The start state is a clone taken before any variable is written, so it keeps the
            // values as they were on entry while this method changes _InterpretationData in place.
            toReturn.StartState = _InterpretationData.Clone();

            int machiningInTC = (int)_InterpretationData.GetSettingVariableValue(4075); // centre-usinage-en-cours  4075
            int toolSpindle = (int)_InterpretationData.GetSettingVariableValue(572); // numero-d-outil-broche-1  572
            int toolSpindleEdgeNumber = (int)_InterpretationData.GetSettingVariableValue(573); // wzv  573

            double geoLongueurPointAttachement = 0.0;
            double longueurDecalageOutil = _InterpretationData.GetSettingVariableValue(4249); // longueur-outil-0  4249
            // Tool information is keyed as tool number times 1000 plus edge number, so tool 12
            // edge 3 is looked up as 12003. With no entry, or no geometry for the axis, the
            // attachment length stays 0.
            if (_MachineDefinition.ToolInformations.ContainsKey(toolSpindle * 1000 + toolSpindleEdgeNumber))
            {
                IDictionary<string, ISISAnalyzer.MachineStructure.GeometryValues> geoTmp = _MachineDefinition.ToolInformations[toolSpindle * 1000 + toolSpindleEdgeNumber].GeometryValues;
                // 561	dimension-geometrique-axe-3	Distance entre le nez de broche et le point d’attachement
                string axisUsualname = _MachineDefinition.Channels[_InterpretationData.Channel].Axes["561"].UsualName;
                if (geoTmp.ContainsKey(axisUsualname))
                {
                    // The geometry is looked up by the usual name of the axis bound to variable
                    // 561 in the current channel, not by the variable number itself.
                    geoLongueurPointAttachement = geoTmp[axisUsualname].GetGlobalGeometry();
                }
            }
            // 561	dimension-geometrique-axe-3	_DistPA : Distance sur axe X entre le nez de broche et le point d’attachement outil
            var DistPAGv = new VariableSettingValue(new List<int> { 561 }, geoLongueurPointAttachement);
            _InterpretationData.SetSettingVariableValue(DistPAGv);
            // 562	décalage-outil-dimensionnel-1	_DecaOutX : >DistPA + Dlo
            var DecaOutXGv = new VariableSettingValue(new List<int> { 562 }, geoLongueurPointAttachement + longueurDecalageOutil);
            _InterpretationData.SetSettingVariableValue(DecaOutXGv);
            // 595	dimension-de-derivation	_Derapage :
            // |	0				si on etait en tour,							On etait donc en tour
            // | | _DecaOutX | - | DecaOut1X | + | DecaOut3X |	sinon : On etait en fraiseuse et en TCAN bizarre, on prend la différence de DecaOut1X et 3X pour voir si la dérivée semble liée
            var DeraPaGV = machiningInTC == 3 ? new VariableSettingValue(new List<int> { 595 }, 0.0) : new VariableSettingValue(new List<int> { 595 }, Math.Abs(geoLongueurPointAttachement + longueurDecalageOutil) - Math.Abs(_InterpretationData.GetSettingVariableValue(720)) + _InterpretationData.GetSettingVariableValue(768));
            _InterpretationData.SetSettingVariableValue(DeraPaGV);

            var centerRadiusGV = _InterpretationData.GetSettingVariableValue(5065); // arrondi-d-outil-1   5065
            double deplacementCenterGV;
            // The threshold treats a radius below 0.00001 in magnitude as zero, so rounding noise
            // does not switch to the computed shift.
            if (Math.Abs(centerRadiusGV) > 0.00001)
            {
                // With a radius of 0.5 and a tool length of 32.5, Atan gives about 0.4636 and the
                // shift is about -30.13.
                deplacementCenterGV = -(2 * Math.Atan(centerRadiusGV) * longueurDecalageOutil);
            }
            else
            {
                deplacementCenterGV = _InterpretationData.GetSettingVariableValue(714); // decalage-d-outil-hypothetique-0  714
            }
            var CentreGVGV = new VariableSettingValue(new List<int> { 580 }, deplacementCenterGV);
            _InterpretationData.SetSettingVariableValue(CentreGVGV);
            // __Rotation Center OutilC1
            // |	0				si on était déjà en TCAN
            // | | centre-point-outil-hypothetique | - | rotation-centre-point-outil | - | gamma | Sinon : hypothèse centre-point-outil-hypothetique - rotation-centre-point-outil - gamma
            var varValue = new VariableSettingValue(new List<int> { 582 }, _InterpretationData.GetSettingVariableValue(706) - _InterpretationData.GetSettingVariableValue(4187) - _InterpretationData.GetSettingVariableValue(1914));
            // The difference 706 - 4187 - 1914 is always computed, and it is replaced by 0 only
            // when 4075 is 3.
            if (machiningInTC == 3)
            {
                varValue = new VariableSettingValue(new List<int> { 582 }, 0.0);
            }
            _InterpretationData.SetSettingVariableValue(varValue);

            // 5	5222	Dimension Outil Axe DX	Calcul de l’ensemble de la dimension de l’outil axe DX dont DecaOutXGv
            var GeoOutDXGv = _InterpretationData.GetSettingVariableValue(579); // dimension-geometrique-axe-6  579
            double OutDXGv;
            if (machiningInTC != 3)
            {
                // This branch reads 562 back from the state, so it depends on 562 having been
                // written above. Reordering those writes would use the previous value.
                OutDXGv = GeoOutDXGv + _InterpretationData.GetSettingVariableValue(501) + _InterpretationData.GetSettingVariableValue(516) + _InterpretationData.GetSettingVariableValue(503) + _InterpretationData.GetSettingVariableValue(505) + Math.Abs(_InterpretationData.GetSettingVariableValue(562));
            }
            else
            {
                // Variable 588 is written only in this branch. When 4075 is not 3 it keeps
                // whatever value it had before.
                double derapage = Math.Abs(_InterpretationData.GetSettingVariableValue(562)) - Math.Abs(_InterpretationData.GetSettingVariableValue(710) - _InterpretationData.GetSettingVariableValue(5090));
                var derapageGv = new VariableSettingValue(new List<int> { 588 }, derapage);
                _InterpretationData.SetSettingVariableValue(derapageGv);
                // 4249 is read again here rather than from the local copy, so both give the same
                // value since nothing in this method writes 4249.
                OutDXGv = _InterpretationData.GetSettingVariableValue(710) + _InterpretationData.GetSettingVariableValue(4127) + _InterpretationData.GetSettingVariableValue(4249) + _InterpretationData.GetSettingVariableValue(4187) + _InterpretationData.GetSettingVariableValue(1969) + _InterpretationData.GetSettingVariableValue(713) + Math.Abs(_InterpretationData.GetSettingVariableValue(562));
                // Both branches subtract the magnitude, so the total is always reduced by
                // |derapage|; for example +2 and -2 both take 2 off.
                if (derapage >= 0)
                {
                    OutDXGv += derapage * -1;
                }
                else
                {
                    OutDXGv += derapage;
                }

            }
            var OutSDXGv = new VariableSettingValue(new List<int> { 5222 }, OutDXGv);

            // 5222 is written last, after every value it was derived from has been stored.
            _InterpretationData.SetSettingVariableValue(OutSDXGv);
            toReturn.EndState = _InterpretationData.Clone();
            return new List<InterpreterResult> { toReturn };
        }
        #endregion
        #region Function
        /// <summary>
        /// Creates a new instance of the type ProgramInitialisationC1.
        /// </summary>
        /// <param name="_FunctionCodeElement">Root code element beginning with the function</param>
        /// <returns>Instance of a ProgramInitialisationC1</returns>
        public override IInterpretableFunction CreateInstance(ISISAnalyzer.Tokens.CodeElement _FunctionCodeElement)
        {
            return new ProgramInitialisationC1() { CodeElement = _FunctionCodeElement };
        }
        #endregion
    }
}
