/*
 * Copies analysed ISO argument values onto a G907_PP_ManagementAxis function object. The method
 * walks every entry of the analysed-line dictionary and compares the entry key with a fixed set of
 * resource-string keys. On a match it converts the entry's first code element to Int32 or double
 * through GetFunctionParameter and stores it under that key via ParameterSetter, using the cycle
 * view returned by DateRange.AsCycle. It then calls BothHolder63.SetFlag on the same code element
 * with a boolean taken from embedded data. Keys that match no branch change nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    /// <summary>
    /// Syntax analyser ISO object that support the ISO analysis over SwissDT26_6 notepad
    /// </summary>
    public partial class SwissDT26_6NCEISO: ISOFanucTypeA
    {
        /// <summary>
        /// Specific ISO funcion execution
        /// </summary>
        /// <param name="function">function</param>
        /// <param name="analysedISOLines">Analysed ISO Lines</param>
        /// <param name="programContext">program context</param>
        private void ApplyManagementAxisParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> analysedISOLines, ProgramContext programContext)
        {
            // This is a direct cast, so a function of any other type throws InvalidCastException
            // before any parameter is written.
            var manageFunction = (G907_PP_ManagementAxis)function;

            // Each entry reaches at most one branch because the chain uses else-if. String ==
            // compares ordinally and case-sensitively, so a key that differs only in case is
            // skipped.
            foreach (var line in analysedISOLines)
            {
                // The resource string that is matched here is also the name passed to
                // SetParameter, so the stored parameter name always equals the dictionary key.
                if (line.Key == StringResources.ReadString(2879))
                {
                    // Only line.Value.First() is read, and any further elements in the list are
                    // ignored. An empty list throws InvalidOperationException, and any parameters
                    // already set by earlier entries stay set.
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(2879), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    // The flag is true when the embedded Int32 read for this branch is non-zero.
                    // Each branch reads its own offset, and the offsets step by four from 59068 up
                    // to 59108.
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59068) != 0);
                }
                else if (line.Key == StringResources.ReadString(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(2873), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    // Same pattern as the first branch: convert as Int32, store under the key,
                    // then flag the element that supplied the value.
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59072) != 0);
                }
                else if (line.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(3165), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59076) != 0);
                }
                else if (line.Key == StringResources.ReadString(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(4852), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59080) != 0);
                }
                else if (line.Key == StringResources.ReadString(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(4855), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59084) != 0);
                }
                else if (line.Key == StringResources.ReadString(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(2876), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59088) != 0);
                }
                else if (line.Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(8338), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59092) != 0);
                }
                else if (line.Key == StringResources.ReadString(9074))
                {
                    // This key and the one at the 9080 branch are converted as double, while every
                    // other branch uses Int32. Changing a parameter's numeric type means changing
                    // the generic argument in its branch.
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(9074), this.GetFunctionParameter<double>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59096) != 0);
                }
                else if (line.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(9077), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59100) != 0);
                }
                else if (line.Key == StringResources.ReadString(9080))
                {
                    // Second double-typed parameter, handled the same way as the one above.
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(9080), this.GetFunctionParameter<double>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59104) != 0);
                }
                else if (line.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(manageFunction), StringResources.ReadString(9083), this.GetFunctionParameter<Int32>(line.Key, ParameterValueWrapper.Wrap(line.Value.First())));
                    // Last branch. An entry whose key matched none of the branches above falls
                    // through here without being stored or flagged.
                    BothHolder63.SetFlag(line.Value.First(), EmbeddedDataReader.ReadInt32(59108) != 0);
                }
            }
        }
    }
}
