/*
 * Fills three analyzed machine functions from the parameter sections parsed out of ISO code. Each
 * method casts the incoming function to its concrete type and walks the codeSection dictionary,
 * comparing upper-cased keys against SwissDT26NCEParameters names. For each matched key it reads
 * the first element of the list through GetFunctionParameter and sets Argument from that element's
 * Code. After the loop, eccentric polygoning and part pick-off reset the values whose code was
 * non-zero, while manage-without-material falls back to a default option. None of the methods
 * reads context.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    using Data;
    using Functions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Data;


    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Reads PART, NSUR, PTRA, ARA1, LARA1 and TINC, and ignores any other key. For example, if
        /// PART has code 0 and NSUR has code 3, Argument inside the loop ends as whichever came
        /// last; after the loop it is false, Surfaces is 0 and Part keeps its read value.
        /// </summary>
        private void ProcessEccentricPolygoning(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeSection, ProgramContext context)
        {
            // The direct cast throws InvalidCastException if function is of any other type.
            TMCISOLanguageBase.EccentricPolygoning eccentric_polygoning = (TMCISOLanguageBase.EccentricPolygoning)function;
            // There is one flag per parameter, and all start false, so an empty codeSection leaves
            // Argument as it was and resets nothing.
            bool partBad = false, surfacesBad = false, prominenceBad = false, angleBad = false, lengthBad = false, periodBad = false;
            foreach (var parameterElement in codeSection)
            {
                // ToUpper makes the key match case-insensitive against the enum member's name.
                // First() throws if a matched key has an empty list, and any later elements are
                // never read.
                if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.PART.ToString())
                {
                    eccentric_polygoning.Set_Part(GetFunctionParameter<double>(parameterElement.Key.ToUpper(), parameterElement.Value.First()));
                    // Code == 0 marks a parameter whose argument was read; each matched key
                    // overwrites Argument, so a bad code is also kept per parameter.
                    eccentric_polygoning.Argument = parameterElement.Value.First().Code == 0;
                    partBad |= parameterElement.Value.First().Code != 0;
                }
                else if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.NSUR.ToString())
                {
                    // NSUR is the only one of these parameters read as an int; the others are read
                    // as double.
                    eccentric_polygoning.Set_Surfaces(GetFunctionParameter<int>(parameterElement.Key.ToUpper(), parameterElement.Value.First()));
                    eccentric_polygoning.Argument = parameterElement.Value.First().Code == 0;
                    surfacesBad |= parameterElement.Value.First().Code != 0;
                }
                else if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.PTRA.ToString())
                {
                    eccentric_polygoning.Set_RadialProminence(GetFunctionParameter<double>(parameterElement.Key.ToUpper(), parameterElement.Value.First()));
                    eccentric_polygoning.Argument = parameterElement.Value.First().Code == 0;
                    prominenceBad |= parameterElement.Value.First().Code != 0;
                }
                else if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.ARA1.ToString())
                {
                    eccentric_polygoning.Set_AngleInclination(GetFunctionParameter<double>(parameterElement.Key.ToUpper(), parameterElement.Value.First()));
                    eccentric_polygoning.Argument = parameterElement.Value.First().Code == 0;
                    angleBad |= parameterElement.Value.First().Code != 0;
                }
                else if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.LARA1.ToString())
                {
                    eccentric_polygoning.Set_LengthAngular(GetFunctionParameter<double>(parameterElement.Key.ToUpper(), parameterElement.Value.First()));
                    eccentric_polygoning.Argument = parameterElement.Value.First().Code == 0;
                    lengthBad |= parameterElement.Value.First().Code != 0;
                }
                else if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.TINC.ToString())
                {
                    eccentric_polygoning.Set_InclinationPeriod(GetFunctionParameter<double>(parameterElement.Key.ToUpper(), parameterElement.Value.First())); ;
                    eccentric_polygoning.Argument = parameterElement.Value.First().Code == 0;
                    periodBad |= parameterElement.Value.First().Code != 0;
                }
            }


            // Any bad parameter clears Argument whatever the dictionary order, and only values
            // whose own argument was not read are reset.
            if (partBad || surfacesBad || prominenceBad || angleBad || lengthBad || periodBad)
            {
                eccentric_polygoning.Argument = false;
            }

            // Part is only reset here when PART itself had a non-zero code; a read value with code
            // 0 survives another parameter's failure.
            if (partBad)
            {
                eccentric_polygoning.Set_Part(0);
            }

            // Each value is reset only by its own parameter's code.
            if (surfacesBad)
            {
                eccentric_polygoning.Set_Surfaces(0);
            }

            if (prominenceBad)
            {
                eccentric_polygoning.Set_RadialProminence(0);
            }
            if (angleBad)
            {
                eccentric_polygoning.Set_AngleInclination(0);
            }

            if (lengthBad)
            {
                eccentric_polygoning.Set_LengthAngular(0);
            }

            if (periodBad)
            {
                eccentric_polygoning.Set_InclinationPeriod(0);
            }
        }
        /// <summary>
        /// Only PARAM is read, and its int is cast to GesMesTeOption unchanged. If PARAM is absent,
        /// Argument keeps whatever value it had before the call.
        /// </summary>
        private void ProcessManageWithoutMaterial(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeSection, ProgramContext context)
        {
            TMCISOLanguageBase.ManageWithoutMaterial gesmeste = (TMCISOLanguageBase.ManageWithoutMaterial)function;
            foreach (var parameterElement in codeSection)
            {
                if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.PARAM.ToString())
                {
                    gesmeste.Option = (GesMesTeOption)GetFunctionParameter<int>(SwissDT26NCEParameters.PARAM.ToString(), parameterElement.Value.First());
                    gesmeste.Argument = parameterElement.Value.First().Code == 0;

                }
            }
            // A false Argument replaces the read option, whether it comes from a non-zero PARAM
            // code or from a missing PARAM with Argument already false.
            if (!gesmeste.Argument)
            {
                gesmeste.Option = GesMesTeOption.ManageMeasurementTrial;
            }
        }
        /// <summary>
        /// Reads PARAM into Option and SEPOS into Part as a double. For example, PARAM with value 2
        /// and code 0 plus SEPOS with code 5 leaves Option as the cast of 2, Part as 0 and Argument
        /// false.
        /// </summary>
        private void ProcessPartPickOff(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeSection, ProgramContext context)
        {
            TMCISOLanguageBase.PartPickOff partPickOff = (TMCISOLanguageBase.PartPickOff)function;

            // Presetting this default means Option holds Instruction_PlateSuppress when PARAM is
            // absent.
            partPickOff.Option = PartPickOffOption.Instruction_PlateSuppress;
            bool paramBad = false, seposBad = false;

            foreach (var parameterElement in codeSection)
            {
                if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.PARAM.ToString())
                {
                    partPickOff.Option = (PartPickOffOption)GetFunctionParameter<int>(SwissDT26NCEParameters.PARAM.ToString(), parameterElement.Value.First());
                    partPickOff.Argument = parameterElement.Value.First().Code == 0;
                    paramBad |= parameterElement.Value.First().Code != 0;
                }
                // This is a separate if rather than else-if, but the two keys differ, so each
                // entry matches at most one branch.
                if (parameterElement.Key.ToUpper() == SwissDT26NCEParameters.SEPOS.ToString())
                {
                    partPickOff.Part = GetFunctionParameter<double>(SwissDT26NCEParameters.SEPOS.ToString(), parameterElement.Value.First());
                    partPickOff.Argument = parameterElement.Value.First().Code == 0;
                    seposBad |= parameterElement.Value.First().Code != 0;
                }
            }

            // A bad PARAM or SEPOS clears Argument whatever the order, and each value is reset
            // only by its own parameter's code.
            if (paramBad || seposBad)
            {
                partPickOff.Argument = false;
            }
            // A bad PARAM code restores the same default set before the loop and discards the cast
            // value.
            if (paramBad)
            {
                partPickOff.Option = PartPickOffOption.Instruction_PlateSuppress;
            }
            if (seposBad)
            {
                partPickOff.Part = 0;
            }
        }
    }
}
