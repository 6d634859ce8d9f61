/*
 * Interprets this function by finding the channel entry whose key equals the spindle selected from
 * the interpretation data, setting that channel's state to null, and returning a list holding one
 * result. That result records this function and takes both its start and end position from the
 * interpretation data. CreateInstance builds a new instance and initializes it from the given code
 * element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
#region UsedNamespaces
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
#endregion
namespace Singletons
{
    internal class ChannelResultFunction : SimpleFunction
    {
        public ChannelResultFunction()
            : base()
        {
        }
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel _InterpretationDataChannel;
            InterpreterResult _InterpreterResult;
            // The spindle selector is called again for each entry compared; if no key matches,
            // FirstOrDefault yields a default pair instead of throwing.
            KeyValuePair<int, InterpretationDataChannel> _ChannelEntry = SingletonHolder0163.SelectMachine(_InterpretationData)
                .FirstOrDefault(_kvp => InstanceHolder353.GetKey(ref _kvp) == Sentinel5.SelectSpindle(_InterpretationData));
            _InterpretationDataChannel = SingletonHolder088.GetValue(ref _ChannelEntry);
            List<InterpreterResult> _Results = StaticHolder025.CreateResultList();
            _InterpreterResult = Lagoon2.CreateResult();
            InstanceHolder0953.AddResult(_Results, _InterpreterResult);
            SelfInstanceHolder041.SetFunction(_InterpreterResult, this);
            SelfInstanceHolder086.SetStartPosition(_InterpreterResult, InstanceHolder0404.GetPosition(_InterpretationData));
            InstanceHolder945.SetState(_InterpretationDataChannel, null);
            // The end position is read from the same getter as the start position.
            LabelHolder.SetEndPosition(_InterpreterResult, InstanceHolder0404.GetPosition(_InterpretationData));
            return _Results;
        }
        #region IInterpretableFunction Members
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ChannelResultFunction _UndoFunction = new ChannelResultFunction();
            // Each call gets its own initialized instance, so instances do not share state.
            WarehouseBins.Initialize(_UndoFunction, _FunctionCodeElement);
            return _UndoFunction;
        }
        #endregion
    }
}
