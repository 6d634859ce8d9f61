/*
 * Reports a tool mismatch between consecutive programs on a channel, holding the active tool
 * values of the source and destination. ErrorMessage formats DestinationActiveTool as a whole into
 * the pocket placeholder, so that text comes from its string conversion. ErrorDetails compares
 * pocket and program code and attaches each detail to the destination range of the inherited
 * ranges.
 */
namespace Obnotec.TISIS.ProgramingError
{
    using System.Collections.ObjectModel;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

    public class ToolError : SuccessionErrorBase
    {
        #region Constructors

        public ToolError()
        {
        }

        #endregion

        #region Fields

        private int channel;
        private ActiveToolValue sourceActiveTools;
        private ActiveToolValue destinationActiveTools;

        #endregion

        #region Properties

        public int Channel
        {
            get => this.channel;
            set => this.channel = value;
        }

        public ActiveToolValue SourceActiveTool
        {
            get => this.sourceActiveTools;
            set => this.sourceActiveTools = value;
        }

        public ActiveToolValue DestinationActiveTool
        {
            get => this.destinationActiveTools;
            set => this.destinationActiveTools = value;
        }

        public override string ErrorMessage => string.Format("Tools dont match. Tool '{0}' founded at line '{1}'. Pocket '{2}'.", this.EndBlockElement.RawValue, this.EndBlockElement.NextBlockElement.LineNumber, this.DestinationActiveTool);

        public override ObservableCollection<ErrorDetail> ErrorDetails
        {
            get
            {
                // Without both tool values there is nothing to compare, so null is returned
                // instead of a collection.
                if (this.SourceActiveTool == null || this.DestinationActiveTool == null)
                {
                    return null;
                }

                var errorDetails = new ObservableCollection<ErrorDetail>();
                if (this.SourceActiveTool.ProgramPocket != this.DestinationActiveTool.ProgramPocket)
                {
                    // Unlike the spindle details, tool details point at the destination range.
                    errorDetails.Add(new ErrorDetail(string.Format("Tool pocket must match {0} != {1}", this.SourceActiveTool.ProgramPocket, this.DestinationActiveTool.ProgramPocket), this.ranges.Destination));
                }

                // Pocket and code are checked independently, so a tool that differs in both yields
                // two details.
                if (this.SourceActiveTool.ProgramCode != this.DestinationActiveTool.ProgramCode)
                {
                    errorDetails.Add(new ErrorDetail(string.Format("Tool code must match {0} != {1}", this.SourceActiveTool.ProgramCode, this.DestinationActiveTool.ProgramCode), this.ranges.Destination));
                }

                // The collection is empty when pocket and code both match.
                return errorDetails;
            }
        }

        #endregion
    }
}
