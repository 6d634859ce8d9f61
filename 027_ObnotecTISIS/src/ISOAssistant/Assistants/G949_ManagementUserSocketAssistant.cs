/*
 * Sets up the choices and on/off states for the parameters of the G949 function in an assistant
 * that edits ISO program code. The constructor gives each known parameter a fixed list of
 * localized values and then calls AssistantConfigurator.Configure. It then runs DisplayParameters
 * once, so the first view already has the right parameters enabled. SetParameter and
 * RemoveParameter change a value through the base class and then run DisplayParameters again.
 * Every method finds its parameters by ID in the base class's AssistantParameterList on each call,
 * so that list is the only state they share.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Macro;
using Obnotec.ISIS.ISOAnalyzer.Data.Parameters;
using Obnotec.TISIS.ISOAssistant.Utility;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Localization.ViewModel;
using Obnotec.DNCLib;
using ISOTextEditor;
using TISIS.Localization.Utilities;
using TISIS.Localization.TemplateTranslation;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// G949 Management user socket
    /// </summary>
    public class G949_ManagementUserSocketAssistant : ISOAssistantBase
    {
        #region Builders and destructors

        //--------------------------------------------------------------------------
        /// <summary>
        /// This construction is used to build the assistant from the XSD
        /// </summary>
        public G949_ManagementUserSocketAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Each Set* call below replaces the PossibleValues of one parameter, and only if that
            // parameter is in AssistantParameterList. These calls don't depend on one another, so
            // their order here doesn't matter. They do all run before Configure, so the lists are
            // already in place when Configure is given the same function and editor.
            this.SetActionType();
            this.SetSocketNumber();
            this.SetInputNumber();
            this.SetOutputNumber();
            this.SetConfigurationInputDeleteControl();
            this.SetConfigurationInputIfDetectedFault();
            this.SetConfigurationInputPermanentControl();
            this.SetConfigurationInputSensInversion();
            this.SetConfigurationOutputOnReset();
            this.SetConfigurationOutputTo0();
            this.SetConfigurationOutputTo1();
            this.SetConfigurationOutputWithOpenDoor();
            // The function is passed with an 'as' cast, so Configure receives null whenever the
            // function does not implement ICodeBlock.
            AssistantConfigurator.Configure(this, _Function as ICodeBlock, _ProgramEditor);
            // DisplayParameters runs last, after Configure, so the first Enabled states come from
            // the values that are set by then.
            this.DisplayParameters();
        }

        #endregion Builders and destructors

        #region Public methods

        //--------------------------------------------------------------------------
        /// <summary>This method defines the value of a parameter</summary>
        /// <param name="_Parameter">
        /// Parameter to which the value is assigned
        /// </param>
        /// <param name="_Value">
        /// Value that must be assigned to the parameter.
        /// </param>
        /// <returns>True if the parameter could be defined, otherwise return false.</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base class decides whether the value is accepted. The result is kept so it can
            // be returned after the display refresh.
            bool __Result = base.SetParameter(_Parameter, _Value);
            // The display refresh runs even when the base class returned false. Enabled states are
            // therefore always recalculated from whatever values the parameters now hold.
            this.DisplayParameters();
            return __Result;
        }

        //--------------------------------------------------------------------------
        /// <summary>
        /// This method removes a parameter from the assistant.
        /// </summary>
        /// <param name="_Parameter">The parameter to remove</param>
        /// <returns>True if the parameter was removed from the assistant.</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Works like SetParameter. A removed parameter is no longer IsDefined, so the refresh
            // below can disable it and any parameters that depend on it.
            bool __Result = base.RemoveParameter(_Parameter);
            this.DisplayParameters();
            return __Result;
        }

        #endregion Public methods

        #region Protected/Private assistant methods

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set type'</summary>
        protected void SetActionType()
        {
            // FirstOrDefault returns the first parameter with this ID, or null if there is none.
            // In the null case this method does nothing and leaves PossibleValues as they were.
            AssistantParameter __Action = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_System_peripherals_ID);
            if (__Action != null)
            {
                // The Name of each entry here is the string that DisplayParameters compares with
                // CurrentValue.Name to pick a branch. Both places use the same lookup IDs, so they
                // match in whatever language is loaded. IDs 68743 and 68746 both lead to the same
                // branch.
                __Action.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(71970), Name = Localization.ISO.GettingParameterDescription(68743)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72017), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72062), Name = Localization.ISO.GettingParameterDescription(69000)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72101), Name = Localization.ISO.GettingParameterDescription(69377)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72160), Name = Localization.ISO.GettingParameterDescription(68951)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set socket number'</summary>
        protected void SetSocketNumber()
        {
            // Same pattern: the list is set only when the parameter exists. Once set, the list is
            // replaced as a whole, not added to.
            AssistantParameter __SocketNumber = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Socket_number_ID);
            if (__SocketNumber != null)
            {
                // Each of the four entries uses the same lookup ID for both Description and Name.
                // These IDs are the same ones used for four of the action names above.
                __SocketNumber.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(68746), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69000), Name = Localization.ISO.GettingParameterDescription(69000)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69377), Name = Localization.ISO.GettingParameterDescription(69377)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(68951), Name = Localization.ISO.GettingParameterDescription(68951)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set input number'</summary>
        protected void SetInputNumber()
        {
            // The input-number parameter gets its list here. DisplayParameters enables it for the
            // 69000 action and for the 68951 action.
            AssistantParameter __InputNumber = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Entry_input_number_ID);
            if (__InputNumber != null)
            {
                // The first entry has an empty Name and Description. The other two reuse the 68746
                // and 69000 strings for both fields.
                __InputNumber.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(68746), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69000), Name = Localization.ISO.GettingParameterDescription(69000)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set output number'</summary>
        protected void SetOutputNumber()
        {
            // Same pattern as the input number. The output number is enabled for the 68743, 68746
            // and 69377 actions.
            AssistantParameter __OutputNumber = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Output_number_ID);
            if (__OutputNumber != null)
            {
                __OutputNumber.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { Description = "", Name = "" },
                    new AssistantParameterValue() { Description = Localization.ISO.GettingParameterDescription(68746), Name = Localization.ISO.GettingParameterDescription(68746) },
                    new AssistantParameterValue() { Description = Localization.ISO.GettingParameterDescription(69000), Name = Localization.ISO.GettingParameterDescription(69000) }
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration output on reset'</summary>
        protected void SetConfigurationOutputOnReset()
        {
            // This is one of the four output-configuration parameters. DisplayParameters enables
            // all four together, but only in the 69377 branch once an output number is defined.
            AssistantParameter __ConfigurationOutputOnReset = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_For_output_upon_reset_ID);
            if (__ConfigurationOutputOnReset != null)
            {
                // Names come from IDs 68746 and 68743, with their own descriptions (72217 and
                // 72264). The same pair is used for the open-door parameter.
                __ConfigurationOutputOnReset.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72217), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72264), Name = Localization.ISO.GettingParameterDescription(68743)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration output to 0'</summary>
        protected void SetConfigurationOutputTo0()
        {
            // Its Names match the IDs that DisplayParameters checks. A value whose Name equals the
            // 68746 string disables the "output to 1" parameter.
            AssistantParameter __ConfigurationOutputTo0 = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_For_output_to__ID);
            if (__ConfigurationOutputTo0 != null)
            {
                __ConfigurationOutputTo0.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69635), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69694), Name = Localization.ISO.GettingParameterDescription(68743)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration output to 1'</summary>
        protected void SetConfigurationOutputTo1()
        {
            // This list matches the "output to 0" list. A value whose Name equals the 68746 string
            // disables "output to 0" and ends DisplayParameters early.
            AssistantParameter __ConfigurationOutputTo1 = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_For_output_to_1_ID);
            if (__ConfigurationOutputTo1 != null)
            {
                __ConfigurationOutputTo1.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69635), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69694), Name = Localization.ISO.GettingParameterDescription(68743)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration output with open door'</summary>
        protected void SetConfigurationOutputWithOpenDoor()
        {
            // The open-door parameter uses the same Names and descriptions as "output on reset".
            // DisplayParameters only ever turns it on with the other output settings.
            AssistantParameter __ConfigurationOutputWithOpenDoor = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Output_with_opening_doors_yes_no_ID);
            if (__ConfigurationOutputWithOpenDoor != null)
            {
                __ConfigurationOutputWithOpenDoor.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = "" },
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72217), Name = Localization.ISO.GettingParameterDescription(68746) },
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72264), Name = Localization.ISO.GettingParameterDescription(68743) }
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration input if detected fault'</summary>
        protected void SetConfigurationInputIfDetectedFault()
        {
            // This is one of the five input-configuration parameters. DisplayParameters enables
            // them in the 68951 branch once an input number is defined.
            AssistantParameter __ConfigurationInputIfDetectedFault = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_If_the_fault_was_detected_ID);
            if (__ConfigurationInputIfDetectedFault != null)
            {
                // This list has four non-empty choices, and its last Name comes from ID 71192.
                // DisplayParameters never reads the value of this parameter; it only enables it.
                __ConfigurationInputIfDetectedFault.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72303), Name = Localization.ISO.GettingParameterDescription(68743)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72330), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72353), Name = Localization.ISO.GettingParameterDescription(69377)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(72376), Name = Localization.ISO.GettingParameterDescription(71192)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration input sens inversion'</summary>
        protected void SetConfigurationInputSensInversion()
        {
            // Sense inversion is enabled with the other input settings. Its value does not affect
            // any other parameter.
            AssistantParameter __ConfigurationInputSensInversion = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Sens_inversion_yes_no_ID);
            if (__ConfigurationInputSensInversion != null)
            {
                __ConfigurationInputSensInversion.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69635), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69694), Name = Localization.ISO.GettingParameterDescription(68743)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration input delete control'</summary>
        protected void SetConfigurationInputDeleteControl()
        {
            // When its value's Name equals the 68746 string, DisplayParameters disables the
            // permanent-control parameter.
            AssistantParameter __ConfigurationInputDeleteControl = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Delete_read_value_yes_no_ID);
            if (__ConfigurationInputDeleteControl != null)
            {
                __ConfigurationInputDeleteControl.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69635), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69694), Name = Localization.ISO.GettingParameterDescription(68743)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method defines 'set configuration input permanent control'</summary>
        protected void SetConfigurationInputPermanentControl()
        {
            // The permanent-control value is read twice in DisplayParameters. A Name equal to the
            // 68746 string disables both the input-option and the delete-control parameters.
            AssistantParameter __ConfigurationInputPermanentControl = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Perform_constant_control_read_value_ID);
            if (__ConfigurationInputPermanentControl != null)
            {
                __ConfigurationInputPermanentControl.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue(){ Description = "", Name = ""},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69635), Name = Localization.ISO.GettingParameterDescription(68746)},
                    new AssistantParameterValue(){ Description = Localization.ISO.GettingParameterDescription(69694), Name = Localization.ISO.GettingParameterDescription(68743)}
                };
            }
        }

        //--------------------------------------------------------------------------
        /// <summary>Method displays parameters</summary>
        protected void DisplayParameters()
        {
            // All lookups are done again on every call, so the method always works on the current
            // contents of AssistantParameterList. Any of these can be null if the function has no
            // such parameter.
            AssistantParameter __ActionType = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_System_peripherals_ID);
            AssistantParameter __SocketNumber = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Socket_number_ID);
            AssistantParameter __InputNumber = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Entry_input_number_ID);
            AssistantParameter __OutputNumber = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Output_number_ID);
            AssistantParameter __ConfigurationOutputOnReset = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_For_output_upon_reset_ID);
            AssistantParameter __ConfigurationOutputTo0 = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_For_output_to__ID);
            AssistantParameter __ConfigurationOutputTo1 = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_For_output_to_1_ID);
            AssistantParameter __ConfigurationOutputWithOpenDoor = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Output_with_opening_doors_yes_no_ID);
            AssistantParameter __ConfigurationInputIfDetectedFault = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_If_the_fault_was_detected_ID);
            AssistantParameter __ConfigurationInputSensInversion = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Sens_inversion_yes_no_ID);
            AssistantParameter __ConfigurationInputDeleteControl = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Delete_read_value_yes_no_ID);
            AssistantParameter __ConfigurationInputPermanentControl = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Perform_constant_control_read_value_ID);
            // The input-control option has no Set* method here, so its PossibleValues are left as
            // they came from the base class or the configurator.
            AssistantParameter __ConfigurationInputOption = this.AssistantParameterList.FirstOrDefault(p => p.ID == EnumParameter001.G949_Input_control_option_ID);

            //----------------------------------------------
            // Only the defined parameters are enabled
            //----------------------------------------------
            if (__ActionType != null) __ActionType.Enabled = true;
            // First pass: every parameter except the action type is enabled only if it already has
            // a value. A parameter keeps a value that no longer applies visible, even when the
            // second pass would not enable it.
            if (__SocketNumber != null && __SocketNumber.IsDefined)
                __SocketNumber.Enabled = true;
            else if (__SocketNumber != null)
                __SocketNumber.Enabled = false;
            if (__InputNumber != null && __InputNumber.IsDefined)
                __InputNumber.Enabled = true;
            else if (__InputNumber != null)
                __InputNumber.Enabled = false;
            if (__OutputNumber != null && __OutputNumber.IsDefined)
                __OutputNumber.Enabled = true;
            else if (__OutputNumber != null)
                __OutputNumber.Enabled = false;
            if (__ConfigurationOutputOnReset != null && __ConfigurationOutputOnReset.IsDefined)
                __ConfigurationOutputOnReset.Enabled = true;
            else if (__ConfigurationOutputOnReset != null)
                __ConfigurationOutputOnReset.Enabled = false;
            if (__ConfigurationOutputTo0 != null && __ConfigurationOutputTo0.IsDefined)
                __ConfigurationOutputTo0.Enabled = true;
            else if (__ConfigurationOutputTo0 != null)
                __ConfigurationOutputTo0.Enabled = false;
            if (__ConfigurationOutputTo1 != null && __ConfigurationOutputTo1.IsDefined)
                __ConfigurationOutputTo1.Enabled = true;
            else if (__ConfigurationOutputTo1 != null)
                __ConfigurationOutputTo1.Enabled = false;
            if (__ConfigurationOutputWithOpenDoor != null && __ConfigurationOutputWithOpenDoor.IsDefined)
                __ConfigurationOutputWithOpenDoor.Enabled = true;
            else if (__ConfigurationOutputWithOpenDoor != null)
                __ConfigurationOutputWithOpenDoor.Enabled = false;
            if (__ConfigurationInputIfDetectedFault != null && __ConfigurationInputIfDetectedFault.IsDefined)
                __ConfigurationInputIfDetectedFault.Enabled = true;
            else if (__ConfigurationInputIfDetectedFault != null)
                __ConfigurationInputIfDetectedFault.Enabled = false;
            if (__ConfigurationInputSensInversion != null && __ConfigurationInputSensInversion.IsDefined)
                __ConfigurationInputSensInversion.Enabled = true;
            else if (__ConfigurationInputSensInversion != null)
                __ConfigurationInputSensInversion.Enabled = false;
            if (__ConfigurationInputDeleteControl != null && __ConfigurationInputDeleteControl.IsDefined)
                __ConfigurationInputDeleteControl.Enabled = true;
            else if (__ConfigurationInputDeleteControl != null)
                __ConfigurationInputDeleteControl.Enabled = false;
            if (__ConfigurationInputPermanentControl != null && __ConfigurationInputPermanentControl.IsDefined)
                __ConfigurationInputPermanentControl.Enabled = true;
            else if (__ConfigurationInputPermanentControl != null)
                __ConfigurationInputPermanentControl.Enabled = false;
            // After this first pass, the section below only adds enables, except where it applies
            // the mutual exclusions. Example: the action type is not defined, but the output
            // number is. Then only the action type and the output number stay enabled.
            if (__ConfigurationInputOption != null && __ConfigurationInputOption.IsDefined)
                __ConfigurationInputOption.Enabled = true;
            else if (__ConfigurationInputOption != null)
                __ConfigurationInputOption.Enabled = false;

            //----------------------------------------------
            // Management of sockets
            //----------------------------------------------
            if (__ActionType != null && __ActionType.IsDefined)
            {
                // Second pass: once an action is chosen, the socket number becomes editable. The
                // next choices appear only after a socket is chosen as well.
                if (__SocketNumber != null) __SocketNumber.Enabled = true;
                // With no socket defined, the method ends here. Only the socket number and any
                // parameters that already had values stay enabled.
                if (__SocketNumber != null && __SocketNumber.IsDefined)
                {
                    // For the 68743 or 68746 action, only the output number is added. The return
                    // skips the output-configuration logic, which belongs to the 69377 branch.
                    if (__ActionType.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68743) || __ActionType.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68746))
                    {
                        if (__OutputNumber != null) __OutputNumber.Enabled = true;
                        return;
                    }
                    // For the 69000 action, only the input number is added, and the method returns
                    // without touching the input-configuration parameters.
                    if (__ActionType.CurrentValue.Name == Localization.ISO.GettingParameterDescription(69000))
                    {
                        if (__InputNumber != null) __InputNumber.Enabled = true;
                        return;
                    }
                    // The 69377 branch offers the output number first. The four output settings
                    // are enabled only after an output number is defined.
                    if (__ActionType.CurrentValue.Name == Localization.ISO.GettingParameterDescription(69377))
                    {
                        if (__OutputNumber != null) __OutputNumber.Enabled = true;
                        // These settings are dereferenced directly, so this branch expects them in
                        // AssistantParameterList next to the output number.
                        if (__OutputNumber != null && __OutputNumber.IsDefined)
                        {
                            __ConfigurationOutputOnReset.Enabled = true;
                            __ConfigurationOutputWithOpenDoor.Enabled = true;
                            __ConfigurationOutputTo0.Enabled = true;
                            __ConfigurationOutputTo1.Enabled = true;
                            // "Output to 0" and "output to 1" exclude each other through the 68746
                            // Name. If both have it, the first check disables To1 and the second
                            // disables To0. That leaves both off until one of them is changed.
                            if (__ConfigurationOutputTo0.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68746))
                                __ConfigurationOutputTo1.Enabled = false;
                            // This return is the last statement of the branch, so leaving here has
                            // the same effect as falling through to the end.
                            if (__ConfigurationOutputTo1.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68746))
                            {
                                __ConfigurationOutputTo0.Enabled = false;
                                return;
                            }
                        }
                    }
                    else if (__ActionType.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68951))
                    {
                        // This else-if runs only when the action is not 69377. Any other action
                        // name, besides the ones handled above, adds nothing beyond the socket
                        // number.
                        if (__InputNumber != null) __InputNumber.Enabled = true;
                        // The five input settings are enabled together once an input number is
                        // defined. The checks below then apply exclusions to them in order.
                        if (__InputNumber != null && __InputNumber.IsDefined)
                        {
                            __ConfigurationInputIfDetectedFault.Enabled = true;
                            __ConfigurationInputSensInversion.Enabled = true;
                            __ConfigurationInputDeleteControl.Enabled = true;
                            __ConfigurationInputPermanentControl.Enabled = true;
                            __ConfigurationInputOption.Enabled = true;
                            // When the permanent-control value's Name equals the 68746 string, the
                            // input-control option is disabled.
                            if (__ConfigurationInputPermanentControl.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68746))
                                __ConfigurationInputOption.Enabled = false;
                            // A defined input option disables permanent control, which is the
                            // reverse of the check above. If both are defined and permanent
                            // control has the 68746 Name, both end up disabled.
                            if (__ConfigurationInputOption != null && __ConfigurationInputOption.IsDefined)
                                __ConfigurationInputPermanentControl.Enabled = false;
                            // A delete-control value with the 68746 Name also disables permanent
                            // control.
                            if (__ConfigurationInputDeleteControl.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68746))
                                __ConfigurationInputPermanentControl.Enabled = false;
                            // This check reads the permanent-control value, not its Enabled flag,
                            // so it still applies after the checks above have disabled that
                            // parameter. Example: delete and permanent control both have the 68746
                            // Name. The check above disables permanent control, and this one
                            // disables delete control, so both are off.
                            if (__ConfigurationInputPermanentControl.CurrentValue.Name == Localization.ISO.GettingParameterDescription(68746))
                                __ConfigurationInputDeleteControl.Enabled = false;
                        }
                    }
                }
            }
        }

        #endregion Protected/Private assistant methods
    }
}
