/*
 * Fills the option lists of coolant-related assistant parameters for this G908 assistant. The
 * constructor passes its four arguments to the base, then runs eleven RedBead calls in a fixed
 * order, and finally calls ParameterConstraintsGeneration with the same function and editor. Each
 * protected SetActive method finds one entry in Parameters by an exact PropertyName. If it finds
 * one, it replaces that entry's ParameterValues with a new parent value holding three children,
 * added in the order blank, ON, OFF. The eleven SetActive methods have the same body and differ
 * only in the property name they look up, so a change to the option list has to be made in each of
 * them.
 */
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using TISIS.Localization.TISIS_ISOAnalyzer;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G908_EvoDECO_CoolantManagementAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public G908_EvoDECO_CoolantManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // C# runs the base constructor with the four arguments before this body starts. The
            // RedBead calls then run in the order written: RedBeadStdH first, then the five HPH1
            // calls, then the five HPH2 calls.
            RedBeadStdH();
            RedBeadHPH1();
            RedBeadHPH1V1();
            RedBeadHPH1V2();
            RedBeadHPH1V3();
            RedBeadHPH1V4();
            RedBeadHPH2();
            RedBeadHPH2V1();
            RedBeadHPH2V2();
            RedBeadHPH2V3();
            RedBeadHPH2V4();
            // Runs last, after every RedBead call, so it works with whatever state those eleven
            // calls have left in the assistant.
            ParameterConstraintsGeneration(_Function, _ProgramEditor);
        }

        #endregion

        #region G908_EvoDECO_CoolantManagementAssistant_RB_Logic

        /// <summary>
        /// Activates Standard Coolant
        /// </summary>
        protected void SetActiveStandardCoolant()
        {
            // Takes the first entry whose Parameter.PropertyName equals the key under C# string
            // equality, which is ordinal and case-sensitive. If several entries share the name,
            // only the first one is changed. Parameters must not be null, because FirstOrDefault
            // throws on a null source. Every entry scanned before the match must have a non-null
            // Parameter, or the lambda throws.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_StandardLater");
            // When no entry carries this name, the method returns without changing anything and
            // without reporting it.
            if (actualParameter != null)
            {
                // A fresh parent is built on every call. Calling the method twice therefore leaves
                // three children, not six, because the assignment below replaces rather than
                // appends.
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                // First child: RealValue and StringValue are both set to the empty string. This
                // gives a blank entry ahead of the ON and OFF entries.
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                // Second child, the ON entry. RealValue and StringValue are read from two
                // different localized resource entries, so the two fields can hold different text
                // for the same entry.
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                // Third child, the OFF entry, again using separate resources for RealValue and
                // StringValue. The children are added in the order blank, ON, OFF, so reordering
                // these Add calls changes the order of the entries.
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);

                // Replaces the parameter's whole ParameterValues with the new parent instead of
                // adding to the values it already had.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 1
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1()
        {
            // Same steps as SetActiveStandardCoolant, keyed on G984_W_coolant_MP1. The name must
            // match exactly, so a key that differs only in letter case finds nothing and leaves
            // the parameter unchanged.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_MP1");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);

                // Any values set earlier on this parameter are dropped here, since the whole set
                // is replaced.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 1 Valve 1
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve1()
        {
            // Keyed on G984_W_coolant_HP1_valve1. The four HP1 valve methods use the keys
            // HP1_valve1 to HP1_valve4 and are otherwise identical, so any change to one must be
            // repeated in the other three.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP1_valve1");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // Once this line runs, the entry holds one parent with the blank, ON and OFF
                // children, whatever it held before.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 1 Valve 2
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve2()
        {
            // Keyed on G984_W_coolant_HP1_valve2. A missing entry is skipped quietly, so a wrong
            // key raises no error and only leaves the parameter unchanged.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP1_valve2");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // The children were added in the order blank, ON, OFF, the same order every
                // SetActive method uses.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 1 Valve 3
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve3()
        {
            // Keyed on G984_W_coolant_HP1_valve3. If this name appears more than once in
            // Parameters, only the first matching entry is updated.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP1_valve3");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // Setting ParameterValues is the only change this method makes to the found entry.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 1 Valve 4
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve4()
        {
            // Keyed on G984_W_coolant_HP1_valve4, the last of the four HP1 valve keys.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP1_valve4");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // Same replacement as in the other HP1 valve methods: the blank entry, then ON,
                // then OFF.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 2
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2()
        {
            // Keyed on G984_W_coolant_MP2. The pump 2 methods repeat the pump 1 methods, using the
            // MP2 and HP2 keys in place of MP1 and HP1.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_MP2");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // Replaces the whole value set of the MP2 entry. When no entry matched, this line
                // is never reached.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 2 Valve 1
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve1()
        {
            // Keyed on G984_W_coolant_HP2_valve1, the first of the four HP2 valve keys. Apart from
            // the key, these steps match the HP1 valve methods.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP2_valve1");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // The HP2_valve1 entry now holds the blank, ON and OFF children built above.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 2 Valve 2
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve2()
        {
            // Keyed on G984_W_coolant_HP2_valve2. The lookup stops at the first match, so later
            // entries with the same name keep their old values.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP2_valve2");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // Replaces the values of the found entry only; other parameters in the list are
                // not touched.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 2 Valve 3
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve3()
        {
            // Keyed on G984_W_coolant_HP2_valve3. If Parameters holds no such entry, the method
            // ends without a change.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP2_valve3");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // The new parent replaces whatever ParameterValues the HP2_valve3 entry held
                // before this call.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }

        /// <summary>
        /// Activates Coolant High Pressure Pump 2 Valve 4
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve4()
        {
            // Keyed on G984_W_coolant_HP2_valve4, the last of the eleven keys. It follows the same
            // lookup, build and replace steps as the methods above.
            var actualParameter = Parameters.FirstOrDefault(act => act.Parameter.PropertyName == "G984_W_coolant_HP2_valve4");
            if (actualParameter != null)
            {
                var pForEntireBlock = AssistantParameterValue.CreateParentParameterValue();
                var valueParameter1 = AssistantParameterValue.CreateParameterValue();
                valueParameter1.RealValue = "";
                valueParameter1.StringValue = "";
                pForEntireBlock.Add(valueParameter1);
                var valueParameter2 = AssistantParameterValue.CreateParameterValue();
                valueParameter2.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON_1_;
                valueParameter2.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_ON__5_;
                pForEntireBlock.Add(valueParameter2);
                var valueParameter3 = AssistantParameterValue.CreateParameterValue();
                valueParameter3.RealValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_3_;
                valueParameter3.StringValue = Obnotec.TISIS.Localization.TISIS_ISOAssistant.UCV.VIC_Z1002_GENERAL.STR_OFF_1;
                pForEntireBlock.Add(valueParameter3);
                // After this assignment the HP2_valve4 entry lists the blank, ON and OFF children
                // in the order they were added.
                actualParameter.ParameterValues = pForEntireBlock;
            }
        }
        #endregion
    }
}
