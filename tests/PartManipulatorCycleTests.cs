// Tests for 021, the G923 part-manipulator cycles (src/Cycles/G923_*PartManipulatorManagement.cs and
// G923_PP_BASE_BasicExtractor_Management.cs; joins in src/Joined/PartManipulatorCycles/). The machine-variant steps are run
// directly on a cycle whose parameters are set as the syntax analyzer sets them (Parameters, by letter); the
// warnings land on the macro's result, which Interprete creates (set here as Interprete does). Only programmed
// letters are used: ParameterHasValue of an absent letter reads a hidden constant. G923_BASE's own InterpreteFunction
// and the extractor read hidden keys and state values first, and the SwissDECO steps need the interpretation data
// (WindowsBase, absent on Linux) or call macros, so no path through them runs here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Xunit;

namespace TISIS.Tests
{
    public class G923PartManipulatorTests
    {
        private static InterpreterResult Prepare(MacroFunctionBase _Cycle, Dictionary<string, int> _Letters)
        {
            _Cycle.Parameters = new Dictionary<string, FunctionParameter>();
            foreach (KeyValuePair<string, int> letter in _Letters)
            {
                FunctionParameter<int> parameter = new FunctionParameter<int>(letter.Key, letter.Value, null);
                parameter.HasValue = true;
                _Cycle.Parameters[letter.Key] = parameter;
            }
            // Created without its constructor, which loads WindowsBase (absent on Linux); only its error list is used.
            InterpreterResult result = (InterpreterResult)RuntimeHelpers.GetUninitializedObject(typeof(InterpreterResult));
            result.Errors = new List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException>();
            typeof(MacroFunctionBase).GetField("interpreterResult", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_Cycle, result);
            return result;
        }

        [Theory]
        [InlineData("L", "EjectorManagement")]
        [InlineData("G", "DoorForManipulatorManagement")]
        [InlineData("N", "RecuperatorOfPartManagement")]
        [InlineData("I", "CheckPresencePartInGripper")]
        public void EvoDECO10_UnsupportedLetter_WarnsWithTheLetter(string _Letter, string _Step)
        {
            G923_EvoDECO10_PartManipulatorManagement cycle = new G923_EvoDECO10_PartManipulatorManagement();
            InterpreterResult result = Prepare(cycle, new Dictionary<string, int> { { _Letter, 1 } });

            typeof(G923_EvoDECO10_PartManipulatorManagement).GetMethod(_Step).Invoke(cycle, null);

            Assert.Single(result.Errors);
            Assert.Equal("ISOAnalyzerParameterNotManaged", result.Errors[0].Message);
            Assert.Equal(new object[] { _Letter }, result.Errors[0].Values);
        }
    }

    // G908 coolant (src/Cycles/G908_BASE_CoolantManagement.cs, its steps for variants in src/Joined/Cycles/): the valve
    // letter programmed alone, the others carried without a value, as the syntax analyzer leaves them.
    public class G908CoolantValveTests
    {
        private sealed class BaseCoolant : G908_BASE_CoolantManagement
        {
            public override Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement) { return null; }
            public void Run() { this.PostProcessor = true; this.InterpreteFunction(); }
        }

        private static string Run(G908_BASE_CoolantManagement _Cycle, string _Letter, bool _ThroughVariantSteps)
        {
            _Cycle.Parameters = new Dictionary<string, FunctionParameter>();
            foreach (string letter in new[] { "A", "L", "M", "N", "O", "P", "R", "S", "T", "U", "V" })
            {
                FunctionParameter<int> parameter = new FunctionParameter<int>(letter, 1, null);
                parameter.HasValue = letter == _Letter;
                _Cycle.Parameters[letter] = parameter;
            }
            _Cycle.PostProcessorData = new PostProcessorData();
            if (_ThroughVariantSteps)
            {
                typeof(G908_BASE_CoolantManagement).BaseType.GetProperty("PostProcessor", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_Cycle, true);
                typeof(G908_BASE_CoolantManagement).GetMethod("ProcessFunction", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Cycle, null);
            }
            else
            {
                ((BaseCoolant)_Cycle).Run();
            }
            return _Cycle.PostProcessorData.ISOCode.ToString();
        }

        [Theory]
        [InlineData("M", "M1715")]
        [InlineData("P", "M1725")]
        [InlineData("S", "M1727")]
        [InlineData("V", "M1729")]
        public void ValveLetter_PostsTheValveOfItsOwnPump(string _Letter, string _Code)
        {
            Assert.Equal(_Code, Run(new BaseCoolant(), _Letter, false));
            Assert.Equal(_Code, Run(new G908_EvoDECO_CoolantManagement(), _Letter, true));
        }
    }
}
