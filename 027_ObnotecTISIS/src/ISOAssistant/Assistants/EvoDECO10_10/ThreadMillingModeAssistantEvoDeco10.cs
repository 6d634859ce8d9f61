/*
 * Sets up a thread-milling mode assistant for this machine family on top of ISOAssistantBase. The
 * constructor runs the base setup steps in a fixed sequence and ends by subscribing events.
 * SetParameter subscribes again after every base update. Two helpers each find a recorded
 * parameter by its internal name and replace its selectable values with a fixed list: spindle
 * choices for the active mode, and M-code choices for tool rotation.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10
{
    public class ThreadMillingModeAssistantEvoDeco10 : ISOAssistantBase
    {
        #region Constructors
        /// <summary>
        /// The setup steps run in the order written, and SubscribeEvents comes last.
        /// SetOrderedParameters receives the same function and editor that were passed to the base
        /// constructor.
        /// </summary>
        public ThreadMillingModeAssistantEvoDeco10(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.StateChanged();
            this.SetUnitString();
            this.SetOrderedParameters(_Function, _ProgramEditor);
            this.SubscribeEvents();
        }
        #endregion

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base class does the actual update. SubscribeEvents is then called again, and the
            // base result is returned unchanged, so the return value reflects only the base
            // update.
            var returnValue = base.SetParameter(_Parameter, _Value);
            this.SubscribeEvents();
            return returnValue;
        }
        #region Private Methods
        /// <summary>
        /// Looks up the first recorded parameter named "ACTIVE MODE" and does nothing if there is
        /// none. Otherwise it replaces that parameter's value scheme with a new two-entry list, so
        /// any scheme already on the parameter is discarded.
        /// </summary>
        protected void SetActiveModeType()
        {
            AssistantParameter typeProcessParameter = this.RecordedParameters.FirstOrDefault(par => par.ParameterInternalName == "ACTIVE MODE");
            if (typeProcessParameter != null)
            {
                List<AssistantParameterValue> lstTypeProcessParameterValues = new List<AssistantParameterValue>();
                // Each entry keeps its display text apart from the code it stores: "Slave Spindle"
                // stores SD and "Tool Spindle" stores SC.
                AssistantParameterValue SlaveSpindle = new AssistantParameterValue();
                SlaveSpindle.ParameterValueName = "Slave Spindle";
                SlaveSpindle.ParameterValue = "SD";
                lstTypeProcessParameterValues.Add(SlaveSpindle);
                AssistantParameterValue ToolSpindle = new AssistantParameterValue();
                ToolSpindle.ParameterValueName = "Tool Spindle";
                ToolSpindle.ParameterValue = "SC";
                lstTypeProcessParameterValues.Add(ToolSpindle);

                typeProcessParameter.AssistantParameterValueScheme = lstTypeProcessParameterValues;
            }
        }
        /// <summary>
        /// Follows the same pattern for "ToolRotation". It builds three entries in a fixed order: a
        /// first entry with neither name nor value, then M03 for clockwise and M04 for
        /// counter-clockwise. If the parameter is missing, nothing changes.
        /// </summary>
        protected void SetToolRotationType()
        {
            AssistantParameter typeProcessParameter = this.RecordedParameters.FirstOrDefault(par => par.ParameterInternalName == "ToolRotation");
            if (typeProcessParameter != null)
            {
                List<AssistantParameterValue> lstTypeProcessParameterValues = new List<AssistantParameterValue>();
                 AssistantParameterValue CounterClockWisePitch = new AssistantParameterValue();
                CounterClockWisePitch.ParameterValueName = "";
                CounterClockWisePitch.ParameterValue = "";
                lstTypeProcessParameterValues.Add(CounterClockWisePitch);

                AssistantParameterValue ClockWiseRight1 = new AssistantParameterValue();
                ClockWiseRight1.ParameterValueName = "Right Clock Wise (M03)";
                ClockWiseRight1.ParameterValue = "M03";
                lstTypeProcessParameterValues.Add(ClockWiseRight1);

                AssistantParameterValue CounterClockWiseLeft = new AssistantParameterValue();
                CounterClockWiseLeft.ParameterValueName = "Left CounterClockWise (M04)";
                CounterClockWiseLeft.ParameterValue = "M04";
                lstTypeProcessParameterValues.Add(CounterClockWiseLeft);
           
                // A fresh list is assigned on every call, so repeated calls replace the scheme
                // instead of adding entries to it.
                typeProcessParameter.AssistantParameterValueScheme = lstTypeProcessParameterValues;
            }
        }
        #endregion

      
    }
}
