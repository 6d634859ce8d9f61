/*
 * Extends the Fanuc type C ISO language by zero-filling tool geometry variables and parameters for
 * a program, and by turning a tool code into a ToolSetFunction. SetToolParameters builds that
 * function, then lets DecodeGeometryTool read the multitooling slave setting from the block's code
 * elements. Only after that is the function queued among the auxiliary functions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Resources;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        protected TMCISOLanguageBase(Int32 _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {

        }

        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base set is built first, so any key written below replaces the inherited value
            // for that number.
            base.InitProgramVariables(_Variables, _Unit);

            // With a step of 4 this loop visits only 20000 and 20004.
            for (Int32 i = 20000; i <= 20004; i = i + 4)
            {
                GetToolGeometryMainVariables(_Variables)[i] = new VariableValue(i, 0.0);
            }

            // Each number from 20005 up to MaximumVariableNumber becomes a key with its own inner
            // dictionary. If MaximumVariableNumber is below 20005, nothing is added here.
            for (Int32 i = 20005; i <= this.MaximumVariableNumber; i++)
            {
                // j takes 20500 and 20504. The first pass creates the inner dictionary for i when
                // it is missing, and the second pass adds to it.
                for (Int32 j = 20500; j <= 20504; j = j + 4)
                {
                    if (GetToolGeometryVariables(_Variables).ContainsKey(i))
                    {
                        GetToolGeometryVariables(_Variables)[i][j] = new VariableValue(j, 0.0);
                    }
                    else
                    {
                        Dictionary<Int32, VariableValue> vars = new Dictionary<Int32, VariableValue>();

                        vars[j] = new VariableValue(j, 0.0);
                        GetToolGeometryVariables(_Variables)[i] = vars;
                    }
                }

                // The earlier loop has already created the entry for i, so 20505 to 20508 are
                // added every time.
                for (Int32 j = 20505; j <= 20508; j++)
                {
                    if (GetToolGeometryVariables(_Variables).ContainsKey(i))
                    {
                        GetToolGeometryVariables(_Variables)[i][j] = new VariableValue(j, 0.0);
                    }
                }

                // Parameters live in a separate dictionary from the variables, and here j takes
                // only 20509 and 20513.
                for (Int32 j = 20509; j <= 20513; j = j + 4)
                {
                    if (GetToolGeometryParameters(_Variables).ContainsKey(i))
                    {
                        GetToolGeometryParameters(_Variables)[i][j] = new VariableValue(j, 0.0);
                    }
                    else
                    {
                        Dictionary<Int32, VariableValue> vars = new Dictionary<Int32, VariableValue>();

                        vars[j] = new VariableValue(j, 0.0);
                        GetToolGeometryParameters(_Variables)[i] = vars;
                    }
                }

                // 20514 goes into the variables dictionary, creating the entry for i if it is
                // still missing.
                if (GetToolGeometryVariables(_Variables).ContainsKey(i))
                {
                    GetToolGeometryVariables(_Variables)[i][20514] = new VariableValue(20514, 0.0);
                }
                else
                {
                    Dictionary<Int32, VariableValue> vars = new Dictionary<Int32, VariableValue>();

                    vars[20514] = new VariableValue(20514, 0.0);
                    GetToolGeometryVariables(_Variables)[i] = vars;
                }
            }
        }

        public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<String, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction toolSetFunction = new ToolSetFunction();

            toolSetFunction.SetInterpretedBlock(_Block);
            toolSetFunction.ToolGeometryEnabled = true;
            toolSetFunction.SetToolNumber(_SyntaxAnalyserCodeElement.GetDecimalValue());
            // The parameter number comes from the ToolParameter mapping, looked up with the same
            // decimal value used as the tool number.
            toolSetFunction.SetToolParameterNumber(GetFunctionParameter<Int32>(FunctionParameterType.ToolParameter, _SyntaxAnalyserCodeElement.GetDecimalValue()));
            // Decoding runs before AddFunction, so the queued function already carries its slave
            // setting.
            DecodeGeometryTool(toolSetFunction, _CodeElements, _ProgramContext);
            _AuxFunctions.AddFunction(ISOCode.F, toolSetFunction);
        }

        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {

            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyval in _SyntaxCodeElements)
            {
                switch (keyval.Key)
                {
                    // First throws on an empty list, so this key needs at least one element.
                    // Setting Treated marks the element as consumed by this decoding.
                    case string l_Key when l_Key == FunctionConstants.ActivateMultitoolingModeSlave:
                        _Function.SetMultitoolingModeSlave(GetFunctionParameter<Int32>(FunctionConstants.ActivateMultitoolingModeSlave, keyval.Value.First().GetDecimalValue()));
                        keyval.Value.First().Treated = true;
                        break;
                }
            }

            // This check runs after the loop, so a non-empty preset code replaces any slave value
            // read from the code elements.
            if (!String.IsNullOrEmpty(_Function.GetPresetCode()))
            {
                _Function.SetMultitoolingModeSlave(Int32.Parse(FunctionConstants.ActivateMultitoolingModeSlave));
            }
        }


    }
}
