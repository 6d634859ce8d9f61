/*
 * Gives the DT13_5 variant of the variable-initialization assistant its own fixed choices for the
 * guide-bush type and extractor type parameters. The constructor runs the base setup, then each
 * override looks up its parameter in the inherited Parameters collection by keyword. If the
 * parameter is found, the override replaces its Values with a hard-coded list of ID and Reference
 * pairs taken from Resources. Graphic elements are fetched only after both lists are in place.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT13_5
{
    /// <summary>
    /// Inherits the parameter collection, keyword lookup and graphic-element handling from
    /// VariableInitializationElementAssistant, and overrides only the two methods that fill in
    /// value lists.
    /// </summary>
    public class VariableInitializationElementAssistantDT13_5 : VariableInitializationElementAssistant
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <b>VariableInitializationElementAssistantDT13_5</b> class.</summary>
        public VariableInitializationElementAssistantDT13_5(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // These calls run after the base constructor has finished, so Parameters is whatever
            // the base setup left in it. GetGraphicElements comes last, which means it runs with
            // the DT13_5 value lists already assigned.
            SetGuideBushTypeParameter();
            SetExtratorType();
            GetGraphicElements();
        }
        #endregion

        #region VariableInitializationElementAssistant Members

        #region protected

        /// <summary>
        /// Set GuideBushTypeParameter
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // Matches on the ID returned by KeywordManager for the guide-bush keyword.
            // FirstOrDefault takes the first match if several parameters share that ID, and
            // returns null if none does.
            AssistantParameter _GuideBushTypeParameter = Parameters.FirstOrDefault(x => x.ID == KeywordManager.GetKeyword(EnumKeywordName.GuideBushTypeKeyword));

            // If no parameter carries the keyword, the method returns without doing anything, and
            // no list is built.
            if (_GuideBushTypeParameter != null)
            {
                //Valeur pour l'Embi
                List<AssistantParameterValue> _GuideBushTypeParameterValues = new List<AssistantParameterValue>();
                // Each entry pairs a display ID with a Reference, both read from Resources. The
                // list keeps the order in which entries are added, so the five choices appear in
                // exactly this order.
                AssistantParameterValue _GuideBushTypeParameterValueEBImportantDTx = new AssistantParameterValue();
                _GuideBushTypeParameterValueEBImportantDTx.ID = Resources.EBImportantx;
                _GuideBushTypeParameterValueEBImportantDTx.Reference = Resources.neg1;
                _GuideBushTypeParameterValues.Add(_GuideBushTypeParameterValueEBImportantDTx);

                //Valeur pour le Basi-Stop
                AssistantParameterValue _GuideBushTypeParameterValueBasiStopDTx = new AssistantParameterValue();
                _GuideBushTypeParameterValueBasiStopDTx.ID = Resources.BasiStopx;
                _GuideBushTypeParameterValueBasiStopDTx.Reference = Resources.pos11;
                _GuideBushTypeParameterValues.Add(_GuideBushTypeParameterValueBasiStopDTx);

                //Valeur pour l'Embi
                AssistantParameterValue _GuideBushTypeParameterValueEBInstationaryDTx = new AssistantParameterValue();
                _GuideBushTypeParameterValueEBInstationaryDTx.ID = Resources.EBInstationaryx;
                _GuideBushTypeParameterValueEBInstationaryDTx.Reference = Resources.neg0;
                _GuideBushTypeParameterValues.Add(_GuideBushTypeParameterValueEBInstationaryDTx);

                //Valeur pour le Minibushes
                AssistantParameterValue _GuideBushTypeParameterValueMinibushesDTx = new AssistantParameterValue();
                _GuideBushTypeParameterValueMinibushesDTx.ID = Resources.Minibushesx;
                _GuideBushTypeParameterValueMinibushesDTx.Reference = Resources.pos30;
                _GuideBushTypeParameterValues.Add(_GuideBushTypeParameterValueMinibushesDTx);

                //Valeur pour le Ti2Mi1
                AssistantParameterValue _GuideBushTypeParameterValueTi2Mi1DTx = new AssistantParameterValue();
                _GuideBushTypeParameterValueTi2Mi1DTx.ID = Resources.Ti2Mi1x;
                _GuideBushTypeParameterValueTi2Mi1DTx.Reference = Resources.pos1;
                _GuideBushTypeParameterValues.Add(_GuideBushTypeParameterValueTi2Mi1DTx);

                // Assigns a new list rather than adding to the old one, so any values the
                // parameter held before are dropped.
                _GuideBushTypeParameter.Values = _GuideBushTypeParameterValues;
            }
        }

        /// <summary>
        /// Set ExtractorType
        /// </summary>
        protected override void SetExtratorType()
        {
            // Works like the guide-bush lookup but matches the extractor-type keyword. It returns
            // null, and nothing is changed, when no parameter has that ID.
            AssistantParameter _ExtratorTypeParameter = Parameters.FirstOrDefault(x => x.ID == KeywordManager.GetKeyword(EnumKeywordName.ExtractorTypeKeyword));

            if (_ExtratorTypeParameter != null)
            {
                //Valeur x
                List<AssistantParameterValue> _ExtractorTypeParameterValues = new List<AssistantParameterValue>();
                AssistantParameterValue _ExtractorTypeParameterValueBasi1DTx = new AssistantParameterValue();
                // Unlike the later entries, this first entry sets both ID and Reference to empty
                // literals instead of Resources values.
                _ExtractorTypeParameterValueBasi1DTx.ID = "";
                _ExtractorTypeParameterValueBasi1DTx.Reference = "";
                _ExtractorTypeParameterValues.Add(_ExtractorTypeParameterValueBasi1DTx);

                AssistantParameterValue _ExtractorTypeParameterValueCounterDrawerDTx = new AssistantParameterValue();
                _ExtractorTypeParameterValueCounterDrawerDTx.ID = Resources.CounterDrawerx;
                _ExtractorTypeParameterValueCounterDrawerDTx.Reference = Resources.pos2;
                _ExtractorTypeParameterValues.Add(_ExtractorTypeParameterValueCounterDrawerDTx);

                AssistantParameterValue _ExtractorTypeParameterValueBasi1DT = new AssistantParameterValue();
                _ExtractorTypeParameterValueBasi1DT.ID = Resources.Basi1DTx;
                _ExtractorTypeParameterValueBasi1DT.Reference = Resources.pos11;
                _ExtractorTypeParameterValues.Add(_ExtractorTypeParameterValueBasi1DT);

                AssistantParameterValue _ExtractorTypeParameterValueBasi1DLx = new AssistantParameterValue();
                _ExtractorTypeParameterValueBasi1DLx.ID = Resources.Basi1DLx;
                _ExtractorTypeParameterValueBasi1DLx.Reference = Resources.pos1024;
                _ExtractorTypeParameterValues.Add(_ExtractorTypeParameterValueBasi1DLx);
                // Replaces the parameter's previous values with these four entries, kept in the
                // order they were added.
                _ExtratorTypeParameter.Values = _ExtractorTypeParameterValues;
            }
        }
        #endregion
        #endregion
    }
}
