/*
 * Copies parameters from one parsed code block onto a TMCISOLanguageBase.EndOfBarTest command.
 * ApplyFunctionCodes first sets one holder from embedded data. It then walks the block and matches
 * each key against nine resource strings. A match parses that key's first element into the paired
 * holder and sets a flag on that element. A second pass checks each of the nine holders in turn
 * and stores a default built from the same resource string when the check fails, so the loop
 * branches and the checks must stay paired key by key.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using System.Linq;
    using System.Collections.Generic;

    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Data;

    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// The function must be an EndOfBarTest. The block maps each code key to the list of
        /// elements found for it.
        /// </summary>
        private void ApplyFunctionCodes(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> block, ProgramContext context)
        {
            // This is a direct cast: any other function type throws InvalidCastException here, and
            // a null function passes through as null.
            var command = (TMCISOLanguageBase.EndOfBarTest)function;

            // This is set before the loop, so it is applied even when the block has no entries.
            InstanceHolder0403.Set(command, EmbeddedDataReader.ReadInt32(68220));

            // Dictionary keys are unique and each branch tests equality with one string, so each
            // branch runs at most once per call. A key that matches none of the nine strings is
            // skipped.
            foreach (var element in block)
            {
                if (element.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is read, and further elements for the
                    // same key are ignored. An empty list makes First throw
                    // InvalidOperationException.
                    InstanceHolder0473.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    // The flag goes on the same element that supplied the value. Each branch reads
                    // its own embedded integer, and any nonzero value gives true.
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68224) != 0);
                }
                else if (element.Key == StringResources.ReadString(4855))
                {
                    SelfHolder029.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68228) != 0);
                }
                else if (element.Key == StringResources.ReadString(2876))
                {
                    SingletonHolder96.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68232) != 0);
                }
                else if (element.Key == StringResources.ReadString(9000))
                {
                    InstanceHolder26.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68236) != 0);
                }
                else if (element.Key == StringResources.ReadString(9089))
                {
                    CoolantHandler.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68240) != 0);
                }
                else if (element.Key == StringResources.ReadString(8338))
                {
                    SelfHolder0832.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68244) != 0);
                }
                else if (element.Key == StringResources.ReadString(9074))
                {
                    SingletonHolder1103.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68248) != 0);
                }
                else if (element.Key == StringResources.ReadString(9080))
                {
                    // This is the only branch that parses an int rather than a double. Its
                    // fallback after the loop is built with CreateDefaultToolSet rather than
                    // CreateDefaultValue.
                    BothHolder23.Set(command, this.GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68252) != 0);
                }
                else if (element.Key == StringResources.ReadString(9083))
                {
                    InstanceHolder326.Set(command, this.GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                    BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(68256) != 0);
                }
            }

            // These checks run after the loop, so they see any value the loop stored. Each check
            // and its default use the same resource string as the matching branch above, 4852
            // here. Adding or renaming a parameter means changing the branch and its check
            // together.
            if (!SelfHolder0052.Negate(GridCell.Get(command)))
            {
                InstanceHolder0473.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(EndOfBarTestHasSecondCode.Get(command)))
            {
                SelfHolder029.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(ConfigHolder.Get(command)))
            {
                SingletonHolder96.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder1028.Get(command)))
            {
                InstanceHolder26.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0535.Get(command)))
            {
                CoolantHandler.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089)));
            }
            if (!SelfHolder0052.Negate(TokenHolder19.Get(command)))
            {
                SelfHolder0832.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder456.Get(command)))
            {
                SingletonHolder1103.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder985.Get(command)))
            {
                BothHolder23.Set(command, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9080)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder91.Get(command)))
            {
                // This is the last of the nine checks, paired with the final branch of the loop
                // through resource string 9083.
                InstanceHolder326.Set(command, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9083)));
            }
        }
    }
}
