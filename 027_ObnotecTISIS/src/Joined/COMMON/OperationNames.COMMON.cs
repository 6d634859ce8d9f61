// The operation's description as the operation title converter names it: the operation's title (Title).
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Converters
{
    internal static class OperationNames
    {
        extension(Operation _Operation)
        {
            /// <summary>The operation's description (Title).</summary>
            public string Description
            {
                get { return _Operation.Title; }
            }
        }
    }
}
