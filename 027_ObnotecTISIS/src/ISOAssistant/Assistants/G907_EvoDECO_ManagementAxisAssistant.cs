/*
 * Builds the argument helper for a G907 function. At construction it fills the choice lists of the
 * L, W and Y state arguments and of the six axis arguments I, J, K, Q, R and S, then runs a first
 * visibility pass in the program editor. Each argument is looked up in the inherited Parameters
 * collection by its programming code, and a setter does nothing when its code is absent.
 * DisplayParameters runs again after each SetParameter and RemoveParameter in this class, so what
 * is shown follows the latest values. Visibility is decided first among the axes, then among the
 * secondary arguments, from each argument's DisplayOnlyIfPresent flag and its current editor
 * value.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Commands;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Codes;

using Obnotec.TISIS.ISOAssistant.Assistants;
using System.Linq;
using TISIS.Localization;
using SolroTro.ServiceInterface;
using TISIS.UserRights;
using TISIS.ExtendedOption;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant for G907
    /// </summary>
    public class G907_EvoDECO_ManagementAxisAssistant : ISOAssistantBase
    {
        #region Constructor

        /// <summary>
        /// The base constructor runs before this body, and the lookups below depend on the
        /// inherited Parameters collection. The nine setters each write a different argument's list
        /// and do not read one another, so their order among themselves does not change the result.
        /// DisplayParameters comes last, so the first pass runs once every list is set.
        /// </summary>
        public G907_EvoDECO_ManagementAxisAssistant( IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode )
            : base( _Function, _ProgramEditor, _Unit, _FeedMode )
        {
            //------------------------------------------
            //Send list of permitted Choices to each Active ISOTextBox
            SetActiveLocking();
            // W is given the same three choices as L: empty, G907_AmpPosition and
            // G907_Desactivation.
            SetActiveLimitationTorque();
            SetActiveCheckDistanceErrorState();
            //------------------------------------------
            SetXAxis();
            SetYAxis();
            SetZAxis();
            SetAAxis();
            SetBAxis();
            SetCAxis();
            DisplayParameters();
            //------------------------------------------
        }
        #endregion

        /// <summary>
        /// The value is handed to the base class first and visibility is recomputed afterwards. One
        /// argument's value can show or hide others, for example L holding the G907_AmpPosition
        /// text while an axis is flagged. The base result is returned unchanged, and the display
        /// pass runs even when the base returns false.
        /// </summary>
        public override bool SetParameter( AssistantParameter _Parameter, object _Value )
        {
            bool retVal = base.SetParameter( _Parameter, _Value );
            DisplayParameters();
            return retVal;
        }

        /// <summary>
        /// This follows the same pattern as SetParameter, because removing an argument can change
        /// which others are shown. The display pass runs after the base removal, whatever that
        /// removal returned.
        /// </summary>
        public override bool RemoveParameter( AssistantParameter _Parameter )
        {
            bool retVal = base.RemoveParameter( _Parameter );
            DisplayParameters();
            return retVal;
        }

        #region Construct Judgement List

        protected void SetXAxis()
        {
            //Cmd X
            AssistantParameter Argument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "I" ) );
            if( Argument != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = Argument;
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();
                // lP, lCncType, lCncVersion, lTraining and lLanguage all refer to the
                // lPossibleValues list object, so each Add appends to that one list in order.
                List<AssistantParameterValue> lP = lPossibleValues;
                // Every list built in this file starts with this entry, whose value and text are
                // both empty.
                AssistantParameterValue vFree = new AssistantParameterValue();
                vFree.ValueProgramming = "";
                vFree.Text = "";
                lP.Add( vFree );

                List<AssistantParameterValue> lCncType = lPossibleValues;
                AssistantParameterValue vNone = new AssistantParameterValue();
                vNone.ValueProgramming = Resources.G907_None;
                vNone.Text = Resources.G907_None;
                lCncType.Add( vNone );

                List<AssistantParameterValue> lCncVersion = lPossibleValues;
                AssistantParameterValue vSpindle = new AssistantParameterValue();
                vSpindle.ValueProgramming = Resources.G907_Spindle;
                vSpindle.Text = Resources.G907_Spindle;
                lCncVersion.Add( vSpindle );

                List<AssistantParameterValue> lTraining = lPossibleValues;
                AssistantParameterValue vLockingBrow = new AssistantParameterValue();
                vLockingBrow.ValueProgramming = Resources.G907_SAxisLock;
                vLockingBrow.Text = Resources.G907_SAxisLock;
                lTraining.Add( vLockingBrow );

                List<AssistantParameterValue> lLanguage = lPossibleValues;
                AssistantParameterValue vLockingHS = new AssistantParameterValue();
                vLockingHS.ValueProgramming = Resources.G907_USRotationAxis;
                vLockingHS.Text = Resources.G907_USRotationAxis;
                lLanguage.Add( vLockingHS );
                // The list is passed only after all entries are added, so the parameter receives
                // all five items in a single call.
                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Argument J gets four choices: empty, G907_Auxiliary, G907_USRotationAxis and
        /// G907_SAxisLock. Unlike I, it has no G907_None or G907_Spindle entry. Here the variable
        /// vNone holds the G907_Auxiliary text and vSpindle holds G907_USRotationAxis.
        /// </summary>
        protected void SetYAxis()
        {
            //Cmd Y
            AssistantParameter Argument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "J" ) );
            if( Argument != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = Argument;
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();

                // As in SetXAxis, every local list variable here is an alias of lPossibleValues.
                List<AssistantParameterValue> lP = lPossibleValues;
                AssistantParameterValue vFree = new AssistantParameterValue();
                vFree.ValueProgramming = "";
                vFree.Text = "";
                lP.Add( vFree );

                List<AssistantParameterValue> lCncType = lPossibleValues;
                AssistantParameterValue vNone = new AssistantParameterValue();
                vNone.ValueProgramming = Resources.G907_Auxiliary;
                vNone.Text = Resources.G907_Auxiliary;
                lCncType.Add( vNone );

                List<AssistantParameterValue> lCncVersion = lPossibleValues;
                AssistantParameterValue vSpindle = new AssistantParameterValue();
                vSpindle.ValueProgramming = Resources.G907_USRotationAxis;
                vSpindle.Text = Resources.G907_USRotationAxis;
                lCncVersion.Add( vSpindle );

                List<AssistantParameterValue> lTraining = lPossibleValues;
                AssistantParameterValue vLockingBrow = new AssistantParameterValue();
                vLockingBrow.ValueProgramming = Resources.G907_SAxisLock;
                vLockingBrow.Text = Resources.G907_SAxisLock;
                lTraining.Add( vLockingBrow );

                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Argument K gets four choices: empty, G907_Deactivate, G907_USRotationAxis and
        /// G907_SAxisLock. G907_Deactivate is a separate resource key from G907_Desactivation,
        /// which is the text DisplayParameters tests on W and Y.
        /// </summary>
        protected void SetZAxis()
        {
            //Cmd Z
            AssistantParameter Argument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "K" ) );
            if( Argument != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = Argument;
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();
                List<AssistantParameterValue> lP = lPossibleValues;
                AssistantParameterValue vFree = new AssistantParameterValue();
                vFree.ValueProgramming = "";
                vFree.Text = "";
                lP.Add( vFree );

                List<AssistantParameterValue> lCncType = lPossibleValues;
                AssistantParameterValue vNone = new AssistantParameterValue();
                vNone.ValueProgramming = Resources.G907_Deactivate;
                vNone.Text = Resources.G907_Deactivate;
                lCncType.Add( vNone );

                List<AssistantParameterValue> lCncVersion = lPossibleValues;
                AssistantParameterValue vSpindle = new AssistantParameterValue();
                vSpindle.ValueProgramming = Resources.G907_USRotationAxis;
                vSpindle.Text = Resources.G907_USRotationAxis;
                lCncVersion.Add( vSpindle );

                List<AssistantParameterValue> lTraining = lPossibleValues;
                AssistantParameterValue vLockingBrow = new AssistantParameterValue();
                vLockingBrow.ValueProgramming = Resources.G907_SAxisLock;
                vLockingBrow.Text = Resources.G907_SAxisLock;
                lTraining.Add( vLockingBrow );

                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Argument Q gets only the empty entry, so its list holds a single item.
        /// </summary>
        protected void SetAAxis()
        {
            //Cmd A
            AssistantParameter Argument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "Q" ) );
            if( Argument != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = Argument;
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();
                List<AssistantParameterValue> lP = lPossibleValues;
                AssistantParameterValue vFree = new AssistantParameterValue();
                vFree.ValueProgramming = "";
                vFree.Text = "";
                lP.Add( vFree );
                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Argument R also gets only the empty entry.
        /// </summary>
        protected void SetBAxis()
        {
            //Cmd B
            AssistantParameter Argument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "R" ) );
            if( Argument != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = Argument;
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();

                List<AssistantParameterValue> lP = lPossibleValues;
                AssistantParameterValue vFree = new AssistantParameterValue();
                vFree.ValueProgramming = "";
                vFree.Text = "";
                lP.Add( vFree );
                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Argument S gets three choices: empty, G907_None and G907_SAxisLock. It has no
        /// G907_USRotationAxis entry, unlike I, J and K.
        /// </summary>
        protected void SetCAxis()
        {
            //Cmd C
            AssistantParameter Argument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "S" ) );
            if( Argument != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = Argument;
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();
                List<AssistantParameterValue> lP = lPossibleValues;
                AssistantParameterValue vFree = new AssistantParameterValue();
                vFree.ValueProgramming = "";
                vFree.Text = "";
                lP.Add( vFree );

                List<AssistantParameterValue> lCncType = lPossibleValues;
                AssistantParameterValue vNone = new AssistantParameterValue();
                vNone.ValueProgramming = Resources.G907_None;
                vNone.Text = Resources.G907_None;
                lCncType.Add( vNone );

                List<AssistantParameterValue> lLanguage = lPossibleValues;
                AssistantParameterValue vLockingHS = new AssistantParameterValue();
                vLockingHS.ValueProgramming = Resources.G907_SAxisLock;
                vLockingHS.Text = Resources.G907_SAxisLock;
                lLanguage.Add( vLockingHS );
                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// The twelve arguments are looked up by code, and any of them may be null. The helper
        /// DisplayArgumentOnlyIfPresent turns a null argument into a DisplayArgument call with
        /// false. Visibility is worked out in two stages: the axes first, then the secondary
        /// arguments P, L, W, Y and the one coded UNKNOWN_ARG_1.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter XAxis = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "I" ) );
            AssistantParameter YAxis = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "J" ) );
            AssistantParameter ZAxis = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "K" ) );
            AssistantParameter AAxis = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "Q" ) );
            AssistantParameter BAxis = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "R" ) );
            AssistantParameter CAxis = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "S" ) );
            AssistantParameter FAppro = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "P" ) );
            AssistantParameter ActiveLocking = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "L" ) );
            AssistantParameter ActiveLimittationTorque = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "W" ) );
            AssistantParameter DistanceErrorArgument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "UNKNOWN_ARG_1" ) );
            AssistantParameter ActiveCheckDistanceErrorState = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "Y" ) );
            AssistantParameter HiddenArgument = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "UNKNOWN_ARG_2" ) );

            // The argument coded UNKNOWN_ARG_2 is hidden on every pass, before any other rule is
            // applied.
            ActiveProgramEditor.DisplayArgument( HiddenArgument, false );

            if( XAxis != null && XAxis.DisplayOnlyIfPresent )
            {
                // Control G907 Already includes a X value
                DisplayArgumentOnlyIfPresent( YAxis );
                DisplayArgumentOnlyIfPresent( ZAxis );
                DisplayArgumentOnlyIfPresent( AAxis );
                DisplayArgumentOnlyIfPresent( BAxis );
                DisplayArgumentOnlyIfPresent( CAxis );
            }
            else if( YAxis != null && YAxis.DisplayOnlyIfPresent )
            {
                DisplayArgumentOnlyIfPresent( XAxis );
                DisplayArgumentOnlyIfPresent( ZAxis );
                DisplayArgumentOnlyIfPresent( AAxis );
                DisplayArgumentOnlyIfPresent( BAxis );
                DisplayArgumentOnlyIfPresent( CAxis );
            }
            else if( ZAxis != null && ZAxis.DisplayOnlyIfPresent )
            {
                DisplayArgumentOnlyIfPresent( XAxis );
                DisplayArgumentOnlyIfPresent( YAxis );
                DisplayArgumentOnlyIfPresent( AAxis );
                DisplayArgumentOnlyIfPresent( BAxis );
                DisplayArgumentOnlyIfPresent( CAxis );
            }
            else if( AAxis != null && AAxis.DisplayOnlyIfPresent )
            {
                DisplayArgumentOnlyIfPresent( XAxis );
                DisplayArgumentOnlyIfPresent( YAxis );
                DisplayArgumentOnlyIfPresent( ZAxis );
                DisplayArgumentOnlyIfPresent( BAxis );
                DisplayArgumentOnlyIfPresent( CAxis );
            }
            else if( BAxis != null && BAxis.DisplayOnlyIfPresent )
            {
                DisplayArgumentOnlyIfPresent( XAxis );
                DisplayArgumentOnlyIfPresent( YAxis );
                DisplayArgumentOnlyIfPresent( ZAxis );
                DisplayArgumentOnlyIfPresent( AAxis );
                DisplayArgumentOnlyIfPresent( CAxis );
            }
            else if( CAxis != null && CAxis.DisplayOnlyIfPresent )
            {
                DisplayArgumentOnlyIfPresent( XAxis );
                DisplayArgumentOnlyIfPresent( YAxis );
                DisplayArgumentOnlyIfPresent( ZAxis );
                DisplayArgumentOnlyIfPresent( AAxis );
                DisplayArgumentOnlyIfPresent( BAxis );
            }
            else
            {
                // No axis is both present and flagged, so all six axes are hidden.
                ActiveProgramEditor.DisplayArgument( XAxis, false );
                ActiveProgramEditor.DisplayArgument( YAxis, false );
                ActiveProgramEditor.DisplayArgument( ZAxis, false );
                ActiveProgramEditor.DisplayArgument( AAxis, false );
                ActiveProgramEditor.DisplayArgument( BAxis, false );
                ActiveProgramEditor.DisplayArgument( CAxis, false );
            }

            //------------------------------------------
            //Manage Visibility for other Argument
            if( ( XAxis != null && XAxis.DisplayOnlyIfPresent )
                || ( YAxis != null && YAxis.DisplayOnlyIfPresent )
                || ( ZAxis != null && ZAxis.DisplayOnlyIfPresent )
                || ( AAxis != null && AAxis.DisplayOnlyIfPresent )
                || ( BAxis != null && BAxis.DisplayOnlyIfPresent )
                || ( CAxis != null && CAxis.DisplayOnlyIfPresent ) )
            {
                // This block runs only when at least one axis is flagged. P, W, the UNKNOWN_ARG_1
                // argument and Y are each shown by their own flag only when L is flagged and its
                // editor value equals the G907_AmpPosition text. In every other case all four are
                // hidden.
                if( ActiveLocking != null && ActiveLocking.DisplayOnlyIfPresent )
                {
                    // The comparison uses Equals on the value returned by the editor, so a value
                    // that differs from the resource text in any way counts as not equal.
                    if( ActiveProgramEditor.GetArgumentValue( ActiveLocking.Code ).Equals( Resources.G907_AmpPosition ) )
                    {
                        //Display
                        DisplayArgumentOnlyIfPresent( FAppro );
                        DisplayArgumentOnlyIfPresent( ActiveLimittationTorque );
                        DisplayArgumentOnlyIfPresent( DistanceErrorArgument );
                        DisplayArgumentOnlyIfPresent( ActiveCheckDistanceErrorState );
                    }
                    else
                    {
                        //Hide
                        ActiveProgramEditor.DisplayArgument( FAppro, false );
                        ActiveProgramEditor.DisplayArgument( ActiveLimittationTorque, false );
                        ActiveProgramEditor.DisplayArgument( DistanceErrorArgument, false );
                        ActiveProgramEditor.DisplayArgument( ActiveCheckDistanceErrorState, false );
                    }
                }
                else
                {
                    //Hide
                    ActiveProgramEditor.DisplayArgument( FAppro, false );
                    ActiveProgramEditor.DisplayArgument( ActiveLimittationTorque, false );
                    ActiveProgramEditor.DisplayArgument( DistanceErrorArgument, false );
                    ActiveProgramEditor.DisplayArgument( ActiveCheckDistanceErrorState, false );
                }

                // L is shown by its own flag only if W or Y is flagged and holds the
                // G907_AmpPosition text. Otherwise L is hidden. W and Y are read through .Code
                // here without the null checks used on them in the two steps below.
                if( ( ActiveProgramEditor.GetArgumentValue( ActiveLimittationTorque.Code ).Equals( Resources.G907_AmpPosition )
                        && ActiveLimittationTorque.DisplayOnlyIfPresent )
                    || ( ActiveProgramEditor.GetArgumentValue( ActiveCheckDistanceErrorState.Code ).Equals( Resources.G907_AmpPosition )
                        && ActiveCheckDistanceErrorState.DisplayOnlyIfPresent ) )
                {
                    //Display
                    DisplayArgumentOnlyIfPresent( ActiveLocking );
                }
                else
                {
                    //Hide
                    ActiveProgramEditor.DisplayArgument( ActiveLocking, false );
                }

                // This check and the next run after the L-based step and overwrite its result for
                // P and for the UNKNOWN_ARG_1 argument. P is hidden when W is flagged and holds
                // G907_Desactivation; otherwise P follows its own flag. For example, if L holds
                // some other text, P is first hidden above, but when W does not hold
                // G907_Desactivation, P is shown again here if P's own flag is set.
                if( ActiveLimittationTorque != null
                    && ActiveLimittationTorque.DisplayOnlyIfPresent
                    && ActiveProgramEditor.GetArgumentValue( ActiveLimittationTorque.Code ).Equals( Resources.G907_Desactivation ) )
                {
                    //Hide
                    ActiveProgramEditor.DisplayArgument( FAppro, false );
                }
                else
                {
                    //Display
                    DisplayArgumentOnlyIfPresent( FAppro );
                }

                // The same rule applies to Y: when Y is flagged and holds G907_Desactivation, the
                // UNKNOWN_ARG_1 argument is hidden. Otherwise that argument follows its own flag,
                // whatever the earlier L-based step decided.
                if( ActiveCheckDistanceErrorState != null
                    && ActiveCheckDistanceErrorState.DisplayOnlyIfPresent
                    && ActiveProgramEditor.GetArgumentValue( ActiveCheckDistanceErrorState.Code ).Equals( Resources.G907_Desactivation ) )
                {
                    //Hide
                    ActiveProgramEditor.DisplayArgument( DistanceErrorArgument, false );
                }
                else
                {
                    //Display
                    DisplayArgumentOnlyIfPresent( DistanceErrorArgument );
                }
            }
            else
            {
                // No axis is flagged, so the five secondary arguments follow only their own flags,
                // and no argument values are read from the editor.
                DisplayArgumentOnlyIfPresent( ActiveLocking );
                DisplayArgumentOnlyIfPresent( ActiveLimittationTorque );
                DisplayArgumentOnlyIfPresent( ActiveCheckDistanceErrorState );
                DisplayArgumentOnlyIfPresent( FAppro );
                DisplayArgumentOnlyIfPresent( DistanceErrorArgument );
            }

        }

        /// <summary>
        /// Argument L gets three choices: empty, G907_AmpPosition and G907_Desactivation.
        /// G907_AmpPosition is the value DisplayParameters tests on L.
        /// </summary>
        protected void SetActiveLocking()
        {
            AssistantParameter ActiveLocking = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "L" ) );

            if( ActiveLocking != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = ActiveLocking;
                //-------------------------------------------
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();

                // lCount, lActiveOpenLoopWithInter and lActiveClosedLoopWithInter are aliases of
                // lPossibleValues. The value variables hold the texts assigned below, whatever
                // their names suggest.
                List<AssistantParameterValue> lCount = lPossibleValues;
                AssistantParameterValue vActiveOpenLoop = new AssistantParameterValue();
                vActiveOpenLoop.ValueProgramming = "";
                vActiveOpenLoop.Text = "";
                lCount.Add( vActiveOpenLoop );

                List<AssistantParameterValue> lActiveOpenLoopWithInter = lPossibleValues;
                AssistantParameterValue vActiveClosedLoop = new AssistantParameterValue();
                vActiveClosedLoop.ValueProgramming = Resources.G907_AmpPosition;
                vActiveClosedLoop.Text = Resources.G907_AmpPosition;
                lActiveOpenLoopWithInter.Add( vActiveClosedLoop );

                List<AssistantParameterValue> lActiveClosedLoopWithInter = lPossibleValues;
                AssistantParameterValue vActiveLockingWithInter = new AssistantParameterValue();
                vActiveLockingWithInter.ValueProgramming = Resources.G907_Desactivation;
                vActiveLockingWithInter.Text = Resources.G907_Desactivation;
                lActiveClosedLoopWithInter.Add( vActiveLockingWithInter );

                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// The lookup variable ActiveLockingF holds the argument with code W. It gets the same
        /// three-entry list as L, and DisplayParameters tests W for both G907_AmpPosition and
        /// G907_Desactivation.
        /// </summary>
        protected void SetActiveLimitationTorque()
        {
            AssistantParameter ActiveLockingF = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "W" ) );

            if( ActiveLockingF != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = ActiveLockingF;
                //-------------------------------------------
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();

                List<AssistantParameterValue> lCount = lPossibleValues;
                AssistantParameterValue vActiveOpenLoop = new AssistantParameterValue();
                vActiveOpenLoop.ValueProgramming = "";
                vActiveOpenLoop.Text = "";
                lCount.Add( vActiveOpenLoop );

                List<AssistantParameterValue> lActiveOpenLoopWithInter = lPossibleValues;
                AssistantParameterValue vActiveClosedLoop = new AssistantParameterValue();
                vActiveClosedLoop.ValueProgramming = Resources.G907_AmpPosition;
                vActiveClosedLoop.Text = Resources.G907_AmpPosition;
                lActiveOpenLoopWithInter.Add( vActiveClosedLoop );

                List<AssistantParameterValue> lActiveClosedLoopWithInter = lPossibleValues;
                AssistantParameterValue vActiveLockingWithInter = new AssistantParameterValue();
                vActiveLockingWithInter.ValueProgramming = Resources.G907_Desactivation;
                vActiveLockingWithInter.Text = Resources.G907_Desactivation;
                lActiveClosedLoopWithInter.Add( vActiveLockingWithInter );

                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Argument Y gets the same three-entry list as L and W. Its G907_AmpPosition value can
        /// show L, and its G907_Desactivation value hides the UNKNOWN_ARG_1 argument in
        /// DisplayParameters.
        /// </summary>
        protected void SetActiveCheckDistanceErrorState()
        {
            AssistantParameter ActiveCheckDistanceErrorState = Parameters.FirstOrDefault( p => p.Code.CodeProgramming.Equals( "Y" ) );

            if( ActiveCheckDistanceErrorState != null )
            {
                //Simplify code reading
                AssistantParameter _Argument = ActiveCheckDistanceErrorState;
                //-------------------------------------------
                //Judgement List of values
                List<AssistantParameterValue> lPossibleValues = new List<AssistantParameterValue>();

                List<AssistantParameterValue> lCount = lPossibleValues;
                AssistantParameterValue vActiveOpenLoop = new AssistantParameterValue();
                vActiveOpenLoop.ValueProgramming = "";
                vActiveOpenLoop.Text = "";
                lCount.Add( vActiveOpenLoop );

                List<AssistantParameterValue> lActiveOpenLoopWithInter = lPossibleValues;
                AssistantParameterValue vActiveClosedLoop = new AssistantParameterValue();
                vActiveClosedLoop.ValueProgramming = Resources.G907_AmpPosition;
                vActiveClosedLoop.Text = Resources.G907_AmpPosition;
                lActiveOpenLoopWithInter.Add( vActiveClosedLoop );

                List<AssistantParameterValue> lActiveClosedLoopWithInter = lPossibleValues;
                AssistantParameterValue vActiveLockingWithInter = new AssistantParameterValue();
                vActiveLockingWithInter.ValueProgramming = Resources.G907_Desactivation;
                vActiveLockingWithInter.Text = Resources.G907_Desactivation;
                lActiveClosedLoopWithInter.Add( vActiveLockingWithInter );

                _Argument.SetPossibleValues( lPossibleValues );
            }
        }

        /// <summary>
        /// Simplify Argument Display if Argument only Present
        /// </summary>
        /// <param name="Argument">Argument to display or hide</param>
        protected void DisplayArgumentOnlyIfPresent( AssistantParameter Argument )
        {
            // An argument is shown only when it is non-null and its DisplayOnlyIfPresent flag is
            // set, and the early return keeps it from then being hidden. A null argument or a
            // clear flag both fall through to the call with false, so a null is passed on to the
            // editor rather than skipped.
            if( Argument != null )
            {
                if( Argument.DisplayOnlyIfPresent )
                {
                    ActiveProgramEditor.DisplayArgument( Argument, true );
                    return;
                }

            }
            ActiveProgramEditor.DisplayArgument( Argument, false );
        }
        #endregion

    }
}
