/*
 * Gives an assistant for one function fixed choice lists for its axis, torque-limitation and
 * distance-check parameters, and shows or hides those parameters depending on which are present.
 * The constructor fills the choice lists and then runs DisplayParameters. The SetParameter and
 * RemoveParameter overrides run DisplayParameters again after every change. Every parameter is
 * found by comparing its Code with a string read from StringResources. Visibility flags are
 * integers read through ResourceReader, where any nonzero value means visible. The Set methods
 * leave a parameter alone when no entry in AssistantParameters carries its code.
 */
using System.Collections.Generic;
using System.Windows;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Linq;
using Obnotec.DNCLib;
using ISOTextEditor;
using TISIS.Common;
using Obnotec.ISIS.ISOAnalyzer.Data;
using TISIS.FeaturesLogger;
using Obnotec.TISIS.ISOAssistant.Dialogs;
using Singletons;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{  
    public class G907_PP_6AXES_ManagementAxisAssistant : ISOAssistantBase
    {      
        /// <summary>
        /// Arguments go unchanged to the base constructor, which must have filled
        /// AssistantParameters before the Set methods below search it.
        /// </summary>
        public G907_PP_6AXES_ManagementAxisAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
          // The six axis lists are built first, in X, Y, Z, A, B, C order, with no dependency
          // between them.
          SetXAxis();
          SetYAxis();
          SetZAxis();
          SetAAxis();
          SetBAxis();
          SetCAxis();
          // The two activation parameters get their lists here. DisplayParameters later compares
          // their SelectedValue.Code with the code of the third entry of these lists.
          SetActiveLimitationTorque();
          SetActiveCheckDistanceErrorState();
          SetDisplayArgument(_Function, _ProgramEditor);
          // Runs last in the constructor, so the first visibility pass sees every choice list
          // already assigned.
          DisplayParameters();
        }

        /// <summary>
        /// The base result is returned as is, but visibility is recomputed even when the base
        /// reports false, so the display always matches the current parameter state.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
          bool lResult = base.SetParameter(_Parameter, _Value);
          DisplayParameters();
          return lResult;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
          // Removing a parameter can clear the only present axis or activation value, which moves
          // DisplayParameters into another branch. This is why it is rerun here.
          bool lResult = base.RemoveParameter(_Parameter);
          DisplayParameters();
          return lResult;
        }

        #region Warped axes
        /// <summary>
        /// Looks up the X axis parameter by code and, when found, replaces its ItemsSource with a
        /// new three-entry list. Calling it again swaps in a fresh list rather than appending.
        /// </summary>
        protected void SetXAxis()
        {
          AssistantParameter lXAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130915));
          // FirstOrDefault returns null when no parameter has this code, and then the method does
          // nothing.
          if(lXAxis != null)
            {
            List<AssistantParameterValue> lXAxisPossibleValues = new List<AssistantParameterValue>();
            // An entry whose Content and Code are both empty heads every list built in this class,
            // so the parameter can be left without a chosen code.
            lXAxisPossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            // The second and third entries reuse the same two Code resources (68746 and 68951) as
            // the Y, Z and C lists. Only the Content differs per axis.
            lXAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(68954), Code = StringResources.ReadInternedString(68746) });
            lXAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69003), Code = StringResources.ReadInternedString(68951) });
            lXAxis.ItemsSource = lXAxisPossibleValues;
            }
        }

        /// <summary>
        /// Same pattern as SetXAxis, with the Y axis code and its own Content strings.
        /// </summary>
        protected void SetYAxis()
        {
          AssistantParameter lYAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130926));
          if(lYAxis != null)
            {
            List<AssistantParameterValue> lYAxisPossibleValues = new List<AssistantParameterValue>();
            lYAxisPossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lYAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69026), Code = StringResources.ReadInternedString(68746) });
            lYAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69072), Code = StringResources.ReadInternedString(68951) });
            lYAxis.ItemsSource = lYAxisPossibleValues;
            }
        }

        /// <summary>
        /// Same pattern as SetXAxis, with the Z axis code and its own Content strings.
        /// </summary>
        protected void SetZAxis()
        {
          AssistantParameter lZAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130937));
          if(lZAxis != null)
            {
            List<AssistantParameterValue> lZAxisPossibleValues = new List<AssistantParameterValue>();
            lZAxisPossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lZAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69095), Code = StringResources.ReadInternedString(68746) });
            lZAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69141), Code = StringResources.ReadInternedString(68951) });
            lZAxis.ItemsSource = lZAxisPossibleValues;
            }
        }
        #endregion

        #region Orthogonal axes
        /// <summary>
        /// Unlike X, Y, Z and C, this list holds only the empty entry, so no code can be chosen
        /// besides the empty one.
        /// </summary>
        protected void SetAAxis()
        {
          AssistantParameter lAAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130948));
          if(lAAxis != null)
            {
            List<AssistantParameterValue> lAAxisPossibleValues = new List<AssistantParameterValue>();
            lAAxisPossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lAAxis.ItemsSource = lAAxisPossibleValues;
            }
        }

        /// <summary>
        /// Like SetAAxis, the B axis list holds only the empty entry.
        /// </summary>
        protected void SetBAxis()
        {
          AssistantParameter lBAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130959));
          if(lBAxis != null)
            {
            List<AssistantParameterValue> lBAxisPossibleValues = new List<AssistantParameterValue>();
            lBAxisPossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lBAxis.ItemsSource = lBAxisPossibleValues;
            }
        }

        /// <summary>
        /// Same three-entry pattern as SetXAxis, with the C axis code and its own Content strings.
        /// </summary>
        protected void SetCAxis()
        {
          AssistantParameter lCAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130970));
          if(lCAxis != null)
            {
            List<AssistantParameterValue> lCAxisPossibleValues = new List<AssistantParameterValue>();
            lCAxisPossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lCAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69210), Code = StringResources.ReadInternedString(68746) });
            lCAxisPossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69233), Code = StringResources.ReadInternedString(68951) });
            lCAxis.ItemsSource = lCAxisPossibleValues;
            }
        }
        #endregion
        #region Parameter state
        /// <summary>
        /// Recomputes visibility for the axes and the four torque and distance-check parameters
        /// from their IsPresent state. Every lookup is repeated on each call, so the method
        /// reflects the current AssistantParameters contents.
        /// </summary>
        protected void DisplayParameters()
        {
          AssistantParameter lXAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130915));
          AssistantParameter lYAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130926));
          AssistantParameter lZAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130937));
          AssistantParameter lAAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130948));
          AssistantParameter lBAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130959));
          AssistantParameter lCAxis = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130970));
          AssistantParameter lLimitationTorqueValue = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(131010));
          AssistantParameter lActiveLimitationTorque = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(131033));
          AssistantParameter lCheckDistanceErrorValue = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(131076));
          AssistantParameter lActiveCheckDistanceErrorState = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(131113));
          // This parameter's visibility depends only on one resource flag, whatever the axes hold,
          // and is set on every call.
          AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(130981))?.SetIsVisible(ResourceReader.ReadInt32(29748) != 0);

          // The first present axis in X, Y, Z, A, B, C order picks the branch. The other five are
          // passed to HideNotPresentParameters. For example, with Y and C both present, the Y
          // branch runs, and C goes to that helper together with X, Z, A and B.
          if(lXAxis != null && lXAxis.IsPresent)
          {
            // Null parameters are passed straight to HideNotPresentParameters here, with no null
            // check in this method.
            HideNotPresentParameters(lYAxis);
            HideNotPresentParameters(lZAxis);
            HideNotPresentParameters(lAAxis);
            HideNotPresentParameters(lBAxis);
            HideNotPresentParameters(lCAxis);
          }
          else if(lYAxis != null && lYAxis.IsPresent)
          {
            HideNotPresentParameters(lXAxis);
            HideNotPresentParameters(lZAxis);
            HideNotPresentParameters(lAAxis);
            HideNotPresentParameters(lBAxis);
            HideNotPresentParameters(lCAxis);
          }
          else if(lZAxis != null && lZAxis.IsPresent)
          {
            HideNotPresentParameters(lXAxis);
            HideNotPresentParameters(lYAxis);
            HideNotPresentParameters(lAAxis);
            HideNotPresentParameters(lBAxis);
            HideNotPresentParameters(lCAxis);
          }
          else if(lAAxis != null && lAAxis.IsPresent)
          {
            HideNotPresentParameters(lXAxis);
            HideNotPresentParameters(lYAxis);
            HideNotPresentParameters(lZAxis);
            HideNotPresentParameters(lBAxis);
            HideNotPresentParameters(lCAxis);
          }
          else if(lBAxis != null && lBAxis.IsPresent)
          {
            HideNotPresentParameters(lXAxis);
            HideNotPresentParameters(lYAxis);
            HideNotPresentParameters(lZAxis);
            HideNotPresentParameters(lAAxis);
            HideNotPresentParameters(lCAxis);
          }
          else if(lCAxis != null && lCAxis.IsPresent)
          {
            HideNotPresentParameters(lXAxis);
            HideNotPresentParameters(lYAxis);
            HideNotPresentParameters(lZAxis);
            HideNotPresentParameters(lAAxis);
            HideNotPresentParameters(lBAxis);
          }
          else
          {
            // When no axis is present, each axis gets its own visibility flag, from 29752 to
            // 29772, one resource per axis.
            lXAxis?.SetIsVisible(ResourceReader.ReadInt32(29752) != 0);
            lYAxis?.SetIsVisible(ResourceReader.ReadInt32(29756) != 0);
            lZAxis?.SetIsVisible(ResourceReader.ReadInt32(29760) != 0);
            lAAxis?.SetIsVisible(ResourceReader.ReadInt32(29764) != 0);
            lBAxis?.SetIsVisible(ResourceReader.ReadInt32(29768) != 0);
            lCAxis?.SetIsVisible(ResourceReader.ReadInt32(29772) != 0);
          }

          // The torque and distance-check parameters are handled as a group only when at least one
          // axis parameter is present.
          if((lXAxis != null && lXAxis.IsPresent) || (lYAxis != null && lYAxis.IsPresent) || (lZAxis != null && lZAxis.IsPresent) || (lAAxis != null && lAAxis.IsPresent) || (lBAxis != null && lBAxis.IsPresent) || (lCAxis != null && lCAxis.IsPresent))
          {
            // Sets the base visibility of all four, before the two checks below override the
            // visibility of the value parameters.
            lLimitationTorqueValue?.SetIsVisible(ResourceReader.ReadInt32(29776) != 0);
            lActiveLimitationTorque?.SetIsVisible(ResourceReader.ReadInt32(29780) != 0);
            lCheckDistanceErrorValue?.SetIsVisible(ResourceReader.ReadInt32(29784) != 0);
            lActiveCheckDistanceErrorState?.SetIsVisible(ResourceReader.ReadInt32(29788) != 0);

            // The torque value follows flag 29792 only when the activation parameter is present
            // and its selected entry carries code 68743, which is the third entry built in
            // SetActiveLimitationTorque. An empty or 68746 selection sends the value parameter to
            // HideNotPresentParameters.
            if(lActiveLimitationTorque != null && lActiveLimitationTorque.IsPresent && lActiveLimitationTorque.SelectedValue.Code == StringResources.ReadInternedString(68743))
              lLimitationTorqueValue?.SetIsVisible(ResourceReader.ReadInt32(29792) != 0);
            else
              HideNotPresentParameters(lLimitationTorqueValue);

            // Same rule for the distance-check value: flag 29796 applies only when the selection's
            // code is 68743. Any other selection hands the value to HideNotPresentParameters.
            if(lActiveCheckDistanceErrorState != null && lActiveCheckDistanceErrorState.IsPresent && lActiveCheckDistanceErrorState.SelectedValue.Code == StringResources.ReadInternedString(68743))
              lCheckDistanceErrorValue?.SetIsVisible(ResourceReader.ReadInt32(29796) != 0);
            else
              HideNotPresentParameters(lCheckDistanceErrorValue);
          }
          else
          {
            // With no axis present, all four parameters go through HideNotPresentParameters and no
            // resource flag is read for them.
            HideNotPresentParameters(lActiveLimitationTorque);
            HideNotPresentParameters(lActiveCheckDistanceErrorState);
            HideNotPresentParameters(lLimitationTorqueValue);
            HideNotPresentParameters(lCheckDistanceErrorValue);
          }          
        }
        #endregion

        /// <summary>
        /// Builds the activation list for torque limitation: the empty entry, then entries coded
        /// 68746 and 68743. DisplayParameters reads the 68743 code to decide whether the torque
        /// value is shown.
        /// </summary>
        protected void SetActiveLimitationTorque()
        {
          AssistantParameter lActiveLimitationTorque = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(131033));
          if(lActiveLimitationTorque != null)
            {
            List<AssistantParameterValue> lActiveLimitationTorquePossibleValues = new List<AssistantParameterValue>();
            lActiveLimitationTorquePossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lActiveLimitationTorquePossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69256), Code = StringResources.ReadInternedString(68746) });
            lActiveLimitationTorquePossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69303), Code = StringResources.ReadInternedString(68743) });
            lActiveLimitationTorque.ItemsSource = lActiveLimitationTorquePossibleValues;
            }
        }

        /// <summary>
        /// Uses the same Content and Code resources as SetActiveLimitationTorque, so both
        /// activation parameters offer identical choices and are tested against the same 68743
        /// code.
        /// </summary>
        protected void SetActiveCheckDistanceErrorState()
        {
          AssistantParameter lActiveCheckDistanceErrorState = AssistantParameters.FirstOrDefault(pAssistantParameter => pAssistantParameter.Code == StringResources.ReadInternedString(131113));
          if(lActiveCheckDistanceErrorState != null)
            {
            List<AssistantParameterValue> lActiveCheckDistanceErrorStatePossibleValues = new List<AssistantParameterValue>();
            lActiveCheckDistanceErrorStatePossibleValues.Add(new AssistantParameterValue() { Content = "", Code = "" });
            lActiveCheckDistanceErrorStatePossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69256), Code = StringResources.ReadInternedString(68746) });
            lActiveCheckDistanceErrorStatePossibleValues.Add(new AssistantParameterValue() { Content = StringResources.ReadInternedString(69303), Code = StringResources.ReadInternedString(68743) });
            lActiveCheckDistanceErrorState.ItemsSource = lActiveCheckDistanceErrorStatePossibleValues;
            }
        }

        #region Parameters visibility methods
        /// <summary>
        /// Shows the argument when it is present and hides it otherwise. A null argument is ignored
        /// through the null-conditional call.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
          if(Argument != null && Argument.IsPresent)
            Argument.SetIsVisible(true);
          else
            Argument?.SetIsVisible(false);
        }
        #endregion
    }
}
