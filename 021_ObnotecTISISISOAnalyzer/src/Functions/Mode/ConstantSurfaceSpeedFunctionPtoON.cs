/*
 * Specializes the base G96 constant-surface-speed function in two ways: how the X axis is chosen,
 * and how clashes with other channels are found. SetXAxis first takes the X target of the
 * channel's virtual axis transformation. Failing that, it takes the first dynamic register whose
 * direction is X, and reports ER0033 if neither exists. TestG96AlreadyEngaged scans the other
 * channels for an engaged parameter with the same selection, and reports ER0019 when its G96 is a
 * different object. Errors are added to the result rather than thrown, so interpretation goes on.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    public class ConstantSurfaceSpeedFunctionPtoON : ConstantSurfaceSpeedFunctionON
    {
        public ConstantSurfaceSpeedFunctionPtoON() : base() { }

        /// <summary>
        /// Picks the axis whose position drives the surface speed; a virtual transformation on X
        /// takes priority over the register lookup.
        /// </summary>
        protected override void SetXAxis(Interpreter.Data.InterpretationDataChannel _InterpretationDataChannel, ConstantSurfaceSpeedParameter _ConstantSpeedParameter, Interpreter.Data.Results.InterpreterResult _Result)
        {
            if (_InterpretationDataChannel.HasVirtualAxisTransformation(EnumAxisDirection.X))
            {
                // A ISO de referência utiliza a configuração do XML que indica qual o eixo X das transformações CAD-AXL
                //Como apontam os ISO normais então não se pode usar a configuração dos eixos
                //Como os eixos de referência são os da transformação CAD-AXL
                var firstAxis = _InterpretationDataChannel.VirtualAxisTransformation.FirstOrDefault(item => item.Key == EnumAxisDirection.X);
                // Item2 of the transformation tuple is the axis that gets stored; the key match
                // only locates the entry.
                _ConstantSpeedParameter.SetXAxis(firstAxis.Value.Item2);
            }
            else
            {
                // When no key matches, FirstOrDefault yields a default pair whose Key is null,
                // which the next check catches.
                var Axis = _InterpretationDataChannel.DictionaryDynamicRegisters.FirstOrDefault(_IKeyValue => _IKeyValue.Key.AxisDirection == EnumAxisDirection.X).Key;

                if (!(Axis is null))
                {
                    _ConstantSpeedParameter.SetXAxis(Axis);
                }
                else
                {
                    // The direction name is the only message argument, so ER0033 names the X
                    // direction as the missing axis.
                    var _ValorAXP = EnumAxisDirection.X;

                    string _MessageAXP = _ValorAXP.ToString();
                    List<object> _MensagenList = new List<object>() { _MessageAXP };
                    var _Exception = new Interpreter.Exceptions.InterpreterException("ER0033", _MensagenList.ToArray());
                    _Exception.AddLocalization(this.FunctionCodeElement);
                    _Result.Exceptions.Add(_Exception);
                }
            }
        }

        protected override void TestG96AlreadyEngaged(Interpreter.Data.InterpretationDataGeneral _InterpretationData, ConstantSurfaceSpeedParameter _ConstantSpeedFunctionData, Interpreter.Data.Results.InterpreterResult _Result)
        {
            // The Where filter skips the current channel, so only other channels can raise a
            // conflict.
            var _ListInterpretationData = _InterpretationData.DictionaryInterpretationDataChannel.Where(_Item => _Item.Key != _InterpretationData.CurrentChannel);

            foreach (var _Item in _ListInterpretationData)
            {
                var _Channel = _Item.Value;

                if (_Channel.DictionaryFunctionsData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
                {
                    ConstantSurfaceSpeedParameter _FunctionData = _Channel.GetFunctionData<ConstantSurfaceSpeedParameter>();

                    if (_FunctionData.Engaged)
                    {
                        // Channels with a different selection may hold their own G96 without
                        // conflict.
                        if (_ConstantSpeedFunctionData.Selected == _FunctionData.Selected)
                        {
                            // This compares references, so a G96 object shared by both channels
                            // passes, while any other instance conflicts even if its contents are
                            // equal.
                            if (!ReferenceEquals(_ConstantSpeedFunctionData.PreviousG96, _FunctionData.PreviousG96))
                            {
                                // One ER0019 is added for each conflicting channel, carrying that
                                // channel's number and the text of its G96.
                                List<object> _MensagenList = new List<object>() { _Channel.ChannelNumber, _FunctionData.PreviousG96.ToString() };
                                var _Exception = new Interpreter.Exceptions.InterpreterException("ER0019", _MensagenList.ToArray());
                                _Exception.AddLocalization(this.FunctionCodeElement);

                                _Result.Exceptions.Add(_Exception);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Creates the instance of the G96 function
        /// </summary>
        /// <param name="_FunctionCodeElement">Instruction that invoke this function</param>
        /// <returns>Returns an instance of the G96 function</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh object per call keeps the parameters of separate code elements apart, and
            // ConfigureParameters runs on it before it is returned.
            ConstantSurfaceSpeedFunctionPtoON _ConstantSurfaceSpeedFunction = new ConstantSurfaceSpeedFunctionPtoON();

            _ConstantSurfaceSpeedFunction.ConfigureParameters(_FunctionCodeElement);

            return _ConstantSurfaceSpeedFunction;
        }
    }
}
