/*
 * Picks the WPF control that edits a given ISO assistant, based on the runtime type of the
 * assistant's `Function`. Move functions and move-to-reference functions get the dedicated move
 * control. Every other function gets the generic control, and the assistant is passed to the new
 * control.
 */
using System.Windows;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.Common.Assistant;
using assistantMove = Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using assistantMoveRef = Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Reference;
using Obnotec.TISIS.Controls.ISOAssistants.Move;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public static class ISOAssistantControlFactory
    {
        /// <summary>
        /// Builds a new control on every call. A null assistant throws when `Function` is read, and
        /// a null `Function` falls through to the generic control.
        /// </summary>
        public static FrameworkElement CreateAssistantControl(ISOAssistantBase _Assistant)
        {
            // moves
            if (_Assistant.Function is assistantMove.MoveFunction || (_Assistant.Function is assistantMoveRef.MoveAxesToReferenceFunction))
            {
                MoveISOAssistantControl MoveAssistantControl = new MoveISOAssistantControl();
                MoveAssistantControl.ISOAssistant = _Assistant;

                return MoveAssistantControl;
            }
            else {
                //Generic
                GenericISOAssistantControl GenericAssistantControl = new GenericISOAssistantControl();
                GenericAssistantControl.ISOAssistant = _Assistant;
                return GenericAssistantControl;
            }
        }
    }
}
