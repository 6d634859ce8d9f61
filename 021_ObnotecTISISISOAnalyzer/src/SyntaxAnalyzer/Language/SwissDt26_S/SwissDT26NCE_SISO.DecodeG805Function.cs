/*
 * Fills the twelve settings of a G805 turbo-variables function from the parsed parameters of one
 * program line, then fills any setting still unset with a default. DecodeG805Function walks the
 * parameter dictionary and, for each key it recognizes, converts that parameter's first code
 * element into a double or int and flags the element's use state. After the loop, each property
 * that is still null takes the default K value looked up under the same resource key. Because the
 * loop runs before the defaults, a value written in the program always takes precedence over the
 * default.
 */
using Obnotec.TISIS.ISOAnalyzer.Data;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        #region IIsoReader Functions

        /// <summary>
        /// Decodes Obnotec G805 Function with the Nr.M.T variables and parameters present in
        /// the dictionary.
        /// </summary>
        /// <param name="_Function">G805 Function</param>
        /// <param name="_SyntaxCodeElements">Contains a list of the functions Parameters </param>
        /// <param name="_ProgramContext">Current Program Context</param>
        public void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException unless the caller passes a
            // TurboVariables instance. The decoded values are written into that same object, so
            // the caller's function is filled in place.
            var tempFunction = (TurboVariables)_Function;
            // Keys that match none of the twelve resource strings fall through every branch. Their
            // elements are left untouched, including their IsUsed flag.
            foreach (var tempParameter in _SyntaxCodeElements)
            {
                // Each branch compares the key against a string read from resources by id, and the
                // defaults block later reuses the same id. Changing an id here without changing
                // its match below would stop the default for that setting from lining up with its
                // parameter.
                if (tempParameter.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of each parameter list is read, and any further
                    // elements are ignored. First() throws InvalidOperationException if a
                    // recognized key maps to an empty list.
                    tempFunction.NeedleMovementByTime = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    // IsUsed is not set to a constant. It is true only when the embedded integer
                    // read at this offset is nonzero. Each branch reads its own offset, in steps
                    // of four from 63896 to 63940.
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63896) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(4855))
                {
                    tempFunction.TorsionalMovementByTime = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63900) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(9089))
                {
                    // The tolerance window and the four wait times are parsed as int, and the
                    // other seven settings as double. The default lookups below use the matching
                    // GetKValueAsInt or GetKValueAsDouble, so a type change must be made in both
                    // places.
                    tempFunction.MovementTorleranceWindow = GetFunctionParameter<int>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63904) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(8338))
                {
                    tempFunction.OrderedGasAmmount = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63908) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(9074))
                {
                    tempFunction.LeadScrewWaitTime = GetFunctionParameter<int>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63912) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(9077))
                {
                    tempFunction.FirstSpindleWaitTime = GetFunctionParameter<int>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63916) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(9080))
                {
                    tempFunction.SecondSpindleWaitTime = GetFunctionParameter<int>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63920) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(7801))
                {
                    tempFunction.CutOffWaitTime = GetFunctionParameter<int>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63924) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(9003))
                {
                    tempFunction.NeedleMovingTime = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63928) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(2879))
                {
                    tempFunction.MaximumNeedleStroke = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63932) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(2873))
                {
                    tempFunction.ReserveNeedleStroke = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63936) != 0;
                }
                else if (tempParameter.Key == StringResources.ReadString(3165))
                {
                    tempFunction.NeedleValueOffset = GetFunctionParameter<double>(tempParameter.Key, (tempParameter.Value.First().Value));
                    tempParameter.Value.First().IsUsed = EmbeddedDataReader.ReadInt32(63940) != 0;
                }
            }
            // Example: if the dictionary holds only the key checked at the top of the loop,
            // NeedleMovementByTime keeps its parsed value and this default is skipped. The other
            // eleven properties, if they were null on entry, all receive their defaults below.
            if (tempFunction.NeedleMovementByTime == null)
                tempFunction.NeedleMovementByTime = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(4852)));

            if (tempFunction.TorsionalMovementByTime == null)
                tempFunction.TorsionalMovementByTime = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(4855)));

            // A null check applies the default only when nothing set the property, either during
            // the loop or before this method was called. A value already present on entry survives
            // whenever its key is absent from the dictionary.
            if (tempFunction.MovementTorleranceWindow == null)
                tempFunction.MovementTorleranceWindow = (DefaultKValues.GetKValueAsInt(StringResources.ReadString(9089)));

            if (tempFunction.OrderedGasAmmount == null)
                tempFunction.OrderedGasAmmount = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(8338)));

            if (tempFunction.LeadScrewWaitTime == null)
                tempFunction.LeadScrewWaitTime = (DefaultKValues.GetKValueAsInt(StringResources.ReadString(9074)));

            if (tempFunction.FirstSpindleWaitTime == null)
                tempFunction.FirstSpindleWaitTime = (DefaultKValues.GetKValueAsInt(StringResources.ReadString(9077)));

            if (tempFunction.SecondSpindleWaitTime == null)
                tempFunction.SecondSpindleWaitTime = (DefaultKValues.GetKValueAsInt(StringResources.ReadString(9080)));

            if (tempFunction.CutOffWaitTime == null)
                tempFunction.CutOffWaitTime = (DefaultKValues.GetKValueAsInt(StringResources.ReadString(7801)));

            if (tempFunction.NeedleMovingTime == null)
                tempFunction.NeedleMovingTime = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(9003)));

            if (tempFunction.MaximumNeedleStroke == null)
                tempFunction.MaximumNeedleStroke = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(2879)));

            if (tempFunction.ReserveNeedleStroke == null)
                tempFunction.ReserveNeedleStroke = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(2873)));

            // This is the last of the twelve fallbacks. After it, every property that was null has
            // been assigned whatever the default lookup returns for its key.
            if (tempFunction.NeedleValueOffset == null)
                tempFunction.NeedleValueOffset = (DefaultKValues.GetKValueAsDouble(StringResources.ReadString(3165)));
        }
        #endregion
    }
}
