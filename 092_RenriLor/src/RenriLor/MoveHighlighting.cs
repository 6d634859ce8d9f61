/*
 * Highlight state of a move: whether it is on, whether a mouse click ends it, and its color.
 */
using System.Drawing;

namespace RenriLor
{
    class MoveHighlighting
    {
        internal bool IsHighlighted { get; set; }

        internal bool EndHighlightingOnMouseClick { get; set; }

        internal Color HighlightColor { get; set; }
    }
}
