/*
 * Fills three function entities (eccentric polygoning, manage-without-material and part pick-off)
 * from the parameter addresses parsed on their block. Each method casts the incoming element to
 * its concrete type and walks the address-to-elements dictionary. For each address it recognizes,
 * it copies the first element's numeric into the matching property and flags that element as
 * processed. Properties still without a value afterwards take the default for their address.
 * Addresses a method does not recognize are left unflagged, and executionContext is not read.
 */
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {

        /// <summary>
        /// Maps U to Angle, D to Station, N to RadiusMn, P to RadiusMx and T to C; Station is the
        /// only value read as an int.
        /// </summary>
        private void EmitEccentricPolygoning(IInterpretableFunction codeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> xaxisFunction, ProgramContext executionContext)
        {
            // The cast throws InvalidCastException if the element is not an EccentricPolygoning,
            // so the caller must dispatch by function type.
            TMCISOLanguageBase.EccentricPolygoning functionSEntity = (EccentricPolygoning)codeElement;
            // Only the first element of each address list is read and flagged; repeats of the same
            // address keep their IsProcessed state.
            foreach (var item in xaxisFunction)
            {
                var kind = item.Key;
                if (kind == CodeElementNaming.Address.U)
                {
                    functionSEntity.Angle = GetFunctionParameter<double>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
                else if (kind == CodeElementNaming.Address.D)
                {
                    functionSEntity.Station = GetFunctionParameter<int>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
                else if (kind == CodeElementNaming.Address.N)
                {
                    functionSEntity.RadiusMn = GetFunctionParameter<double>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
                else if (kind == CodeElementNaming.Address.P)
                {
                    functionSEntity.RadiusMx = GetFunctionParameter<double>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
                else if (kind == CodeElementNaming.Address.T)
                {
                    functionSEntity.C = GetFunctionParameter<double>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
            }
            // Defaults are applied only after the loop, so an explicit address always wins. Any
            // address absent from the block gets GetDefaultValue for that same address.
            if (!functionSEntity.Angle.HasValue)
            {
                functionSEntity.Angle = GetDefaultValue<double>(CodeElementNaming.Address.U);
            }
            if (!functionSEntity.Station.HasValue)
            {
                functionSEntity.Station = GetDefaultValue<int>(CodeElementNaming.Address.D);
            }
            if (!functionSEntity.RadiusMn.HasValue)
            {
                functionSEntity.RadiusMn = GetDefaultValue<double>(CodeElementNaming.Address.N);
            }
            if (!functionSEntity.RadiusMx.HasValue)
            {
                functionSEntity.RadiusMx = GetDefaultValue<double>(CodeElementNaming.Address.P);
            }
            if (!functionSEntity.C.HasValue)
            {
                functionSEntity.C = GetDefaultValue<double>(CodeElementNaming.Address.T);
            }
        }
        /// <summary>
        /// Only address U is read here, and it becomes Option.
        /// </summary>
        private void EmitManageWithoutMaterial(IInterpretableFunction codeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> xaxisFunction, ProgramContext executionContext)
        {
            TMCISOLanguageBase.ManageWithoutMaterial functionSEntity = (ManageWithoutMaterial)codeElement;
            foreach (var item in xaxisFunction)
            {
                var kind = item.Key;
                if (kind == CodeElementNaming.Address.U)
                {
                    // Unlike the other parameters, Option is built as a FunctionParameter holding
                    // both the numeric's uppercased invariant-culture text and the raw numeric.
                    functionSEntity.Option = ISOFanucTypeABaseType.FunctionParameter.Create(CodeElementNaming.Address.U, item.Value.First().Numeric.Value.ToString().ToUpper(CultureInfo.InvariantCulture), item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
            }
            // With no U on the block, Option falls back to the U default, read as a double.
            if (!functionSEntity.Option.HasValue)
            {
                functionSEntity.Option = GetDefaultValue<double>(CodeElementNaming.Address.U);
            }
        }
        /// <summary>
        /// Maps U to Angle and V to AngularDev; any other address on the block stays unflagged.
        /// </summary>
        private void EmitPartPickOff(IInterpretableFunction codeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> xaxisFunction, ProgramContext executionContext)
        {
            TMCISOLanguageBase.PartPickOff functionSEntity = (PartPickOff)codeElement;
            // Mode is fixed at 1 before the addresses are read, and nothing in this method changes
            // it afterwards.
            functionSEntity.Mode = 1;
            foreach (var item in xaxisFunction)
            {
                var kind = item.Key;
                if (kind == CodeElementNaming.Address.U)
                {
                    functionSEntity.Angle = GetFunctionParameter<double>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
                else if (kind == CodeElementNaming.Address.V)
                {
                    functionSEntity.AngularDev = GetFunctionParameter<double>(kind, item.Value.First().Numeric);
                    item.Value.First().IsProcessed = true;
                }
            }
            // Angle and AngularDev fall back to their address defaults independently, so a block
            // giving only V still gets the U default for Angle.
            if (!functionSEntity.Angle.HasValue)
            {
                functionSEntity.Angle = GetDefaultValue<double>(CodeElementNaming.Address.U);
            }
            if (!functionSEntity.AngularDev.HasValue)
            {
                functionSEntity.AngularDev = GetDefaultValue<double>(CodeElementNaming.Address.V);
            }
        }
    }
}
