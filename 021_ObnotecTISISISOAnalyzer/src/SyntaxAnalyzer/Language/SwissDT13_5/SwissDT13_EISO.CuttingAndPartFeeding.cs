/*
 * Decodes parameters for three machine functions from a table of syntax code elements and writes
 * them onto typed function objects. Each decoder casts the incoming function to its concrete type
 * and stores a starting value read from embedded data. It then walks the dictionary once. For each
 * recognised key it converts the first element through the inherited GetFunctionParameter and sets
 * a flag on that element. After the enumerator is disposed, a second pass tests values read back
 * from the object and, where the test holds, stores a default built from the same key's resource
 * string. Resource indices 4852, 4855 and 2876 serve as keys in more than one decoder, so changing
 * one of them affects several functions.
 */
using System.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    /// <summary>
    /// Contiene las elementos y la logica que define un idioma SwissDT13
    /// </summary>
    public partial class SwissDT13_EISO: ISOFanucTypeA
    {
        #region Funcion G95
        /// <summary>
        /// Fills an InitialCutting from the element table. All four parameters it handles are
        /// converted as int, and each default comes from CreateDefaultToolSet rather than
        /// CreateDefaultValue.
        /// </summary>
        private void DecodeInitialCutting(
      Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function,
      System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
      Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any other function type, so callers must
            // pass an InitialCutting here.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting initialCutting =
                (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitialCutting)_Function;
            // This value is written first and does not depend on the table, so it is set even when
            // the table is empty or holds no recognised key.
            InstanceHolder0854.Set(initialCutting, EmbeddedDataReader.ReadInt32(70084));
            // The enumerator is driven by hand inside try/finally, so it is still disposed when
            // converting a parameter or calling First throws partway through the table.
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator =
                LightHolder.GetEnumerator(_SyntaxCodeElements);
            try
            {
                // A dictionary holds each key once, so each branch below can fire at most once per
                // call. Keys that match no branch are skipped without error.
                while (InstanceHolder0964.MoveNext(enumerator))
                {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> keyValuePair =
                        EnumeratorCurrent.GetCurrent(enumerator);
                    // Keys are tested in the order of this else-if chain, and the first match
                    // wins. A key equal to the string at resource 4852 stores the first parameter
                    // and then skips the remaining comparisons.
                    if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(4852)))
                    {
                        // Only the first element of the matched list is converted, and any further
                        // elements for the key are ignored. An empty list makes First throw
                        // InvalidOperationException before anything is stored.
                        SelfInstanceHolder011.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        // The element's flag is an embedded integer tested against zero. Each
                        // branch reads its own slot (70088, 70092, 70096 and 70100), so the flag
                        // can differ from one parameter to the next.
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70088) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(4855)))
                    {
                        Elder.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70092) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(2876)))
                    {
                        InstanceHolder146.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70096) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(9000)))
                    {
                        // To add a parameter, give it its own branch here, its own embedded flag
                        // slot, and a matching default block after the loop.
                        InstanceHolder1166.Set(initialCutting, base.GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70100) != 0);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
            // Defaults are applied only after the loop has finished and the enumerator has been
            // disposed. Each block passes a getter's result through SelfHolder0052.Negate, inverts
            // that with !, and stores a default only when the whole test is true.
            if (!SelfHolder0052.Negate(StaticHolder075.Get(initialCutting)))
            {
                // The default is built from the same resource string that serves as this
                // parameter's key in the loop. Changing the index in one place without the other
                // breaks that pairing.
                SelfInstanceHolder011.Set(initialCutting, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder107.Get(initialCutting)))
            {
                Elder.Set(initialCutting, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder88.Get(initialCutting)))
            {
                InstanceHolder146.Set(initialCutting, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }
            // As in the other three blocks, the getter tested (Harbor2) is a different holder from
            // the setter that writes the value (InstanceHolder1166).
            if (!SelfHolder0052.Negate(Harbor2.Get(initialCutting)))
            {
                InstanceHolder1166.Set(initialCutting, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }
        }
        #endregion

        #region Funcion G911
        /// <summary>
        /// Decodifica y ejecuta la funcion G911.
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        /// <param name="_ProgramContext"></param>
        protected void DecodeG911Function(
          Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function,
          System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
          Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Handles a single parameter converted as double. The cast throws for any function
            // that is not a PositionCutting.
            Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting positionCutting =
                (Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting)_Function;
            // The value from slot 70104 is stored before the table is read, so it is present even
            // when the key at resource 4852 is absent.
            InstanceHolder100.Set(positionCutting, 
                EmbeddedDataReader.ReadInt32(70104));
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator =
                LightHolder.GetEnumerator(_SyntaxCodeElements);
            try
            {
                while (InstanceHolder0964.MoveNext(enumerator))
                {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> keyValuePair =
                        EnumeratorCurrent.GetCurrent(enumerator);
                    // Only one key is recognised here, and every other entry in the table is
                    // visited and ignored.
                    if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(4852)))
                    {
                        // The same key that InitialCutting converts as int is converted here as
                        // double. As a result, identical key text produces a different number type
                        // depending on which function is being decoded.
                        InstanceHolder0896.Set(positionCutting, base.GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70108) != 0);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
            // Throughout the file, CreateDefaultValue supplies defaults for parameters the loop
            // converts as double, and CreateDefaultToolSet for those it converts as int. Here the
            // default is stored only when the test on InstanceHolder483's result holds.
            if (!SelfHolder0052.Negate(InstanceHolder483.Get(positionCutting)))
            {
                InstanceHolder0896.Set(positionCutting, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
        }
        #endregion

        #region Funcion G93
        /// <summary>
        /// Decodifica y ejecuta la funcion G93
        /// </summary>
        /// <param name="_Function"></param>
        /// <param name="_SyntaxCodeElements"></param>
        /// <param name="_ProgramContext"></param>
        private void DecodePartFeeding(
      Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function,
      System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
      Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The cast throws for any function that is not a PartFeeding, so only that type may
            // reach this decoder.
            Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding partFeeding =
                (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.PartFeeding)_Function;
            // Slot 70112 provides the starting value regardless of which keys the table contains.
            InstanceHolder0482.Set(partFeeding, 
                EmbeddedDataReader.ReadInt32(70112));
            System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator =
                LightHolder.GetEnumerator(_SyntaxCodeElements);
            try
            {
                while (InstanceHolder0964.MoveNext(enumerator))
                {
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> keyValuePair =
                        EnumeratorCurrent.GetCurrent(enumerator);
                    // Three of this method's four parameters are converted as double and one as
                    // int. Each branch pairs a converter type with a default creator after the
                    // loop.
                    if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(4852)))
                    {
                        InstanceHolder0718.Set(partFeeding, base.GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70116) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(4855)))
                    {
                        // Resource 4855 is the second key here, converted as double, whereas
                        // InitialCutting reads the same key as int.
                        PartFeedPositionSetter.Set(partFeeding, base.GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70120) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(2876)))
                    {
                        // This is the only int parameter in this method, and its default below
                        // uses CreateDefaultToolSet to match.
                        SingletonHolder0373.Set(partFeeding, base.GetFunctionParameter<int>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70124) != 0);
                    }
                    else if (InstanceHolder992.AreEqual(InstanceHolder1103.GetKey(ref keyValuePair), StringResources.ReadString(3165)))
                    {
                        // Resource 3165 is a key only in this method. Its flag comes from slot
                        // 70128, the last of the consecutive slots read in this file.
                        SingletonHolder015.Set(partFeeding, base.GetFunctionParameter<double>(InstanceHolder1103.GetKey(ref keyValuePair), ParameterValueWrapper.Wrap(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)))));
                        BothHolder63.SetFlag(System.Linq.Enumerable.First<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>(PairValueAccessor.GetElements(ref keyValuePair)), EmbeddedDataReader.ReadInt32(70128) != 0);
                    }
                }
            }
            finally
            {
                if (enumerator != null)
                {
                    InstanceHolder794.DisposeEnumerator(enumerator);
                }
            }
            // The default blocks follow the loop's key order. LoginForm.Get is the getter tested
            // for the first parameter, and InstanceHolder0718 writes its default.
            if (!SelfHolder0052.Negate(LoginForm.Get(partFeeding)))
            {
                InstanceHolder0718.Set(partFeeding, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder059.Get(partFeeding)))
            {
                PartFeedPositionSetter.Set(partFeeding, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            // This block pairs a test on InstanceHolder994 with a write through
            // SingletonHolder0373, the same setter the loop uses for resource 2876.
            if (!SelfHolder0052.Negate(InstanceHolder994.Get(partFeeding)))
            {
                SingletonHolder0373.Set(partFeeding, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }
            // This last block supplies the 3165 default through CreateDefaultValue, consistent
            // with the double conversion used for that key in the loop.
            if (!SelfHolder0052.Negate(SelfHolder0712.Get(partFeeding)))
            {
                SingletonHolder015.Set(partFeeding, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
            }
        }
        #endregion
    }
}
