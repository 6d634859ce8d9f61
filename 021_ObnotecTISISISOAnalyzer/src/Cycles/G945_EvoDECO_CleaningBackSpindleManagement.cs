/*
 * Interprets the G945 back-spindle cleaning macro for this machine variant. It reads a required
 * cleaning type, a required cleaning action and an optional cleaning duration. It then emits one
 * or two InstanceHolder0994.SetValue calls chosen by the type and action pair. Every call shares
 * one execution order read from embedded data. Only the third action case uses the duration,
 * scaled and rounded into a blanking time that replaces the fixed second value. Unlike the G943
 * and G947 macros, InterpreteFunction does not wrap its work in TokenHolder50 and
 * InstanceHolder374 calls.
 */
using System;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    [MacroParameters(LineOrder = 1, KeyName = "A", ParameterName = "TypeOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_A_PTO.png", Description = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerCleaningBackSpindleManagementTypeOfCleaningName")]
    [MacroParameters(LineOrder = 2, KeyName = "B", ParameterName = "ActionForCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_B_PTO.png", Description = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningDescription", UnitType = EnumUnitType.None, IsOptional = false, ParameterType = typeof(int), Name = "ISOAnalyzerCleaningBackSpindleManagementActionForCleaningName")]
    [MacroParameters(LineOrder = 3, KeyName = "C", ParameterName = "DurationOfCleaning", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G945_C_PTO.png", Description = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningDescription", DefaultText = "2", UnitType = EnumUnitType.Time, IsOptional = true, ParameterType = typeof(double), Name = "ISOAnalyzerCleaningBackSpindleManagementDurationOfCleaningName")]
    [Function(HelpIdent = "G945", Name = "ISOAnalyzerG945_BASE_CleaningBackSpindleManagement")]
    public class G945_EvoDECO_CleaningBackSpindleManagement : G945_BASE_CleaningBackSpindleManagement
    {
        private int typeOfCleaning;
        private int actionForCleaning;
        /// <summary>
        /// Optional time parameter whose attribute shows a default text of 2; it is read through
        /// InstanceHolder1198.Invoke and used only to compute blankingTime.
        /// </summary>
        private double durationOfCleaning;

        public G945_EvoDECO_CleaningBackSpindleManagement()
        {
        }
        /// <summary>
        /// Each code element gets its own instance, so the three fields hold values for one macro
        /// call only.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var newIntFunction = new G945_EvoDECO_CleaningBackSpindleManagement();
            WarehouseBins.Initialize(newIntFunction, _FunctionCodeElement);
            return newIntFunction;
        }
        protected override void InterpreteFunction()
        {
            // GenerateBlocks branches on the fields, so ReadParameters has to run first.
            ReadParameters();
            GenerateBlocks();
        }
        private void ReadParameters()
        {
            // The two integer parameters follow the same pattern as in G943: two non-zero-tested
            // flags, two limits set through Sentinel114.Assign, then ParameterReader.Apply.
            var typeKey = StringResources.ReadString(4852);
            bool? typeFirstFlag = EmbeddedDataReader.ReadInt32(193448) != 0;
            bool? typeSecondFlag = EmbeddedDataReader.ReadInt32(193452) != 0;
            double? firstLimit = null;
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193456));
            double? secondLimit = null;
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadInt32(193460));
            ParameterReader.Apply(this, ref typeOfCleaning, typeKey, typeFirstFlag, typeSecondFlag, default(double?), firstLimit, secondLimit);

            var actionKey = StringResources.ReadString(4855);
            bool? actionFirstFlag = EmbeddedDataReader.ReadInt32(193464) != 0;
            bool? actionSecondFlag = EmbeddedDataReader.ReadInt32(193468) != 0;
            // The limit variables are reused; secondLimit receives a double and is passed first in
            // the Apply call for the action parameter.
            Sentinel114.Assign(ref secondLimit, EmbeddedDataReader.ReadDouble(193472));
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193480));
            ParameterReader.Apply(this, ref actionForCleaning, actionKey, actionFirstFlag, actionSecondFlag, default(double?), secondLimit, firstLimit);

            // The duration is read through InstanceHolder1198.Invoke instead of
            // ParameterReader.Apply. It receives two more non-zero-tested flags and two embedded
            // doubles, and only firstLimit is updated for it.
            var durationKey = StringResources.ReadString(2876);
            bool? durationFirstFlag = EmbeddedDataReader.ReadInt32(193484) != 0;
            bool? durationSecondFlag = EmbeddedDataReader.ReadInt32(193488) != 0;
            Sentinel114.Assign(ref firstLimit, EmbeddedDataReader.ReadInt32(193492));
            InstanceHolder1198.Invoke(this, ref durationOfCleaning, durationKey, durationFirstFlag, durationSecondFlag,
                EmbeddedDataReader.ReadInt32(193496) != 0, EmbeddedDataReader.ReadInt32(193500) != 0,
                firstLimit, EmbeddedDataReader.ReadDouble(193504), EmbeddedDataReader.ReadDouble(193512));
        }
        private void GenerateBlocks()
        {
            // One execution order is shared by every SetValue call this method makes.
            var executionOrder = EmbeddedDataReader.ReadInt32(193520);
            // Math.Round defaults to rounding halves to even, so a product of 2.5 gives 2 and 3.5
            // gives 4. The value is computed even on branches that never use it.
            var blankingTime = (int)Math.Round(durationOfCleaning * EmbeddedDataReader.ReadDouble(193524));

            // Output depends on the parameter named by resource string 4852, the same key
            // ReadParameters used for typeOfCleaning; when it is absent, nothing is emitted.
            if (SelfInstanceHolder093.IsParameterPresent(this, StringResources.ReadString(4852)))
            {
                // A type that matches none of the three embedded values, or an action that matches
                // none of its branches, emits nothing.
                if (typeOfCleaning == EmbeddedDataReader.ReadInt32(193532))
                {
                    // Action 0 is compared with a literal zero, while the other two actions are
                    // compared with embedded constants.
                    if (actionForCleaning == 0)
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193536), EmbeddedDataReader.ReadInt32(193540), default(double?));
                    else if (actionForCleaning == EmbeddedDataReader.ReadInt32(193544))
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193548), EmbeddedDataReader.ReadInt32(193552), default(double?));
                    else if (actionForCleaning == EmbeddedDataReader.ReadInt32(193556))
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193560), blankingTime, default(double?));
                }
                else if (typeOfCleaning == EmbeddedDataReader.ReadInt32(193564))
                {
                    if (actionForCleaning == 0)
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193568), EmbeddedDataReader.ReadInt32(193572), default(double?));
                    else if (actionForCleaning == EmbeddedDataReader.ReadInt32(193576))
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193580), EmbeddedDataReader.ReadInt32(193584), default(double?));
                    else if (actionForCleaning == EmbeddedDataReader.ReadInt32(193588))
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193592), blankingTime, default(double?));
                }
                else if (typeOfCleaning == EmbeddedDataReader.ReadInt32(193596))
                {
                    // This type emits two SetValue calls per action, always in the order shown and
                    // both under the same execution order.
                    if (actionForCleaning == 0)
                    {
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193600), EmbeddedDataReader.ReadInt32(193604), default(double?));
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193608), EmbeddedDataReader.ReadInt32(193612), default(double?));
                    }
                    else if (actionForCleaning == EmbeddedDataReader.ReadInt32(193616))
                    {
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193620), EmbeddedDataReader.ReadInt32(193624), default(double?));
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193628), EmbeddedDataReader.ReadInt32(193632), default(double?));
                    }
                    else if (actionForCleaning == EmbeddedDataReader.ReadInt32(193636))
                    {
                        // Both calls carry the same rounded blankingTime.
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193640), blankingTime, default(double?));
                        InstanceHolder0994.SetValue(this, executionOrder, EmbeddedDataReader.ReadInt32(193644), blankingTime, default(double?));
                    }
                }
            }
        }
    }
}
