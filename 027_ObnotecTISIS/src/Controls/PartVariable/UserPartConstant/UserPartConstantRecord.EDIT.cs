// The record the user-constant control shows (its content): the grid where a new
// variable is typed and the deletion of a variable from the control's list.
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable.UserPartConstant
{
    public class UserPartConstantRecord : UserControl
    {
        public UserPartConstantRecord()
        {
            GridNewVariable = new Grid();
        }

        /// <summary>The grid where a new variable is typed (disabled while another one is new or edited).</summary>
        public Grid GridNewVariable { get; }

        /// <summary>Removes the variable from the list of the control that shows the record; false when it was not in it.</summary>
        public bool DeletePartVariable(PartVariableValue _PartVariable)
        {
            UserPartConstantControl lOwner = Parent as UserPartConstantControl;
            if (lOwner?.PartVariables == null || _PartVariable == null)
                return false;
            bool lRemoved = lOwner.PartVariables.Remove(_PartVariable);
            if (lRemoved)
                lOwner.PartVariableChanged = true;
            return lRemoved;
        }
    }
}
