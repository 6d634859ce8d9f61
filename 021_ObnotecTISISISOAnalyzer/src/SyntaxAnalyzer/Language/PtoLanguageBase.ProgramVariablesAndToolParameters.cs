/*
 * Builds the interpreter's variable table and turns a block's tool word into an auxiliary
 * function. InitProgramVariables fills VariableSettings with zeroed values. Some per-subprogram
 * slots are stored both globally and in a per-subprogram dictionary, alongside numbered globals
 * and further subprogram and clock settings keyed from 9655. SetToolParameters creates a
 * ToolSetFunction from a parsed block and inserts it into the auxiliary function list at a fixed
 * position. The two methods share only instance settings such as WithAAxisSign and
 * MaximumRoadBookSubprogram.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {        
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // Subprogram indices run from 0 to MaximumRoadBookSubprogram() inclusive, so a maximum
            // of 3 yields four subprogram dictionaries.
            for (int _I = 0; _I <= this.MaximumRoadBookSubprogram(); _I++)
            {
                Dictionary<int, VariableValue> _SubprogramVariables = new Dictionary<int, VariableValue>();
                VariableValue _VariableValue;

                // Each of the six loops visits only its two bounds, giving twelve slots: 24, 28,
                // 36, 40, 56, 60, 72, 76, 88, 92, 104 and 108.
                for (int _J = 24; _J <= 28; _J += 4)
                {
                    // The same instance goes to both stores: globally under subprogram*100+slot
                    // and locally under the bare slot. For example, subprogram 3, slot 28 is
                    // global key 328. Keys never collide across subprograms, because 104 and 108
                    // leave low parts 4 and 8, which no other slot uses.
                    VariableValue _SimpleVariableValue = new SimpleVariableValue(_J, _I * 100 + _J, 0);
                    _Variables.AddSimpleVariableValue(_I * 100 + _J, _SimpleVariableValue);
                    _SubprogramVariables.Add(_J, _SimpleVariableValue);
                }
                for (int _J = 36; _J <= 40; _J += 4)
                {
                    VariableValue _SimpleVariableValue = new SimpleVariableValue(_J, _I * 100 + _J, 0);
                    _Variables.AddSimpleVariableValue(_I * 100 + _J, _SimpleVariableValue);
                    _SubprogramVariables.Add(_J, _SimpleVariableValue);
                }
                for (int _J = 56; _J <= 60; _J += 4)
                {
                    VariableValue _SimpleVariableValue = new SimpleVariableValue(_J, _I * 100 + _J, 0);
                    _Variables.AddSimpleVariableValue(_I * 100 + _J, _SimpleVariableValue);
                    _SubprogramVariables.Add(_J, _SimpleVariableValue);
                }
                for (int _J = 72; _J <= 76; _J += 4)
                {
                    VariableValue _SimpleVariableValue = new SimpleVariableValue(_J, _I * 100 + _J, 0);
                    _Variables.AddSimpleVariableValue(_I * 100 + _J, _SimpleVariableValue);
                    _SubprogramVariables.Add(_J, _SimpleVariableValue);
                }
                for (int _J = 88; _J <= 92; _J += 4)
                {
                    VariableValue _SimpleVariableValue = new SimpleVariableValue(_J, _I * 100 + _J, 0);
                    _Variables.AddSimpleVariableValue(_I * 100 + _J, _SimpleVariableValue);
                    _SubprogramVariables.Add(_J, _SimpleVariableValue);
                }
                for (int _J = 104; _J <= 108; _J += 4)
                {
                    VariableValue _SimpleVariableValue = new SimpleVariableValue(_J, _I * 100 + _J, 0);
                    _Variables.AddSimpleVariableValue(_I * 100 + _J, _SimpleVariableValue);
                    _SubprogramVariables.Add(_J, _SimpleVariableValue);
                }

                // Slot 132 goes only into the local dictionary, numbered 132 for every subprogram,
                // with no global counterpart.
                _VariableValue = new SimpleVariableValue(132, 132, 0);                
                _SubprogramVariables.Add(132, _VariableValue);
                
                // Both this loop and the one from 9655 stop at MaximumRoadBookSubprogram(), so any
                // index the later loop reaches already had a dictionary added here.
                _Variables.AddSubprogramSettingsValue(_I, _SubprogramVariables);
            }

            // Ten plain numbered variables, 9600 through 9609, all set to 0.
            for (int _I = 9600; _I <= 9609; _I++)
            {
                _Variables.AddVariableValue(_I, 0);
            }

            // A step of 26 creates only 9610 and 9636, not the numbers between them.
            for (int _I = 9610; _I <= 9636; _I += 26)
            {
                _Variables.AddSimpleVariableValue(_I, new SimpleVariableValue(_I, 0));
            }

            // The body runs only when MaximumRoadBookSubprogram() is at least 9655; with a smaller
            // maximum nothing below is added.
            for (int _I = 9655; _I <= this.MaximumRoadBookSubprogram(); _I++)
            {
                // Adds 9669 and 9677 to the subprogram settings of _I, creating the dictionary
                // when none exists; the second pass reuses whatever the first found or made.
                for (int _J = 9669; _J <= 9677; _J += 8)
                {
                    if (_Variables.ContainsSubprogramSettingsValue(_I))
                    {
                        _Variables.GetSubprogramSettingsValue(_I).AddSimpleVariableValue(_J, new SimpleVariableValue(_J, 0));
                    }
                    else
                    {
                        Dictionary<Int32, VariableValue> _SubprogramSettingsValue = new Dictionary<Int32, VariableValue>();
                        _SubprogramSettingsValue.Add(_J, new SimpleVariableValue(_J, 0));
                        _Variables.AddSubprogramSettingsValue(_I, _SubprogramSettingsValue);
                    }
                }

                // Clock settings follow the same pattern with 9701 and 9709; the first loop never
                // fills them, so the first pass here may create the dictionary.
                for (int _J = 9701; _J <= 9709; _J += 8)
                {
                    if (_Variables.ContainsClockSettingsValue(_I))
                    {
                        _Variables.GetClockSettingsValue(_I).AddSimpleVariableValue(_J, new SimpleVariableValue(_J, 0));
                    }
                    else
                    {
                        Dictionary<Int32, VariableValue> _ClockSettingsValue = new Dictionary<Int32, VariableValue>();
                        _ClockSettingsValue.Add(_J, new SimpleVariableValue(_J, 0));
                        _Variables.AddClockSettingsValue(_I, _ClockSettingsValue);
                    }
                }

                // 9764 is added once per index, creating the subprogram dictionary if it is
                // absent.
                if (_Variables.ContainsSubprogramSettingsValue(_I))
                {
                    _Variables.GetSubprogramSettingsValue(_I).AddSimpleVariableValue(9764, new SimpleVariableValue(9764, 0));
                }
                else
                {
                    Dictionary<Int32, VariableValue> _SubprogramSettingsValue = new Dictionary<Int32, VariableValue>();
                    _SubprogramSettingsValue.Add(9764, new SimpleVariableValue(9764, 0));
                    _Variables.AddSubprogramSettingsValue(_I, _SubprogramSettingsValue);
                }
            }

        }
        
        public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, 
            SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, 
            IDictionary<String, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction _ToolSetFunction = new ToolSetFunction();
            _ToolSetFunction.Block = _Block;
            // Any positive WithAAxisSign turns the flag on; zero or a negative value leaves it
            // off.
            _ToolSetFunction.WithSignOfA = this.WithAAxisSign > 0;
            // The block carries the code element's line number.
            _ToolSetFunction.Block.Line = _SyntaxAnalyserCodeElement.LineNumber;
            // The tool word is read as an int, with the code element passed alongside.
            _ToolSetFunction.ToolNumber = this.GetFunctionParameter<int>(_Block.Tool, _SyntaxAnalyserCodeElement);
            // Runs only after the block, the sign flag and the tool number are set.
            ToolSetparameters.SetToolSetFunctionValues_PTO(_ToolSetFunction, _CodeElements, _ProgramContext);
            // List.Insert at index 2 needs at least two existing entries, otherwise it throws
            // ArgumentOutOfRangeException; entries from index 2 onward shift up by one.
            _AuxFunctions.Insert(2, _ToolSetFunction);
        }
    }
}
