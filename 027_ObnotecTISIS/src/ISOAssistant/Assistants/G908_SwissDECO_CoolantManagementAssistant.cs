/*
 * Gives each coolant-related parameter of a G908 function a fixed pick list, inside an assistant
 * tied to a program editor. The constructor passes the function, editor, unit and feed mode to
 * ISOAssistantBase. It then runs nineteen setter methods and calls UpdateAssistantDescription
 * last. Each setter searches the inherited Parameters collection for the one parameter whose
 * Motion text equals its own fixed key. When that parameter is found, the setter gives it a
 * three-entry list: a blank entry, an entry described by ProgramingGUI_CoolantOn and an entry
 * described by ProgramingGUI_CoolantOff. The setters share no state beyond Parameters and the base
 * helpers NewValueList and NewValue.
 */
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using ISOTextEditor;
    using Obnotec.DNCLib;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

    /// <summary>
    /// Declares no fields of its own; Parameters, NewValueList, NewValue and
    /// UpdateAssistantDescription all come from ISOAssistantBase, and all of the class's work
    /// happens once, inside the constructor.
    /// </summary>
    public class G908_SwissDECO_CoolantManagementAssistant:ISOAssistantBase
    {
        /// <summary>
        /// The base constructor runs before this body, so Parameters is only searched after the
        /// base has been set up with these four arguments; a key that is absent from Parameters
        /// makes its setter do nothing, and construction carries on.
        /// </summary>
        public G908_SwissDECO_CoolantManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The nineteen keys are all different, so each setter affects a different parameter
            // and none reads another's result; their relative order does not change the lists
            // produced, only UpdateAssistantDescription is placed after all of them.
            SetActiveStandardCoolant();            
            SetActiveCoolantHighPressurePump1();
            SetActiveCoolantHighPressurePump2();

            //StandardCoolant
            SetActiveStandardCoolantValveToolSystem1();
            // The other standard-coolant valve setters follow, keyed "139851", "139914", "139973",
            // "140042", "140119", "140194" and "140253".
            SetActiveStandardCoolantValveToolSystem2();
            SetActiveStandardCoolantValveExtractor();
            SetActiveStandardCoolantValveCounterSpindle();
            SetActiveStandardCoolantValveBlockBackOperation();
            SetActiveStandardCoolantValveSlidingMetalSheet();
            SetActiveStandardCoolantValveSlidingZ2();
            SetActiveStandardCoolantValveCleaningToolSystem1And2();

            //CoolantHighPressurePump1
            SetActiveCoolantHighPressurePump1Valve1();
            // Remaining pump 1 valves, keyed "132990", "133061" and "133132".
            SetActiveCoolantHighPressurePump1Valve2();
            SetActiveCoolantHighPressurePump1Valve3();
            SetActiveCoolantHighPressurePump1Valve4();

            //CoolantHighPressurePump2
            SetActiveCoolantHighPressurePump2Valve1();
            // Remaining pump 2 valves, keyed "133323", "133394" and "133465".
            SetActiveCoolantHighPressurePump2Valve2();
            SetActiveCoolantHighPressurePump2Valve3();
            SetActiveCoolantHighPressurePump2Valve4();

            // Called after every setter has finished, with the same function and editor that the
            // base constructor received.
            UpdateAssistantDescription(_Function, _ProgramEditor);
        }        

        #region Protected Methods ########################################################
        /// <summary>
        /// Finds the parameter keyed "132839" and, if it exists, attaches the blank/On/Off list;
        /// the eighteen setters below repeat this body exactly, changing only the key string.
        /// </summary>
        protected void SetActiveStandardCoolant()
        {
            // FirstOrDefault walks Parameters in order and stops at the first match, so if two
            // parameters carried this key only the first would get a list; the string == test is
            // exact and ordinal, so "132839" matches but " 132839" does not.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "132839");

            // With no match vparameter is null and the method returns without building anything.
            if (vparameter != null)
            {
                // valueFormat names the same parameter as vparameter; it is the target of
                // SetParameterValueList at the end.
                var valueFormat = vparameter;
                // The list is built in a local and attached only once it is complete, so the
                // parameter is never given a partially filled list.
                var vValues = NewValueList();
                // The blank entry is added first, at index 0, so the finished list reads [blank,
                // On, Off], three entries in total.
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                // Index 1: label from the G908_Prog_G908TransformacionCode69256 resource,
                // description from ProgramingGUI_CoolantOn.
                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                // vParameterValue is reassigned to another NewValue() result before the Off fields
                // are written; index 2 gets the ...69303 label and the ProgramingGUI_CoolantOff
                // description.
                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // All three entries are in place before the list is handed to the parameter.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same blank/On/Off list as SetActiveStandardCoolant, attached to the parameter keyed
        /// "132870"; the constructor calls it second.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1()
        {
            // Exact text match on Motion; the first parameter whose Motion reads "132870" is the
            // one changed.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "132870");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Skipped entirely when no parameter carries this key.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same three-entry list for the parameter keyed "133203"; the constructor calls it third,
        /// just before the valve setters start.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2()
        {
            // First match in Parameters order wins; no match means no list.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133203");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Attaches the blank/On/Off list to the parameter keyed "139788", the first of the eight
        /// standard-coolant valve setters in the constructor.
        /// </summary>
        protected void SetActiveStandardCoolantValveToolSystem1()
        {
            // Lookup by exact Motion text, as in the other setters.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "139788");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Entries stay in the order blank, On, Off.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "139851"; called second among the standard-coolant
        /// valve setters.
        /// </summary>
        protected void SetActiveStandardCoolantValveToolSystem2()
        {
            // A missing key leaves this parameter's existing list as it was.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "139851");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "139914", the third standard-coolant valve setter.
        /// </summary>
        protected void SetActiveStandardCoolantValveExtractor()
        {
            // Only the first parameter with Motion text "139914" is changed.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "139914");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "139973", called fourth in the standard-coolant valve
        /// group.
        /// </summary>
        protected void SetActiveStandardCoolantValveCounterSpindle()
        {
            // No match skips the whole body, including list building.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "139973");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "140042", fifth in the standard-coolant valve group.
        /// </summary>
        protected void SetActiveStandardCoolantValveBlockBackOperation()
        {
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "140042");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Three entries: blank at 0, On at 1, Off at 2.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "140119", sixth in the standard-coolant valve group.
        /// </summary>
        protected void SetActiveStandardCoolantValveSlidingMetalSheet()
        {
            // Lookup compares Motion.ToString() with the key as plain text.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "140119");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "140194", seventh in the standard-coolant valve group.
        /// </summary>
        protected void SetActiveStandardCoolantValveSlidingZ2()
        {
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "140194");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Attached only when the lookup above found a parameter.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "140253", the last standard-coolant valve setter the
        /// constructor calls.
        /// </summary>
        protected void SetActiveStandardCoolantValveCleaningToolSystem1And2()
        {
            // The highest key among the nineteen; it has no bearing on order, which is set by the
            // constructor alone.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "140253");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "132919", the first of four pump 1 valve setters.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve1()
        {
            // First match in Parameters order is the one given the list.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "132919");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "132990", the second pump 1 valve.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve2()
        {
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "132990");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Skipped when no parameter has this key.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "133061", the third pump 1 valve.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve3()
        {
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133061");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // The list handed over always holds exactly three entries.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "133132", the fourth and last pump 1 valve.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump1Valve4()
        {
            // Exact ordinal match on the key string.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133132");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "133252", the first of four pump 2 valve setters.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve1()
        {
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133252");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Blank first, then On, then Off, as in every setter here.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "133323", the second pump 2 valve.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve2()
        {
            // No match leaves the method with nothing changed.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133323");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "133394", the third pump 2 valve.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve3()
        {
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133394");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // Handed over only after the Off entry has been added.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        /// <summary>
        /// Same list for the parameter keyed "133465", the last setter the constructor calls before
        /// UpdateAssistantDescription.
        /// </summary>
        protected void SetActiveCoolantHighPressurePump2Valve4()
        {
            // First parameter whose Motion text is "133465" is the one changed; absent key means
            // no change.
            var vparameter = Parameters.FirstOrDefault(p => p.Motion.ToString() == "133465");

            if (vparameter != null)
            {
                var valueFormat = vparameter;
                var vValues = NewValueList();
                var empty = NewValue();
                empty.Label = "";
                empty.Description = "";
                vValues.Add(empty);

                var vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69256;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOn;
                vValues.Add(vParameterValue);

                vParameterValue = NewValue();
                vParameterValue.Label = LocalizedResources.Recourses.G908_Prog_G908TransformacionCode69303;
                vParameterValue.Description = LocalizedResources.Recourses.ProgramingGUI_CoolantOff;
                vValues.Add(vParameterValue);

                // After this call every matched key has its list, and the constructor moves on to
                // UpdateAssistantDescription.
                valueFormat.SetParameterValueList(vValues);
            }
        }

        #endregion
    }
}
