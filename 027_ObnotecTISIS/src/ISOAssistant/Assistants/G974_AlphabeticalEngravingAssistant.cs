/*
 * Edits a G974 function through an assistant dialogue. The constructor registers the function's
 * parameters, marks the generation type as repetitive, builds the dialogue with the function's
 * machining and backward times, and refreshes it. Setting or removing a parameter passes to the
 * base class and then refreshes, so the view follows every change. Four protected helpers each
 * look up one parameter by its ISO name and attach an ordered list of display values to it, with a
 * blank entry first.
 */
#region Imports

using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.TISIS.ISOAssistant.Distance;
using TISIS.Localization;
using System.Linq;

#endregion

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Windows for G974 function creation.
    /// </summary>
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function"> Function to edit. </param>
        /// <param name="_ProgramEditor"> Program editor in use by the assistant. </param>
        /// <param name="_Unit"> Unit in use by the assistant. </param>
        /// <param name="_FeedMode"> Feed mode in use by the assistant. </param>
        public G974_AlphabeticalEngravingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The base constructor has already run when these calls execute, so each helper gets
            // the Intermediates collection prepared there; every parameter of the function is
            // registered before the dialogue is built below.
            this.AddEngravingTypeParameter(Intermediates);
            this.AddCHeightParameter(Intermediates);
            this.AddMachiningModeParameter(Intermediates); 
            this.AddSpindleModeParameter(Intermediates);
            this.Add_XParameter(Intermediates);
            this.Add_YParameter(Intermediates);
            this.Add_FParameter(Intermediates);
            this.Add_RSpindle(Intermediates);
            this.Add_SmaxParameter(Intermediates);
            this.Add_SmaxContinuParameter(Intermediates);
            this.AddMirrorModeParameter(Intermediates);
            this.AddSensOfLetterParameter(Intermediates);
            this.Add_TTTXParameter(Intermediates);
            this.Add_TTTYParameter(Intermediates);
            this.Add_dDistParameter(Intermediates);
            this.Add_eDParameter(Intermediates);
            this.Add_eGParameter(Intermediates);
            this.Add_ProgParameter(Intermediates);
            this.Add_ProgLineZoneParameter(Intermediates);
            this.Add_BackWardTimeParameter(Intermediates);
            this.Add_ForceOkParameter(Intermediates);
            this.Add_MachiningTimeParameter(Intermediates);

            // Sets the generating type only after all parameters are registered, and before the
            // dialogue is built.
            this.AddGeneratingType(EnumGeneratingType.Repetitive);

            // The function's name becomes the dialogue title, and the G974 image is shown; the
            // machining and backward times are read from the function itself rather than from the
            // parameters registered above.
            this.BuildDialogue(_Function.Name().ToString(), ISOAssistantsImageName.G974, _ProgramEditor, Obnotec.ISIS.Helpers.G974.GetMachiningTime(_Function), Obnotec.ISIS.Helpers.G974.GetBackwardTime(_Function));

            // Refresh runs last, once the parameters exist and the dialogue is built, so its first
            // pass covers the complete parameter set.
            this.Refresh();
        }

        #endregion
        #region Public Methodes

        /// <summary>
        /// Set the value of a parameter.
        /// </summary>
        /// <param name="_Parameter"> Parameter. </param>
        /// <param name="_Value"> Value. </param>
        /// <returns> true if the parameter is associated to the function and the value can be set. </returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is stored before refreshing, so the refresh runs even when the base
            // rejects the value, and the caller still receives the base outcome unchanged.
            bool bResult = base.SetParameter(_Parameter, _Value);
            this.Refresh();
            return bResult;
        }

        /// <summary>
        /// Remove the parameter.
        /// </summary>
        /// <param name="_Parameter"> Parameter to remove </param>
        /// <returns> True if the parameter has been removed. </returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Same pattern as SetParameter: remove through the base class, refresh whatever the
            // outcome, then return the base result.
            bool bResult = base.RemoveParameter(_Parameter);
            this.Refresh();
            return bResult;
        }

        /// <summary>
        /// Set the association of the value of a parameter.
        /// </summary>
        protected void SetEngravingType()
        {
            // Finds the parameter by its ISO name "CONTYP"; if several share the name, only the
            // first one gets the values.
            AssistantParameter iParameter = this.Parameters.FirstOrDefault<AssistantParameter>(i => i.ParaName == "CONTYP");

            // When the function has no such parameter the method does nothing, so calling it on
            // any function is harmless.
            if (iParameter != null)
            {
                AssistantParameter iEngravingType = iParameter;
                List<AssistantParameterValue> iValues = new List<AssistantParameterValue>();

                // The first entry has empty help text and tooltip, giving a blank choice ahead of
                // the three named engraving types.
                AssistantParameterValue iNoContinuSpindle = new AssistantParameterValue();
                iNoContinuSpindle.HelpText = "";
                iNoContinuSpindle.Informations = "";
                iValues.Add(iNoContinuSpindle);

                // Entries are appended in display order, so this one sits second in the list after
                // the blank entry.
                AssistantParameterValue iLinearAxis = new AssistantParameterValue();
                    iLinearAxis.HelpText = ISOAssistantsRes.G974_ParameterEngravingType_2;
                    iLinearAxis.Informations = ISOAssistantsRes.G974_ParameterEngravingType_ToolTip_2;
                    iValues.Add(iLinearAxis);

                AssistantParameterValue iContinuSpindle = new AssistantParameterValue();
                    iContinuSpindle.HelpText = ISOAssistantsRes.G974_ParameterEngravingType_3;
                    iContinuSpindle.Informations = ISOAssistantsRes.G974_ParameterEngravingType_ToolTip_3;
                    iValues.Add(iContinuSpindle);

                AssistantParameterValue iPartCircularSpindle = new AssistantParameterValue();
                iPartCircularSpindle.HelpText = ISOAssistantsRes.G974_ParameterEngravingType_4;
                iPartCircularSpindle.Informations = ISOAssistantsRes.G974_ParameterEngravingType_ToolTip_4;
                iValues.Add(iPartCircularSpindle);

                // Attaches all four entries at once: blank, then the three engraving types, in the
                // order they were added.
                iEngravingType.SetLinkValues(iValues);
            }
        }

        /// <summary>
        /// Set the association of the value of a parameter.
        /// </summary>
        protected void SetMachiningMode()
        {
            // Same lookup pattern as SetEngravingType, keyed on "COMPDGREL"; a missing parameter
            // leaves the method without effect.
            AssistantParameter iParameter = this.Parameters.FirstOrDefault<AssistantParameter>(i => i.ParaName == "COMPDGREL");

            if (iParameter != null)
            {
                AssistantParameter iMachiningMode = iParameter;
                List<AssistantParameterValue> iValues = new List<AssistantParameterValue>();

                // A blank first entry, then relative and absolute, gives three entries in that
                // order.
                AssistantParameterValue iNone = new AssistantParameterValue();
                    iNone.HelpText = "";
                    iNone.Informations = "";
                    iValues.Add(iNone);

                AssistantParameterValue iRelative = new AssistantParameterValue();
                    iRelative.HelpText = ISOAssistantsRes.G974_ParameterMachiningMode_1;
                    iRelative.Informations = ISOAssistantsRes.G974_ParameterMachiningMode_ToolTip_1;
                    iValues.Add(iRelative);

                AssistantParameterValue iAbsolute = new AssistantParameterValue();
                    iAbsolute.HelpText = ISOAssistantsRes.G974_ParameterMachiningMode_2;
                    iAbsolute.Informations = ISOAssistantsRes.G974_ParameterMachiningMode_ToolTip_2;
                    iValues.Add(iAbsolute);

                // The list passed here holds exactly three entries: blank, relative, absolute.
                iMachiningMode.SetLinkValues(iValues);
            }
        }

        /// <summary>
        /// Set the association of the value of a parameter.
        /// </summary>
        protected void SetMirrorMode()
        {
            // Looks up the mirror mode parameter by "MIRORM"; only the first match is changed, and
            // nothing happens if it is absent.
            AssistantParameter iParameter = this.Parameters.FirstOrDefault<AssistantParameter>(i => i.ParaName == "MIRORM");

            if (iParameter != null)
            {
                AssistantParameter iMirrorMode = iParameter;
                List<AssistantParameterValue> iValues = new List<AssistantParameterValue>();

                // Blank first entry again, followed by two mirror options, three entries in all.
                AssistantParameterValue iNone = new AssistantParameterValue();
                    iNone.HelpText = "";
                    iNone.Informations = "";
                    iValues.Add(iNone);

                AssistantParameterValue iA = new AssistantParameterValue();
                    iA.HelpText = ISOAssistantsRes.G974_ParameterMirrorMode_2;
                    iA.Informations = ISOAssistantsRes.G974_ParameterMirrorMode_ToolTip_2;
                    iValues.Add(iA);
                
                AssistantParameterValue iC = new AssistantParameterValue();
                    iC.HelpText = ISOAssistantsRes.G974_ParameterMirrorMode_3;
                    iC.Informations = ISOAssistantsRes.G974_ParameterMirrorMode_ToolTip_3;
                    iValues.Add(iC);
                
                // Attaches the blank entry and the two mirror choices in the order they were
                // added.
                iMirrorMode.SetLinkValues(iValues);
            }
        }

        /// <summary>
        /// Set the association of the value of a parameter.
        /// </summary>
        protected void SetSensOfLetter()
        {
            // Looks up the letter direction parameter by "CONTSENS", following the same
            // first-match, no-op-if-absent rule as the other helpers.
            AssistantParameter iParameter = this.Parameters.FirstOrDefault<AssistantParameter>(i => i.ParaName == "CONTSENS");

            if (iParameter != null)
            {
                AssistantParameter iSensOfLetter = iParameter;
                List<AssistantParameterValue> iValues = new List<AssistantParameterValue>();

                // Blank first entry, then standard and trigonometrical directions, three entries
                // in all.
                AssistantParameterValue iNone = new AssistantParameterValue();
                    iNone.HelpText = "";
                    iNone.Informations = "";
                    iValues.Add(iNone);

                AssistantParameterValue iStandard = new AssistantParameterValue();
                    iStandard.HelpText = ISOAssistantsRes.G974_ParameterSensOfLetters_2;
                    iStandard.Informations = ISOAssistantsRes.G974_ParameterSensOfLetters_ToolTip_2;
                    iValues.Add(iStandard);
                
                AssistantParameterValue iTrigonometrical = new AssistantParameterValue();
                    iTrigonometrical.HelpText = ISOAssistantsRes.G974_ParameterSensOfLetters_3;
                    iTrigonometrical.Informations = ISOAssistantsRes.G974_ParameterSensOfLetters_ToolTip_3;
                    iValues.Add(iTrigonometrical);
                
                // Attaches the three direction entries: blank, standard, trigonometrical.
                iSensOfLetter.SetLinkValues(iValues);
            }
        }
        #endregion
    }
}
