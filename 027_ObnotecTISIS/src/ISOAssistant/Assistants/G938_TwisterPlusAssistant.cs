/*
 * Builds the assistant for the G938 function. The constructor and every parameter set or removal
 * end with an Update pass, and the helpers here fill the choice lists of three parameters and
 * decide which arguments are shown. Parameters are found by name in the inherited Parameters
 * collection with FirstOrDefault, so only the first match counts and an absent name gives null,
 * which each helper tolerates. SetEllipsePrecision, SetModeType and SetTimeOptimization each
 * overwrite one parameter's Values with a leading empty entry and fixed codes, described by
 * position from one shared localized list. DisplayParameters passes every argument through
 * DisplayArgumentOnlyIfPresent, which shows it when present and hides it otherwise.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

using Obnotec.TISIS.ISOAnalyzer;


namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    //G938, Twister + Assistant
    public partial class G938_TwisterPlusAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Hands the function, editor, unit and feed mode to the base constructor, then runs
        /// Init_Gcode938 and Update once each, so the assistant is already updated before any
        /// caller sets a parameter.
        /// </summary>
        public G938_TwisterPlusAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Init_Gcode938 runs before the first Update, so that Update sees whatever
            // Init_Gcode938 has set on this instance.
            this.Init_Gcode938();

            this.Update();
        }

        /// <summary>
        /// Stores the value through Set_Parameter and then runs Update whatever Set_Parameter
        /// returned, so the assistant is refreshed even when the set is refused. The returned flag
        /// is Set_Parameter's own result, passed back unchanged.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool B = Set_Parameter(_Parameter, _Value);

            // Update comes after the change so it works on the new parameter state, not the old
            // one.
            this.Update();

            return B;
        }

        /// <summary>
        /// Same pattern as SetParameter: Remove_Parameter does the work, Update always follows, and
        /// Remove_Parameter's result is returned as is.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool B = Remove_Parameter(_Parameter);

            this.Update();

            return B;
        }

        /// <summary>
        /// Replaces the choice list of the PreciseEllipseArg parameter with six entries: an empty
        /// one, then I, J, K, L and N, described by entries 0 to 4 of the localized list. If no
        /// parameter has that name, nothing changes. Any earlier Values list is dropped, not
        /// merged.
        /// </summary>
        protected void SetEllipsePrecision()
        {
            // FirstOrDefault takes the first parameter whose Name matches; if several share the
            // name, only that first one gets the new list.
            AssistantParameter PreciseEllipseArg = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.PreciseEllipseArg);

            if (PreciseEllipseArg != null)
            {
                List<AssistantParameterValue> Result = new List<AssistantParameterValue>();

                AssistantParameterValue EmptyValue = new AssistantParameterValue();

                // An entry with empty name and description heads the list, giving a blank choice
                // ahead of the letter codes.
                EmptyValue.Name = "";
                EmptyValue.Description = "";
                Result.Add(EmptyValue);

                AssistantParameterValue Value1 = new AssistantParameterValue();

                Value1.Name = "I";
                // Descriptions are taken by position from a list shared with SetModeType (entries
                // 5 and 8) and SetTimeOptimization (entries 6 and 7), so reordering or shortening
                // that list changes the texts of all three choice lists.
                Value1.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[0];

                Result.Add(Value1);

                AssistantParameterValue Value2 = new AssistantParameterValue();

                Value2.Name = "J";
                Value2.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[1];

                Result.Add(Value2);

                AssistantParameterValue Value3 = new AssistantParameterValue();

                Value3.Name = "K";
                Value3.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[2];

                Result.Add(Value3);

                AssistantParameterValue Value4 = new AssistantParameterValue();

                Value4.Name = "L";
                Value4.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[3];

                Result.Add(Value4);

                AssistantParameterValue Value5 = new AssistantParameterValue();

                Value5.Name = "N";
                Value5.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[4];

                Result.Add(Value5);

                // A fresh list is assigned on every call, so running the method again does not add
                // duplicate choices.
                PreciseEllipseArg.Values = Result;
            }
        }

        /// <summary>
        /// Gives the M_938_Mode parameter three choices: empty, "1" and "2". Their descriptions are
        /// localized entries 5 and 8; entries 6 and 7 between them belong to SetTimeOptimization.
        /// If the parameter is not found, nothing changes.
        /// </summary>
        protected void SetModeType()
        {
            AssistantParameter Mode = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.M_938_Mode);

            if (Mode != null)
            {
                List<AssistantParameterValue> Result = new List<AssistantParameterValue>();

                AssistantParameterValue EmptyValue = new AssistantParameterValue();

                // Same leading blank entry as in the other choice lists, so every list starts with
                // an empty choice.
                EmptyValue.Name = "";
                EmptyValue.Description = "";
                Result.Add(EmptyValue);

                AssistantParameterValue Value1 = new AssistantParameterValue();

                Value1.Name = "1";
                Value1.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[5];

                Result.Add(Value1);

                AssistantParameterValue Value2 = new AssistantParameterValue();

                Value2.Name = "2";
                // Code "2" takes description index 8, not 6, because 6 and 7 are used by the time
                // optimization choices.
                Value2.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[8];

                Result.Add(Value2);

                // Assigning the list replaces any earlier choices for the mode parameter.
                Mode.Values = Result;
            }
        }

        /// <summary>
        /// Gives M_938_TimeMode three choices: empty, "1" and "3", described by localized entries 6
        /// and 7. There is no "2" choice here. The codes are plain strings, so the list offers
        /// exactly these texts. If the parameter is not found, nothing changes.
        /// </summary>
        protected void SetTimeOptimization()
        {
            AssistantParameter TimeOptimization = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.M_938_TimeMode);

            if (TimeOptimization != null)
            {
                List<AssistantParameterValue> Result = new List<AssistantParameterValue>();

                AssistantParameterValue EmptyValue = new AssistantParameterValue();

                EmptyValue.Name = "";
                EmptyValue.Description = "";
                Result.Add(EmptyValue);

                AssistantParameterValue Value1 = new AssistantParameterValue();

                Value1.Name = "1";
                Value1.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[6];

                Result.Add(Value1);

                AssistantParameterValue Value2 = new AssistantParameterValue();

                // The choice names jump from "1" to "3", while the description indices run on
                // without a gap: "1" uses 6 and "3" uses 7.
                Value2.Name = "3";
                Value2.Description = Obnotec.TISIS.Localization.Lists.G938_TwisterPlusAssistant_ModeParameterValuesDescriptions[7];

                Result.Add(Value2);

                // As in the other setters, earlier choices are overwritten, not extended.
                TimeOptimization.Values = Result;
            }
        }

        /// <summary>
        /// Looks up every G938 argument by name and shows or hides each one according to its own
        /// IsPresent flag. A lookup that finds nothing leaves its local null, and
        /// DisplayArgumentOnlyIfPresent hands that null to HideArgument.
        /// </summary>
        protected void DisplayParameters()
        {
            // Mode and time mode are fetched apart from the rest, since they are handled first and
            // their presence picks the branch below.
            AssistantParameter Mode = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.M_938_Mode);
            AssistantParameter TimeOptimization = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.M_938_TimeMode);

            // The base geometry arguments are A1 to A3 with Alpha, B1 to B3 with Beta, four axes,
            // a center in X, Y and Z, and four points in each of X, Y and Z.
            AssistantParameter A1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_A1);
            AssistantParameter A2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_A2);
            AssistantParameter A3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_A3);
            AssistantParameter Alpha = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Alpha);
            AssistantParameter B1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_B1);
            AssistantParameter B2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_B2);
            AssistantParameter B3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_B3);
            AssistantParameter Beta = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Beta);
            AssistantParameter Axis1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Axis1);
            AssistantParameter Axis2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Axis2);
            AssistantParameter Axis3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Axis3);
            AssistantParameter Axis4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Axis4);
            AssistantParameter CenterX = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_CenterX);
            AssistantParameter CenterY = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_CenterY);
            AssistantParameter CenterZ = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_CenterZ);
            AssistantParameter X1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_X1);
            AssistantParameter X2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_X2);
            AssistantParameter X3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_X3);
            AssistantParameter X4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_X4);
            AssistantParameter Y1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Y1);
            AssistantParameter Y2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Y2);
            AssistantParameter Y3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Y3);
            AssistantParameter Y4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Y4);
            AssistantParameter Z1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Z1);
            AssistantParameter Z2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Z2);
            AssistantParameter Z3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Z3);
            AssistantParameter Z4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Z4);

            ////////////// Twister Specific

            AssistantParameter A5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_A5);
            // Together with A5 just above, this block adds A5, A6, B5, B6, Axis5, Axis6, a center
            // in U, V and W, U points 1 to 6, and V and W points 3 to 6 only.
            AssistantParameter A6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_A6);
            AssistantParameter B5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_B5);
            AssistantParameter B6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_B6);
            AssistantParameter Z5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Z5);
            AssistantParameter Z6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Z6);
            AssistantParameter Axis5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Axis5);
            AssistantParameter Axis6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_Axis6);
            AssistantParameter CenterU = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_CenterU);
            AssistantParameter CenterV = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_CenterV);
            AssistantParameter CenterW = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_CenterW);
            AssistantParameter U1 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_U1);
            AssistantParameter U2 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_U2);
            AssistantParameter U3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_U3);
            AssistantParameter U4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_U4);
            AssistantParameter U5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_U5);
            AssistantParameter U6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_U6);
            AssistantParameter V3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_V3);
            AssistantParameter V4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_V4);
            AssistantParameter V5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_V5);
            AssistantParameter V6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_V6);
            AssistantParameter W3 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_W3);
            AssistantParameter W4 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_W4);
            AssistantParameter W5 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_W5);
            AssistantParameter W6 = this.Parameters.FirstOrDefault(x => x.Name == Obnotec.ISIS.ISOAnalyzer.Data.AssistantElementsNames.G938_W6);

            ////////////// DIsplay Visibilty:

            //Display Mode and Time as combo, first:
            this.DisplayArgumentOnlyIfPresent(Mode);
            // Each of the two is shown or hidden only by its own IsPresent flag, before any
            // geometry argument is handled.
            this.DisplayArgumentOnlyIfPresent(TimeOptimization);

            // The null-conditional tests treat a missing Mode or TimeOptimization as not present;
            // either one being present is enough to take this branch.
            if (Mode?.IsPresent == true || TimeOptimization?.IsPresent == true)
            {
                // Every argument here is still filtered by its own IsPresent flag, so a present
                // Mode does not force any geometry argument into view.
                this.DisplayArgumentOnlyIfPresent(Axis1);
                this.DisplayArgumentOnlyIfPresent(Axis2);
                this.DisplayArgumentOnlyIfPresent(Axis3);
                this.DisplayArgumentOnlyIfPresent(Axis4);
                this.DisplayArgumentOnlyIfPresent(A1);
                this.DisplayArgumentOnlyIfPresent(A2);
                this.DisplayArgumentOnlyIfPresent(A3);
                this.DisplayArgumentOnlyIfPresent(Alpha);
                this.DisplayArgumentOnlyIfPresent(B1);
                this.DisplayArgumentOnlyIfPresent(B2);
                this.DisplayArgumentOnlyIfPresent(B3);
                this.DisplayArgumentOnlyIfPresent(Beta);
                this.DisplayArgumentOnlyIfPresent(CenterX);
                this.DisplayArgumentOnlyIfPresent(CenterY);
                this.DisplayArgumentOnlyIfPresent(CenterZ);
                this.DisplayArgumentOnlyIfPresent(X1);
                this.DisplayArgumentOnlyIfPresent(X2);
                this.DisplayArgumentOnlyIfPresent(X3);
                this.DisplayArgumentOnlyIfPresent(X4);
                this.DisplayArgumentOnlyIfPresent(Y1);
                this.DisplayArgumentOnlyIfPresent(Y2);
                this.DisplayArgumentOnlyIfPresent(Y3);
                this.DisplayArgumentOnlyIfPresent(Y4);
                this.DisplayArgumentOnlyIfPresent(Z1);
                this.DisplayArgumentOnlyIfPresent(Z2);
                this.DisplayArgumentOnlyIfPresent(Z3);
                this.DisplayArgumentOnlyIfPresent(Z4);

                // The twister arguments are handled after the whole base set, using the same
                // show-or-hide rule.
                this.DisplayArgumentOnlyIfPresent(A5);
                this.DisplayArgumentOnlyIfPresent(A6);
                this.DisplayArgumentOnlyIfPresent(B5);
                this.DisplayArgumentOnlyIfPresent(B6);
                this.DisplayArgumentOnlyIfPresent(Axis5);
                this.DisplayArgumentOnlyIfPresent(Axis6);
                this.DisplayArgumentOnlyIfPresent(CenterU);
                this.DisplayArgumentOnlyIfPresent(CenterV);
                this.DisplayArgumentOnlyIfPresent(CenterW);
                this.DisplayArgumentOnlyIfPresent(U1);
                this.DisplayArgumentOnlyIfPresent(U2);
                this.DisplayArgumentOnlyIfPresent(U3);
                this.DisplayArgumentOnlyIfPresent(U4);
                this.DisplayArgumentOnlyIfPresent(U5);
                this.DisplayArgumentOnlyIfPresent(U6);
                this.DisplayArgumentOnlyIfPresent(V3);
                this.DisplayArgumentOnlyIfPresent(V4);
                this.DisplayArgumentOnlyIfPresent(V5);
                this.DisplayArgumentOnlyIfPresent(V6);
                this.DisplayArgumentOnlyIfPresent(W3);
                this.DisplayArgumentOnlyIfPresent(W4);
                this.DisplayArgumentOnlyIfPresent(W5);
                this.DisplayArgumentOnlyIfPresent(W6);
            }
            else
            {
                // Calls for the same arguments in the same order as the branch above, so which
                // arguments appear depends only on each one's IsPresent flag, not on Mode or
                // TimeOptimization.
                this.DisplayArgumentOnlyIfPresent(Axis1);
                this.DisplayArgumentOnlyIfPresent(Axis2);
                this.DisplayArgumentOnlyIfPresent(Axis3);
                this.DisplayArgumentOnlyIfPresent(Axis4);
                this.DisplayArgumentOnlyIfPresent(A1);
                this.DisplayArgumentOnlyIfPresent(A2);
                this.DisplayArgumentOnlyIfPresent(A3);
                this.DisplayArgumentOnlyIfPresent(Alpha);
                this.DisplayArgumentOnlyIfPresent(B1);
                this.DisplayArgumentOnlyIfPresent(B2);
                this.DisplayArgumentOnlyIfPresent(B3);
                this.DisplayArgumentOnlyIfPresent(Beta);
                this.DisplayArgumentOnlyIfPresent(CenterX);
                this.DisplayArgumentOnlyIfPresent(CenterY);
                this.DisplayArgumentOnlyIfPresent(CenterZ);
                this.DisplayArgumentOnlyIfPresent(X1);
                this.DisplayArgumentOnlyIfPresent(X2);
                this.DisplayArgumentOnlyIfPresent(X3);
                this.DisplayArgumentOnlyIfPresent(X4);
                this.DisplayArgumentOnlyIfPresent(Y1);
                this.DisplayArgumentOnlyIfPresent(Y2);
                this.DisplayArgumentOnlyIfPresent(Y3);
                this.DisplayArgumentOnlyIfPresent(Y4);
                this.DisplayArgumentOnlyIfPresent(Z1);
                this.DisplayArgumentOnlyIfPresent(Z2);
                this.DisplayArgumentOnlyIfPresent(Z3);
                this.DisplayArgumentOnlyIfPresent(Z4);

                // Twister arguments again follow the base set, matching the order used in the
                // first branch.
                this.DisplayArgumentOnlyIfPresent(A5);
                this.DisplayArgumentOnlyIfPresent(A6);
                this.DisplayArgumentOnlyIfPresent(B5);
                this.DisplayArgumentOnlyIfPresent(B6);
                this.DisplayArgumentOnlyIfPresent(Axis5);
                this.DisplayArgumentOnlyIfPresent(Axis6);
                this.DisplayArgumentOnlyIfPresent(CenterU);
                this.DisplayArgumentOnlyIfPresent(CenterV);
                this.DisplayArgumentOnlyIfPresent(CenterW);
                this.DisplayArgumentOnlyIfPresent(U1);
                this.DisplayArgumentOnlyIfPresent(U2);
                this.DisplayArgumentOnlyIfPresent(U3);
                this.DisplayArgumentOnlyIfPresent(U4);
                this.DisplayArgumentOnlyIfPresent(U5);
                this.DisplayArgumentOnlyIfPresent(U6);
                this.DisplayArgumentOnlyIfPresent(V3);
                this.DisplayArgumentOnlyIfPresent(V4);
                this.DisplayArgumentOnlyIfPresent(V5);
                this.DisplayArgumentOnlyIfPresent(V6);
                this.DisplayArgumentOnlyIfPresent(W3);
                this.DisplayArgumentOnlyIfPresent(W4);
                this.DisplayArgumentOnlyIfPresent(W5);
                this.DisplayArgumentOnlyIfPresent(W6);
            }
        }
        /// <summary>
        /// Shows the argument only when it exists and its IsPresent flag is true. A null argument
        /// or one not present goes to HideArgument, so HideArgument can receive null when a name
        /// lookup found nothing.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // The null test comes first, and && stops there, so IsPresent is never read on a
            // missing parameter.
            if (Argument != null && Argument.IsPresent)
            {
                this.DisplayArgument(Argument);
            }
            else
            {
                // Reached for both a missing argument (null) and a present-but-unset one, so these
                // two cases look the same to the caller.
                this.HideArgument(Argument);
            }
        }
    }
}
