/*
 * Copies parameter values from a parsed syntax tree into a variable-initialization cut function,
 * then fills in defaults for slots the tree did not leave usable. The tree maps parameter names to
 * lists of parsed code elements. For each recognised name, the first element is converted to an
 * int or double and stored through the matching setter. The same element is also passed to
 * BothHolder63.SetFlag with a flag read from EmbeddedDataReader. A second pass reads each slot
 * back and, when SelfHolder0052.Negate returns false for it, replaces the slot with a default
 * built for that name.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// Results are written into the function through its setters; nothing is returned.
        /// </summary>
        private void AssignFunctionParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> synTree, ProgramContext context)
        {
            // The cast is unchecked, so any other IInterpretableFunction type throws
            // InvalidCastException here before any parameter is set.
            var cutFunction = (Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.VariableInitializationCut)function;
            // Dictionary keys are unique, so each parameter name is handled at most once; keys
            // matching none of the names below pass through the loop without effect.
            foreach (var entry in synTree)
            {
                // Each branch uses only the first element of the list, so extra elements are
                // ignored and an empty list makes First() throw InvalidOperationException. The
                // continue ends the name checks for that entry once one matches.
                if (entry.Key == CONSTANTVARIABLE.R13)
                {
                    // R13 is read as int, while every other parameter in this loop is read as
                    // double. The SetFlag argument is true when the integer read from
                    // EmbeddedDataReader is non-zero.
                    cutFunction.SetR13(GetFunctionParameter<int>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21640) != 0); continue;
                }
                // Same pattern as R13, but typed as double and with its own EmbeddedDataReader
                // read; R22 to R30 repeat it with their own reads.
                if (entry.Key == CONSTANTVARIABLE.R21)
                {
                    cutFunction.SetR21(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21644) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R22)
                {
                    cutFunction.SetR22(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21648) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R24)
                {
                    cutFunction.SetR24(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21652) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R25)
                {
                    cutFunction.SetR25(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21656) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R26)
                {
                    cutFunction.SetR26(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21660) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R27)
                {
                    cutFunction.SetR27(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21664) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R28)
                {
                    cutFunction.SetR28(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21668) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R29)
                {
                    cutFunction.SetR29(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21672) != 0); continue;
                }
                if (entry.Key == CONSTANTVARIABLE.R30)
                {
                    cutFunction.SetR30(GetFunctionParameter<double>(entry.Key, ParameterValueWrapper.Wrap(entry.Value.First()))); BothHolder63.SetFlag(entry.Value.First(), EmbeddedDataReader.GetInt(21676) != 0); continue;
                }
            }
            // This default pass must follow the loop, so that a value parsed from the tree is kept
            // whenever SelfHolder0052.Negate returns true for it. A parameter absent from the tree
            // is checked too, using whatever its getter currently returns.
            if (!SelfHolder0052.Negate(cutFunction.GetR13()))
            {
                // R13 takes its default from InstanceHolder0774.CreateDefaultToolSet, unlike the
                // double parameters, which all use InstanceHolder0745.CreateDefaultValue with
                // their own name.
                cutFunction.SetR13(InstanceHolder0774.CreateDefaultToolSet(CONSTANTVARIABLE.R13));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR21()))
            {
                cutFunction.SetR21(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R21));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR22()))
            {
                cutFunction.SetR22(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R22));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR24()))
            {
                cutFunction.SetR24(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R24));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR25()))
            {
                cutFunction.SetR25(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R25));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR26()))
            {
                cutFunction.SetR26(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R26));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR27()))
            {
                cutFunction.SetR27(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R27));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR28()))
            {
                cutFunction.SetR28(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R28));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR29()))
            {
                cutFunction.SetR29(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R29));
            }
            if (!SelfHolder0052.Negate(cutFunction.GetR30()))
            {
                cutFunction.SetR30(InstanceHolder0745.CreateDefaultValue(CONSTANTVARIABLE.R30));
            }
        }
    }
}
