/*
 * Two G945 post-processor variants, DT and SwissNano, turn the A, B and C macro parameters of a
 * code element into output blocks. For each variant, CreateInstance builds a new object and runs
 * the token processor's validity check on it with the code element. InterpreteFunction then reads
 * A into the method field and B and C into the action and duration fields, and only then calls
 * CreateCleaningBlocks, which needs all three. CreateCleaningBlocks picks a branch by comparing A
 * and B with integers read from embedded data, then calls AddCode or SetValue. The variants differ
 * in the embedded values they read and in which branches use AddCode rather than SetValue.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data;



namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    // DT
    #region Cleaning Back Spindle Management

    [Function(PostProcessor = true, HelpIdent = "G945", Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "TypeOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_A_PTO.png", Name = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningName", Description = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType=typeof(int))]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "ActionForCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_B_PTO.png", Name = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningName", Description = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
    [MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "DurationOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_C_PTO.png", Name = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningName", Description = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningDescription", DefaultText = "2", UnitType = EnumUnitType.Time, IsOptional = true, ParameterType = typeof(double))]
    public partial class G945_PP_DT_CleaningBackSpindleManagement : G945_PP_BASE_CleaningBackSpindleManagement
    {
        // These fields start at the C# default of zero until CheckMacroParameter writes them
        // through ref. A zero in the action field is matched directly in CreateCleaningBlocks, not
        // through an embedded value.
        private int c_CleaningMethod;
        private int c_ActionForCleaning;
        private double c_DurationOfCleaning;

        #region Protected Functions

        // Returns a new object rather than this one, so each interpreted code element gets its own
        // parameter fields. The validity check runs on that new object before it is returned.
        public override Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G945_PP_DT_CleaningBackSpindleManagement lFunction = new G945_PP_DT_CleaningBackSpindleManagement();
            FunctionTokenProcessor.CheckCodeElementValidity(lFunction, _FunctionCodeElement);
            return lFunction;
        }

        // Order matters here: both checks must fill the fields before CreateCleaningBlocks
        // compares them. If the block step ran first, it would branch on the zero defaults.
        protected override void InterpreteFunction()
        {
            // Protocolo de limpieza
            CheckMacroParametersCleaningMethod();

            // Acción de limpieza
            CheckMacroParametersActionForCleaning();

            CreateCleaningBlocks();
        }

        private void CheckMacroParametersCleaningMethod()
        {
            // A is read with no token type and a zero range. Unlike C, it is never range-checked
            // numerically, and it is later only compared for equality with embedded values.
            this.CheckMacroParameter<G945_PP_DT_CleaningBackSpindleManagement>(ref c_CleaningMethod, "A", IsMandatory: false, AllowedTypesOfToken: 0,
               minValue: 0, maxValue: 0, minExclusive: false, maxExclusive: false);
        }

        private void CheckMacroParametersActionForCleaning()
        {
            this.CheckMacroParameter<G945_PP_DT_CleaningBackSpindleManagement>(ref c_ActionForCleaning, "B", IsMandatory: false, AllowedTypesOfToken: 0,
               minValue: 0, maxValue: 0, minExclusive: false, maxExclusive: false);

        
            // C is read in the action check, not in a check of its own, as a real token between 1
            // and 10 inclusive. Its declared default text is 2.
            this.CheckMacroParameter<G945_PP_DT_CleaningBackSpindleManagement>(ref c_DurationOfCleaning, "C", IsMandatory: false, AllowedTypesOfToken: Data.Tokens.EnumTypesOfToken.Real,
                minValue: 1, maxValue: 10, minExclusive: false, maxExclusive: false);

        }

        private void CreateCleaningBlocks()
        {
            // The address and the duration scale factor both come from embedded data. Every
            // SetValue call in this method writes to this one address.
            int lAddress = Singletons.EmbeddedDataReader.GetInt(139344);
            // The duration is C times the embedded factor, rounded by Round and then cast to int.
            // With C at its default of 2, the result is the rounded value of 2 times the factor.
            int lDuration = (int)Singletons.SingletonHolder1224.Round(c_DurationOfCleaning * Singletons.EmbeddedDataReader.GetDouble(139348));

            // Without parameter A, no block is emitted, whatever B and C hold.
            if (Singletons.SelfInstanceHolder093.IsParameterPresent(this, "A"))
            {
                // Each method branch tests B against zero and then against two embedded values. A
                // B that matches none of them falls through, and nothing is emitted.
                if (c_CleaningMethod == Singletons.EmbeddedDataReader.GetInt(139356))
                {
                    if (c_ActionForCleaning == 0)
                    {
                        // Each matched case returns at once, so a call emits at most one group of
                        // blocks.
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139360), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139364))
                    {
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139368), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139372))
                    {
                        // In each method, only the third action uses the scaled duration. The
                        // first two actions add a single code with no duration.
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139376), lDuration, null);
                        return;
                    }
                }
                else if (c_CleaningMethod == Singletons.EmbeddedDataReader.GetInt(139380))
                {
                    if (c_ActionForCleaning == 0)
                    {
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139384), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139388))
                    {
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139392), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139396))
                    {
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139400), lDuration, null);
                        return;
                    }
                }
                else if (c_CleaningMethod == Singletons.EmbeddedDataReader.GetInt(139404))
                {
                    // In this method, each action emits two codes or two values in the fixed order
                    // shown, rather than one.
                    if (c_ActionForCleaning == 0)
                    {
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139408), null);
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139412), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139416))
                    {
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139420), null);
                        Singletons.InstanceHolder0792.AddCode(this, Singletons.EmbeddedDataReader.GetInt(139424), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139428))
                    {
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139432), lDuration, null);
                        // Both values go to the same address with the same scaled duration and
                        // differ only in the third argument. This is the last statement on this
                        // path, so the method ends here.
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139436), lDuration, null);
                    }
                }
            }
        }

        #endregion
    }
    #endregion

    // SWISSNANO
    #region Cleaning Back Spindle Management

    [Function(PostProcessor = true, HelpIdent = "G945", Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "TypeOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_A_PTO.png", Name = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningName", Description = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "ActionForCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_B_PTO.png", Name = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningName", Description = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int))]
    [MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "DurationOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_C_PTO.png", Name = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningName", Description = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningDescription", DefaultText = "2", UnitType = EnumUnitType.Time, IsOptional = true, ParameterType = typeof(double))]
    public partial class G945_PP_SwissNano_CleaningBackSpindleManagement : G945_PP_BASE_CleaningBackSpindleManagement
    {
        // These fields play the same roles as in the DT variant: InterpreteFunction's checks fill
        // them before CreateCleaningBlocks reads them.
        private int c_CleaningMethod;
        private int c_ActionForCleaning;
        private double c_DurationOfCleaning;

        #region Protected Functions

        // As in DT, this returns a fresh SwissNano object, so parameter values never carry over
        // between code elements.
        public override Functions.IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            G945_PP_SwissNano_CleaningBackSpindleManagement lFunction = new G945_PP_SwissNano_CleaningBackSpindleManagement();
            FunctionTokenProcessor.CheckCodeElementValidity(lFunction, _FunctionCodeElement);
            return lFunction;
        }

        protected override void InterpreteFunction()
        {
            // Protocolo de limpieza
            CheckMacroParametersCleaningMethod();

            // Acción de limpieza
            CheckMacroParametersActionForCleaning();

            // This runs last so it sees the values that the two checks have just written.
            CreateCleaningBlocks();
        }

        private void CheckMacroParametersCleaningMethod()
        {
            this.CheckMacroParameter<G945_PP_SwissNano_CleaningBackSpindleManagement>(ref c_CleaningMethod, "A", IsMandatory: false, AllowedTypesOfToken: 0,
               minValue: 0, maxValue: 0, minExclusive: false, maxExclusive: false);
        }

        private void CheckMacroParametersActionForCleaning()
        {
            this.CheckMacroParameter<G945_PP_SwissNano_CleaningBackSpindleManagement>(ref c_ActionForCleaning, "B", IsMandatory: false, AllowedTypesOfToken: 0,
               minValue: 0, maxValue: 0, minExclusive: false, maxExclusive: false);


            // C is checked alongside B, as a real token between 1 and 10 inclusive. Only the last
            // action of each method uses it.
            this.CheckMacroParameter<G945_PP_SwissNano_CleaningBackSpindleManagement>(ref c_DurationOfCleaning, "C", IsMandatory: false, AllowedTypesOfToken: Data.Tokens.EnumTypesOfToken.Real,
                minValue: 1, maxValue: 10, minExclusive: false, maxExclusive: false);

        }

        private void CreateCleaningBlocks()
        {
            // This variant reads its address and scale factor from its own embedded entries,
            // separate from those DT reads.
            int lAddress = Singletons.EmbeddedDataReader.GetInt(139512);
            int lDuration = (int)Singletons.SingletonHolder1224.Round(c_DurationOfCleaning * Singletons.EmbeddedDataReader.GetDouble(139516));

            // As in DT, nothing is emitted unless A is present.
            if (Singletons.SelfInstanceHolder093.IsParameterPresent(this, "A"))
            {
                if (c_CleaningMethod == Singletons.EmbeddedDataReader.GetInt(139524))
                {
                    if (c_ActionForCleaning == 0)
                    {
                        // In this variant, each action goes through SetValue on the single
                        // address. For the first two actions, the fourth argument is a fixed
                        // embedded integer rather than the scaled duration.
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139528), Singletons.EmbeddedDataReader.GetInt(139532), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139536))
                    {
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139540), Singletons.EmbeddedDataReader.GetInt(139544), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139548))
                    {
                        // This is the only action in this method that passes the duration scaled
                        // from C.
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139552), lDuration, null);
                        return;
                    }
                }
                else if (c_CleaningMethod == Singletons.EmbeddedDataReader.GetInt(139556))
                {
                    if (c_ActionForCleaning == 0)
                    {
                        // This uses the same pattern as the first method, with its own embedded
                        // value pairs for B equal to zero and for the second action.
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139560), Singletons.EmbeddedDataReader.GetInt(139564), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139568))
                    {
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139572), Singletons.EmbeddedDataReader.GetInt(139576), null);
                        return;
                    }
                    if (c_ActionForCleaning == Singletons.EmbeddedDataReader.GetInt(139580))
                    {
                        // This is the last case of the chain, and the method ends after it whether
                        // or not B matched.
                        Singletons.InstanceHolder0994.SetValue(this, lAddress, Singletons.EmbeddedDataReader.GetInt(139584), lDuration, null);
                    }
                }
            }
        }

        #endregion
    }
    #endregion
}
