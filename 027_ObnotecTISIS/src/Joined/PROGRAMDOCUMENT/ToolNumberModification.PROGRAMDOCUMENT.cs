// Names the document tool manager uses on a tool number modification.
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    public partial class ToolNumberModification
    {
        private bool echoMode;

        /// <summary>The tool before the modification (<see cref="OldTool"/>).</summary>
        public Tool Tool
        {
            get { return OldTool; }
            set { OldTool = value; }
        }

        /// <summary>The tool number before the modification.</summary>
        public int OriginalValue
        {
            get { return OldTool != null ? OldTool.ToolNumber : 0; }
        }

        /// <summary>The tool number after the modification.</summary>
        public int NewValue
        {
            get { return NewTool != null ? NewTool.ToolNumber : 0; }
        }

        /// <summary>True when the new tool keeps the old tool number.</summary>
        public bool AreNotModified
        {
            get { return OriginalValue == NewValue; }
        }

        /// <summary>The modification is echoed to the other tools of the article.</summary>
        public bool EchoMode
        {
            get { return echoMode; }
            set
            {
                echoMode = value;
                OnPropertyChanged();
            }
        }
    }
}
