/*
 * Keeps an ISO function in step with a set of assistant parameters built on ISOAssistantBase. The
 * constructor sets up the parameters, aligns them to the editor's modal values and then calls
 * UpdateFunction. SetParameter and RemoveParameter hand each change to the base class and then
 * call UpdateFunction again, so every edit goes through the same rebuild. DisplayParameters shows
 * or hides parameters, found by their label text, from the enabled state and chosen value of other
 * parameters. SetModeDeburringType fills the choice list whose format strings DisplayParameters
 * later compares against.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Singletons;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Classe implémentant la fonction G 977 d'un ISO, à savoir le perçage avec débourrage
    /// </summary>
    public class G977_PeckingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The calls run in a fixed order: parameters are added, then aligned to the modals of the
        /// function and editor, and UpdateFunction runs last, after both earlier steps have taken
        /// effect.
        /// </summary>
        public G977_PeckingAssistant(IFunction _Function, 
                                     ProgramEditor _ProgramEditor, 
                                     EnumUnit _Unit, 
                                     EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            AddParameters();
            FixValuesToModals(_Function, _ProgramEditor);

            UpdateFunction();
        }       
        /// <summary>
        /// UpdateFunction runs whether the base call succeeded or not; the base result is returned
        /// unchanged.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var Result = base.SetParameter(_Parameter, _Value);

            UpdateFunction();

            return Result;
        }        
        /// <summary>
        /// As in SetParameter, the function is rebuilt after every removal attempt, even one the
        /// base rejects.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var Result = base.RemoveParameter(_Parameter);

            UpdateFunction();

            return Result;
        }
        #region Private(s) & Protected(s) method(s)        
        /// <summary>
        /// Méthode permettant d'afficher les paramètres
        /// </summary>
        protected void DisplayParameters()
        {
            // Each lookup matches Text exactly; FirstOrDefault gives null when no parameter
            // carries that label, and the first one when several do.
            var Param1 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139349));
            var Param2 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139376));
            var Param3 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139407));
            var Param4 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139446));
            var Param5 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139491));
            var Param6 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139538));
            var Param7 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139573));
            var Param8 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139608));
            var Param9 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139635));
            var Param10 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139662));
            var Param11 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139687));
            var Param12 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139277));
            var Param13 = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139304));

            // Three-way choice: if Param10 is enabled, only Param11's visibility is written; else
            // if Param11 is enabled, only Param10's; otherwise both are written. For example,
            // Param10 disabled and Param11 enabled writes only Param10.IsHidden.
            if (Param10 != null && Param10.IsEnabled)
            {
                // Every IsHidden flag in this method is true when the integer read from the
                // resource is non-zero.
                Param11.IsHidden = ResourceReader.ReadInt32(31984) != 0;
            }
            else if (Param11 != null && Param11.IsEnabled)
            {
                Param10.IsHidden = ResourceReader.ReadInt32(31988) != 0;
            }
            else
            {
                Param10.IsHidden = ResourceReader.ReadInt32(31992) != 0;
                Param11.IsHidden = ResourceReader.ReadInt32(31996) != 0;
            }

            // Param1's value is compared as text against the three format strings that
            // SetModeDeburringType gives as choices, so each branch matches one offered choice. If
            // Param1 is missing, disabled or holds none of them, Param2 to Param6 and Param9 keep
            // their current IsHidden.
            if (Param1 != null && Param1.IsEnabled)
            {
                if (Param1.Value.ToString() == StringResources.ReadInternedString(68743))
                {
                    Param2.IsHidden = ResourceReader.ReadInt32(32000) != 0;
                    Param3.IsHidden = ResourceReader.ReadInt32(32004) != 0;
                    Param4.IsHidden = ResourceReader.ReadInt32(32008) != 0;
                    Param5.IsHidden = ResourceReader.ReadInt32(32012) != 0;
                    Param6.IsHidden = ResourceReader.ReadInt32(32016) != 0;
                    Param9.IsHidden = ResourceReader.ReadInt32(32020) != 0;
                }
                else if (Param1.Value.ToString() == StringResources.ReadInternedString(68746))
                {
                    Param2.IsHidden = ResourceReader.ReadInt32(32024) != 0;
                    Param3.IsHidden = ResourceReader.ReadInt32(32028) != 0;
                    Param4.IsHidden = ResourceReader.ReadInt32(32032) != 0;
                    Param5.IsHidden = ResourceReader.ReadInt32(32036) != 0;
                    Param6.IsHidden = ResourceReader.ReadInt32(32040) != 0;
                    Param9.IsHidden = ResourceReader.ReadInt32(32044) != 0;
                }
                else if (Param1.Value.ToString() == StringResources.ReadInternedString(69000))
                {
                    Param2.IsHidden = ResourceReader.ReadInt32(32048) != 0;
                    Param3.IsHidden = ResourceReader.ReadInt32(32052) != 0;
                    Param4.IsHidden = ResourceReader.ReadInt32(32056) != 0;
                    Param5.IsHidden = ResourceReader.ReadInt32(32060) != 0;
                    Param6.IsHidden = ResourceReader.ReadInt32(32064) != 0;
                    Param9.IsHidden = ResourceReader.ReadInt32(32068) != 0;
                }
            }

            // Param8's flag is written on both branches, from one resource when Param7 is present
            // and enabled and from another in every other case.
            if (Param7 != null && Param7.IsEnabled)
                Param8.IsHidden = ResourceReader.ReadInt32(32072) != 0;
            else
                Param8.IsHidden = ResourceReader.ReadInt32(32076) != 0;

            // Only the first two of the three choice formats lead to this branch's first flag; any
            // other value, the third included, takes the second.
            if (Param12 != null && Param12.IsEnabled)
            {
                if (Param12.Value.ToString() == StringResources.ReadInternedString(68743) || Param12.Value.ToString() == StringResources.ReadInternedString(68746))
                    Param13.IsHidden = ResourceReader.ReadInt32(32080) != 0;
                else
                    Param13.IsHidden = ResourceReader.ReadInt32(32084) != 0;
            }
            else
            {
                // A missing or disabled Param12 gives Param13 a third, separate flag.
                Param13.IsHidden = ResourceReader.ReadInt32(32088) != 0;
            }
        }

        /// <summary>
        /// Méthode permettant de définir les types de débourrage proposés
        /// </summary>
        protected void SetModeDeburringType()
        {
            // Same label as Param1 in DisplayParameters, so the choices built here are the values
            // that method tests.
            var DeburringType = Parameters.FirstOrDefault(c_Param => c_Param.Text == StringResources.ReadInternedString(139349));

            // If no parameter has this label, nothing changes.
            if (DeburringType != null)
            {
                // A new list is built on each call and replaces Values as a whole, so repeated
                // calls never pile up duplicate choices; the order is Value1, Value2, Value3.
                var Values = new List<AssistantParameterValue>();
                var Value1 = new AssistantParameterValue();
                Value1.Description = StringResources.ReadInternedString(73641);
                // The Format is the text that DisplayParameters compares the parameter's value
                // against, and the Description goes with it.
                Value1.Format = StringResources.ReadInternedString(68743);
                Values.Add(Value1);

                var Value2 = new AssistantParameterValue();
                Value2.Description = StringResources.ReadInternedString(73674);
                Value2.Format = StringResources.ReadInternedString(68746);
                Values.Add(Value2);

                var Value3 = new AssistantParameterValue();
                Value3.Description = StringResources.ReadInternedString(73723);
                Value3.Format = StringResources.ReadInternedString(69000);
                Values.Add(Value3);
                DeburringType.Values = Values;
            }
        }
        #endregion       
    }
}
