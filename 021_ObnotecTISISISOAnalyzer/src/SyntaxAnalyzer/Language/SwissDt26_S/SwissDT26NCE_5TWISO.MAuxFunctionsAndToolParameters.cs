/*
 * Builds the M-function handler tables for each channel and turns a parsed tool code into a
 * ToolSetFunction. GetLanguageSpecificMAuxFunctions starts from the base class's per-channel
 * tables, builds one local table of keyed handlers, and merges it into every channel from 1 to
 * _NbChannel. SetToolParameters fills the tool and corrector numbers, then calls
 * DecodeGeometryTool. That call reads the geometry index from the L9001 entry, or falls back to
 * one derived from the corrector number. The finished function is then appended to the caller's
 * auxiliary list.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {

        #region ISyntaxAnalyzer Members
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base tables are changed in place and returned, so entries the base registered
            // stay unless a key below replaces them.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> l = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            Dictionary<string, IInterpretableFunction> l_M6 = new Dictionary<string, IInterpretableFunction>();

            // The same five keys are registered in both branches; only the handler type differs:
            // T51 when an index spindle is present, T35 otherwise.
            if (this.IsIndexSpindlePresent(_Features))
            {
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:51;ToolReversePositioning", new T51());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:35;ChangeMASpeed", new T51());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:151;ToolPositioning", new T51());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:25;ChangeGear", new T51());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:32;SpindleClamping", new T51());
            }
            else
            {
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:51;ToolReversePositioning", new Obnotec.TISIS.ISOAnalyzer.Functions.MFunctions.T35());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:35;ChangeMASpeed", new Obnotec.TISIS.ISOAnalyzer.Functions.MFunctions.T35());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:151;ToolPositioning", new Obnotec.TISIS.ISOAnalyzer.Functions.MFunctions.T35());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:25;ChangeGear", new Obnotec.TISIS.ISOAnalyzer.Functions.MFunctions.T35());
                l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:32;SpindleClamping", new Obnotec.TISIS.ISOAnalyzer.Functions.MFunctions.T35());
            }
            // Several keys share a handler type: the ToRef, Load and 8893 entries use T8797, and
            // the ToOpe, Open and Unload entries use T8804. Keys must stay distinct, since
            // Dictionary.Add throws ArgumentException on a duplicate.
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:5002;ManualToolOperationStatus", new T5002());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8357;SpindleDistributorEngage", new T8357());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12254;CNCControlledChamberMgmt", new T12254());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12613;M19P50", new T12613());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8350;ClampSpindlePos1Setting", new T8350());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12620;M19P1", new T12620());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12627;M19P2", new T12627());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12634;M19P3", new T12634());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12641;M19P4", new T12641());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12648;M19P5", new T12648());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12655;M19P6", new T12655());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12662;M19P7", new T12662());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:12669;M19P8", new T12669());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8797;ChuckSetToRef", new T8797());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8804;ChuckSetToOpe", new T8804());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8818;ColletSetToOpe", new T8804());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8825;ColletSetToRef", new T8797());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8839;BarHolderSetToRef", new T8797());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8848;BarHolderSetToOpen", new T8804());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8893;ColletLoad", new T8797());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:8902;ColletUnload", new T8804());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:11086;BarHolderLoad", new T8797());
            l_M6.Add("SwissDT-NCE_SYNERGY.M6;Int:11077;BarHolderUnload", new T8804());
            // Channels are numbered from 1. If _NbChannel is 0 or negative, nothing is merged.
            for (int l_Channel = 1; l_Channel <= _NbChannel; l_Channel++)
            {
                if (!l.ContainsKey(l_Channel))
                {
                    // Each new channel gets its own dictionary copy, but the handler instances
                    // inside are the same objects for every channel.
                    l.Add(l_Channel, new Dictionary<string, IInterpretableFunction>(l_M6));
                    continue;
                }

                foreach (KeyValuePair<string, IInterpretableFunction> l_pair in l_M6)
                {
                    // The indexer overwrites a base entry with the same key and adds new ones, so
                    // the two tables merge rather than one replacing the other.
                    l[l_Channel][l_pair.Key] = l_pair.Value;
                }
            }

            return l;
        }
        public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction l_Function = new ToolSetFunction();
            l_Function.Block = _Block;
            // The index-spindle flag is re-evaluated from the program's features on each tool
            // call.
            l_Function.IsIndexSpindlePresent = this.IsIndexSpindlePresent(_ProgramContext.Features);
            l_Function.NumberTool = _SyntaxAnalyserCodeElement.Value;
            l_Function.NumberCorrector = this.GetFunctionParameter<int>(C_LabelD, _SyntaxAnalyserCodeElement.Value);
            // This must come after NumberCorrector is set, because the geometry fallback is
            // computed from it.
            DecodeGeometryTool(l_Function, _CodeElements, _ProgramContext);
            _AuxFunctions.Add(l_Function);
        }

        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A dictionary key matches C_LabelL9001 at most once. Only the first element of that
            // list is read, and First throws InvalidOperationException if the list is empty.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_CodeElementsL in _SyntaxCodeElements)
            {
                if ((l_CodeElementsL.Key == C_LabelL9001))
                {
                    _Function.GeometryToolIndex = this.GetFunctionParameter<int>(C_LabelL9001, l_CodeElementsL.Value.First().Value);
                    // For example, a first L9001 value of 0 sets GeometryToolNumber to false and a
                    // value of 3 sets it to true. The index itself comes from GetFunctionParameter
                    // on that same value.
                    _Function.GeometryToolNumber = (l_CodeElementsL.Value.First().Value != 0);
                }

            }

            // This fallback covers two cases: there is no L9001 entry, or the L9001 value gave
            // index 0. In either case the index is derived from the corrector number via
            // C_LabelL9000.
            if ((_Function.GeometryToolIndex == 0))
            {
                _Function.GeometryToolIndex = this.GetFunctionParameter<int>(C_LabelL9000, _Function.NumberCorrector);
            }

        }
        #endregion



    }
}
