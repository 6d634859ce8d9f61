/*
 * Copies up to seven numeric parameters from analysed code elements, grouped by key, onto a
 * ChipsBreakerFunction, then decides per parameter whether to store a default. Each recognised key
 * is converted with GetFunctionParameter<double> and handed to its own setter, and the element it
 * came from gets a flag. A second pass then tests a value read from the function for each of the
 * same seven parameters. Depending on that test, it stores a default that
 * InstanceHolder0745.CreateDefaultValue builds from the same key string. Because the defaults pass
 * runs after the loop, its tests see the function as the loop left it.
 */
#nullable disable
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

#pragma warning restore
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A;

public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
{
    /// <summary>
    /// The caller supplies elements keyed by parameter name; the function object is filled in place
    /// and nothing is returned.
    /// </summary>
    public void DecodeG965Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
    {
        // The cast throws InvalidCastException for any other function type, so only
        // ChipsBreakerFunction instances may be passed.
        ChipsBreakerFunction _ChipsBreakerFunction = (ChipsBreakerFunction)_Function;
        // Keys outside the seven compared below are skipped silently. Since dictionary keys are
        // unique, each branch runs at most once per call.
        foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element in _SyntaxCodeElements)
        {
            // First() throws InvalidOperationException on an empty list. When a list holds several
            // elements, only the first is read and flagged.
            if (_Element.Key == StringResources.ReadString(2879))
            {
                // The key is passed along with the wrapped element so GetFunctionParameter can
                // resolve the value under that parameter's name.
                InstanceHolder10611.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                // The flag value comes from an embedded integer compared with zero. Every branch
                // reads its own offset, 68508 here and rising by 4 up to 68532.
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68508) != 0);
            }
            else if (_Element.Key == StringResources.ReadString(2873))
            {
                SecondParameterSetter.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68512) != 0);
            }
            else if (_Element.Key == StringResources.ReadString(3165))
            {
                SelfHolder101.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68516) != 0);
            }
            else if (_Element.Key == StringResources.ReadString(9077))
            {
                InstanceHolder773.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68520) != 0);
            }
            else if (_Element.Key == StringResources.ReadString(9080))
            {
                InstanceHolder0933.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68524) != 0);
            }
            else if (_Element.Key == StringResources.ReadString(9083))
            {
                InstanceHolder0783.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68528) != 0);
            }
            else if (_Element.Key == StringResources.ReadString(8338))
            {
                InstanceHolder0454.Set(_ChipsBreakerFunction, this.GetFunctionParameter<double>(_Element.Key, ParameterValueWrapper.Wrap(_Element.Value.First<SyntaxAnalyserCodeElement>())));
                BothHolder63.SetFlag(_Element.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(68532) != 0);
            }
        }
        // Every check below pairs with the loop branch that uses the same ReadString index, for
        // example 2879 here and in the first branch, so a default reaches the same setter as a
        // parsed value.
        if (!SelfHolder0052.Negate(SingletonHolder1183.Get(_ChipsBreakerFunction)))
            InstanceHolder10611.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
        if (!SelfHolder0052.Negate(FeedIsSetChecker.Get(_ChipsBreakerFunction)))
            SecondParameterSetter.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2873)));
        if (!SelfHolder0052.Negate(SingletonHolder0775.Get(_ChipsBreakerFunction)))
            SelfHolder101.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
        if (!SelfHolder0052.Negate(StaticHolder049.Get(_ChipsBreakerFunction)))
            InstanceHolder773.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077)));
        if (!SelfHolder0052.Negate(Mire.Get(_ChipsBreakerFunction)))
            InstanceHolder0933.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080)));
        if (!SelfHolder0052.Negate(InstanceHolder0676.Get(_ChipsBreakerFunction)))
            InstanceHolder0783.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9083)));
        // This is the last of the seven default checks. It mirrors the 8338 branch in the loop,
        // and the method has no further step after it.
        if (!SelfHolder0052.Negate(SingletonHolder1115.Get(_ChipsBreakerFunction)))
            InstanceHolder0454.Set(_ChipsBreakerFunction, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
    }
}
