using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// The base language (ISOLanguageBase.*.cs) names its tables, its dialect hooks and its decoders in several forms; these
    /// join each name to the declared member it stands for: the function tables built by the constructor, the abstract hooks
    /// each dialect implements (GetLanguageSpecific*), and the decoders registered per function type.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        #region Tables and dialect hooks

        /// <summary>The main function tables of every channel (<see cref="functionsByContext"/>).</summary>
        protected IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> LanguageSpecificFunctions
        {
            get { return this.functionsByContext; }
        }

        /// <summary>The dialect's main (G) functions per channel (<see cref="GetLanguageSpecificGMainFunctions"/>).</summary>
        protected Dictionary<int, Dictionary<string, IInterpretableFunction>> GetChannelFunctions(int _NbChannel)
        {
            return this.GetLanguageSpecificGMainFunctions(_NbChannel);
        }

        /// <summary>The dialect's auxiliary G functions per channel (<see cref="GetLanguageSpecificGAuxFunctions"/>).</summary>
        protected Dictionary<int, IDictionary<string, IInterpretableFunction>> mLanguageSpecificFunctions8065up(int _NbChannel)
        {
            return this.GetLanguageSpecificGAuxFunctions(_NbChannel);
        }

        /// <summary>The dialect's auxiliary M functions per channel (<see cref="GetLanguageSpecificMAuxFunctions"/>).</summary>
        protected Dictionary<int, IDictionary<string, IInterpretableFunction>> mLanguageSpecificFunctions8065up(int _NbChannel, FeaturesManagementBase _Features)
        {
            return this.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
        }

        /// <summary>
        /// The code of a function table key: the key is the code as it is written in a block ("G00", "M98"); a key with no
        /// text names no code.
        /// </summary>
        protected static bool TryGetFunctionCode(string _Key, out string _Code)
        {
            _Code = _Key;
            return !string.IsNullOrEmpty(_Key);
        }

        /// <summary>The channel count given to the constructor (<see cref="channelCount"/>).</summary>
        private static class ChannelSetup
        {
            internal static void Initialize(ISOLanguageBase _Language, int _NbChannel) { _Language.channelCount = _NbChannel; }
        }

        /// <summary>The dialect's main functions per channel, merged by the constructor into the generic tables.</summary>
        private static class ChannelFunctionTable
        {
            internal static Dictionary<int, Dictionary<string, IInterpretableFunction>> GetChannelFunctions(ISOLanguageBase _Language, int _NbChannel) { return _Language.GetLanguageSpecificGMainFunctions(_NbChannel); }
        }

        /// <summary>The dialect's auxiliary G (mode) functions per channel.</summary>
        private static class SingletonHolder0323
        {
            internal static Dictionary<int, IDictionary<string, IInterpretableFunction>> GetChannelModes(ISOLanguageBase _Language, int _NbChannel) { return _Language.GetLanguageSpecificGAuxFunctions(_NbChannel); }
        }

        /// <summary>The dialect's auxiliary M functions per channel, which depend on the machine's features.</summary>
        private static class InstanceHolder0395
        {
            internal static Dictionary<int, IDictionary<string, IInterpretableFunction>> GetFeaturedFunctions(ISOLanguageBase _Language, int _NbChannel, FeaturesManagementBase _Features) { return _Language.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features); }
        }

        /// <summary>The dialect's own decoders per function type.</summary>
        private static class SingletonHolder099
        {
            internal static Dictionary<Type, FunctionDecoder> GetSpecificDecoders(ISOLanguageBase _Language) { return _Language.GetLanguageSpecificFunctionDecoders(); }
        }

        #endregion

        #region Decoders called by function type (DecodeFunction, ISOLanguageBase.PtoFunctions.cs)

        private static void DecodeTappingBase(ISOLanguageBase _Language, SetSpindleRotationSpeedTapping _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeSetSpindleRotationSpeedTappingFunction(_Function, _Elements, _Context);
        }

        private static void DecodeRotationSpeed(ISOLanguageBase _Language, SetSpindleRotationSpeedClockwiseMachineAsia _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeSetSpindleRotationSpeedFunctionAsia(_Function, _Elements, _Context);
        }

        private static void DecodeRotationSpeed(ISOLanguageBase _Language, SetSpindleRotationSpeedCounterClockWiseMachineAsia _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeSetSpindleRotationSpeedFunctionAsia(_Function, _Elements, _Context);
        }

        private static void DecodeRotationSpeed(ISOLanguageBase _Language, SetSpindleRotationSpeed _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeSetSpindleRotationSpeedFunction(_Function, _Elements, _Context);
        }

        private static void DecodeStopSpindle(ISOLanguageBase _Language, StopSpindle _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeStopSpindleFunction(_Function, _Elements, _Context);
        }

        private static void DecodeSpindleMode(ISOLanguageBase _Language, ActivationModeSpindleAxisBase _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeActivateSpindleAxisFunction(_Function, _Elements, _Context);
        }

        private static void DecodeIndexing(ISOLanguageBase _Language, SpindleIndexing _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeSpindleIndexing(_Function, _Elements, _Context);
        }

        private static void DecodeSyncronization(ISOLanguageBase _Language, SpindleSynchronization _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeSpindleSynchronization(_Function, _Elements, _Context);
        }

        private static void DecodeManageConstantSurfaceSpeedON(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeConstantSurfaceSpeedFunctionON(_Function, _Elements, _Context);
        }

        private static void DecodeManageConstantSurfaceSpeedOFF(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeConstantSurfaceSpeedFunctionOFF(_Function, _Elements, _Context);
        }

        private static void DecodeAddiontaGC52(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeG52Function(_Function, _Elements, _Context);
        }

        private static void DecodeAddiontaGC52_1(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeG52_1Function(_Function, _Elements, _Context);
        }

        /// <summary>The cancel of the origin shifting (G92.1) has no decoder of its own: which of its elements it reads is not determined.</summary>
        private static void DecodeCancelShifting(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            throw new NotSupportedException("DecodeCancelShifting: target not determined");
        }

        private static void DecodeManageXYPlane(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeG17Function(_Function, _Elements, _Context);
        }

        private static void DecodeManageZXPlane(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeG18Function(_Function, _Elements, _Context);
        }

        private static void DecodeManageYZPlane(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeG19Function(_Function, _Elements, _Context);
        }

        private static void DecodeAddToolCompensation(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeToolCompensationFunction(_Function, _Elements, _Context);
        }

        private static void DecodeActivateSwitchingAxesZ(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeM140Function(_Function, _Elements, _Context);
        }

        private static void DecodeReleaseSwitchingAxesZ(ISOLanguageBase _Language, IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeM141Function(_Function, _Elements, _Context);
        }

        /// <summary>The axis coordinates of a block without a move function go to the modal function (<see cref="DecodeModalFunction"/>).</summary>
        private static void DoingCoordinatesAssignation(ISOLanguageBase _Language, ModalFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements, ProgramContext _Context)
        {
            _Language.DecodeModalFunction(_Function, _Elements, _Context);
        }

        #endregion
    }
}
