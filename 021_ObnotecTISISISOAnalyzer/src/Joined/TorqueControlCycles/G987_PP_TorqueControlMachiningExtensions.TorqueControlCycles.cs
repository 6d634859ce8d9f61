// Members G987_PP_TorqueControlMachining calls on the interpretation state, its channels and the stop timer
// function under names they do not declare; each forwards to the holder the sibling cycles call at the same step
// (ColorPalette.GetCompensation(SingletonHolder0733.CreateChannel(SingletonHolder0163.SelectMachine(..), Sentinel5.SelectSpindle(..)))).
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class G987_PP_TorqueControlMachiningExtensions
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Channels of the machine (SingletonHolder0163.SelectMachine).</summary>
            internal Dictionary<int, InterpretationDataChannel> SelectMachine() { return ServiceLocator.SingletonHolder0163.SelectMachine(_Data); }

            /// <summary>Channel of the selected spindle (Sentinel5.SelectSpindle).</summary>
            internal int SelectSpindle() { return ServiceLocator.Sentinel5.SelectSpindle(_Data); }
        }

        extension(Dictionary<int, InterpretationDataChannel> _Channels)
        {
            /// <summary>State of the given channel (SingletonHolder0733.CreateChannel).</summary>
            internal InterpretationDataChannel CreateChannel(int _Channel) { return ServiceLocator.SingletonHolder0733.CreateChannel(_Channels, _Channel); }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Tool radius compensation active on the channel (ColorPalette.GetCompensation).</summary>
            internal EnumToolCompensation GetCompensation() { return ServiceLocator.ColorPalette.GetCompensation(_Channel); }
        }

        extension(SimpleFunction _Function)
        {
            /// <summary>Binds the function to the instruction (code element) and its block, as the base's StopTimer does with f.Init(MyLine).</summary>
            internal void AddParameter(CodeElement _Instruction) { _Function.Init(_Instruction); }
        }
    }
}
