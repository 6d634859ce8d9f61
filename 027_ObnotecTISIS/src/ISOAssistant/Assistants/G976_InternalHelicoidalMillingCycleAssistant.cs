using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G976_InternalHelicoidalMillingCycleAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The order matters: defaults come first, then values read from the function and editor,
        /// and ProvideHelp runs last so that it sees the filled parameters.
        /// </summary>
        public G976_InternalHelicoidalMillingCycleAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetDefaultParameter();
            SetDefaultValue();
            SetParameterValue(_Function, _ProgramEditor);
            ProvideHelp();
        }

        /// <summary>
        /// Returns the base result unchanged. Help is refreshed even when the base call returns
        /// false.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool Result = base.SetParameter(_Parameter, _Value);
            ProvideHelp();
            return Result;
        }

        /// <summary>
        /// Mirrors SetParameter: the help is refreshed after every removal attempt, whatever the
        /// result.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool Result = base.RemoveParameter(_Parameter);
            ProvideHelp();
            return Result;
        }

        /// <summary>
        /// Does nothing when no parameter has PCode 'P'. Otherwise its value list is replaced, not
        /// merged.
        /// </summary>
        protected void SetMachiningMode()
        {
            AssistantParameter Parameter = Parameters.FirstOrDefault(p => p.PCode == 'P');
            if (Parameter != null)
            {
                List<AssistantParameterValue> ParameterValueList = new List<AssistantParameterValue>();
                // An empty value comes first in the list, ahead of the choices 0 and 1.
                ParameterValueList.Add(new AssistantParameterValue());

                AssistantParameterValue ParameterValue = new AssistantParameterValue();
                ParameterValue.AddOrUpdateValueDisplayInformation((int)Localization.INDEX_TO_TRANSLATE.G976_Standard);
                ParameterValue.Value = 0;
                ParameterValueList.Add(ParameterValue);

                ParameterValue = new AssistantParameterValue();
                ParameterValue.AddOrUpdateValueDisplayInformation((int)Localization.INDEX_TO_TRANSLATE.G976_R_Variable);
                ParameterValue.Value = 1;
                ParameterValueList.Add(ParameterValue);

                Parameter.ValueList = ParameterValueList;
            }
        }

        /// <summary>
        /// Built the same way as SetMachiningMode, for the parameter with PCode 'C'. The result is
        /// an empty entry, then value 0 for opposition milling and value 1 for concurrence milling.
        /// </summary>
        protected void SetSensOfWork()
        {
            AssistantParameter Parameter = Parameters.FirstOrDefault(p => p.PCode == 'C');
            if (Parameter != null)
            {
                List<AssistantParameterValue> ParameterValueList = new List<AssistantParameterValue>();
                ParameterValueList.Add(new AssistantParameterValue());

                AssistantParameterValue ParameterValue = new AssistantParameterValue();
                ParameterValue.AddOrUpdateValueDisplayInformation((int)Localization.INDEX_TO_TRANSLATE.G976_Milling_Opposition);
                ParameterValue.Value = 0;
                ParameterValueList.Add(ParameterValue);

                ParameterValue = new AssistantParameterValue();
                ParameterValue.AddOrUpdateValueDisplayInformation((int)Localization.INDEX_TO_TRANSLATE.G976_Milling_Concurrence);
                ParameterValue.Value = 1;
                ParameterValueList.Add(ParameterValue);

                Parameter.ValueList = ParameterValueList;
            }
        }

        /// <summary>
        /// For example, with C present and R absent, R becomes not removable, P becomes removable,
        /// and then C becomes removable because R is absent.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter CReferenceParameter = Parameters.FirstOrDefault(p => p.PCode == 'C');
            AssistantParameter PReferenceParameter = Parameters.FirstOrDefault(p => p.PCode == 'P');
            AssistantParameter ROrRiParameter = Parameters.FirstOrDefault(p => p.PCode == 'R' || p.PCode == 'I');

            if (CReferenceParameter != null && CReferenceParameter.ArgumentIsPresent)
            {
                DisplayArgumentOnlyIfPresent(ROrRiParameter);
                PReferenceParameter.CanBeRemoved = true;
            }
            else
            {
                ROrRiParameter.CanBeRemoved = true;
                DisplayArgumentOnlyIfPresent(PReferenceParameter);
            }
            if (ROrRiParameter != null && ROrRiParameter.ArgumentIsPresent)
            {
                DisplayArgumentOnlyIfPresent(CReferenceParameter);
            }
            else
            {
                CReferenceParameter.CanBeRemoved = true;
            }
        }

        /// <summary>
        /// CanBeRemoved simply copies ArgumentIsPresent. A null argument is skipped.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (Argument.ArgumentIsPresent)
                {
                    Argument.CanBeRemoved = true;
                }
                else
                {
                    Argument.CanBeRemoved = false;
                }
            }
        }
    }
}
