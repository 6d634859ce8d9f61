/*
 * Drives a parameter form for a groove-turning function: it fills the choice lists of four
 * parameters and recomputes each parameter's Visible flag whenever a value is set or removed. All
 * state lives in the inherited Parameters collection, where every entry is found by its
 * Function_Argument_Id string, so the ids used here must match the ids the function defines. The
 * constructor runs the argument-adding helpers and AddSquareBracket first and calls
 * DisplayParameters last. SetParameter and RemoveParameter call DisplayParameters again after the
 * base class has changed the collection, so visibility always follows the latest values.
 */
#pragma warning disable CS1591

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    #region Using Directives

    using ISOTextEditor;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

    #endregion

    /// <summary>
    /// Groove turning assistant
    /// </summary>
    /// <seealso cref="Obnotec.TISIS.ISOAssistant.Assistants.ISOAssistantBase" />
    public partial class G971_GrooveTurningAssistant : ISOAssistantBase
    {
        #region Constructors and Destructor

        /// <summary>
        /// Initializes a <see cref="G971_GrooveTurningAssistant"/> instance.
        /// </summary>
        /// <param name="_Function">The function.</param>
        /// <param name="_ProgramEditor">The program editor.</param>
        /// <param name="_Unit">The unit.</param>
        /// <param name="_FeedMode">The feed mode.</param>
        public G971_GrooveTurningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
               : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Initialize - Default values for arguments
            this.AddArgumentu();
            this.AddArgumentw();
            this.AddArgumentx();
            this.AddArgumenti();
            // The function and editor are passed on here as well, and this call runs before
            // DisplayParameters so that the first visibility pass sees whatever arguments these
            // calls leave in the collection.
            this.AddSquareBracket(_Function, _ProgramEditor);
            // Runs last in the constructor because it reads the values of parameters with ids "1"
            // to "19", so it only gives a meaningful layout once the defaults above are in place.
            this.DisplayParameters();
        }

        #endregion // Constructors and Destructor

        #region Methods
        #region Parameters Methods

        /// <summary>
        /// Sets the Parameter to the provided value. The parameter matches the Function Argument id
        /// </summary>
        /// <param name="_Parameter">Parameter ID as a Function Argument ID. This Id is fixed for the parameter and cannot be repeated</param>
        /// <param name="_Value">The new Value</param>
        /// <returns></returns>
        /// <remarks>A Parameter could be mandatory or optional</remarks>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base class stores the value and returns its own result, which is passed back
            // unchanged to the caller.
            bool Result = base.SetParameter(_Parameter, _Value);

            // The refresh runs whether or not the base call succeeded, so the form is re-evaluated
            // even after a rejected value; a new groove or chamfer choice takes effect here.
            this.DisplayParameters();

            return Result;
        }

        /// <summary>
        /// Removes the parameter and refreshes the displayed parameters.
        /// </summary>
        /// <param name="_Parameter">The parameter.</param>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Same pattern as SetParameter: the base class removes the value first, so the refresh
            // below already sees the parameter as no longer present.
            bool Result = base.RemoveParameter(_Parameter);

            // Removing a choice parameter such as id "1", "3" or "10" changes which branch
            // DisplayParameters takes, so dependent parameters can be shown or hidden by this
            // call.
            this.DisplayParameters();

            return Result;
        }
        #endregion // Parameters Methods

        /// <summary>
        /// Sets the type of the turning groove.
        /// </summary>
        [SuppressMessage("csharpsquid", "S2178: Non-short-circuit operators with Boolean arguments should not be used", Justification = "<Pending>")]
        protected void SetTurningGrooveType()
        {
            // Id "1" is the groove-type choice that DisplayParameters compares against "1", "2"
            // and "3"; if no parameter has this id, the method does nothing.
            AssistantParameter Parameter = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "1");

            if (Parameter != null)
            {
                // LastChoice refers to the same object held in Parameters, so assigning Values
                // below changes the parameter in the collection itself.
                var LastChoice = Parameter;

                // The empty entry is placed first in the list, giving the form a blank choice
                // ahead of the real options.
                var StaticText = new AssistantParameterValue
                {
                    Description = string.Empty,
                    Value = string.Empty
                };

                var ValueFreeOfProjections = new AssistantParameterValue
                {
                    Description = "Turning_grooves_free_of_projections_(1)",
                    Value = "1"
                };

                var ValueTypeH = new AssistantParameterValue
                {
                    Description = "Type_H_grooves_with_parting_slot_(2)",
                    Value = "2"
                };

                var ValueIncreasingDiameter = new AssistantParameterValue
                {
                    Description = "increasing_the_diameter_with_parting_slot_(3)",
                    Value = "3"
                };

                // The whole list is replaced on each call, so calling the method twice does not
                // duplicate entries; the Value strings here are the ones DisplayParameters tests
                // for.
                LastChoice.Values = new List<AssistantParameterValue>
                {
                    StaticText,
                    ValueFreeOfProjections,
                    ValueTypeH,
                    ValueIncreasingDiameter
                };
            }
        }

        /// <summary>
        /// Sets the type of the chamfer side 1.
        /// </summary>
        [SuppressMessage("csharpsquid", "S2178: Non-short-circuit operators with Boolean arguments should not be used", Justification = "<Pending>")]
        protected void SetChamferTypeSide1()
        {
            // Id "3" is read as p1c_choix in DisplayParameters, where the values "0", "1" and "2"
            // decide which side-1 parameters and w are shown.
            AssistantParameter Parameter = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "3");

            if (Parameter != null)
            {
                var LastChoice = Parameter;

                var StaticText = new AssistantParameterValue
                {
                    Description = string.Empty,
                    Value = string.Empty
                };

                var ValueWithoutChamfer = new AssistantParameterValue
                {
                    Description = "Without_release_chamfer_(0)",
                    Value = "0"
                };

                var ValueWithChamfer = new AssistantParameterValue
                {
                    Description = "With_release_chamfer_(1)",
                    Value = "1"
                };

                var ValueWithCircle = new AssistantParameterValue
                {
                    Description = "With_release_circle_(2)",
                    Value = "2"
                };

                // The blank entry comes first, then the three chamfer options, and the list
                // replaces any earlier one on this parameter.
                LastChoice.Values = new List<AssistantParameterValue>
                {
                    StaticText,
                    ValueWithoutChamfer,
                    ValueWithChamfer,
                    ValueWithCircle
                };
            }
        }

        /// <summary>
        /// Sets the type of the chamfer side 2.
        /// </summary>
        [SuppressMessage("csharpsquid", "S2178: Non-short-circuit operators with Boolean arguments should not be used", Justification = "<Pending>")]
        protected void SetChamferTypeSide2()
        {
            // Id "10" is read as p3h_choix in DisplayParameters; the list matches side 1 but is
            // built from new instances, so it shares no objects with the side-1 list.
            AssistantParameter Parameter = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "10");

            if (Parameter != null)
            {
                var LastChoice = Parameter;

                var StaticText = new AssistantParameterValue
                {
                    Description = string.Empty,
                    Value = string.Empty
                };

                var ValueWithoutChamfer = new AssistantParameterValue
                {
                    Description = "Without_release_chamfer_(0)",
                    Value = "0"
                };

                var ValueWithChamfer = new AssistantParameterValue
                {
                    Description = "With_release_chamfer_(1)",
                    Value = "1"
                };

                var ValueWithCircle = new AssistantParameterValue
                {
                    Description = "With_release_circle_(2)",
                    Value = "2"
                };

                // Values "0", "1" and "2" are what the side-2 branch in DisplayParameters compares
                // against.
                LastChoice.Values = new List<AssistantParameterValue>
                {
                    StaticText,
                    ValueWithoutChamfer,
                    ValueWithChamfer,
                    ValueWithCircle
                };
            }
        }

        /// <summary>
        /// Sets the side to perform the groove turning.
        /// </summary>
        [SuppressMessage("csharpsquid", "S2178: Non-short-circuit operators with Boolean arguments should not be used", Justification = "<Pending>")]
        protected void SetSensFinishTurning()
        {
            // Id "4" is read as p3c_choix in DisplayParameters, where it is only made visible and
            // its value is never compared.
            AssistantParameter Parameter = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "4");

            if (Parameter != null)
            {
                var LastChoice = Parameter;

                var StaticText = new AssistantParameterValue
                {
                    Description = string.Empty,
                    Value = string.Empty
                };

                var ValueLeftTurning = new AssistantParameterValue
                {
                    Description = "Left_turning_(0)",
                    Value = "1"
                };

                var ValueRightTurning = new AssistantParameterValue
                {
                    Description = "Right_turning_(1)",
                    Value = "2"
                };

                // Only two options follow the blank entry here, unlike the three-option lists
                // above.
                LastChoice.Values = new List<AssistantParameterValue>
                {
                    StaticText,
                    ValueLeftTurning,
                    ValueRightTurning
                };
            }
        }

        /// <summary>
        /// Displays the parameters.
        /// </summary>
        [SuppressMessage("csharpsquid", "S2178: Non-short-circuit operators with Boolean arguments should not be used", Justification = "<Pending>")]
        protected void DisplayParameters()
        {
            // Each lookup returns null when no parameter carries that id; the comparisons below
            // call Value.ToString(), so the parameters they test are expected to exist and hold a
            // non-null Value.
            AssistantParameter p1h_choix = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "1");
            AssistantParameter d = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "15");
            AssistantParameter e = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "16");
            AssistantParameter p1c_choix = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "3");
            AssistantParameter p3h_choix = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "10");
            AssistantParameter p1c = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "13");
            AssistantParameter p3h = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "17");
            AssistantParameter p1h = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "12");
            AssistantParameter p3c = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "18");
            AssistantParameter i = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "11");
            AssistantParameter k = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "8");
            AssistantParameter r = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "9");
            AssistantParameter p3c_choix = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "4");
            AssistantParameter u = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "2");
            AssistantParameter v = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "6");
            AssistantParameter w = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "5");
            AssistantParameter x = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "7");
            AssistantParameter o = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "14");
            AssistantParameter t = this.Parameters.FirstOrDefault(p => p.Function_Argument_Id == "19");

            // Type of groove
            p1h_choix.Visible = true;
            // Groove type "1": x, o and t are forced visible and every other dependent is shown
            // only if present, otherwise hidden; i and k are not touched here and keep their
            // previous Visible state.
            if (p1h_choix.Value.ToString() == "1")
            {
                x.Visible = true;
                o.Visible = true;
                t.Visible = true;
                this.DisplayArgumentOnlyIfPresent(p1c_choix);
                this.DisplayArgumentOnlyIfPresent(p3h_choix);
                this.DisplayArgumentOnlyIfPresent(p1c);
                this.DisplayArgumentOnlyIfPresent(p3h);
                this.DisplayArgumentOnlyIfPresent(p1h);
                this.DisplayArgumentOnlyIfPresent(p3c);
                this.DisplayArgumentOnlyIfPresent(r);
                this.DisplayArgumentOnlyIfPresent(p3c_choix);
                this.DisplayArgumentOnlyIfPresent(u);
                this.DisplayArgumentOnlyIfPresent(v);
                this.DisplayArgumentOnlyIfPresent(w);
            }
            else if (p1h_choix.Value.ToString() == "2" || p1h_choix.Value.ToString() == "3" || !this.IsArgumentPresentOrRequired(p1h_choix))
            {
                // With type "2", i and k appear only if present; with type "3", or with no groove
                // type, they are always shown.
                if (p1h_choix.Value.ToString() == "2")
                {
                    this.DisplayArgumentOnlyIfPresent(i);
                    this.DisplayArgumentOnlyIfPresent(k);
                }
                else
                {
                    i.Visible = true;
                    k.Visible = true;
                }

                // In this branch these five parameters are always visible, whatever the chamfer
                // choices are.
                r.Visible = true;
                p3c_choix.Visible = true;
                u.Visible = true;
                v.Visible = true;
                p1c_choix.Visible = true;

                // Chamfer side 1
                if (p1c_choix != null && this.IsArgumentPresentOrRequired(p1c_choix))
                {
                    if (p1c_choix.Value.ToString() == "0")
                    {
                        this.DisplayArgumentOnlyIfPresent(p1c);
                        this.DisplayArgumentOnlyIfPresent(p1h);
                    }
                    else if (p1c_choix.Value.ToString() == "1")
                    {
                        p1c.Visible = true;
                        p1h.Visible = true;
                        w.Visible = true;
                    }
                    else if (p1c_choix.Value.ToString() == "2")
                    {
                        p1c.Visible = true;
                        w.Visible = true;
                        this.DisplayArgumentOnlyIfPresent(p1h);
                    }
                }
                else
                {
                    this.DisplayArgumentOnlyIfPresent(p1c);
                    this.DisplayArgumentOnlyIfPresent(p1h);
                }

                // Chamfer side 2
                p3h_choix.Visible = true;
                // Side-2 chamfer mirrors side 1, using p3h in the role of p1c and p3c in the role
                // of p1h, and likewise can force w visible.
                if (p3h_choix != null && this.IsArgumentPresentOrRequired(p3h_choix))
                {
                    if (p3h_choix.Value.ToString() == "0")
                    {
                        this.DisplayArgumentOnlyIfPresent(p3h);
                        this.DisplayArgumentOnlyIfPresent(p3c);
                    }
                    else if (p3h_choix.Value.ToString() == "1")
                    {
                        p3h.Visible = true;
                        p3c.Visible = true;
                        w.Visible = true;
                    }
                    else if (p3h_choix.Value.ToString() == "2")
                    {
                        p3h.Visible = true;
                        w.Visible = true;
                        this.DisplayArgumentOnlyIfPresent(p3c);
                    }
                }
                else
                {
                    this.DisplayArgumentOnlyIfPresent(p3h);
                    this.DisplayArgumentOnlyIfPresent(p3c);
                }

                // When both sides are "0", neither chamfer block touched w in this pass, so w is
                // reset to show only if present. For example, with both sides "0" and w absent, w
                // is hidden even if an earlier pass showed it. If either side is "1" or "2", w
                // stays forced visible.
                if (p1c_choix.Value.ToString() == "0")
                {
                    if (p3h_choix.Value.ToString() == "0")
                    {
                        this.DisplayArgumentOnlyIfPresent(w);
                    }
                }

                // Type "2" shows x, o and t only if present; type "3", or no groove type, always
                // shows them.
                if (p1h_choix.Value.ToString() == "2")
                {
                    this.DisplayArgumentOnlyIfPresent(x);
                    this.DisplayArgumentOnlyIfPresent(o);
                    this.DisplayArgumentOnlyIfPresent(t);
                }
                else
                {
                    x.Visible = true;
                    o.Visible = true;
                    t.Visible = true;
                }
            }

            // d (id "15") and e (id "16") depend on each other. If d is present, e appears only
            // when it is present too; otherwise e is forced visible.
            if (d != null && this.IsArgumentPresentOrRequired(d))
            {
                this.DisplayArgumentOnlyIfPresent(e);
            }
            else
            {
                e.Visible = true;
            }

            // This runs after e's flag is set above. Trace: d present and e absent hides e and
            // shows d; d absent and e present shows e and hides d; neither present shows both;
            // both present shows both.
            if (e != null && this.IsArgumentPresentOrRequired(e))
            {
                this.DisplayArgumentOnlyIfPresent(d);
            }
            else
            {
                d.Visible = true;
            }
        }

        /// <summary>
        /// Argument Visible property switch to true only if present
        /// </summary>
        /// <param name="Argument">The argument.</param>
        [SuppressMessage("csharpsquid", "S2177: Extract this code in a method in order to evaluate the condition", Justification = "<Pending>")]
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A null argument is ignored. Unlike a direct Visible = true, this both shows a
            // present or required argument and hides one that is not, so a later refresh can
            // remove a field shown by an earlier pass.
            if (Argument != null && this.IsArgumentPresentOrRequired(Argument))
            {
                Argument.Visible = true;
            }
            else if (Argument != null)
            {
                Argument.Visible = false;
            }
        }
        #endregion // Methods
    }
}
