/*
 * Seeds the per-axis mark variables for this machine language into the variable store, after the
 * inherited Fanuc type A setup has run. Each value is 20π divided by an axis-specific divisor and
 * a unit factor, so switching to inches rescales every mark at once.
 */
using System;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base initialisation runs first, so its variables already exist before the mark
            // variables below are set.
            base.InitProgramVariables(_Variables, _Unit);

            // Any unit other than Inch, including millimeters, keeps the millimeter factor.
            double _Unit_ChangeToMM = (double)Constant.Unit.Milimeters;
            if (_Unit == EnumUnit.Inch)
                _Unit_ChangeToMM = (double)Constant.Unit.Inches;

            // The X marks for G76, E_V6, F_V6, G1, K_V6 and Spindle all get the same value, 20π /
            // (72 × factor).
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_X_G76, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_X_E_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_X_F_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_X_G1, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_X_K_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_X_Spindle, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            // The Y marks use 360 instead of 72, so each Y value is exactly one fifth of the
            // matching X value.
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Y_G76, 20 * Math.PI / (360 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Y_E_V6, 20 * Math.PI / (360 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Y_F_V6, 20 * Math.PI / (360 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Y_G1, 20 * Math.PI / (360 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Y_K_V6, 20 * Math.PI / (360 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Y_Spindle, 20 * Math.PI / (360 * _Unit_ChangeToMM));
            // The Z marks repeat the X formula and equal the X values.
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Z_G76, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Z_E_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Z_F_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Z_G1, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Z_K_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_Z_Spindle, 20 * Math.PI / (72 * _Unit_ChangeToMM));
            // The expression evaluates left to right as (72 × factor) / 360, which is factor / 5.
            // The A value is therefore 100π / factor, which is 360 times the X value.
            _Variables.SetVariableValueExistOrCreate(Formulas.Constant.Variable.User.Mark_A_K_V6, 20 * Math.PI / (72 * _Unit_ChangeToMM / 360));
        }
    }
}
