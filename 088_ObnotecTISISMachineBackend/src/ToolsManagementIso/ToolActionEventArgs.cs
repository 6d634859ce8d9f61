/*
 * Carries the action kind and the affected Tool as event data for tool-action events. Neither
 * setter validates, so Tool stays null and Action keeps its default unless assigned.
 */
using System;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.MachineBackend.ToolsManagementIso
{
    public class ToolActionEventArgs : EventArgs
    {
        private EnumEventToolAction _Action;
        private Tool _Tool;

        public EnumEventToolAction Action
        {
            get
            {
                return _Action;
            }

            set
            {
                _Action = value;
            }
        }

        public Tool Tool
        {
            get
            {
                return _Tool;
            }

            set
            {
                _Tool = value;
            }
        }
    }
}
