/*
 * Serves as the abstract base for tool-indexing assistants. Its constructor only passes its
 * arguments to the base class, so the indexing-type choices stay unset until a derived assistant
 * calls SetToolIndexingType. Because that method is virtual, derived assistants can also override
 * it. The method fills the "@TYPE" parameter with four entries in a fixed order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.Localization;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Tool indexing assistant base class.
    /// </summary>
    public abstract class ToolIndexingAssistant : ISOAssistantBase
    {
        #region Constructors

        /// <summary>
        /// Constructor of the ISO assistant
        /// </summary>
        /// <param name="_Function">Editor's function.</param>
        /// <param name="_ProgramEditor">ISO Program Editor.</param>
        /// <param name="_Unit">Unit used by the function</param>
        /// <param name="_FeedMode">Type of Feed</param>
        protected ToolIndexingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }

        #endregion //Constructors

        #region IndexingType

        /// <summary>
        /// Set the tool indexing type.
        /// </summary>
        protected virtual void SetToolIndexingType()
        {
            // FirstOrDefault gives null when no parameter has code "@TYPE", and the method then
            // returns without changing anything.
            AssistantParameter IndexingType = this.Parameters.FirstOrDefault(Parameter => Parameter.Code == "@TYPE");
            if (IndexingType == null)
            {
                return;
            }
            // The list is built in this order: empty, L50 mode, L55 mode, L52 mode. Only the L55
            // and L52 entries store their own codes.
            List<AssistantParameterValue> PossibleValues = new List<AssistantParameterValue>();

            // The leading entry sets both DisplayValue and StorageValue explicitly instead of
            // keeping the defaults.
            AssistantParameterValue EmptyValue = new AssistantParameterValue();
            EmptyValue.DisplayValue = "";
            EmptyValue.StorageValue = "";
            PossibleValues.Add(EmptyValue);

            AssistantParameterValue PositionValue = new AssistantParameterValue();
            PositionValue.DisplayValue = Resources.ModeL50;
            PositionValue.StorageValue = "";
            PossibleValues.Add(PositionValue);

            AssistantParameterValue ExpressionValue = new AssistantParameterValue();
            ExpressionValue.DisplayValue = Resources.ModeL55;
            ExpressionValue.StorageValue = "L55";
            PossibleValues.Add(ExpressionValue);

            // L52 is added after L55, so it comes last, and moving the Add calls changes the list
            // order.
            AssistantParameterValue ExpressionValue2 = new AssistantParameterValue();
            ExpressionValue2.DisplayValue = Resources.ModeL52;
            ExpressionValue2.StorageValue = "L52";

            PossibleValues.Add(ExpressionValue2);

            // The assignment replaces any list the parameter already held. An override that calls
            // this base method first can afterwards edit or replace the result.
            IndexingType.PossibleValues = PossibleValues;
        }
        #endregion // IndexingType
    }
}
