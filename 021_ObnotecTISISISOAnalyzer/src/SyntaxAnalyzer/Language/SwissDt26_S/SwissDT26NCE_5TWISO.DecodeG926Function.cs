/*
 * Decodes a G926 block into a B-axis working-plane function. It casts the given function, sets
 * code 926, and copies the first value of each recognised address letter into the matching typed
 * parameter, marking that element as interpreted. It then gives every parameter that is still null
 * an empty parameter named after its letter, so none of the eight parameters is null on return.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using MTF = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        #region Protected Methods

        /// <summary>
        /// Fills the function from the address letters grouped by key. Keys the loop does not
        /// recognise are left untouched, with their IsInterpreted flag unchanged, so other code can
        /// still find them. The program context is not used here.
        /// </summary>
        protected void DecodeG926Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException if any other function type is passed in.
            var xCurrentFunction = (MTF.BAxisWorkingPlaneFunction)_Function;
            xCurrentFunction.FunctionCode = 926;

            // Each dictionary key matches at most one branch, so the order of enumeration does not
            // change the result.
            foreach (var xCodeElement in _SyntaxCodeElements)
            {
                if (xCodeElement.Key == "K")
                {
                    // Only the first element for a letter is read and flagged; any repeats of K in
                    // the same block stay uninterpreted. First() throws if the key's list is
                    // empty.
                    xCurrentFunction.BAbsoluteOffsetParameter = GetFunctionParameter<double>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "D")
                {
                    xCurrentFunction.BWorkingPlaneOffsetLengthParameter = GetFunctionParameter<double>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "F")
                {
                    xCurrentFunction.CParameter = GetFunctionParameter<double>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "H")
                {
                    // H and W are parsed as int, while K, D, F and S are parsed as double.
                    xCurrentFunction.HParameter = GetFunctionParameter<int>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "O")
                {
                    xCurrentFunction.ConstantLengthC2Blocks = GetFunctionParameter<int>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "S")
                {
                    xCurrentFunction.WorkingPlanePositionHParameter = GetFunctionParameter<double>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "H_")
                {
                    xCurrentFunction.SwitchMinusValuesBlockForBPositiveParameter = GetFunctionParameter<int>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }
                else if (xCodeElement.Key == "W")
                {
                    xCurrentFunction.WParameter = GetFunctionParameter<int>(xCodeElement.Key, xCodeElement.Value.First().CodeElementValues);

                    xCodeElement.Value.First().IsInterpreted = true;
                }

            }

            // Defaults are filled only after the loop, so a value decoded above is never
            // overwritten. A block giving only K and D still gets empty F, H, O, S, R and W
            // parameters.
            if (xCurrentFunction.BAbsoluteOffsetParameter == null)
            {
                xCurrentFunction.BAbsoluteOffsetParameter = new FunctionParameter<double>("K");
            }

            if (xCurrentFunction.BWorkingPlaneOffsetLengthParameter == null)
            {
                xCurrentFunction.BWorkingPlaneOffsetLengthParameter = new FunctionParameter<double>("D");
            }

            if (xCurrentFunction.CParameter == null)
            {
                xCurrentFunction.CParameter = new FunctionParameter<double>("F");
            }

            if (xCurrentFunction.HParameter == null)
            {
                xCurrentFunction.HParameter = new FunctionParameter<int>("H");
            }

            if (xCurrentFunction.ConstantLengthC2Blocks == null)
            {
                xCurrentFunction.ConstantLengthC2Blocks = new FunctionParameter<int>("O");
            }

            if (xCurrentFunction.WorkingPlanePositionHParameter == null)
            {
                xCurrentFunction.WorkingPlanePositionHParameter = new FunctionParameter<double>("S");
            }

            if (xCurrentFunction.SwitchMinusValuesBlockForBPositiveParameter == null)
            {
                // This default's name is given as shown and is not taken from the key the loop
                // reads.
                xCurrentFunction.SwitchMinusValuesBlockForBPositiveParameter = new FunctionParameter<int>("R");
            }

            if (xCurrentFunction.WParameter == null)
            {
                xCurrentFunction.WParameter = new FunctionParameter<int>("W");
            }
        }

        #endregion
    }
}
