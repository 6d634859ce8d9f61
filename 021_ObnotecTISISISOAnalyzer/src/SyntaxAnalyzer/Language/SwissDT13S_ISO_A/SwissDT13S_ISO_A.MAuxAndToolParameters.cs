/*
 * Registers this dialect's auxiliary M-functions for each channel and builds the tool-selection
 * function for a block. GetLanguageSpecificMAuxFunctions starts from the base class's per-channel
 * map, builds one table of term-to-function entries and merges it into every channel from 1 to the
 * channel count. SetToolParameters creates a ToolSetFunction from the block and its active code
 * element. It lets DecodeGeometryTool fill in the profile-cancel value, taken from the sub code
 * elements or from a default, and then puts the function first in the block's aux list.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    /// <summary>
    /// Compiler for SwissDT13 ISO code (Fanuc special types).
    /// </summary>
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Get all language specific m-Auxillary funcitons.
        /// </summary>
        /// <param name="_NbChannel">Number of channel of the machine</param>
        /// <param name="_Features">Feature manager</param>
        /// <returns>language specific m-Auxillary funcitons</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
        {
            // The base map is extended in place, so entries the parent type registers per channel
            // stay and this method only adds to them.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> mod = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            Dictionary<string, IInterpretableFunction> general = new Dictionary<string, IInterpretableFunction>();

            // The same five spindle direction and second-spindle clamping terms are registered
            // either way. Only the handler type depends on the UpperSpindle feature: rotation
            // functions with it, rotation-as-axis functions without it.
            if (_Features.UpperSpindle)
            {
                general.Add(Data.ISOTerms.SpindleDirectionLeft, new ToolSpindleRotationFunction());
                general.Add(Data.ISOTerms.SpindleDirectionRight, new ToolSpindleRotationFunction());
                general.Add(Data.ISOTerms.SpindleDirectionStop, new ToolSpindleRotationFunction());
                general.Add(Data.ISOTerms.Spindle2ClampingUnclamp, new ToolSpindleRotationFunction());
                general.Add(Data.ISOTerms.Spindle2ClampingClamp, new ToolSpindleRotationFunction());
            }
            else
            {
                general.Add(Data.ISOTerms.SpindleDirectionLeft, new ToolSpindleRotationAsAxeFunction());
                general.Add(Data.ISOTerms.SpindleDirectionRight, new ToolSpindleRotationAsAxeFunction());
                general.Add(Data.ISOTerms.SpindleDirectionStop, new ToolSpindleRotationAsAxeFunction());
                general.Add(Data.ISOTerms.Spindle2ClampingUnclamp, new ToolSpindleRotationAsAxeFunction());
                general.Add(Data.ISOTerms.Spindle2ClampingClamp, new ToolSpindleRotationAsAxeFunction());
            }
            // Dictionary.Add throws ArgumentException on a repeated key, so if two of these term
            // constants held the same string, building the table would fail here.
            general.Add(Data.ISOTerms.SpindleIndexing, new ToolSpindleIndexingFunction());
            general.Add(Data.ISOTerms.EndOfProgramWithPopMemory, new ToolEndOfProgramDelegFunction());
            general.Add(Data.ISOTerms.EndOfProgramForContinuous, new ToolEndOfProgramForContinuousFunction());
            general.Add(Data.ISOTerms.ProgramStop, new ToolProgramStopFunction());
            general.Add(Data.ISOTerms.Dwell, new ToolDwellFunction());
            general.Add(Data.ISOTerms.SpindleOrientation, new ToolSpindleOrientationFunction());
            general.Add(Data.ISOTerms.Clamping, new ToolClampingFunction());
            general.Add(Data.ISOTerms.Unclamping, new ToolUnclampingFunction());
            general.Add(Data.ISOTerms.ToolLengthCompensation, new ToolLengthCompensationFunction());
            general.Add(Data.ISOTerms.ToolRadiusCompensation, new ToolRadiusCompensationFunction());
            general.Add(Data.ISOTerms.WorkOffset, new ToolWorkOffsetFunction());
            general.Add(Data.ISOTerms.Mirroring, new ToolMirrorFunction());
            general.Add(Data.ISOTerms.Scaling, new ToolScaleFunction());

            // Coolant and air functions
            general.Add(Data.ISOTerms.Coolant1, new ToolCoolantFunction());
            // Five numbered coolant/air pairs, each term getting its own function instance.
            general.Add(Data.ISOTerms.Air1, new ToolAirFunction());
            general.Add(Data.ISOTerms.Coolant2, new ToolCoolantFunction());
            general.Add(Data.ISOTerms.Air2, new ToolAirFunction());
            general.Add(Data.ISOTerms.Coolant3, new ToolCoolantFunction());
            general.Add(Data.ISOTerms.Air3, new ToolAirFunction());
            general.Add(Data.ISOTerms.Coolant4, new ToolCoolantFunction());
            general.Add(Data.ISOTerms.Air4, new ToolAirFunction());
            general.Add(Data.ISOTerms.Coolant5, new ToolCoolantFunction());
            general.Add(Data.ISOTerms.Air5, new ToolAirFunction());

            // Channels are numbered from 1. With _NbChannel 2 and a base map holding only channel
            // 1, channel 1 gets these entries merged into it and channel 2 gets a fresh copy. With
            // _NbChannel 0 or less the base map comes back unchanged.
            for (int channel = 1; channel <= _NbChannel; channel++)
            {
                if (!mod.ContainsKey(channel))
                {
                    // The copy constructor gives each channel its own dictionary, so later
                    // additions to one channel do not show in another. The function instances
                    // inside are the same objects in every copied channel.
                    mod.Add(channel, new Dictionary<string, IInterpretableFunction>(general));
                }
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> function in general)
                    {
                        // Add throws if the base class already registered the same term for this
                        // channel, so base and dialect tables must not overlap.
                        mod[channel].Add(function.Key, function.Value);
                    }
                }
            }

            return mod;
        }

        /// <summary>
        /// Set the prameters of the tool.
        /// </summary>
        /// <param name="_ProgramContext">Program context</param>
        /// <param name="_Block">Block where the functions appear</param>
        /// <param name="_SyntaxAnalyserCodeElement">Code element linked to the function</param>
        /// <param name="_CodeElements">All code elements</param>
        /// <param name="_AuxFunctions">Th m-auxillary functions</param>
        public override void SetToolParameters(ProgramContext _ProgramContext, Block _Block, SyntaxAnalyserCodeElement _SyntaxAnalyserCodeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> _CodeElements, List<IInterpretableFunction> _AuxFunctions)
        {
            ToolSetFunction toolFunc = new ToolSetFunction();
            // Init from the block runs first, and the channel flag, code element and tool position
            // are set on top of it.
            toolFunc.Init(_Block);
            toolFunc.Channel = true;
            toolFunc.CodeElement = this.GetActiveCodeElement(_SyntaxAnalyserCodeElement);
            // The tool position is read as an int from the ToolPosition parameter of the active
            // code element.
            toolFunc.SetToolPosition(this.GetFunctionParameter<int>(Data.ISOTerms.ToolPosition, this.GetActiveCodeElement(_SyntaxAnalyserCodeElement)));

            this.DecodeGeometryTool(toolFunc, _CodeElements, _ProgramContext);

            // Inserting at index 0 places the tool selection ahead of any aux functions already
            // gathered for this block.
            _AuxFunctions.Insert(0, toolFunc);
        }

        /// <summary>
        /// Decode the drey of a tool enclosed code element.
        /// </summary>
        /// <param name="_Function">Tool function</param>
        /// <param name="_SyntaxCodeElements">Sub code elements</param>
        /// <param name="_ProgramContext">Program context</param>
        public void DecodeGeometryTool(ToolSetFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Only the CancelActualProfilOneChannel entry is used. Its first element supplies the
            // value and is marked as treated, and any further elements under that key are ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> block in _SyntaxCodeElements)
            {
                if (block.Key == Data.ISOTerms.CancelActualProfilOneChannel)
                {
                    // First() throws InvalidOperationException if the list under this key is
                    // empty.
                    _Function.ProfilCancel = this.GetFunctionParameter<int>(Data.ISOTerms.CancelActualProfilOneChannel, this.GetActiveCodeElement(block.Value.First()));
                    block.Value.First().IsTreated = true;
                }
            }
            // When the block gave no profile-cancel value, the default for that term is applied,
            // so ProfilCancel always ends up set.
            if (!_Function.IsNotNullProfilCancel)
            {
                _Function.ProfilCancel = ToolSetFunction.GetDefaultParameterValue(Data.ISOTerms.CancelActualProfilOneChannel);
            }
        }
    }
}
