/*
 * Interprets one block of the G940 macro by breaking it into child functions and concatenating
 * their action blocks into a single grouped result. It reads a position parameter and positions
 * the chariot through the positive or negative positioning function, chosen by the sign of that
 * value. It then sets the tool and corrector numbers. Finally it issues either a rapid move
 * followed by a linear move, with the feed mode switched around them, or a single rapid move,
 * depending on the magnitude of the first move parameter. Every child function shares this
 * function's Block.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

    [Function(HelpIdent = "G940")]
    public class PreparingCuttingChannel1 : SimpleFunction
    {
        public PreparingCuttingChannel1()
        {
            // Loaded once per instance; in both move branches the combined third parameter is
            // multiplied by this value before it is passed on.
            this.InversingFactor = EmbeddedDataReader.ReadInt32(87476);
        }

        /// <summary>
        /// Gets or sets the inversing factor.
        /// </summary>
        /// <value>The inversing factor.</value>
        public int InversingFactor { get; set; }

        /// <summary>
        /// Interpretes the specified _ interpretation data.
        /// </summary>
        /// <param name="_InterpretationData">The _ interpretation data.</param>
        /// <returns><see cref="InterpreterResult"/> collection.</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // This channel data is used only to switch the feed mode in the first move branch.
            var idata = InterpretationDataChannel.Create(_InterpretationData.Machine, _InterpretationData.Spindle);
            var actions = new InterpreterResult();
            actions.SourceObject = this;
            // Paired with EndGroup at the end, so every action block gathered below lies inside
            // one group.
            actions.BeginGroup(_InterpretationData.Group);
            // Each GetDoubleParameter call passes a parameter id, a default value and two flags,
            // all read from embedded data.
            var position = GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87292), EmbeddedDataReader.ReadDouble(87296), EmbeddedDataReader.ReadInt32(87304) != 0, EmbeddedDataReader.ReadInt32(87308) != 0);
            ChariotPositioningFunction chariotFunction;
            // The threshold only decides which positioning class is used; the magnitude is passed
            // separately. For example, a position of -12.5 selects NegativeChariotPositioning with
            // a Position of 12.5.
            if (position >= EmbeddedDataReader.ReadDouble(87312))
            {
                chariotFunction = new PositiveChariotPositioning();
            }
            else
            {
                chariotFunction = new NegativeChariotPositioning();
            }
            chariotFunction.Block = this.Block;
            chariotFunction.ChannelIndex = EmbeddedDataReader.ReadInt32(87320);
            chariotFunction.Position = new ParameterValue(StringResources.ReadString(9003), Math.Abs(position), null);
            chariotFunction.Name = StringResources.ReadString(9015);

            // Only action blocks are taken from the chariot function; its messages are not copied.
            foreach (var result0 in chariotFunction.Interprete(_InterpretationData).SelectMany(item => item.ActionBlocks))
            {
                actions.ActionBlocks.Add(result0);
            }
            var func1 = GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87324), EmbeddedDataReader.ReadDouble(87328), EmbeddedDataReader.ReadInt32(87336) != 0, EmbeddedDataReader.ReadInt32(87340) != 0);
            var func2 = GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87344), EmbeddedDataReader.ReadDouble(87348), EmbeddedDataReader.ReadInt32(87356) != 0, EmbeddedDataReader.ReadInt32(87360) != 0);
            // The negated sum of two parameters: values 3 and 2 give -5, which is later scaled by
            // InversingFactor.
            var func3 = -(GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87364), EmbeddedDataReader.ReadDouble(87368), EmbeddedDataReader.ReadInt32(87376) != 0, EmbeddedDataReader.ReadInt32(87380) != 0) + GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87384), EmbeddedDataReader.ReadDouble(87388), EmbeddedDataReader.ReadInt32(87396) != 0, EmbeddedDataReader.ReadInt32(87400) != 0));
            // The cast truncates toward zero, so 4.9 becomes tool 4 and -1.5 becomes -1.
            int func4 = (int)GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87404), EmbeddedDataReader.ReadDouble(87408), EmbeddedDataReader.ReadInt32(87416) != 0, EmbeddedDataReader.ReadInt32(87420) != 0);
            int func5 = (int)GetDoubleParameter(_InterpretationData, EmbeddedDataReader.ReadInt32(87424), EmbeddedDataReader.ReadDouble(87428), EmbeddedDataReader.ReadInt32(87436) != 0, EmbeddedDataReader.ReadInt32(87440) != 0);
            var fastToolFunction = new ToolSetFunction { Block = this.Block };
            fastToolFunction.ToolNumber = new ParameterValue(StringResources.ReadString(1480), func4, null);
            fastToolFunction.CorrectorNumber = new ParameterValue(StringResources.ReadString(9000), func5, null);
            // Materialized once so that the block loop and the message loop below read the same
            // results instead of enumerating Interprete twice.
            var result = fastToolFunction.Interprete(_InterpretationData).ToList();
            foreach (var result0 in result.SelectMany(item => item.ActionBlocks))
            {
                actions.ActionBlocks.Add(result0);
            }
            foreach (var result0 in result)
            {
                actions.Messages.AddRange(result0.Messages);
            }
            // The comparison is strict, so a value exactly equal to the threshold takes the
            // single-rapid-move branch.
            if (Math.Abs(func1) > EmbeddedDataReader.ReadDouble(87444))
            {
                // Feed mode is None for the two moves and set to ConstantVelocity after them. The
                // other branch leaves the feed mode untouched, so the channel state afterwards
                // depends on which branch ran.
                idata.SetFeedMode(EnumFeedMode.None);

                var moveFunction = new RapidMoveFunction { Block = this.Block };
                // The rapid move carries the second parameter and a fixed value from embedded
                // data, but not the third parameter, which goes to the linear move instead.
                moveFunction.Parameters[StringResources.ReadString(2879)] = new ParameterValue(StringResources.ReadString(2879), func2, null);
                moveFunction.Parameters[StringResources.ReadString(2873)] = new ParameterValue(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(87456), null);

                foreach (var result0 in moveFunction.Interprete(_InterpretationData).SelectMany(item => item.ActionBlocks))
                {
                    actions.ActionBlocks.Add(result0);
                }
                var linearFunction = new NormalLinearMove { Block = this.Block };
                // The first parameter is used only in this branch, as the linear target.
                linearFunction.TargetX = new ParameterValue(StringResources.ReadString(8338), func1, null);
                linearFunction.Parameters[StringResources.ReadString(3165)] = new ParameterValue(StringResources.ReadString(3165), func3 * this.InversingFactor, null);

                foreach (var result0 in linearFunction.Interprete(_InterpretationData).SelectMany(item => item.ActionBlocks))
                {
                    actions.ActionBlocks.Add(result0);
                }
                idata.SetFeedMode(EnumFeedMode.ConstantVelocity);
            }
            else
            {
                // A single rapid move carries all three values itself; its fixed second value is
                // read from a different embedded offset than in the first branch.
                var moveFunction = new RapidMoveFunction { Block = this.Block };
                moveFunction.Parameters[StringResources.ReadString(2879)] = new ParameterValue(StringResources.ReadString(2879), func2, null);
                moveFunction.Parameters[StringResources.ReadString(2873)] = new ParameterValue(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(87468), null);
                moveFunction.Parameters[StringResources.ReadString(3165)] = new ParameterValue(StringResources.ReadString(3165), func3 * this.InversingFactor, null);

                foreach (var result0 in moveFunction.Interprete(_InterpretationData).SelectMany(item => item.ActionBlocks))
                {
                    actions.ActionBlocks.Add(result0);
                }
            }
            actions.EndGroup(_InterpretationData.Group);
            // A one-element list is returned, holding the combined result.
            var resu = new List<InterpreterResult>();
            resu.Add(actions);
            return resu;
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="_FunctionCodeElement">The _ function code element.</param>
        /// <returns>A <see cref="PreparingCuttingChannel1"/> instance.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // The constructor assigns the embedded InversingFactor before Configure applies the
            // code element, so no value set on the instance that creates this one is copied over.
            PreparingCuttingChannel1 result = new PreparingCuttingChannel1();
            result.Configure(_FunctionCodeElement);
            return result;
        }
    }
}
