/*
 * Fills a threading cycle from the parsed address words of one block, then gives defaults to its
 * parameters. DecodeG933Function walks the address-to-elements map once and matches each address
 * against twelve resource strings. On a match it converts the first element into a double or int
 * through GetFunctionParameter, hands the value to a per-parameter assigner, and sets a flag on
 * that element from embedded data. After the loop, twelve checks on the cycle decide whether each
 * parameter receives a value built from the same resource string. The parse pass must run before
 * the default pass, since the checks read the cycle as the loop left it.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// _Function must be a ThreadingCycle, or the cast below throws InvalidCastException; the
        /// cycle is changed in place. _ProgramContext is not read in this method.
        /// </summary>
        public void DecodeG933Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            ThreadingCycle Cycle = (ThreadingCycle)_Function;
            // Enumerator is disposed in the finally block, so it is released even when a
            // conversion or First() throws partway through the map.
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> Enumerator = LightHolder.GetEnumerator(_SyntaxCodeElements);
            try
            {
                // Each branch tests a different address, so the map's enumeration order does not
                // change the result. Addresses that match none of the twelve strings are skipped,
                // and their elements are left as they were.
                while (InstanceHolder0964.MoveNext(Enumerator))
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> Entry = EnumeratorCurrent.GetCurrent(Enumerator);
                    string Address = InstanceHolder1103.GetKey(ref Entry);
                    SyntaxAnalyserCodeElement Element;

                    if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(4852)))
                    {
                        // Only the first element of a matching list is converted and flagged.
                        // First() throws InvalidOperationException if the list is empty, and any
                        // further elements under the same address are ignored.
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        // The address is passed along with the wrapped element, so
                        // GetFunctionParameter receives both; the type argument, double here,
                        // picks the conversion.
                        Holder69.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        // The flag comes from a 32-bit integer in embedded data, and any nonzero
                        // value gives true. Each branch reads its own offset, stepping by 4 from
                        // 49240, so the third branch reads 49248.
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49240) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(4855)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        CycleSecondaryAssigner.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49244) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(2876)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        CycleTertiaryAssigner.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49248) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(9000)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        // This address and the next one are converted as int rather than double,
                        // unlike the other ten.
                        InstanceHolder0796.Assign(Cycle, this.GetFunctionParameter<int>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49252) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(9089)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        Emerald2.Assign(Cycle, this.GetFunctionParameter<int>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49256) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(8338)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        StaticHolder124.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49260) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(9074)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        InstanceHolder1126.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49264) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(9077)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        Sentinel95.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49268) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(9080)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        SingletonHolder092.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49272) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(7801)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        InstanceHolder554.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49276) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(2879)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        ExpressionHolder.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49280) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(Address, StringResources.ReadString(3165)))
                    {
                        Element = PairValueAccessor.GetElements(ref Entry).First();
                        StaticHolder0862.Assign(Cycle, this.GetFunctionParameter<double>(Address, ParameterValueWrapper.Wrap(Element)));
                        // This is the twelfth and last address; its flag offset is 49240 + 11 × 4
                        // = 49284.
                        BothHolder63.SetFlag(Element, EmbeddedDataReader.ReadInt32(49284) != 0);
                    }
                }
            }
            finally
            {
                // The null guard keeps the finally block from throwing when no enumerator was
                // obtained.
                if (Enumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(Enumerator);
                }
            }

            // Parameters not given in the program get their default values
            if (!SelfHolder0052.Negate(InstanceHolder0144.Get(Cycle)))
            {
                // Each check reads the cycle after the loop, so a value assigned while parsing is
                // already visible to it. The default is built from the same resource string the
                // loop matched, and it is written through the same assigner the loop used for that
                // address, here Holder69.
                Holder69.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder0763.Get(Cycle)))
            {
                CycleSecondaryAssigner.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder40.Get(Cycle)))
            {
                CycleTertiaryAssigner.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder914.Get(Cycle)))
            {
                // The two int-typed parameters take their defaults from CreateDefaultToolSet,
                // where the other ten use CreateDefaultValue; both are keyed by the strings the
                // loop used for them.
                InstanceHolder0796.Assign(Cycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(Kiln.Get(Cycle)))
            {
                Emerald2.Assign(Cycle, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9089)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0104.Get(Cycle)))
            {
                StaticHolder124.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0123.Get(Cycle)))
            {
                InstanceHolder1126.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder265.Get(Cycle)))
            {
                Sentinel95.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9077)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder113.Get(Cycle)))
            {
                SingletonHolder092.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9080)));
            }
            if (!SelfHolder0052.Negate(SelfHolder028.Get(Cycle)))
            {
                InstanceHolder554.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(7801)));
            }
            if (!SelfHolder0052.Negate(SelfHolder083.Get(Cycle)))
            {
                ExpressionHolder.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
            }
            // The default checks follow the same order as the loop's branches, so this last one
            // pairs with the address read at resource 3165 and its assigner StaticHolder0862.
            if (!SelfHolder0052.Negate(DoubleAppenderGPresenceGetter.Get(Cycle)))
            {
                StaticHolder0862.Assign(Cycle, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
            }
        }
    }
}
