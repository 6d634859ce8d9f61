/*
 * Variable initialization assistant for this machine family that supplies its own option lists for
 * three setup parameters. The constructor runs four setup steps after base construction and
 * finishes with parameter ordering. All three overrides follow one pattern. Each finds the first
 * recorded parameter with a given internal name and leaves things unchanged if it is absent.
 * Otherwise it replaces the parameter's value scheme with a new list whose entries pair a display
 * name with a code string.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOAssistant.ISOImporter;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10
{
    public class VariableInitializationElementAssistantEvoDECO10_10 : VariableInitializationElementAssistant
    {
        #region Constructors

        /// <summary>
        /// Parametric class that inherits from VariableInitializationElementAssistant
        /// </summary>
        public VariableInitializationElementAssistantEvoDECO10_10(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode) :
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The compatibility adjustments and the data source setup are applied before the
            // parameters are ordered. The ordering step uses the same function and editor that
            // were given to the base constructor.
            this.SetPulsesEmptyOnIncompatibility();
            this.SetParametersDataSourceType();
            this.SetSmoothProactiveActivatedOnIncompatibility();
            this.SetOrderedParameters(_Function, _ProgramEditor);
        }

        #endregion Constructors
        /// <summary>
        /// Overrides the base guide bush list, so any virtual call made from base class code
        /// reaches this version. The codes run from 0 to 3 in list order; for example, "3 Way"
        /// stores "2".
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            AssistantParameter typeProcessParameter = this.RecordedParameters.FirstOrDefault(par => par.ParameterInternalName == "GuideBushType");
            if (typeProcessParameter != null)
            {
                List<AssistantParameterValue> lstTypeProcessParameterValues = new List<AssistantParameterValue>();
                // "Non Empty" stores "0", so each entry's position in the list equals its numeric
                // code.
                AssistantParameterValue nonEmpty = new AssistantParameterValue();
                nonEmpty.ParameterValueName = "Non Empty";
                nonEmpty.ParameterValue = "0";
                lstTypeProcessParameterValues.Add(nonEmpty);

                AssistantParameterValue fiveWay = new AssistantParameterValue();
                fiveWay.ParameterValueName = "5 Way";
                fiveWay.ParameterValue = "1";
                lstTypeProcessParameterValues.Add(fiveWay);

                AssistantParameterValue threeWay = new AssistantParameterValue();
                threeWay.ParameterValueName = "3 Way";
                threeWay.ParameterValue = "2";
                lstTypeProcessParameterValues.Add(threeWay);

                AssistantParameterValue iGuideBush = new AssistantParameterValue();
                iGuideBush.ParameterValueName = "iGuide Bush";
                iGuideBush.ParameterValue = "3";
                lstTypeProcessParameterValues.Add(iGuideBush);

                // Assigning a new list discards any earlier scheme on this parameter. Because the
                // list is rebuilt on every call, repeated calls never duplicate entries.
                typeProcessParameter.AssistantParameterValueScheme = lstTypeProcessParameterValues;

            }
        }

        /// <summary>
        /// Bar loader choices: five entries coded 0 through 4 in insertion order. For example, "Mag
        /// Handling" is the third entry and stores "2", and "Other bar loader" stores "4".
        /// </summary>
        protected override void SetBarLoaderTypeParameter()
        {
            AssistantParameter typeProcessParameter = this.RecordedParameters.FirstOrDefault(par => par.ParameterInternalName == "BarLoaderType");
            if (typeProcessParameter != null)
            {
                List<AssistantParameterValue> lstTypeProcessParameterValues = new List<AssistantParameterValue>();
                AssistantParameterValue nonEmpty = new AssistantParameterValue();
                nonEmpty.ParameterValueName = "Non Empty";
                nonEmpty.ParameterValue = "0";
                lstTypeProcessParameterValues.Add(nonEmpty);

                AssistantParameterValue cutDiff = new AssistantParameterValue();
                cutDiff.ParameterValueName = "Cut Diff";
                cutDiff.ParameterValue = "1";
                lstTypeProcessParameterValues.Add(cutDiff);

                AssistantParameterValue magHandling = new AssistantParameterValue();
                magHandling.ParameterValueName = "Mag Handling";
                magHandling.ParameterValue = "2";
                lstTypeProcessParameterValues.Add(magHandling);

                AssistantParameterValue twoWayBarLoader = new AssistantParameterValue();
                twoWayBarLoader.ParameterValueName = "2 way bar loader";
                twoWayBarLoader.ParameterValue = "3";
                lstTypeProcessParameterValues.Add(twoWayBarLoader);

                AssistantParameterValue otherBarLoader = new AssistantParameterValue();
                otherBarLoader.ParameterValueName = "Other bar loader";
                otherBarLoader.ParameterValue = "4";
                lstTypeProcessParameterValues.Add(otherBarLoader);

                // The scheme is replaced as a whole, so the five entries appear in exactly the
                // order they were added above.
                typeProcessParameter.AssistantParameterValueScheme = lstTypeProcessParameterValues;

            }
        }

        /// <summary>
        /// Extractor choices. Unlike the guide bush and bar loader lists, the first entry here
        /// stores no code, while the other three store "1", "2" and "3".
        /// </summary>
        protected override void SetExtratorType()
        {
            AssistantParameter typeProcessParameter = this.RecordedParameters.FirstOrDefault(par => par.ParameterInternalName == "ExtractorType");
            if (typeProcessParameter != null)
            {
                List<AssistantParameterValue> lstTypeProcessParameterValues = new List<AssistantParameterValue>();
                AssistantParameterValue nonEmpty = new AssistantParameterValue();
                nonEmpty.ParameterValueName = "Non Empty";
                nonEmpty.ParameterValue = "";
                lstTypeProcessParameterValues.Add(nonEmpty);

                AssistantParameterValue bapass = new AssistantParameterValue();
                bapass.ParameterValueName = "Bapass";
                bapass.ParameterValue = "1";
                lstTypeProcessParameterValues.Add(bapass);

                AssistantParameterValue OPpass = new AssistantParameterValue();
                OPpass.ParameterValueName = "Oppass";
                OPpass.ParameterValue = "2";
                lstTypeProcessParameterValues.Add(OPpass);

                // Selecting both passes is its own entry with code "3", so the combination is
                // stored as one value rather than as two separate selections.
                AssistantParameterValue bothPass = new AssistantParameterValue();
                bothPass.ParameterValueName = "Bapass and Oppass";
                bothPass.ParameterValue = "3";
                lstTypeProcessParameterValues.Add(bothPass);

                // As in the other overrides, the new list replaces any scheme already set, and the
                // entries keep the order in which they were added.
                typeProcessParameter.AssistantParameterValueScheme = lstTypeProcessParameterValues;

            }
        }
    }
}
