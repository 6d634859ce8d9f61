// The inputs of an analysis under the names the PTO analyzer and the time
// computation call them: the unit of the part, its variables, the merge of rebuilt steps.
using System.Collections.ObjectModel;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class AnalysisInputNames
    {
        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Sets the analysis unit from the part's unit (inch stays inch, anything else is mm).</summary>
            public void SetUnit(Obnotec.DNCLib.EnumUnit _Unit)
            {
                _Config.SetUnit(_Unit == Obnotec.DNCLib.EnumUnit.INCH ? Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.INCH : Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.MM);
            }
        }

        extension(PartFile _Part)
        {
            /// <summary>The variable values of the part (the declared PartVariables).</summary>
            public ObservableCollection<PartVariableValue> PartInfosList => _Part.PartVariables;
        }

        extension(ProgramEditor.SynchronizedStep _Step)
        {
            /// <summary>Copies the rebuilt step into the step it replaces, so what is bound to that step sees the new values (<see cref="ProgramEditor.SynchronizedStep.CopyTo"/>).</summary>
            public void MergeWith(ProgramEditor.SynchronizedStep _OtherStep)
            {
                _Step.CopyTo(_OtherStep);
            }
        }
    }

    public partial class DocumentAnalyzer
    {
        /// <summary>True when the operation's ISO text differs from the editor's text over the operation's range.</summary>
        private static bool StepCompare(Operation _Operation, ProgramEditor _Editor, ProgramEditor.SynchronizedStep _Step)
        {
            var document = _Editor?.Document;
            if (_Operation == null || document == null)
                return false;
            int length = _Operation.EndOffset - _Operation.StartOffset;
            if (_Operation.StartOffset < 0 || length < 0 || _Operation.EndOffset > document.TextLength)
                return true;
            return document.GetText(_Operation.StartOffset, length) != (_Operation.ISOCode ?? string.Empty);
        }
    }
}
