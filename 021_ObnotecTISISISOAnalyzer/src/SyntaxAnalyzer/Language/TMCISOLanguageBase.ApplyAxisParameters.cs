/*
 * Copies recognised parameters from a parsed function call onto the cycle view of an
 * axis-management function, and sets a per-element flag for each one. ApplyAxisParameters walks
 * the parameter dictionary and matches each key against eleven resource strings. It converts the
 * first code element of a matching entry to int or double through GetFunctionParameter and stores
 * it with ParameterSetter under that same name. It then reads an integer at the branch's own
 * constant and passes whether it is nonzero to BothHolder63.SetFlag for that element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.TISIS.ExtendedOption;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

    public abstract partial class TMCISOLanguageBase: ISOFanucTypeC
    {
        /// <summary>
        /// Each of the eleven constants is passed to EmbeddedDataReader.ReadInt32 by exactly one
        /// branch below. They step by 4 from 21780 to 21820, so no two branches share a read.
        /// </summary>
        private const int GTA_Bezier = 21780;
		private const int GTA_AnchorRadius = 21784;
		private const int GTA_Anchor = 21788;
		private const int GTA_LowerDrillOffset = 21792;
		private const int GTA_UpperDrillOffset = 21796;
		private const int GTA_TapeToTapeLength = 21800;
		private const int GTA_ToolToToolLength = 21804;
		private const int GTA_PartitionIndex = 21808;
		private const int GTA_FullPoint = 21812;
		private const int GTA_Angle = 21816;
		private const int GTA_Repetition = 21820;

        /// <summary>
        /// Only the first element of each key's list is used; further elements are never read.
        /// </summary>
        private void ApplyAxisParameters(IInterpretableFunction fun, IDictionary<String, List<SyntaxAnalyserCodeElement>> paramsOfFunction, ProgramContext ch)
        {
            #region Variables

            // This is a direct cast, so a function of any other type throws InvalidCastException
            // before any parameter is touched.
            var ax = (G907_PP_ManagementAxis)fun;
            #endregion

            // The dictionary's enumeration order decides the order of stores and SetFlag calls.
            // Nothing is undone on failure, so if one key throws, the keys before it stay applied.
            foreach (var item in paramsOfFunction)
            {
                // StringResources.ReadString is called again for each comparison. The ==
                // comparison is ordinal and case-sensitive, so a key that differs only in case
                // matches no branch.
                if (item.Key == StringResources.ReadString(2879))
                {
                    // The matched string is also the stored name. The value is converted as int,
                    // and First throws InvalidOperationException if the key's list is empty.
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(2879), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    // The flag is true for any nonzero read, such as 1 or -1, and false only for
                    // 0.
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_Bezier) != 0);
                    // This skips the remaining comparisons, so each key gets at most one store and
                    // one flag.
                    continue;
                }

                if (item.Key == StringResources.ReadString(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(2873), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_AnchorRadius) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(3165), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_Anchor) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(4852), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_LowerDrillOffset) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(4855), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_UpperDrillOffset) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(2876), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_TapeToTapeLength) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(8338), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_ToolToToolLength) != 0);
                    continue;
                }

                // Unlike most branches, this one and the 9080 branch convert the value as double.
                if (item.Key == StringResources.ReadString(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(9074), this.GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_PartitionIndex) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(9077), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_FullPoint) != 0);
                    continue;
                }

                if (item.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(9080), this.GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_Angle) != 0);
                    continue;
                }

                // A key that matches none of the eleven strings falls past this last branch and is
                // dropped without error.
                if (item.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(ax), StringResources.ReadString(9083), this.GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.ReadInt32(GTA_Repetition) != 0);
                    continue;
                }
            }
        }
    }
}
