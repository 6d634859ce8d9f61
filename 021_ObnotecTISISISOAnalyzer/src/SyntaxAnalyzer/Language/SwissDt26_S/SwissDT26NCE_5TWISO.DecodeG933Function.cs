/*
 * Fills a threading cycle object from the parameters parsed for a G933 block, then supplies a
 * default for every parameter that did not get a value. The parsed parameters arrive grouped by
 * letter key; each recognised key takes the first code element of its group and converts it
 * through GetFunctionParameter with the type its property needs. Defaults are applied only after
 * the whole dictionary has been walked, so a value read from the block always wins over a default.
 * When the method returns, every property it handles holds a value, either decoded or default.
 */
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;
using DoubleValue = System.Double;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Decodifica los parámetros del ciclo de roscado
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast assumes the caller passes a ThreadingCycle; any other
            // IInterpretableFunction throws InvalidCastException here before any parameter is
            // read.
            ThreadingCycle lThreadingCycle = (ThreadingCycle)_Function;

            // The dictionary order does not matter, because each key writes a different property
            // and no case reads another.
            foreach (var lSynElement in _SyntaxCodeElements)
            {
                // Every case below calls First() on this list, so a key mapped to an empty list
                // throws InvalidOperationException rather than being skipped.
                var lSyntaxCodeElements = lSynElement.Value;
                switch (lSynElement.Key)
                {
                    case FoundParameterDefinition.cI:
                        lThreadingCycle.I(GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First()));
                        lThreadingCycle.I().IsNegative = lSyntaxCodeElements.First().IsNegative();
                        break;
                    case FoundParameterDefinition.cJ:
                        lThreadingCycle.J(GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First()));
                        lThreadingCycle.J().IsNegative = lSyntaxCodeElements.First().IsNegative();
                        break;
                    // U is accepted but produces nothing, so a U word neither fails nor changes
                    // the cycle.
                    case FoundParameterDefinition.cU:
                        // Vacio
                        break;
                    case FoundParameterDefinition.cL:
                        lThreadingCycle.L = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cE:
                        lThreadingCycle.ExitVariator = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cH:
                        // H and V are decoded as int, unlike the other parameters, which are read
                        // as DoubleValue.
                        lThreadingCycle.FirstThrusterAngle = GetFunctionParameter<int>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cV:
                        lThreadingCycle.FinishWheelsAux = GetFunctionParameter<int>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cR:
                        lThreadingCycle.RoughStock = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cS:
                        lThreadingCycle.FinishingStock = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cD:
                        lThreadingCycle.MaxPassDepth = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cB:
                        lThreadingCycle.TotalThreadDepth = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cM:
                        lThreadingCycle.MinPassDepth = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cN:
                        lThreadingCycle.ThreadThrusterFormatM = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cF:
                        lThreadingCycle.SingleCutFinish = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cO:
                        lThreadingCycle.Optional = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cG:
                        lThreadingCycle.ThreadingCycleType = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    case FoundParameterDefinition.cA:
                        lThreadingCycle.ObtuseAngleReference = GetFunctionParameter<DoubleValue>(lSyntaxCodeElements, lSyntaxCodeElements.First());
                        break;
                    // Keys not listed above are ignored silently, so unknown letters never raise
                    // an error here.
                    default:
                        break;
                }
            }

            // A parameter whose key was missing, or whose decoding left no value, shows HasNoValue
            // and gets a default. For example, a block with only D0.3 keeps MaxPassDepth at 0.3,
            // while every other property, such as MinPassDepth, falls back to its default.
            if (lThreadingCycle.I().HasNoValue)
            {
                lThreadingCycle.I(VarUtil.SetDefaultValue(DefaultParameterValue.Zero));
            }

            if (lThreadingCycle.J().HasNoValue)
            {
                lThreadingCycle.J(VarUtil.SetDefaultValue(DefaultParameterValue.Zero));
            }

            // L, E, H and N fall back to fixed literals (5, 1, 30 and 4) when the block omits
            // them.
            if (lThreadingCycle.L.HasNoValue)
            {
                lThreadingCycle.L = VarUtil.SetDefaultValue(5);
            }

            if (lThreadingCycle.ExitVariator.HasNoValue)
            {
                lThreadingCycle.ExitVariator = VarUtil.SetDefaultValue(1);
            }

            if (lThreadingCycle.FirstThrusterAngle.HasNoValue)
            {
                lThreadingCycle.FirstThrusterAngle = VarUtil.SetDefaultValue(30);
            }

            if (lThreadingCycle.FinishWheelsAux.HasNoValue)
            {
                lThreadingCycle.FinishWheelsAux = VarUtil.SetDefaultValue(0);
            }

            if (lThreadingCycle.RoughStock.HasNoValue)
            {
                lThreadingCycle.RoughStock = VarUtil.SetDefaultValue(DefaultParameterValue.Zero);
            }

            if (lThreadingCycle.FinishingStock.HasNoValue)
            {
                lThreadingCycle.FinishingStock = VarUtil.SetDefaultValue(DefaultParameterValue.Zero);
            }

            if (lThreadingCycle.MaxPassDepth.HasNoValue)
            {
                // When D and M are both absent, the maximum pass depth defaults to 0.250 and the
                // minimum to 0.08, so the maximum stays larger than the minimum. No check compares
                // the two when they are given explicitly.
                lThreadingCycle.MaxPassDepth = VarUtil.SetDefaultValue(0.250);
            }

            if (lThreadingCycle.TotalThreadDepth.HasNoValue)
            {
                // TotalThreadDepth defaults to 0 instead of being derived from other parameters,
                // so a block without B leaves it at zero.
                lThreadingCycle.TotalThreadDepth = VarUtil.SetDefaultValue(0);
            }

            if (lThreadingCycle.MinPassDepth.HasNoValue)
            {
                lThreadingCycle.MinPassDepth = VarUtil.SetDefaultValue(0.08);
            }

            if (lThreadingCycle.ThreadThrusterFormatM.HasNoValue)
            {
                lThreadingCycle.ThreadThrusterFormatM = VarUtil.SetDefaultValue(4);
            }

            if (lThreadingCycle.SingleCutFinish.HasNoValue)
            {
                lThreadingCycle.SingleCutFinish = VarUtil.SetDefaultValue(0);
            }

            if (lThreadingCycle.Optional.HasNoValue)
            {
                lThreadingCycle.Optional = VarUtil.SetDefaultValue(DefaultParameterValue.Zero);
            }

            if (lThreadingCycle.ThreadingCycleType.HasNoValue)
            {
                // ThreadingCycleType is the one parameter read as a double whose default is a
                // non-zero literal other than the depth values; it becomes 1 when G is absent.
                lThreadingCycle.ThreadingCycleType = VarUtil.SetDefaultValue(1);
            }

            if (lThreadingCycle.ObtuseAngleReference.HasNoValue)
            {
                // ObtuseAngleReference is the last default applied. After this step every property
                // filled by the loop above has a value.
                lThreadingCycle.ObtuseAngleReference = VarUtil.SetDefaultValue(DefaultParameterValue.Zero);
            }

        }

    }

}
