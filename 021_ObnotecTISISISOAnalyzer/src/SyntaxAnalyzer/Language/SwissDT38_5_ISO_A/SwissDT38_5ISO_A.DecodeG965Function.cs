/*
 * Fills a ChipsBreakerFunction's parameters from decoded syntax elements for the SwissDT38_5ISO_A
 * language. Each element list is matched to one cycle parameter through the mnemo codes held by
 * base.MnemoTechnique. Its first element is parsed as a double through base.GetFunctionParameter
 * and flagged through BothHolder63.SetFlag. Once every element has been read, any parameter whose
 * Value is still NaN gets a default from InstanceHolder0745.CreateDefaultValue, keyed by the same
 * mnemo code.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A

{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
        
    {
        
        /// <summary>
        /// The result is written into _Function itself; _ProgramContext is not read here.
        /// </summary>
        public void DecodeG965Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException unless the caller passes a
            // ChipsBreakerFunction.
            ChipsBreakerFunction _CBSFunction = (ChipsBreakerFunction) _Function;
            // Each entry is checked against the seven parameter codes in the order written, and
            // only the first matching branch runs. Keys that match none of them are skipped
            // silently.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
            {
                if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.Startingdiameter])
                {
                    // Only the first element of the list is used, and any further elements for the
                    // same code are ignored. First() throws InvalidOperationException if the list
                    // is empty.
                    _CBSFunction.StartingDiameter = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    // The flag argument is worked out at run time from EmbeddedDataReader.GetInt
                    // and is true whenever that value is non-zero. The other six branches follow
                    // the same pattern, each with its own offset.
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49288) != 0);
                }
                else if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.Startingpoint])
                {
                    _CBSFunction.StartingPoint = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49292) != 0);
                }
                else if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.TototalCuttingdepth])
                {
                    _CBSFunction.TotalCuttingDepth = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49296) != 0);
                }
                else if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.Cycleexit])
                {
                    _CBSFunction.CycleExit = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49300) != 0);
                }
                else if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.DwellingTime])
                {
                    _CBSFunction.DwellingTime = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49304) != 0);
                }
                else if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.ShavingAmount])
                {
                    _CBSFunction.ShavingAmount = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49308) != 0);
                }
                else if (_SyntaxCodeElement.Key == base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.RadiusofRelief])
                {
                    _CBSFunction.RadiusofRelief = base.GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
                    BothHolder63.SetFlag(_SyntaxCodeElement.Value.First(), EmbeddedDataReader.GetInt(49312) != 0);
                }
            }

            // The default checks must come after the loop, because they look at what the loop left
            // behind. A parameter that is NaN because it was never supplied, or because it was
            // parsed as NaN, gets a default here. For example, if the program gave no
            // starting-diameter code, StartingDiameter.Value stays NaN and is replaced.
            if (Double.IsNaN(_CBSFunction.StartingDiameter.Value))
            {
                // The default is looked up by the same mnemo code string the loop matched against,
                // so a parsed value and its default share one key.
                _CBSFunction.StartingDiameter = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.Startingdiameter]);
            }
           
            if (Double.IsNaN(_CBSFunction.StartingPoint.Value))
            {
                _CBSFunction.StartingPoint = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.Startingpoint]);
            }

            if (Double.IsNaN(_CBSFunction.TotalCuttingDepth.Value))
            {
                _CBSFunction.TotalCuttingDepth = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.TototalCuttingdepth]);
            }
           
            if (Double.IsNaN(_CBSFunction.CycleExit.Value))
            {
                _CBSFunction.CycleExit = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.Cycleexit]);
            }
            
            if (Double.IsNaN(_CBSFunction.DwellingTime.Value))
            {
                _CBSFunction.DwellingTime = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.DwellingTime]);
            }
            
            if (Double.IsNaN(_CBSFunction.ShavingAmount.Value))
            {
                _CBSFunction.ShavingAmount = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.ShavingAmount]);
            }
            
            // This is the last fallback, so after the method returns none of the seven parameters
            // has a NaN Value, as long as CreateDefaultValue does not itself return NaN.
            if (Double.IsNaN(_CBSFunction.RadiusofRelief.Value))
            {
                _CBSFunction.RadiusofRelief = InstanceHolder0745.CreateDefaultValue(base.MnemoTechnique.FunctionsMnemoCodes[MCISOMnemoCodes.RadiusofRelief]);
            }
        }
    }
}
