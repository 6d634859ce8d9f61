/*
 * Holds the highlight state: whether something is highlighted, whether a mouse click should end
 * the highlighting, and the colour to use. All three are plain read-write properties with no
 * validation or change notification, so they can be set in any order.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data;
using AntiDebugging;
using mwGeometricalDefines;
using mwToolpathDefines;
using Obnotec.ISIS.ISOAnalyzer.Classes;
using System.Windows.Forms.Integration;
using Obnotec.ISIS.ISOAnalyzer.UI.Controls.TextEditor;
using CADCAMInterface;
using System.Windows.Media;
using OpenTK.Graphics.OpenGL;
using MeldeRix;
namespace AntiDebugging
{
    class HighlightSettings
    {
        private bool isHighlighted;
        private bool endHighlightingOnMouseClick;
        /// <summary>
        /// Until it is set, this is the default System.Drawing.Color, and both flags start as
        /// false.
        /// </summary>
        private System.Drawing.Color highlightColor;
        public HighlightSettings()
        {
        }
        internal bool IsHighlighted
        {
            get
            {
                return isHighlighted;
            }
            set
            {
                isHighlighted = value;
            }
        }
        /// <summary>
        /// The flag is only stored here; nothing in this class reacts to a mouse click.
        /// </summary>
        internal bool EndHighlightingOnMouseClick
        {
            get
            {
                return endHighlightingOnMouseClick;
            }
            set
            {
                endHighlightingOnMouseClick = value;
            }
        }
        internal System.Drawing.Color HighlightColor
        {
            get
            {
                return highlightColor;
            }
            set
            {
                highlightColor = value;
            }
        }
    }
}
