/*
 * Declares a part variable whose EnumVariableCategory can be read and set.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Controls.PartVariable
{
    public interface IPartVariable
    {
        EnumVariableCategory Category { get; set; }
    }
}
