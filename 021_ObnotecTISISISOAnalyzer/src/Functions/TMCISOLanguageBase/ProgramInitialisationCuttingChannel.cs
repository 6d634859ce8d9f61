/*
 * Computes program initialisation values for the cutting channel. It reads setting variables from
 * the interpretation data and writes derived values back as new setting variables, in a fixed
 * order where some later formulas read values written earlier. The tool head Z position comes from
 * the tool at the location given by settings 572 and 573, taken as that tool's global geometry
 * along the active channel's Z axis, and it defaults to 0. A guide bush type of 3 switches several
 * formulas to separate branches. One result is returned with start and end snapshots, and it
 * carries an error when the bar length check fails.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase {
  /// <summary>
  /// The program initialisation function of the cutting channel.
  /// </summary>
  [ISIS.ISOAnalyzer.Data.Functions.Function(Name = "ISOAnalyzerProgramInitialisationC1FunctionName", ShortName = "ISOAnalyzerProgramInitialisationC1FunctionShortName", Description = "ISOAnalyzerProgramInitialisationC1FunctionDescription")]
  public class ProgramInitialisationCuttingChannel : SimpleFunction {
    /// <summary>
    /// Interpretes the specified interpretation data.
    /// </summary>
    /// <param name="_InterpretationData">The interpretation data.</param>
    /// <returns>The result of the interpretation.</returns>
    public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData) {
      // The start snapshot is taken before any of the writes below, so it holds the settings as
      // they were on entry.
      InterpreterResult result = new InterpreterResult();

      result.Function = this;
      result.StartState = _InterpretationData.GenerateSnapshotState();

      // A type of 3 selects the alternative branches for variables 595, 582 and 5222 below.
      int nGuideBush = (int)_InterpretationData.GetSettingVariableValue("GuideBushType");

      int toolLocationChannel = (int)_InterpretationData.GetSettingVariableValue(572);
      int toolLocationPosition = (int)_InterpretationData.GetSettingVariableValue(573);

      double toolHeadZPosition = 0;
      double toolWidth = _InterpretationData.GetSettingVariableValue("CutToolWidth");

      // Tool keys combine channel and position as channel * 1000 + position, so channel 2 and
      // position 5 give 2005. If the key, the active channel's "Z" axis or the matching geometry
      // entry is missing, toolHeadZPosition stays 0.
      if (_InterpretationData.MachineDefinition.ToolInformations.ContainsKey(toolLocationChannel * 1000 + toolLocationPosition)) {
        IDictionary<string, GeometryValues> currentTool = _InterpretationData.MachineDefinition.ToolInformations[toolLocationChannel * 1000 + toolLocationPosition].GeometryValues;

        if (_InterpretationData.MachineDefinition.Channels[_InterpretationData.ActiveChannel].Axes.ContainsKey("Z")) {
          // Tool geometry values are keyed by the axis's usual name, not by the "Z" key itself.
          string axisName = _InterpretationData.MachineDefinition.Channels[_InterpretationData.ActiveChannel].Axes["Z"].UsualName;
          if (currentTool.ContainsKey(axisName)) {
            toolHeadZPosition = currentTool[axisName].GetGlobalGeometry();
          }
        }
      }

      // Each value is written right after it is computed, because later steps read some of them
      // back through GetSettingVariableValue.
      VariableSettingValue psv = new VariableSettingValue(570, _InterpretationData.GetSettingVariableValue(500) + _InterpretationData.GetSettingVariableValue(705));
      _InterpretationData.SetSettingVariableValue(psv);

      psv = new VariableSettingValue(121, -_InterpretationData.GetSettingVariableValue(501) + _InterpretationData.GetSettingVariableValue(502) + _InterpretationData.GetSettingVariableValue(768));
      _InterpretationData.SetSettingVariableValue(psv);

      psv = new VariableSettingValue(561, toolHeadZPosition);
      _InterpretationData.SetSettingVariableValue(psv);

      // Variable 562 is the tool head position plus the cut tool width; for example, 10 and 3 give
      // 13. It is read back later through Math.Abs.
      psv = new VariableSettingValue(562, toolHeadZPosition + toolWidth);
      _InterpretationData.SetSettingVariableValue(psv);

      // For other bush types, 595 = |head + width| − |setting 720| + setting 768. For example,
      // head −20, width 3, 720 = 5 and 768 = 1 give 17 − 5 + 1 = 13.
      if (nGuideBush != 3) {
        psv = new VariableSettingValue(595, Math.Abs(toolHeadZPosition + toolWidth) - Math.Abs(_InterpretationData.GetSettingVariableValue(720)) + _InterpretationData.GetSettingVariableValue(768));
      } else {
        psv = new VariableSettingValue(595, 0d);
      }
      _InterpretationData.SetSettingVariableValue(psv);

      // BFINC feeds both variable 567 and the bar length check.
      double BFINC = (_InterpretationData.GetSettingVariableValue(501)
                                                + _InterpretationData.GetSettingVariableValue(516)
                                                + _InterpretationData.GetSettingVariableValue(504)
                                                + _InterpretationData.GetSettingVariableValue(505));

      psv = new VariableSettingValue(589, toolHeadZPosition);
      _InterpretationData.SetSettingVariableValue(psv);

      // Equivalent to 579 + 503 + BFINC × (508 − 1); for example, BFINC 10 and setting 508 = 3
      // give 579 + 503 + 20.
      double nominalBarShorteningOp = _InterpretationData.GetSettingVariableValue(579) + _InterpretationData.GetSettingVariableValue(503) + BFINC * _InterpretationData.GetSettingVariableValue(508) - BFINC;
      psv = new VariableSettingValue(567, nominalBarShorteningOp);
      _InterpretationData.SetSettingVariableValue(psv);

      double currentBarLengthOffset = _InterpretationData.GetSettingVariableValue(590);
      // The int cast truncates setting 508 for the length check, while the formula above uses it
      // as a double.
      int nTools = (int)_InterpretationData.GetSettingVariableValue(508);
      double nBarExtraLength = _InterpretationData.GetSettingVariableValue(503);
      double nToolExtraLength = _InterpretationData.GetSettingVariableValue(506);

      // The check runs only when BarFeedingNumber is at most 1. The error is attached to the
      // block, and the remaining variables are still written.
      if (((int)_InterpretationData.GetSettingVariableValue("BarFeedingNumber") <= 1) && (currentBarLengthOffset < (BFINC * nTools + nBarExtraLength + nToolExtraLength))) {
        result.Errors.Add(new Interpreter.Exceptions.InterpreterException("ISOAnalyzerExceptionInterpreteInsufficientLength") { Block = this.Block });
      }

      //Calcul surep des rayons de pointe
      double fRadAng = _InterpretationData.GetSettingVariableValue("CutToolAngle");

      double rawToolWidth;
      // An angle beyond 1e-5 degrees is converted to radians and gives −2·tan(angle)·width, so 45°
      // with width 3 gives −6. Otherwise setting 714 is used.
      if (Math.Abs(fRadAng) > 0.00001) {
        rawToolWidth = -(2 * Math.Tan((fRadAng * Math.PI) / 180) * toolWidth);
      } else {
        rawToolWidth = _InterpretationData.GetSettingVariableValue(714);
      }
      // Because of the Abs, the > 0 test adds |setting 507| whenever that setting is non-zero.
      double fRadAv = Math.Abs(_InterpretationData.GetSettingVariableValue(507));
      if (fRadAv > 0) {
        rawToolWidth += fRadAv;
      }

      psv = new VariableSettingValue(580, rawToolWidth);
      _InterpretationData.SetSettingVariableValue(psv);

      //Variables de contrôle si long de barre pas assez longue
      psv = new VariableSettingValue(582, _InterpretationData.GetSettingVariableValue(706) - _InterpretationData.GetSettingVariableValue("PartExtraBarFeed") - _InterpretationData.GetSettingVariableValue("PartExcessFacingThicknessOp"));

      // Variable 582 is computed first and replaced by 0 for bush type 3, so only one value is
      // written.
      if (nGuideBush == 3) {
        psv = new VariableSettingValue(582, 0d);
      }
      _InterpretationData.SetSettingVariableValue(psv);

      double ZREF = _InterpretationData.GetSettingVariableValue(579);

      double LBAOP;
      //Si guide directe pas d'avance des outils
      if (nGuideBush != 3) {
        // This reads back variable 562, so it must stay after the write of 562 above.
        LBAOP = ZREF + _InterpretationData.GetSettingVariableValue(501) + _InterpretationData.GetSettingVariableValue(516) + _InterpretationData.GetSettingVariableValue(503) + _InterpretationData.GetSettingVariableValue(505) + Math.Abs(_InterpretationData.GetSettingVariableValue(562));
      } else {
        // ZOP2 is stored as variable 588 only in this branch.
        double ZOP2 = Math.Abs(_InterpretationData.GetSettingVariableValue(562)) - Math.Abs(_InterpretationData.GetSettingVariableValue(710) - _InterpretationData.GetSettingVariableValue("PartLengthColletOp"));
        psv = new VariableSettingValue(588, ZOP2);
        _InterpretationData.SetSettingVariableValue(psv);

        LBAOP = _InterpretationData.GetSettingVariableValue(710) + _InterpretationData.GetSettingVariableValue("PartLength") + _InterpretationData.GetSettingVariableValue("CutToolWidth") + _InterpretationData.GetSettingVariableValue("PartExtraBarFeed") + _InterpretationData.GetSettingVariableValue("PartExcessFacingThicknessBackOp") + _InterpretationData.GetSettingVariableValue(713) + Math.Abs(_InterpretationData.GetSettingVariableValue(562));
        // Both branches subtract |ZOP2|: ZOP2 = 4 adds −4, and ZOP2 = −4 also adds −4.
        if (ZOP2 >= 0) {
          LBAOP += ZOP2 * -1.0;
        } else {
          LBAOP += ZOP2;
        }
      }

      // The LBAOP from whichever branch ran is stored as variable 5222.
      psv = new VariableSettingValue(5222, LBAOP);
      _InterpretationData.SetSettingVariableValue(psv);

      // The end snapshot is taken after every write, so it includes all variables set above.
      result.EndState = _InterpretationData.GenerateSnapshotState();
      return new List<InterpreterResult>() { result };
    }

    /// <summary>
    /// Creates an instance.
    /// </summary>
    /// <param name="_FunctionCodeElement">The code element of the function.</param>
    /// <returns>An instance of the interpretable function.</returns>
    public override IInterpretableFunction CreateInstance(ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement) {
      // Returns a new instance bound to the given code element.
      return new ProgramInitialisationCuttingChannel() { CodeElement = _FunctionCodeElement };
    }

  }

}
