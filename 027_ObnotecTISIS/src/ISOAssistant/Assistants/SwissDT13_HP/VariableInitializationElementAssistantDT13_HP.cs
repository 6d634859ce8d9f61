/*
 * Derives from VariableInitializationElementAssistant and overrides two setters to supply its own
 * choice lists for the guide bush type and extractor parameters. After the base constructor, the
 * constructor calls SetPreparationList, then the two overridden setters, and finally
 * DisplayInformationAssistant, so the lists exist before the information is displayed. Each coded
 * entry's Value is a localized label followed by its two-digit code in parentheses, while
 * TagObject keeps only the bare code. Because both setters are overrides, any call to them through
 * the base type runs these versions.
 */
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Assistants.Custom;
using GaldaTroesources;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT13_HP
{
    public class VariableInitializationElementAssistantDT13_HP : VariableInitializationElementAssistant
    {
        #region Constructors

        /// <summary>
        /// Creates an instance of <see cref="VariableInitializationElementAssistantDT13_HP"/>.
        /// </summary>
        /// <param name="_Function">Function containing APT movements.</param>
        /// <param name="_ProgramEditor">Program editor.</param>
        /// <param name="_Unit"><see cref="EnumUnit"/></param>
        /// <param name="_FeedMode"><see cref="EnumFeedMode"/></param>
        public VariableInitializationElementAssistantDT13_HP(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // SetPreparationList is not overridden in this class, so the inherited version runs
            // here, before the two setters.
            this.SetPreparationList();

            // Each of these calls replaces its parameter's entire value list, so whatever list the
            // parameter held before is lost.
            this.SetGuideBushTypeParameter();
            this.SetExtratorType();
            DisplayInformationAssistant(_Function, _ProgramEditor);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Set guide bush type values.
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // FirstOrDefault yields null when no parameter meets the condition. The guard then
            // leaves the parameter list untouched and nothing is assigned.
            AssistantParameter _guideBushtype = this.AssistantParameterList.FirstOrDefault(x => x.GetHashCode().Equals("6789263A07E89E808A60265B2E0ABB2B"));
            if (_guideBushtype != null)
            {
                List<AssistantParameterValue> _AssistantParameterValueList = new List<AssistantParameterValue>();

                // Codes run 00, 11, 22, 33 and 44, one entry each, in that order. For example, the
                // entry built from NA_00285 displays its label plus "(11)" and stores "11" as
                // TagObject, so the displayed text and the stored code differ only by the label.
                AssistantParameterValue _AssistantParameterValueNone = new AssistantParameterValue();
                _AssistantParameterValueNone.Value = LocalizationManager.GetString("NA_00283") + "(00)";
                _AssistantParameterValueNone.TagObject = "00";
                _AssistantParameterValueList.Add(_AssistantParameterValueNone);

                AssistantParameterValue _AssistantParameterValuePush = new AssistantParameterValue();
                _AssistantParameterValuePush.Value = LocalizationManager.GetString("NA_00285") + "(11)";
                _AssistantParameterValuePush.TagObject = "11";
                _AssistantParameterValueList.Add(_AssistantParameterValuePush);

                AssistantParameterValue _AssistantParameterValuePull = new AssistantParameterValue();
                _AssistantParameterValuePull.Value = LocalizationManager.GetString("NA_00284") + "(22)";
                _AssistantParameterValuePull.TagObject = "22";
                _AssistantParameterValueList.Add(_AssistantParameterValuePull);

                // The localization keys do not follow the code order (NA_00285 gives 11 and
                // NA_00284 gives 22), so list position is set by the order of these Add calls, not
                // by the key numbers.
                AssistantParameterValue _AssistantParameterValuePullTappingMachine = new AssistantParameterValue();
                _AssistantParameterValuePullTappingMachine.Value = LocalizationManager.GetString("NA_00286") + "(33)";
                _AssistantParameterValuePullTappingMachine.TagObject = "33";
                _AssistantParameterValueList.Add(_AssistantParameterValuePullTappingMachine);

                AssistantParameterValue _AssistantParameterValueOpposite = new AssistantParameterValue();
                _AssistantParameterValueOpposite.Value = LocalizationManager.GetString("NA_00287") + "(44)";
                _AssistantParameterValueOpposite.TagObject = "44";
                _AssistantParameterValueList.Add(_AssistantParameterValueOpposite);

                // Five entries are assigned in one step, replacing any earlier list on this
                // parameter.
                _guideBushtype.AssistantParameterValueList = _AssistantParameterValueList;
            }
        }

        /// <summary>
        /// Set type of extraction.
        /// </summary>
        protected override void SetExtratorType()
        {
            // This uses the same lookup and null guard as the guide bush setter; when nothing is
            // found, the extractor list stays as it was.
            AssistantParameter _Extractor = this.AssistantParameterList.FirstOrDefault(x => x.GetHashCode().Equals("DBE296246A0F3B20195056995A8ABE71"));
            if (_Extractor != null)
            {
                List<AssistantParameterValue> _AssistantParameterValueList = new List<AssistantParameterValue>();

                // Unlike the guide bush list, the first extractor entry has empty Value and
                // TagObject, so it carries no code. The coded entries that follow use 11, 22 and
                // 33 only, with no 00 or 44.
                AssistantParameterValue _AssistantParameterValueNone = new AssistantParameterValue();
                _AssistantParameterValueNone.Value = "";
                _AssistantParameterValueNone.TagObject = "";
                _AssistantParameterValueList.Add(_AssistantParameterValueNone);

                AssistantParameterValue _AssistantParameterValueClamping = new AssistantParameterValue();
                _AssistantParameterValueClamping.Value = LocalizationManager.GetString("NA_00289") + "(11)";
                _AssistantParameterValueClamping.TagObject = "11";
                _AssistantParameterValueList.Add(_AssistantParameterValueClamping);

                // Here too key order differs from code order: NA_00288 gives 22 while NA_00289
                // gives 11, and the Add order fixes positions 1, 2 and 3.
                AssistantParameterValue _AssistantParameterValueProcess = new AssistantParameterValue();
                _AssistantParameterValueProcess.Value = LocalizationManager.GetString("NA_00288") + "(22)";
                _AssistantParameterValueProcess.TagObject = "22";
                _AssistantParameterValueList.Add(_AssistantParameterValueProcess);

                AssistantParameterValue _AssistantParameterValueClampingProcess = new AssistantParameterValue();
                _AssistantParameterValueClampingProcess.Value = LocalizationManager.GetString("NA_00290") + "(33)";
                _AssistantParameterValueClampingProcess.TagObject = "33";
                _AssistantParameterValueList.Add(_AssistantParameterValueClampingProcess);

                // Four entries are assigned: the empty one at index 0, then codes 11, 22 and 33.
                _Extractor.AssistantParameterValueList = _AssistantParameterValueList;
            }
        }

        #endregion Methods
    }
}
