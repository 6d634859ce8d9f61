// Members the Swiss dialects (SwissDT*, SwissGT*, SwissNano*, SwissST26*) call on types of this assembly and of the
// analyzer data (102) under names those types do not declare: each forwards to the member its name and types point to.
// Machine options the feature sets do not declare are not determined: reading one throws NotSupportedException.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    internal static class SwissLanguageJoins
    {
        #region Program variables (VariableSettings)

        extension(VariableSettings _Variables)
        {
            /// <summary>The program variables set at start (<see cref="VariableSettings.SettingProgramVariables"/>).</summary>
            public IDictionary<int, VariableValue> SystemVariable { get { return _Variables.SettingProgramVariables; } }

            /// <summary>The program variables set at start (<see cref="VariableSettings.SettingProgramVariables"/>).</summary>
            public IDictionary<int, VariableValue> Settings { get { return _Variables.SettingProgramVariables; } }

            /// <summary>Declares a program variable known by its name (<see cref="VariableSettings.NamedVariables"/>); a name declared twice throws.</summary>
            public void Add(string _Name, double _Value)
            {
                _Variables.NamedVariables.Add(_Name, new VariableValue(_Name, _Value));
            }

            /// <summary>
            /// Sets a program variable known by its name on a path (channel) of the machine (<see cref="VariableSettings.NamedVariables"/>,
            /// <see cref="VariableValue.Path"/>); a later value under the same name replaces the earlier one.
            /// </summary>
            public void InitVariable(int _Path, string _Name, double _Value)
            {
                _Variables.NamedVariables[_Name] = new VariableValue(_Name, _Value) { Path = _Path };
            }

            /// <summary>Declares a numbered program variable that also has a name; a number declared twice throws.</summary>
            public void AddVariable(string _Name, int _Number, float _Value)
            {
                _Variables.SettingProgramVariables.Add(_Number, new VariableValue(_Number, _Value, _Name));
            }
        }

        extension(VariableSettings _Variables)
        {
            /// <summary>Stores a program variable set at start under its number, replacing an earlier one (<see cref="VariableSettings.SettingProgramVariables"/>).</summary>
            public void Set(int _Number, VariableValue _Value)
            {
                _Variables.SettingProgramVariables[_Number] = _Value;
            }
        }

        /// <summary>Stores a variable under its number, replacing an earlier one.</summary>
        public static void Set(this IDictionary<int, VariableValue> _Table, int _Number, VariableValue _Value)
        {
            _Table[_Number] = _Value;
        }

        #endregion

        /// <summary>Marks a decoded word as used by the decoder (<see cref="Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement.Processed"/>).</summary>
        public static void IsFunctionParameterUsedAddLine(this ISOLanguageBase _Language, Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement _Element, bool _Used)
        {
            _Element.Processed = _Used;
        }

        extension(VariableSettings)
        {
            /// <summary>Sets a variable of the ISO file known by its name (<see cref="VariableSettings.NamedVariables"/>); a later value replaces an earlier one.</summary>
            internal static void SetVariableValue(VariableSettings _Variables, string _Name, SwissDT26_6.IsoFileValue _Value)
            {
                _Variables.NamedVariables[_Name] = new VariableValue(_Name, _Value.Value);
            }
        }

        extension(FeaturesManagementBase)
        {
            /// <summary>Option of SwissDT26_6TWISO (short spindle travel): not declared by the feature sets.</summary>
            public static bool HasShortSpindelTravel(FeaturesManagementBase _Features) { throw NotDetermined("HasShortSpindelTravel"); }
        }

        extension(Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>
            /// The operators written under a word (SwissNanoISO reads the G, M and P operators of an S word): the code
            /// elements of a block hold no operators under a word, so these are not available.
            /// </summary>
            public IEnumerable<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement> ChildOperators
            {
                get { throw new NotSupportedException("SyntaxAnalyserCodeElement.ChildOperators: target not determined"); }
            }
        }

        #region Units (EnumUnit)

        extension(EnumUnit)
        {
            /// <summary>Inch input (G20), <see cref="EnumUnit.INCH"/>.</summary>
            public static EnumUnit G20 { get { return EnumUnit.INCH; } }
            /// <summary><see cref="EnumUnit.INCH"/>.</summary>
            public static EnumUnit Imperial { get { return EnumUnit.INCH; } }
            /// <summary><see cref="EnumUnit.INCH"/>.</summary>
            public static EnumUnit ttInch { get { return EnumUnit.INCH; } }
            /// <summary><see cref="EnumUnit.INCH"/>.</summary>
            public static EnumUnit EOS_INCH { get { return EnumUnit.INCH; } }
            /// <summary><see cref="EnumUnit.MM"/>.</summary>
            public static EnumUnit METRIC { get { return EnumUnit.MM; } }
        }

        #endregion

        #region Machine options (FeaturesManagementBase)

        extension(FeaturesManagementBase _Features)
        {
            /// <summary>Option of SwissGt13_6ISO that selects its M126A/M127A set: not declared by the feature sets.</summary>
            public bool EnableParallelProgramming { get { throw NotDetermined("EnableParallelProgramming"); } }
            /// <summary>Option of SwissDT26_5TWISO: not declared by the feature sets.</summary>
            public bool UT { get { throw NotDetermined("UT"); } }
            /// <summary>Option of SwissGt13V3_6ISO: not declared by the feature sets.</summary>
            public bool IsShortCommunicationMode() { throw NotDetermined("IsShortCommunicationMode"); }
            /// <summary>Option of SwissDT26SII_ISO_C: not declared by the feature sets.</summary>
            public bool IsPinzaTolLeft() { throw NotDetermined("IsPinzaTolLeft"); }
            /// <summary>Option of SwissDT26_5ISO: not declared by the feature sets.</summary>
            public bool HasFeature_HighPressurePump() { throw NotDetermined("HasFeature_HighPressurePump"); }
            /// <summary>Option of SwissNanoISO (Gamma CNC unit): not declared by the feature sets.</summary>
            public bool HasGammaCNCUnit() { throw NotDetermined("HasGammaCNCUnit"); }
            /// <summary>Option of SwissDT38_5ISO_C: not declared by the feature sets.</summary>
            public bool HasMirrorGearingManagement() { throw NotDetermined("HasMirrorGearingManagement"); }
        }

        private static NotSupportedException NotDetermined(string _Option)
        {
            return new NotSupportedException("Machine option " + _Option + ": target not determined");
        }

        #endregion

        #region Function tables

        extension(Dictionary<int, IDictionary<string, IInterpretableFunction>> _Tables)
        {
            /// <summary>True when a table is stored for the channel.</summary>
            public bool IsIndexDefined(int _Channel) { return _Tables.ContainsKey(_Channel); }
            /// <summary>Stores the table of a channel that has none yet.</summary>
            public void CreateItemAt(int _Channel, IDictionary<string, IInterpretableFunction> _Table) { _Tables.Add(_Channel, _Table); }
        }

        #endregion

        #region Cycles (MacroFunctionBase)

        extension(MacroFunctionBase _Cycle)
        {
            // Cycle and SetParameter(string, FunctionParameter): declared once, in Joined/LangPTO/PtoNames.LangPTO.cs.

            /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            public void SetProperty(string _Name, FunctionParameter _Parameter)
            {
                Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
            }

            /// <summary>Stores a value the decoder derives from a parameter under its name, as an integer parameter of the cycle.</summary>
            public void SetProperty(string _Name, int _Value)
            {
                Singletons.ParameterSetter.SetParameter(_Cycle, _Name, new FunctionParameter<int>(_Name, _Value));
            }
        }

        #endregion
    }
}
