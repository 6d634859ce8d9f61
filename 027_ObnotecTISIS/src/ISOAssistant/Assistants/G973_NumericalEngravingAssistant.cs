/*
 * Provides the input helper for a G973 numerical engraving cycle. The constructor fills the
 * allowed value lists of the T, V, G and D parameters in the base class's Supported_Parameters. It
 * then validates and sets which parameters are displayed. Each later SetParameter or
 * RemoveParameter call reruns DisplayParameters, so visibility follows the current values. The T
 * value decides whether G or V is offered, and R and D hide each other once one of them has a
 * value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G973_NumericalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The four value lists are filled before Validate and DisplayParameters run, so both see
        /// the final choices. DisplayParameters reads T's Value without a null check, so T must be
        /// among the supported parameters.
        /// </summary>
        public G973_NumericalEngravingAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetEngravingType();
            SetMachiningMode();
            SetSensOfNumber();
            SetMirrorMode();
            Validate(_Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// Visibility is recomputed before the base result is returned, so setting T to 1, for
        /// example, shows G straight away.
        /// </summary>
        public override Boolean SetParameter(AssistantParameter _Parameter, object _Value)
        {
            Boolean bValid = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bValid;
        }

        /// <summary>
        /// Removing a value can bring back a hidden partner. For example, removing D while R is
        /// unset makes R displayed again.
        /// </summary>
        public override Boolean RemoveParameter(AssistantParameter _Parameter)
        {
            Boolean bValid = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bValid;
        }

        /// <summary>
        /// Fills the allowed values of T, and does nothing if T is not supported. Each entry pairs
        /// a display key with an ISO value string, and the first, empty entry lets T be left unset.
        /// </summary>
        protected void SetEngravingType()
        {
            //---------------------------------
            //------ Types d'inscription ------
            //---------------------------------
            AssistantParameter Cycle = Supported_Parameters.FirstOrDefault(P => P.ParameterName == "T");
            if (Cycle != null)
            {
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
                AssistantParameterValue Value;

                //Pas de valeur
                Value = new AssistantParameterValue();
                Value.ISOValue = "";
                Value.DisplayValue = "";
                Values.Add(Value);

                //Inscription croissante
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.CroissantEngraving";
                Value.ISOValue = "0";
                Values.Add(Value);

                //Inscription decroissante
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.DecroissantEngraving";
                Value.ISOValue = "1";
                Values.Add(Value);

                //Inscription aléatoire
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.RandomEngraving";
                Value.ISOValue = "2";
                Values.Add(Value);

                Cycle.AllowedValues = Values;
            }
        }

        /// <summary>
        /// Same pattern for V, but after the empty entry its ISO values start at 1 rather than 0.
        /// </summary>
        protected void SetMachiningMode()
        {
            //--------------------------
            //------ Mode d'usinage ------
            //--------------------------
            AssistantParameter MachiningMode = Supported_Parameters.FirstOrDefault(P => P.ParameterName == "V");
            if (MachiningMode != null)
            {
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
                AssistantParameterValue Value;

                //Pas de valeur
                Value = new AssistantParameterValue();
                Value.ISOValue = "";
                Value.DisplayValue = "";
                Values.Add(Value);

                //Gravure plate
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.FlatEngraving";
                Value.ISOValue = "1";
                Values.Add(Value);

                //Gravure circulaire
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.CircularEngraving";
                Value.ISOValue = "2";
                Values.Add(Value);

                MachiningMode.AllowedValues = Values;
            }
        }

        /// <summary>
        /// Same pattern for G, with two choices after the empty entry.
        /// </summary>
        protected void SetSensOfNumber()
        {
            //------------------------
            //------ Sens chiffre ------
            //------------------------
            AssistantParameter SensOfNumber = Supported_Parameters.FirstOrDefault(P => P.ParameterName == "G");
            if (SensOfNumber != null)
            {
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
                AssistantParameterValue Value;

                //Pas de valeur
                Value = new AssistantParameterValue();
                Value.ISOValue = "";
                Value.DisplayValue = "";
                Values.Add(Value);

                //Normal
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.SensNormal";
                Value.ISOValue = "1";
                Values.Add(Value);

                //Horizontal symmétrique
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.SensHorizontalMirror";
                Value.ISOValue = "2";
                Values.Add(Value);

                SensOfNumber.AllowedValues = Values;
            }
        }

        /// <summary>
        /// Same pattern for D; the local name SymmetricMode refers to the D parameter.
        /// </summary>
        protected void SetMirrorMode()
        {
            //------------------------
            //------ Mode miroir ------
            //------------------------
            AssistantParameter SymmetricMode = Supported_Parameters.FirstOrDefault(P => P.ParameterName == "D");
            if (SymmetricMode != null)
            {
                List<AssistantParameterValue> Values = new List<AssistantParameterValue>();
                AssistantParameterValue Value;

                //Pas de valeur
                Value = new AssistantParameterValue();
                Value.ISOValue = "";
                Value.DisplayValue = "";
                Values.Add(Value);

                //Interne
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.MirrorInternal";
                Value.ISOValue = "1";
                Values.Add(Value);

                //Externe
                Value = new AssistantParameterValue();
                Value.DisplayValue = "NumericalEngraving.MirrorExternal";
                Value.ISOValue = "2";
                Values.Add(Value);

                SymmetricMode.AllowedValues = Values;
            }
        }

        /// <summary>
        /// Sets IsDisplayed for the parameters that depend on T and for the R/D pair. A parameter
        /// that is not supported comes back null from FirstOrDefault and is skipped, except T.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter TObject = Supported_Parameters.FirstOrDefault(Parameter => Parameter.ParameterName == "T");
            AssistantParameter GObject = Supported_Parameters.FirstOrDefault(Parameter => Parameter.ParameterName == "G");
            AssistantParameter RObject = Supported_Parameters.FirstOrDefault(Parameter => Parameter.ParameterName == "R");
            AssistantParameter DObject = Supported_Parameters.FirstOrDefault(Parameter => Parameter.ParameterName == "D");
            AssistantParameter VObject = Supported_Parameters.FirstOrDefault(Parameter => Parameter.ParameterName == "V");

            // A T of 1 or 2 shows G and hides V unless V already has a value. Any other T,
            // including empty or 0, does the reverse. A value already on the hidden side keeps its
            // parameter displayed.
            if (TObject.Value.ToString() == "1" || TObject.Value.ToString() == "2")
            {
                if (GObject != null) GObject.IsDisplayed = true;
                DisplayArgumentOnlyIfPresent(VObject);
            }
            else
            {
                if (VObject != null) VObject.IsDisplayed = true;
                DisplayArgumentOnlyIfPresent(GObject);
            }

            // R and D exclude each other. If R has a value, D is shown only when D also has one;
            // if R is absent or unset, D is shown.
            if (RObject != null)
            {
                if (RObject.IsPresent)
                {
                    DisplayArgumentOnlyIfPresent(DObject);
                }
                else
                {
                    if (DObject != null) DObject.IsDisplayed = true;
                }
            }
            else
            {
                if (DObject != null) DObject.IsDisplayed = true;
            }

            // The same rule applied to R. Traced cases: with R set and D unset, D is hidden and R
            // shown; with both set, both are shown; with neither set, both are shown.
            if (DObject != null)
            {
                if (DObject.IsPresent)
                {
                    DisplayArgumentOnlyIfPresent(RObject);
                    return;
                }
            }

            if (RObject != null) RObject.IsDisplayed = true;
        }

        /// <summary>
        /// Shows the parameter only when it holds a value and hides it otherwise. A null argument
        /// is ignored by both branches.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (Argument.IsPresent)
                {
                    Argument.IsDisplayed = true;
                    return;
                }
            }

            if (Argument != null) Argument.IsDisplayed = false;
        }
    }
}
