/*
 * Attaches fixed lists of selectable values to the assistant parameters named X, Y, Z, A, B, C and
 * S, then sets whether S can be edited. The constructor fills every value list, applies the
 * function's default parameters and then computes the enabled state of S. Each value list is a new
 * list that replaces whatever list the parameter held before. After every SetParameter or
 * RemoveParameter call, the enabled state of S is worked out again from the parameter whose type
 * is SwissDecoAnalyzerInTurretMachiningMode.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.TISIS;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G920_SwissDECO_AxesUsingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The value lists are attached before SetDefaultFunctionAssistantParameters runs, and
        /// DisplayParameters runs last, so the first enabled state of S reflects the defaults that
        /// were just applied.
        /// </summary>
        public G920_SwissDECO_AxesUsingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, 
            EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode) //Keep this part
        {
            this.SetXAxis();
            this.SetYAxis();
            this.SetZAxis();
            this.SetAAxis();
            this.SetBAxis();
            this.SetCAxis();
            this.SetSSpindle();
            this.SetDefaultFunctionAssistantParameters(_Function, _ProgramEditor);
            this.DisplayParameters();
        }

        /// <summary>
        /// The base result is returned unchanged; DisplayParameters runs whether or not the base
        /// call succeeded, so changing the turret-mode parameter updates S at once.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool result = base.SetParameter(_Parameter, _Value);
            this.DisplayParameters();
            return result;
        }

        /// <summary>
        /// Removing a parameter can clear the turret-mode value, so the enabled state of S is
        /// computed again here as well.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool result = base.RemoveParameter(_Parameter);
            this.DisplayParameters();
            return result;
        }

        /// <summary>
        /// Looks the parameter up by its exact name; if no parameter is named X, nothing changes
        /// and no error is raised.
        /// </summary>
        protected void SetXAxis()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "X");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                // The blank first entry lets the user leave the axis without a value.
                aList.Add(new AssistantParameterValue() { Name = "", Value = "" });

                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(68954), Value = "ON" });  //On
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(68977), Value = "OF" });   //Off
                // Unlike the On and Off entries, this entry's stored value is read from the string
                // resources; the same resource id is used in the Y, Z, C and S lists.
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69003), Value = StringResources.ReadInternedString(68951) });

                aParameter.Values = aList;
            }
        }

        /// <summary>
        /// Builds the same four entries as the X list, differing only in the resource ids used for
        /// the display names.
        /// </summary>
        protected void SetYAxis()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "Y");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                aList.Add(new AssistantParameterValue() { Name = "", Value = "" });

                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69026), Value = "ON" });  //On
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69049), Value = "OF" });   //Off
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69072), Value = StringResources.ReadInternedString(68951) });

                aParameter.Values = aList;
            }
        }

        protected void SetZAxis()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "Z");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                aList.Add(new AssistantParameterValue() { Name = "", Value = "" });

                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69095), Value = "ON" });  //On
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69118), Value = "OF" });   //Off
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69141), Value = StringResources.ReadInternedString(68951) });
                // Z is the only axis given this fifth choice, so its list holds five entries
                // against four for X and Y.
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(75299), Value = "ON,M" });   //ON,M

                aParameter.Values = aList;
            }
        }

        protected void SetAAxis()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "A");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                // A receives only the blank entry, so its list offers no choice but an empty
                // value.
                aList.Add(new AssistantParameterValue() { Name = "", Value = "" });

                aParameter.Values = aList;
            }
        }

        protected void SetBAxis()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "B");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                aList.Add(new AssistantParameterValue() { Name = "", Value = "" });
                // B offers only blank or OF, with no ON entry.
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69187), Value = "OF" });   //Off

                aParameter.Values = aList;
            }
        }

        protected void SetCAxis()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "C");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                aList.Add(new AssistantParameterValue() { Name = "", Value = "" });

                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69210), Value = "ON" });  //On
                // C offers blank, ON and the shared resource value, but no OF entry.
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(69233), Value = StringResources.ReadInternedString(68951) });

                aParameter.Values = aList;
            }
        }

        protected void SetSSpindle()
        {
            AssistantParameter aParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "S");

            if (aParameter != null)
            {
                //Values
                List<AssistantParameterValue> aList = new List<AssistantParameterValue>();
                // S has no blank entry, so its first choice is ON.
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(70652), Value = "ON" });     //On
                aList.Add(new AssistantParameterValue() { Name = StringResources.ReadInternedString(70675), Value = StringResources.ReadInternedString(68951) });

                aParameter.Values = aList;
            }
        }

        protected void DisplayParameters()
        {
            // The turret-mode parameter is found by its parameter type rather than by name, while
            // S is found by name.
            AssistantParameter aTurretMachiningParameter = this.AssistantParameters.FirstOrDefault(Param => Param.ParameterType == EnumAssistantParameter.SwissDecoAnalyzerInTurretMachiningMode);
            AssistantParameter aSParameter = AssistantParameters.FirstOrDefault(Param => Param.Name == "S");

            // If the turret-mode parameter exists and its value is true, S is disabled; if that
            // parameter is missing or false, S is enabled. For example, setting turret mode to
            // true through SetParameter disables S, and removing that parameter enables it again.
            if (aTurretMachiningParameter != null && (bool)aTurretMachiningParameter.Value)
                aSParameter.IsEnabled = false;
            else
                aSParameter.IsEnabled = true;
        }
    }
}
