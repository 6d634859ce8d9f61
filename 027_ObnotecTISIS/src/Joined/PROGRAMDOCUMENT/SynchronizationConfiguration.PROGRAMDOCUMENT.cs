// The synchronization numbering the program document inserts synchronizations with
// (ProgramDocumentBase.Synchronization.cs), and the text offsets of an operation. The numbering values are packed
// constants whose values are not in the code base: they throw NotSupportedException.
using System;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Configuration
{
    /// <summary>The numbering of the synchronizations (packed constants, not available).</summary>
    public static class Synchronization
    {
        public static int MIN_PROGRAM_COUNT_FOR_OPERATION_NAME
        {
            get { throw new NotSupportedException("Packed constant MIN_PROGRAM_COUNT_FOR_OPERATION_NAME is not available."); }
        }

        public static int FIRST_LINE_FOR_SYNCHRONIZATION
        {
            get { throw new NotSupportedException("Packed constant FIRST_LINE_FOR_SYNCHRONIZATION is not available."); }
        }

        public static int LAST_LINE_FOR_SYNCHRONIZATION
        {
            get { throw new NotSupportedException("Packed constant LAST_LINE_FOR_SYNCHRONIZATION is not available."); }
        }

        public static int SYNCHRONIZATION_GAP_BETWEEN_SYNCHRONIZATIONS
        {
            get { throw new NotSupportedException("Packed constant SYNCHRONIZATION_GAP_BETWEEN_SYNCHRONIZATIONS is not available."); }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public static class OperationLinesExtensions
    {
        extension(Operation _Operation)
        {
            /// <summary>The text offset where the operation starts (<see cref="Operation.StartOffset"/>).</summary>
            public int GetFirstLine() => _Operation.StartOffset;

            /// <summary>The text offset where the operation ends (<see cref="Operation.EndOffset"/>).</summary>
            public int GetLastLine() => _Operation.EndOffset;

            /// <summary>The operation that follows in the same channel (by start offset); null for the last one.</summary>
            public Operation GetNextOperation()
            {
                ProgramChannel channel = _Operation.ProgramChannel;
                if (channel == null || channel.Operations == null)
                    return null;
                return System.Linq.Enumerable.FirstOrDefault(
                    System.Linq.Enumerable.OrderBy(System.Linq.Enumerable.Where(channel.Operations, o => o != null && o != _Operation && o.StartOffset > _Operation.StartOffset), o => o.StartOffset));
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using ISOTextEditor;

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The text offset of the operation in the editor (the end of the text when there is no operation).</summary>
        protected static int GetOperationPosition(ProgramEditor _Editor, Operation _Operation)
        {
            if (_Operation != null)
                return _Operation.StartOffset;
            return _Editor != null && _Editor.TextEditor != null && _Editor.TextEditor.Document != null ? _Editor.TextEditor.Document.TextLength : 0;
        }
    }
}
