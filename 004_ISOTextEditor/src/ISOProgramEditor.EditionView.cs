// The main program's edition menu bar and edition view call these on the
// multi-channel editor: block renumbering, operation markers, the shown and all editors, the
// edition right and the editor-list event under its other name.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib.Part.Data;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor
    {
        private static readonly Regex s_BlockNumber = new Regex(@"^(\s*)[Nn]\d+", RegexOptions.Compiled);

        /// <summary>
        /// Renumbers the numbered blocks (lines opening with N and digits) of every channel: the
        /// first gets the increment, each next one the increment more.
        /// </summary>
        public void RenumberBlocsNumber(int _Increment)
        {
            if (ProgramEditors == null || _Increment <= 0)
                return;
            foreach (ProgramEditor lEditor in ProgramEditors)
            {
                TextDocument lDocument = lEditor.Document;
                if (lDocument == null)
                    continue;
                int lNumber = 0;
                lDocument.BeginUpdate();
                try
                {
                    foreach (DocumentLine lLine in lDocument.Lines)
                    {
                        string lText = lDocument.GetText(lLine.Offset, lLine.Length);
                        Match lMatch = s_BlockNumber.Match(lText);
                        if (!lMatch.Success)
                            continue;
                        lNumber += _Increment;
                        string lIndent = lMatch.Groups[1].Value;
                        lDocument.Replace(lLine.Offset + lIndent.Length, lMatch.Length - lIndent.Length, "N" + lNumber);
                    }
                }
                finally
                {
                    lDocument.EndUpdate();
                }
            }
        }

        /// <summary>
        /// Inserts an operation marker line (G920 with the operation number and zoom code when
        /// given) before the caret line of the editor being worked in.
        /// </summary>
        public void InsertOperationMarker(string _OperationNumber, string _ZoomCode)
        {
            ICSharpCode.AvalonEdit.TextEditor lEditor = CurrentEditor;
            if (lEditor == null || lEditor.Document == null)
                return;
            string lMarker = "G920";
            if (!string.IsNullOrEmpty(_OperationNumber))
                lMarker += " " + _OperationNumber;
            if (!string.IsNullOrEmpty(_ZoomCode))
                lMarker += " " + _ZoomCode;
            DocumentLine lLine = lEditor.Document.GetLineByOffset(Math.Min(lEditor.CaretOffset, lEditor.Document.TextLength));
            lEditor.Document.Insert(lLine.Offset, lMarker + Environment.NewLine);
        }

        /// <summary>The editors shown (the channels of the program in view).</summary>
        public ObservableCollection<ProgramEditor> FavouritesEditors => ProgramEditors;

        /// <summary>The editors of every program (<see cref="AllProgramEditors"/>).</summary>
        public Dictionary<Program, ObservableCollection<ProgramEditor>> ShortcutsEditors => AllProgramEditors;

        /// <summary>Raised when the mouse enters the zones of an operation.</summary>
        public event EventHandler<Data.OperationEventArgs> OnOperationMouseOver;

        /// <summary>Tells the listeners the mouse is over the zones of the operation.</summary>
        public void RaiseOperationMouseOver(Operation _Operation)
        {
            OnOperationMouseOver?.Invoke(this, new Data.OperationEventArgs(_Operation));
        }

        /// <summary>The editor-list event (<see cref="OnAllProgramEditorListChanged"/>).</summary>
        public event EventHandler<AllProgramEditorListChangedEventArgs> AllProgramEditorListChanged
        {
            add { OnAllProgramEditorListChanged += value; }
            remove { OnAllProgramEditorListChanged -= value; }
        }

        /// <summary>Allows or forbids the edition of the channels (<see cref="IsEditable"/>).</summary>
        public void SetEditionAllowed(bool _Allowed)
        {
            IsEditable = _Allowed;
        }

        public partial class AllProgramEditorListChangedEventArgs
        {
            /// <summary>The document must be analysed again (<see cref="AnalyzeNeeded"/>).</summary>
            public bool RefreshDocument => AnalyzeNeeded;
        }
    }
}
