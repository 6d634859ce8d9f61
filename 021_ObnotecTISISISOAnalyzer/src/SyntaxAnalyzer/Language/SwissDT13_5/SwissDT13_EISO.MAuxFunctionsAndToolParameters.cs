/*
 * Builds this dialect's M auxiliary function table and turns a tool block into a tool function.
 * GetLanguageSpecificMAuxFunctions takes the base table and builds one map from M code to handler.
 * The sub-spindle track handlers in that map depend on the F52 feature. The map is merged into the
 * start channel and every fourth channel after it. SetToolParameters creates a ToolSetFunction
 * with the block and channel data and lets DecodeGeometryTool fill the S parameters. It then
 * inserts the tool into the block's aux function list.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data.Features;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
    
    /// <summary>
    /// Represents the extended Swiss DT13.5
    /// </summary>
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// Gets the language specific M aux functions.
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<int, IDictionary<string, Functions.IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, 
            FeaturesManagementBase _Features)
        {
            // The base table is extended in place and returned, so channels the loop below skips
            // keep exactly the base entries.
            Dictionary<int, IDictionary<string, Functions.IInterpretableFunction>> mAuxFunctionTable = 
                base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // One shared code-to-handler map; each channel gets its own dictionary copy, but the
            // handler instances in it are shared by all those channels.
            Dictionary<string, Functions.IInterpretableFunction> auxFunctions = new Dictionary<string, Functions.IInterpretableFunction>();

            // With F52 the four track codes (forward and reverse, tracks 0 and 1) use
            // M_MoveSubSpindleTrack, otherwise the _F63 variant; the codes themselves are the same
            // in both branches.
            if (_Features.IsSubSpindleF52())
            {
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrack0_14210), new M_MoveSubSpindleTrack());
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrackRev0_14217), new M_MoveSubSpindleTrack());
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrack1_14224), new M_MoveSubSpindleTrack());
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrackRev1_14281), new M_MoveSubSpindleTrack());
            }
            else
            {
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrack0_14210), new M_MoveSubSpindleTrack_F63());
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrackRev0_14217), new M_MoveSubSpindleTrack_F63());
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrack1_14224), new M_MoveSubSpindleTrack_F63());
                auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleTrackRev1_14281), new M_MoveSubSpindleTrack_F63());
            }

            // Dictionary.Add throws ArgumentException if GetAuxMachinerFunctionCode yields the
            // same code for two entries, so a duplicate mapping fails when the table is built.
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SubSpindleCplCounterSpindle_11071), new ChuckCounterChuckCouplingOnOff());

            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.SpindleZRetractCont_8356), new M_MoveSpindle());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCUnclamp_12253), new TMCCUnClamp());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCPositionTurnAndLock_12612), new TMCCMoveToExchangePositionAndChuck());

            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCXMinus_8349), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCXPlus_12619), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCYMinus_12626), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCYPlus_12633), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCZMinus_12640), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCZPlus_12647), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCAMinus_12654), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCAPlus_12661), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBMinus_12668), new TMCCMoveCross());

            // Each clamp-limit pair maps its Cl code to TMCCMoveCross and its Op code to
            // TMCCMoveCrossInverted.
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMaxTool1Cl_8796), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMaxTool1Op_8803), new TMCCMoveCrossInverted());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMaxTool2Cl_8817), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMaxTool2Op_8824), new TMCCMoveCrossInverted());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMaxTool3Cl_8838), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMaxTool3Op_8847), new TMCCMoveCrossInverted());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMin_11085), new TMCCMoveCross());
            auxFunctions.Add(this.GetAuxMachinerFunctionCode(M_Auxiliares.TMCCBCLMinOp_11076), new TMCCMoveCrossInverted());

            // Channels start at the TMCCBCLMaxTool1ClChannel2 constant and step by 4 up to and
            // including _NbChannel; if the start exceeds _NbChannel, no channel gets these
            // entries.
            for (int iChannel = EC_MIACode.TMCCBCLMaxTool1ClChannel2; iChannel <= _NbChannel; iChannel += 4)
            {
                if (!mAuxFunctionTable.ContainsKey(iChannel))
                {
                    // A copy is stored so later additions to one channel's dictionary do not show
                    // up in another channel.
                    mAuxFunctionTable.Add(iChannel, new Dictionary<string, Functions.IInterpretableFunction>(auxFunctions));
                }
                else
                {
                    foreach (KeyValuePair<string, Functions.IInterpretableFunction> pair in auxFunctions)
                    {
                        // Add throws if the base already registered any of these codes for this
                        // channel, so base and language-specific codes must not overlap.
                        mAuxFunctionTable[iChannel].Add(pair.Key, pair.Value);
                    }
                }
            }

            return mAuxFunctionTable;
        }

        /// <summary>
        /// Decodes the geometry tool.
        /// </summary>
        /// <param name="_Function">The function.</param>
        /// <param name="_SyntaxCodeElements">The syntax code elements in the block.</param>
        /// <param name="_ProgramContext">The programContext.</param>
        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Every code element group is scanned, but only the S group affects the tool.
            foreach (var pair in _SyntaxCodeElements)
            {
                if (pair.Key == Token.S)
                {
                    // The S value is read as an int from the first element stored under "S".
                    this.SetToolSParameters(_Function, this.GetFunctionParameter<int>("S", _SyntaxCodeElements["S"].First()));
                    // Constant surface speed is set only when that first element's code text
                    // contains G96; a null Code yields false.
                    _Function.IsSConstantSpeed = pair.Value.First().Code?.Contains("G96") ?? false;
                }
            }

            // When no S parameters were set, mock values are used, so the tool carries S
            // parameters either way.
            if (!this.HasToolS(_Function))
            {
                this.SetToolSParameters(_Function, this.GetMockToolSParameters());
            }
        }

        /// <summary>
        /// Sets the tool parameters.
        /// </summary>
        /// <param name="_ProgramContext">The program context.</param>
        /// <param name="_Block">The processed block.</param>
        /// <param name="_AuxFunctions">The aux functions list to be updated.</param>
        public override void SetToolParameters(ProgramContext _ProgramContext, ISIS.ISOAnalyzer.Data.Tokens.Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, 
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<Functions.IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction tool = new ToolSetFunction();
            tool.SetBlock(_Block);
            tool.IsTool64 = _ProgramContext.Features.IsTool64();
            tool.NbChannel = _SyntaxAnalyserCodeElement.Channel; 
            // IsMainChannel is taken from the MainChannel parameter of the element's channel, not
            // from the block itself.
            tool.IsMainChannel = this.GetFunctionParameter<int>("MainChannel", _SyntaxAnalyserCodeElement.Channel);
            // Decoding runs before the insert, so the inserted tool already has its S parameters.
            this.DecodeGeometryTool(tool, _CodeElements, _ProgramContext);
            // The tool is placed at the E_GTool.Master index instead of being appended;
            // List.Insert throws if that index exceeds the list's current count.
            _AuxFunctions.Insert(E_GTool.Master, tool);
        }
    }
}
