/*
 * Sets up the ISO language tables in a single constructor pass. It fills the keyword and symbol
 * lists, initialises the channels and an empty syntax-exception list, then builds two per-channel
 * lookup tables. The first, functionsByContext, holds motion, interpolation, polygoning and
 * subprogram codes. The second, auxFunctions, holds mode codes under "generic" and spindle M codes
 * and feature-dependent functions under "common". A separate type-keyed map, functionDecoders,
 * links each function class to the method that decodes it. Each table is filled with shared
 * entries first and then merged with per-channel and feature entries from helper classes, which
 * all receive this while construction is still running.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.ThreadingCycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;
using Obnotec.TISIS.ISOAnalyzer.Functions.ChipRemoval;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.SubProgramCall;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Base for Iso languages (fanuc, G-CODE, etc)
    /// </summary>
    public abstract partial class ISOLanguageBase : ILanguage
    {
        /// <summary>
        /// Constructor of <see cref="ISOLanguageBase"/>
        /// </summary>
        /// <param name="_NbChannel">Number of existing channels</param>
        /// <param name="_Features">List of available features</param>
        protected ISOLanguageBase(int _NbChannel, FeaturesManagementBase _Features)
        {
            //Keywords
            List<string> keywords = new List<string>();
            // The keyword list mixes literal codes with strings read from resources by numeric id;
            // the literal and resource entries sit side by side in one list with no ordering rule
            // beyond insertion.
            keywords.Add(StringResources.ReadString(8442));
            keywords.Add(StringResources.ReadString(8445));
            keywords.Add("G07.1");
            keywords.Add("G107");
            keywords.Add(StringResources.ReadString(11635));
            keywords.Add("G28");
            keywords.Add("G30");
            keywords.Add("G51");
            keywords.Add("G50");
            keywords.Add(StringResources.ReadString(11668));
            keywords.Add(StringResources.ReadString(11677));
            keywords.Add(StringResources.ReadString(11686));
            keywords.Add(StringResources.ReadString(11695));
            // The list is assigned only after it is complete, so KeywordList never exposes a
            // half-filled list.
            KeywordList = keywords;

            //Symbols
            List<string> symbols = new List<string>();
            // Each two-digit code is paired with its one-digit form (G0/G00, G1/G01, and so on),
            // so both spellings are recognised as symbols; the same pairs are mapped to functions
            // further down.
            symbols.Add("G0");
            symbols.Add("G00");
            symbols.Add("G01");
            symbols.Add("G1");
            symbols.Add("G02");
            symbols.Add("G2");
            symbols.Add("G03");
            symbols.Add("G3");
            symbols.Add("G12.1");
            symbols.Add("G112");
            symbols.Add("G13.1");
            symbols.Add("G113");
            symbols.Add(StringResources.ReadString(11734));
            symbols.Add(StringResources.ReadString(9792));
            symbols.Add(StringResources.ReadString(11743));
            symbols.Add(StringResources.ReadString(11748));
            symbols.Add(StringResources.ReadString(9797));
            symbols.Add(StringResources.ReadString(9811));
            symbols.Add(StringResources.ReadString(11753));
            symbols.Add(StringResources.ReadString(11758));
            symbols.Add(StringResources.ReadString(9816));
            symbols.Add(StringResources.ReadString(9830));
            symbols.Add(StringResources.ReadString(8363));
            // As with the keywords, the symbol list is assigned once fully built.
            SymbolList = symbols;

            // Channel setup runs before any function table is built and gets the requested channel
            // count unchanged.
            ChannelSetup.Initialize(this, _NbChannel);

            //Initialize syntax exceptions
            SelfHolder026.SetSyntaxExceptions(this, new List<SyntaxException>());

            //-------------------------------------
            //-- FUNCTIONS
            //-------------------------------------

            functionDecoders = new Dictionary<Type, FunctionDecoder>();

            //G-CODE functions
            functionsByContext = new Dictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>>();

            //All channels function
            Dictionary<string, IInterpretableFunction> dicGenericFunction = new Dictionary<string, IInterpretableFunction>
            {
                //G0
                { "G00", new RapidMoveFunction() },
                { "G0", new RapidMoveFunction() },
            };
            // Codes map to function instances, while decoders are keyed by function type. For
            // example, "G00" and "G0" each get their own RapidMoveFunction instance, yet both
            // resolve to DecodeG0Function through the single RapidMoveFunction key. Dictionary.Add
            // throws ArgumentException if a type is registered twice.
            functionDecoders.Add(typeof(RapidMoveFunction), DecodeG0Function);

            dicGenericFunction.Add("G01", new NormalLinearMove());
            dicGenericFunction.Add("G1", new NormalLinearMove());
            functionDecoders.Add(typeof(NormalLinearMove), DecodeG1Function);

            dicGenericFunction.Add("G02", new CWCircularMoveFunction());
            dicGenericFunction.Add("G2", new CWCircularMoveFunction());
            functionDecoders.Add(typeof(CWCircularMoveFunction), DecodeG2Function);

            dicGenericFunction.Add("G03", new CCWCircularMoveFunction());
            dicGenericFunction.Add("G3", new CCWCircularMoveFunction());
            functionDecoders.Add(typeof(CCWCircularMoveFunction), DecodeG3Function);

            //G28
            dicGenericFunction.Add("G28", new MoveAxesToReferenceFunction());

            // Registering decoders right after the matching codes keeps each code group and its
            // decoder together; the order across groups does not affect the lookups.
            functionDecoders.Add(typeof(MoveAxesToReferenceFunction), DecodeG28Function);

            //G30
            dicGenericFunction.Add("G30", new MoveAxesToSecondReferenceFunction());

            functionDecoders.Add(typeof(MoveAxesToSecondReferenceFunction), DecodeG30Function);

            // Decoders are registered independently of the code tables, so a type such as
            // ThreadingLinearMove gets a decoder here without any code in dicGenericFunction
            // mapping to it.
            functionDecoders.Add(typeof(ThreadingLinearMove), DecodeG33Function);

            //G07.1, G107
            dicGenericFunction.Add("G07.1", new CylindricalInterpolationFunction());
            dicGenericFunction.Add("G107", new CylindricalInterpolationFunction());
            // This resource id is the same one added last to the keyword list, so that keyword
            // also resolves to cylindrical interpolation, alongside "G07.1" and "G107".
            dicGenericFunction.Add(StringResources.ReadString(11695), new CylindricalInterpolationFunction());
            functionDecoders.Add(typeof(CylindricalInterpolationFunction), DecodeCylindricInterpol);

            //G12.1, G112
            dicGenericFunction.Add("G12.1", new PolarCoordinateFunctionOn());
            dicGenericFunction.Add("G112", new PolarCoordinateFunctionOn());

            //G13.1, G113
            dicGenericFunction.Add("G13.1", new PolarCoordinateFunctionOff());
            dicGenericFunction.Add("G113", new PolarCoordinateFunctionOff());

            // One decoder can serve several types, as with ThreadingCycleMove and TurningCycleMove
            // just below, which share DecodeThreadingCycleFunction.
            functionDecoders.Add(typeof(SetMaximalSpindleSpeed), DecodeMaximalSpindleSpeedFunction);

            functionDecoders.Add(typeof(ThreadingCycleMove), DecodeThreadingCycleFunction);
            functionDecoders.Add(typeof(TurningCycleMove), DecodeThreadingCycleFunction);

            functionDecoders.Add(typeof(EnablePolygoningFunction), DecodeEnablePolygoningFunction);
            dicGenericFunction.Add("G51", new EnablePolygoningFunction());

            functionDecoders.Add(typeof(DisablePolygoningFunction), DecodeDisablePolygoningFunction);
            dicGenericFunction.Add("G50", new DisablePolygoningFunction());

            //Sub program call
            dicGenericFunction.Add("M98", new SubProgramCall());
            functionDecoders.Add(typeof(SubProgramCall), DecodeSubProgramCallFunction);

            // Turning and facing chip-removal cycles both go through DecodeChipsRemovalCycle.
            functionDecoders.Add(typeof(ChipsRemovalTurning), DecodeChipsRemovalCycle);

            functionDecoders.Add(typeof(ChipsRemovalFacing), DecodeChipsRemovalCycle);

            functionDecoders.Add(typeof(GrooveOnFaceCycle), DecodeGrooveOnFaceFunction);

            functionDecoders.Add(typeof(DiameterGrooveCycle), DecodeDiameterDrillingFunction);

            // Both retract variants of front drilling share one decoder, and the diameter drilling
            // pair below does the same.
            functionDecoders.Add(typeof(FrontDrillingValueRetractCycle), DecodeFrontDrillingCycle);
            functionDecoders.Add(typeof(FrontDrillingOutRetractCycle), DecodeFrontDrillingCycle);

            functionDecoders.Add(typeof(DiameterDrillingValueRetractCycle), DecodeDiameterDrillingCycle);
            functionDecoders.Add(typeof(DiameterDrillingOutRetractCycle), DecodeDiameterDrillingCycle);
            functionDecoders.Add(typeof(MultipleThreadingCycle), DecodeMultipleThreadingCycle);
            functionDecoders.Add(typeof(FrontTappingCycle), DecodeFrontTappingCycle);
            functionDecoders.Add(typeof(SideTappingCycle), DecodeSideTappingCycle);

            //Channels functions
            for (int channel = 1; channel <= _NbChannel; channel += 1)
            {
                // Builds functionsByContext as channel number, then context name, then code.
                // Channels are numbered 1 to _NbChannel inclusive; a count of zero or less creates
                // no channel entries.
                IDictionary<string, IDictionary<string, IInterpretableFunction>> dicGenericFunctionChannels = new Dictionary<string, IDictionary<string, IInterpretableFunction>>();

                // Each channel gets a fresh copy of the previous dictionary. With _NbChannel = 2,
                // channel 1 holds a copy of the shared table and channel 2 a copy of that copy.
                // The entries and function instances are identical, but adding a code to one
                // channel later leaves the other channel's table unchanged.
                dicGenericFunction = new Dictionary<string, IInterpretableFunction>(dicGenericFunction);

                dicGenericFunctionChannels.Add("generic", dicGenericFunction);

                // Add throws if a channel number repeats, which the 1.._NbChannel loop does not
                // produce.
                functionsByContext.Add(channel, dicGenericFunctionChannels);
            }

            // Per-channel functions from ChannelFunctionTable are merged next. Every key it
            // returns must be a channel from 1 to _NbChannel, otherwise the indexer throws
            // KeyNotFoundException.
            foreach (KeyValuePair<int, Dictionary<string, IInterpretableFunction>> channelFunctions in ChannelFunctionTable.GetChannelFunctions(this, _NbChannel))
            {
                Dictionary<string, IInterpretableFunction> genericFunctions = channelFunctions.Value;

                // The loop above gave every channel from 1 to _NbChannel a "generic" table, so for
                // those channels the entries are merged one by one into that channel's own copy.
                if (!functionsByContext[channelFunctions.Key].ContainsKey("generic"))
                {
                    functionsByContext[channelFunctions.Key].Add("generic", genericFunctions);
                }
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> function in genericFunctions)
                    {
                        // Add throws ArgumentException if a channel-specific code duplicates one
                        // already present, for example a channel table that also defines "G0".
                        functionsByContext[channelFunctions.Key]["generic"].Add(function);
                    }
                }
            }

            //Mode functions
            auxFunctions = new Dictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>>();

            //All channels function
            Dictionary<string, IInterpretableFunction> dicGenericMode = new Dictionary<string, IInterpretableFunction>();

            // The constant surface speed ON/OFF types get decoders but no code in dicGenericMode.
            functionDecoders.Add(typeof(ConstantSurfaceSpeedFunctionON), DecodeConstantSurfaceSpeedFunctionON);
            functionDecoders.Add(typeof(ConstantSurfaceSpeedFunctionOFF), DecodeConstantSurfaceSpeedFunctionOFF);

            dicGenericMode.Add("G60", new SetExactStopMode());
            dicGenericMode.Add("G64", new SetContinuousMode());

            dicGenericMode.Add("G40", new ToolCompensationOff());
            dicGenericMode.Add("G41", new LeftToolCompensation());
            dicGenericMode.Add("G42", new RightToolCompensation());
            // This decoder is keyed by the base type ToolCompensationFunctionBase, not by the
            // concrete types registered for G40, G41 and G42.
            functionDecoders.Add(typeof(ToolCompensationFunctionBase), DecodeToolCompensationFunction);

            dicGenericMode.Add("G43", new LinearBinding());
            dicGenericMode.Add("G44", new CircularBinding());

            dicGenericMode.Add("G52", new AddingShiftingG52());
            // G52 and G52.1 map to different shifting types, each with its own decoder; the G54 to
            // G56 and G92.1 entries below get no decoder here.
            functionDecoders.Add(typeof(AddingShiftingG52), DecodeG52Function);

            dicGenericMode.Add("G52.1", new AddingShiftingG52_1());
            functionDecoders.Add(typeof(AddingShiftingG52_1), DecodeG52_1Function);

            dicGenericMode.Add("G54", new OriginShiftingG54());
            dicGenericMode.Add("G55", new OriginShiftingG55());
            dicGenericMode.Add("G56", new OriginShiftingG56());
            dicGenericMode.Add("G92.1", new CancelOriginShifting());
            // The code-to-type pairing follows the names: G17 maps to the XY plane type,
            // which is decoded by DecodeG17Function. The following plane codes keep the same
            // pairing.
            dicGenericMode.Add("G17", new SetXYPlaneFunction());
            functionDecoders.Add(typeof(SetXYPlaneFunction), DecodeG17Function);

            dicGenericMode.Add("G18", new SetZXPlaneFunction());
            functionDecoders.Add(typeof(SetZXPlaneFunction), DecodeG18Function);

            dicGenericMode.Add("G19", new SetYZPlaneFunction());
            functionDecoders.Add(typeof(SetYZPlaneFunction), DecodeG19Function);

            IDictionary<string, IInterpretableFunction> dicCommon;

            //Channels functions
            for (int channel = 1; channel <= _NbChannel; channel += 1)
            {
                IDictionary<string, IDictionary<string, IInterpretableFunction>> dicChannels = new Dictionary<string, IDictionary<string, IInterpretableFunction>>();

                // Uses the same per-channel copy chain as the motion table, so each channel's mode
                // table can receive its own additions without affecting the others.
                dicGenericMode = new Dictionary<string, IInterpretableFunction>(dicGenericMode);

                dicChannels.Add("generic", dicGenericMode);

                auxFunctions.Add(channel, dicChannels);
            }

            // Per-channel modes from SingletonHolder0323 are merged into "generic"; keys outside
            // 1.._NbChannel throw KeyNotFoundException.
            foreach (KeyValuePair<int, IDictionary<string, IInterpretableFunction>> channelFunctions in SingletonHolder0323.GetChannelModes(this, _NbChannel))
            {
                IDictionary<string, IInterpretableFunction> genericFunctions = channelFunctions.Value;

                if (!auxFunctions[channelFunctions.Key].ContainsKey("generic"))
                {
                    auxFunctions[channelFunctions.Key].Add("generic", genericFunctions);
                }
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> function in genericFunctions)
                    {
                        // A channel mode code already present in the shared mode table makes Add
                        // throw ArgumentException.
                        auxFunctions[channelFunctions.Key]["generic"].Add(function);
                    }
                }
            }

            //M
            dicCommon = new Dictionary<string, IInterpretableFunction>();

            // Three-digit forms such as "M003" are separate keys mapped to their own instances of
            // the same spindle function type as the two-digit form.
            dicCommon.Add("M03", new SetSpindleRotationSpeedClockWise());
            dicCommon.Add("M003", new SetSpindleRotationSpeedClockWise());
            dicCommon.Add("M04", new SetSpindleRotationSpeedCounterClockWise());
            dicCommon.Add("M004", new SetSpindleRotationSpeedCounterClockWise());
            dicCommon.Add("M05", new StopSpindle());
            dicCommon.Add("M005", new StopSpindle());
            dicCommon.Add("M13", new SetSpindleRotationSpeedClockWise());
            dicCommon.Add("M013", new SetSpindleRotationSpeedClockWise());
            dicCommon.Add("M14", new SetSpindleRotationSpeedCounterClockWise());

            //Channels functions
            for (int channel = 1; channel <= _NbChannel; channel += 1)
            {
                IDictionary<string, IDictionary<string, IInterpretableFunction>> dicChannels = new Dictionary<string, IDictionary<string, IInterpretableFunction>>();

                // Each channel gets its own copy of the M-code table before it is attached, so
                // later feature additions stay per channel.
                dicCommon = new Dictionary<string, IInterpretableFunction>(dicCommon);

                dicChannels.Add("common", dicCommon);

                // The mode loop already created an auxFunctions entry for every channel from 1 to
                // _NbChannel, so this check is true for each loop channel. The dicChannels wrapper
                // is only stored when a channel is missing.
                if (auxFunctions.ContainsKey(channel))
                {
                    if (!auxFunctions[channel].ContainsKey("common"))
                    {
                        // Up to this point only "generic" has been written into auxFunctions, so
                        // the channel's copy of the M-code table is attached here by reference as
                        // its "common" context.
                        auxFunctions[channel].Add("common", dicCommon);
                    }
                    else
                    {
                        foreach (KeyValuePair<string, IInterpretableFunction> function in dicCommon)
                        {
                            auxFunctions[channel]["common"].Add(function);
                        }
                    }
                }
                else
                {
                    auxFunctions.Add(channel, dicChannels);
                }
            }

            // Feature-dependent functions, selected from _Features, are merged into each channel's
            // "common" context, which the previous loop created for channels 1 to _NbChannel.
            foreach (KeyValuePair<int, IDictionary<string, IInterpretableFunction>> channelFunctions in InstanceHolder0395.GetFeaturedFunctions(this, _NbChannel, _Features))
            {
                IDictionary<string, IInterpretableFunction> featuredFunctions = channelFunctions.Value;

                if (!auxFunctions[channelFunctions.Key].ContainsKey("common"))
                {
                    auxFunctions[channelFunctions.Key].Add("common", featuredFunctions);
                }
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> function in featuredFunctions)
                    {
                        // A featured code that duplicates an M code already in "common" (for
                        // example "M03") makes Add throw ArgumentException.
                        auxFunctions[channelFunctions.Key]["common"].Add(function);
                    }
                }
            }

            // Language-specific decoders are added last, after every built-in type is registered.
            foreach (KeyValuePair<Type, FunctionDecoder> FunctionFunction in SingletonHolder099.GetSpecificDecoders(this))
            {
                // Add throws ArgumentException if a specific decoder targets a type already
                // registered above, so these can only add new types, not replace existing
                // decoders.
                functionDecoders.Add(FunctionFunction.Key, FunctionFunction.Value);
            }
        }
    }
}
