/*
 * A concrete ErrorBase kind that adds no state or behaviour of its own.
 */
using ICSharpCode.AvalonEdit.Document;

namespace ISOTextEditor.Errors
{
    public partial class SynchronizationError
        : ErrorBase
    {
        public SynchronizationError()
            : base()
        {
        }
    }
}
