#region Library

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Common.Utils;
using Obnotec.TISISDiff.Compare;
using Obnotec.TISISDiff.Diff.IsoDiff.Colorize;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;

#endregion

namespace Obnotec.TISISDiff.Diff.IsoDiff
{
    using Diff = Obnotec.TISIS.Common.Utils.Diff;

    /// <summary>
    /// Class to manage diffs between ISO programs.
    /// </summary>
    public class IsoDiff : Obnotec.TISISDiff.Compare.Diff, IDisposable
    {
        /// <summary>
        /// Gets or sets if previous diff exists.
        /// </summary>
        public bool IsPreviousDiff
        {
            get { return _IsPreviousDiff; }
            set
            {
                bool _OldIsPreviousDiff = _IsPreviousDiff;
                _IsPreviousDiff = value;
                OnPropertyChanged("IsPreviousDiff", _OldIsPreviousDiff, value);
            }
        }

        /// <summary>
        /// Gets or sets if next diff exists.
        /// </summary>
        public bool IsNextDiff
        {
            get { return _IsNextDiff; }
            set
            {
                bool _OldIsNextDiff = _IsNextDiff;
                _IsNextDiff = value;
                OnPropertyChanged("IsNextDiff", _OldIsNextDiff, value);
            }
        }

        /// <summary>
        /// Gets or sets if the iso diff is updated.
        /// </summary>
        public bool IsUpdate
        {
            get { return _IsUpdate; }
            set { _IsUpdate = value; }
        }

        /// <summary>
        /// Variable containing if next diff exists.
        /// </summary>
        private bool _IsNextDiff=false;

        /// <summary>
        /// Variable containing if previous diff exists.
        /// </summary>
        private bool _IsPreviousDiff=false;

        /// <summary>
        /// Variable containing if the iso diff is updated.
        /// </summary>
        private bool _IsUpdate = false;

        /// <summary>
        /// Variable containing the iso editor editing the left program.
        /// </summary>
        private IsoEditor _LeftEditor;

        /// <summary>
        /// Gets or sets the iso editor editing the left program.
        /// </summary>
        private IsoEditor LeftEditor
        {
            get { return _LeftEditor; }
            set { _LeftEditor = value; }
        }

        /// <summary>
        /// Variable containing the iso editor editing the right program.
        /// </summary>
        private IsoEditor _RightEditor;

        /// <summary>
        /// Gets or sets the iso editor editing the right program.
        /// </summary>
        private IsoEditor RightEditor
        {
            get { return _RightEditor; }
            set { _RightEditor = value; }
        }

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        public IsoDiff()
        {

        }

        /// <summary>
        /// Updates the editors to compare and sets it as modified.
        /// </summary>
        public void UpdateEditors(IsoEditor _LeftEditor, IsoEditor _RightEditor)
        {
            this.LeftEditor = _LeftEditor;
            this.RightEditor = _RightEditor;
            this.IsUpdate = true;
            this.IsDiff = true;
        }
        #endregion

        #region private_function

        /// <summary>
        /// Gets the close parenthesis index.
        /// </summary>
        private int GetCloseParenthesis(string _Str, int _Start = 0)
        {
            // Starts at -1 because the scan begins on the opening parenthesis itself, which raises
            // the depth to 0; a ')' seen at depth 0 then closes that first '('.
            int nbOpenIntoClose = -1;
            int Position = _Start;
            int PositionClose = -1;
            if (_Start < _Str.Length)
            {
                for (int I = _Start; I < _Str.Length; I++)
                {
                    char c = _Str[I];
                    // Returns the index of the ')' that matches the '(' at _Start, even when
                    // nested pairs come first. For "(A(B)C)" starting at 0 the result is 6.
                    if (c.Equals(')') && nbOpenIntoClose == 0)
                        return Position;
                    if (c.Equals(')') && nbOpenIntoClose > 0)
                    {
                        PositionClose = Position;
                        nbOpenIntoClose--;
                    }
                    else
                        if (c.Equals('('))
                        nbOpenIntoClose++;
                    Position++;
                }
            }
            // Reached when no matching ')' exists. This is -1 unless a nested pair was closed, in
            // which case it is the position of the last ')' seen, so an unbalanced comment runs up
            // to that point.
            return PositionClose;
        }
        
        /// <summary>
        /// Gets the list of lines with information if the line is a comment and the offset of the text in the program.
        /// </summary>
        private List<Line> GetListOfLine(string _ProgramText)
        {
            // Splits one program line into alternating code and comment pieces. Each piece records
            // its offset inside the line so that the diff colouring can map it back onto the
            // editor document.
            List<Line> LinesOfProgram = new List<Line>();
            string Text = "";
            // A single-character line is treated apart. If it is a lone "\r", it is kept as one
            // code piece so that an empty line still yields an item to colour.
            bool OneLine = _ProgramText.Length == 1;
            int Offset = 0;
            for (int I = 0; I < _ProgramText.Length; I++)
            {
                char c = _ProgramText[I];
                if (c.Equals('('))
                {
                    if (!Text.Equals(""))
                    {
                        bool AfterIsSpace = false;
                        // A trailing space before a comment is taken off the code text and
                        // recorded in AfterIsSpace. The offset still advances by one, so the
                        // pieces that follow stay aligned with the editor text.
                        if(Text.LastIndexOf(' ') == Text.Length - 1)
                        {
                            Text=Text.Substring(0, Text.Length - 1);
                            AfterIsSpace = true;
                        }
                        bool BeforeIsSpace = Text.IndexOf(' ') == 0;

                        Line Line = new Line() { StartOffset = Offset, Text = Text, IsComment = false, BeforeIsSpace = BeforeIsSpace, AfterIsSpace = AfterIsSpace };
                        if(AfterIsSpace)
                            Line.Length++;

                        LinesOfProgram.Add(Line);
                        Offset =Offset+ Text.Length;
                        if(AfterIsSpace)
                            Offset++;
                        Text = "";
                    }
                    int CloseParenthesis = this.GetCloseParenthesis(_ProgramText, I);
                    // Without a matching ')', the '(' is dropped. It is added neither to a comment
                    // nor to Text, so the offsets of the pieces after it no longer count that
                    // character.
                    if (CloseParenthesis != -1 && CloseParenthesis > I)
                    {
                        string CommentText = _ProgramText.Substring(I, CloseParenthesis + 1 - I);
                        // This compares against Text.Length, which is always 0 here because Text
                        // was cleared or was already empty. AfterIsSpace is therefore true only
                        // when the comment's last space sits at index 0.
                        bool AfterIsSpace = CommentText.LastIndexOf(' ') != -1 && CommentText.LastIndexOf(' ') == Text.Length - 1;
                        bool BeforeIsSpace = CommentText.IndexOf(' ') == 0;
                        Line Line = new Line() { StartOffset = Offset, Text = CommentText, IsComment = true, BeforeIsSpace = BeforeIsSpace , AfterIsSpace = AfterIsSpace };
                        if(AfterIsSpace)
                            Line.Length++;

                        LinesOfProgram.Add(Line);
                        Offset =Offset+ CommentText.Length;
                        if(AfterIsSpace)
                            Offset++;
                        // Moves the loop past the comment. The loop's own increment then steps
                        // beyond the ')'.
                        I = CloseParenthesis;
                    }
                }
                else
                    Text += c.ToString();
            }
            if (Text.Equals("\r") & OneLine)
            {
                bool AfterIsSpace = Text.LastIndexOf(' ') != -1 && Text.LastIndexOf(' ') == Text.Length - 1;
                bool BeforeIsSpace = Text.IndexOf(' ') == 0;
                Line Line = new Line() { Text = Text, IsComment = false, BeforeIsSpace = BeforeIsSpace, AfterIsSpace = AfterIsSpace };
                LinesOfProgram.Add(Line);
            }
            // The trailing code piece is kept only when the line has more than one character and
            // the remainder is not just "\r". These trailing pieces get StartOffset 0, because the
            // initializer does not set it.
            if (!Text.Equals(""))
            {
                if (!Text.Equals("\r") && !OneLine)
                {
                    bool AfterIsSpace = Text.LastIndexOf(' ') != -1 && Text.LastIndexOf(' ') == Text.Length - 1;
                    bool BeforeIsSpace = Text.IndexOf(' ') == 0;
                    Line Line = new Line() { Text = Text, IsComment = false, BeforeIsSpace = BeforeIsSpace, AfterIsSpace = AfterIsSpace };
                    LinesOfProgram.Add(Line);
                }
            }
            return LinesOfProgram;
        }

        /// <summary>
        /// Gets the string at the line number in the program.
        /// </summary>
        private string GetStringOfIndex(string[] _SplitedString, int _Index)
        {
            // Missing lines read as "", so the shorter program compares as empty lines past its
            // end.
            if (_SplitedString.Length <= _Index)
                return "";
            return _SplitedString[_Index];
        }
     
        /// <summary>
        ///  Color a diff line in the program.
        /// </summary>
        private void ColorLine(string _Operation, List<Line> _LinesOfProgram, int _StartOffsetProgram, int _Line, EnumTypeResultDiff _TypeResultDiff, bool _IsLeft, bool _IsWithComment)
        {
            DiffIsoItem DiffItem = new DiffIsoItem() { LineNumber = _Line, TextLine = _LinesOfProgram };
            foreach (Line LineOfProgram in _LinesOfProgram)
            {
                if (!LineOfProgram.IsComment)
                {
                    // Code segments end one character before StartOffset + Length (an inclusive
                    // end), while comment segments below end at StartOffset + Length. The final
                    // argument to Segment tells the two apart.
                    int StartOffset = _StartOffsetProgram + LineOfProgram.StartOffset;
                    int EndOffset = StartOffset + LineOfProgram.Length - 1;
                    bool IsOneLine = _Operation.Equals("\r") && _LinesOfProgram.Count == 1;

                    if (LineOfProgram.AfterIsSpace)
                        EndOffset++;

                    Segment Segment = new Segment(StartOffset, EndOffset, _Line, _TypeResultDiff, IsOneLine, true);
                    DiffItem.Segments.Add(Segment);
                }
                else
                {
                    int StartOffset = _StartOffsetProgram + LineOfProgram.StartOffset;
                    int EndOffset = StartOffset + LineOfProgram.Length;
                    bool IsOneLine = _Operation.Equals("\r") && _LinesOfProgram.Count == 1;

                    // A comment that begins with a space starts its highlight one character later,
                    // so the leading space is left uncoloured.
                    if (LineOfProgram.BeforeIsSpace)
                        StartOffset++;
                    if (LineOfProgram.AfterIsSpace)
                        EndOffset++;

                    Segment Segment = new Segment(StartOffset, EndOffset, _Line, _TypeResultDiff, IsOneLine, false);
                    DiffItem.Segments.Add(Segment);
                }
            }
            this.AddDiffItem(DiffItem, _IsLeft, _IsWithComment);
        }

        /// <summary>
        /// Color a line when iso code is diff.
        /// </summary>
        private void ColorLine(List<Diff> _DiffsInLine, List<Line> _LeftLine, List<Line> _RightLine, int _Line, bool _IsWithComment)
        {
            int LeftLineStartOffset = LeftEditor.Document.GetLineByNumber(_Line).Offset;
            int RightLineStartOffset = RightEditor.Document.GetLineByNumber(_Line).Offset;

            // Only inserts and deletes are coloured. Inserts go to the right editor and deletes to
            // the left, and each changed operation colours every code and comment piece of that
            // line.
            foreach (Diff Diff in _DiffsInLine)
            {
                if (Diff.operation == Operation.INSERT)
                    this.ColorLine(Diff.text, _RightLine, RightLineStartOffset, _Line, EnumTypeResultDiff.Insert, false, _IsWithComment);
                else
                    if (Diff.operation == Operation.DELETE)
                        this.ColorLine(Diff.text, _LeftLine, LeftLineStartOffset, _Line, EnumTypeResultDiff.Delete, true, _IsWithComment);
            }
            // When the code matches, the comparison is repeated on the comments alone. If the
            // comments also match, the recursion stops, so no item is added for the line.
            if (_DiffsInLine.Count == 0)
            {
                string StringFromLeftLine = this.GetCommentFromLine(_LeftLine);
                string StringFromRightLine = this.GetCommentFromLine(_RightLine);
                if (StringFromLeftLine.Equals(StringFromRightLine))
                    return;
                List<Diff> DiffedLine = base.DiffLine(StringFromLeftLine, StringFromRightLine);
                this.ColorLine(DiffedLine, _LeftLine, _RightLine, _Line, _IsWithComment);
            }
        }

        /// <summary>
        /// Gets the comments from a list of line.
        /// </summary>
        private string GetCommentFromLine(IEnumerable<Line> _Lines)
        {
            string Code = "";
            IEnumerable<Line> LeftLines = _Lines;
            foreach (Line Line in LeftLines.Where(l => l.IsComment))
            {
                Code += Line.Text;
                if (Line.AfterIsSpace)
                    Code += " ";
            }
            return Code;
        }

        /// <summary>
        /// Gets the iso code from a list of line.
        /// </summary>
        private string GetIsoProgramFromLine(IEnumerable<Line> _Lines)
        {
            string Code = "";
            foreach (Line Line in _Lines.Where(l => !l.IsComment))
            {
                Code += Line.Text;
                if (Line.AfterIsSpace)
                    Code += " ";
            }
            return Code;
        }

        /// <summary>
        /// Gets the line count in the biggest ISO program.
        /// </summary>
        private int GetMaxLineNumber()
        {
            int LinesForFillEditor;
            // Pads the shorter editor with empty lines so both have the same LineCount. The
            // returned value is the shared count, for example 10 vs 7 pads the right editor with 3
            // lines and returns 10.
            if (this.RightEditor.Document.LineCount < this.LeftEditor.Document.LineCount)
            {
                LinesForFillEditor = this.LeftEditor.Document.LineCount - this.RightEditor.Document.LineCount;
                this.FillEditor(LinesForFillEditor, this.RightEditor);
                return this.RightEditor.Document.LineCount;
            }
            else
                if (this.LeftEditor.Document.LineCount < this.RightEditor.Document.LineCount)
            {
                LinesForFillEditor = this.RightEditor.Document.LineCount - this.LeftEditor.Document.LineCount;
                this.FillEditor(LinesForFillEditor, this.LeftEditor);
            }
            return this.LeftEditor.Document.LineCount;
        }

        /// <summary>
        /// Fill editor with empty rows.
        /// </summary>
        private void FillEditor(int _LinesForFillEditor, IsoEditor _Editor)
        {
            const string LINE_SEPARATOR = "\r";
            for (int i = 0; i < _LinesForFillEditor; i++)
            {
                // Each separator is added at the end of the current last line, so the document
                // grows by one line per pass.
                int EndOffset = _Editor.Document.GetLineByNumber(_Editor.Document.LineCount).EndOffset;
                _Editor.Document.Insert(EndOffset, LINE_SEPARATOR);
            }
            // The program text is synced after padding, so IsoProgram.TextLines matches the padded
            // document that DiffIso reads.
            _Editor.IsoProgram.UpdateText(_Editor.Document.Text);
        }

        #endregion

        #region public_function

        /// <summary>
        /// Diffs the two iso program and localize the diff without x and y diff.
        /// </summary>
        /// <param name="_IsWithComment">If set to <c>true</c> diff to comments.</param>
        public void DiffAllTextIso(bool _IsWithComment)
        {

            // Commands stay suspended while diff state is rebuilt, and Resume is reached on every
            // path out of this method.
            this.CommandManager.Suspend();

            NbDiff = 0;
            this.LeftEditor.DiffItems.Clear();
            this.RightEditor.DiffItems.Clear();
            // Line ends are normalised to "\n" and a final "\n" is appended, so the last line also
            // ends in a separator and lines can be counted by '\n'.
            string LeftProgramText = this.LeftEditor.IsoProgram.Text.Replace("\r", "\n") + "\n";
            string RightProgramText = this.RightEditor.IsoProgram.Text.Replace("\r", "\n") + "\n";
            List<Diff> AllProgramDiffed = this.DiffAllText(LeftProgramText, RightProgramText);

            string NewContentOfLeftProgram = "";
            string NewContentOfRightProgram = "";

            for (int I = 0; I < AllProgramDiffed.Count; I++)
            {
                Diff Diff = AllProgramDiffed[I];
                if (Diff.operation == Operation.EQUAL)
                {
                    // Before text that matches on both sides is appended, the side with fewer
                    // lines is padded with empty lines. This keeps equal text on the same line
                    // number in both programs; for example, 5 lines vs 3 lines adds 2 "\n" to the
                    // right side.
                    int NewContentEqualDiffOfLeftProgram = NewContentOfLeftProgram.Count(c => c == '\n');
                    int NewContentEqualDiffOfRightProgram = NewContentOfRightProgram.Count(c => c == '\n');

                    if (NewContentEqualDiffOfRightProgram != NewContentEqualDiffOfLeftProgram)
                    {
                        int nbEmptyItems = Math.Abs(NewContentEqualDiffOfRightProgram - NewContentEqualDiffOfLeftProgram);
                        string emptyItems = "";
                        for (; nbEmptyItems > 0; nbEmptyItems--)
                            emptyItems += "\n";

                        if (NewContentEqualDiffOfLeftProgram > NewContentEqualDiffOfRightProgram)
                        {
                            NewContentOfRightProgram += emptyItems;
                        }
                        else
                        {
                            NewContentOfLeftProgram += emptyItems;
                        }
                    }

                    NewContentOfLeftProgram += Diff.text;
                    NewContentOfRightProgram += Diff.text;
                }
                else if (Diff.operation == Operation.DELETE)
                {
                    NewContentOfLeftProgram += Diff.text;
                    if ((I + 1) < AllProgramDiffed.Count)
                    {
                        if (AllProgramDiffed[I + 1].operation == Operation.INSERT)
                        {
                            // The ratio is the edit distance over the longer length, in the range
                            // 0 to 1. A delete followed by an insert that is at most 50% different
                            // is placed side by side as a changed line. Otherwise the other side
                            // gets only blank lines, one per '\n' in the removed or added text.
                            if (ComputeLevenshteinDistance(Diff.text, AllProgramDiffed[I + 1].text) <= 0.50)
                            {
                                NewContentOfRightProgram += AllProgramDiffed[I + 1].text;
                                I++;
                            }
                            else
                                NewContentOfRightProgram = Diff.text.Where(c => c == '\n').Aggregate(NewContentOfRightProgram, (current, c) => current + "\n");
                        }
                        else
                            NewContentOfRightProgram = Diff.text.Where(c => c == '\n').Aggregate(NewContentOfRightProgram, (current, c) => current + "\n");

                    }
                    else
                        NewContentOfRightProgram = Diff.text.Where(c => c == '\n').Aggregate(NewContentOfRightProgram, (current, c) => current + "\n");


                }
                else if (Diff.operation == Operation.INSERT)
                {
                    NewContentOfRightProgram += Diff.text;
                    NewContentOfLeftProgram = Diff.text.Where(c => c == '\n').Aggregate(NewContentOfLeftProgram, (current, c) => current + "\n");
                }

            }
            // The editors are left untouched when the diff is empty, which happens when both
            // inputs are empty.
            if (AllProgramDiffed.Count > 0)
            {
                this.LeftEditor.IsoProgram.Text = NewContentOfLeftProgram;
                this.RightEditor.IsoProgram.Text = NewContentOfRightProgram;
            }
            this.CommandManager.Resume();
        }

        /// <summary>
        /// Computes the levenshtein distance.
        /// </summary>
        public static double ComputeLevenshteinDistance(string _FirstString, string _SecondString)
        {
            int n = _FirstString.Length;
            int m = _SecondString.Length;

            /**
             *Creating a matrix of dimension (n+1)*(m+1)
             * filled with zeroes inside it.
             */
            int[,] D = new int[(n + 1), (m + 1)];

            /**
             * Case-1: When the length of first string is 0, the distance is equal to the no. of characters(m)
             *         to add into the 1st String.
             * Example: _FirstString="" and _SecondString="AB" then distance should be 2, because we need to add 2 characters into _FirstString i.e. "AB" .
             */
            if (n == 0)
                return m;

            /**
             * Case-2: If the Length of Second string is 0, the distance is equal to the no. of characters(n)
             *         to add into the 2nd String.
             * Example: _FirstString="AB" and _SecondString="" then distance should be 2, because we need to add 2 characters into _SecondString i.e. "AB" .
             */
            if (m == 0)
                return n;


            /**
             * This loop is creating row vector in the matrix with indices starting from 0.
             * Example: if _FirstString=”PHIL” ,we will be having 0->P, 0->H, 0->I, 0->L as row vector.
             */
            for (int i = 0; i <= n; D[i, 0] = i++)
            {
            }

            /**
             * This loop is creating column vector in the matrix with indices starting from 0.
             * Example: if _SecondString=”PETER” ,we will be having 0->P, 0->E, 0->T, 0->E, 0->R as column vector.
             */
            for (int j = 0; j <= m; D[0, j] = j++)
            {
            }

            // iterate over 1st String length.
            for (int i = 1; i <= n; i++)
            {
                // iterate over 2nd String Length.
                for (int j = 1; j <= m; j++)
                {
                    // This is the classic dynamic-programming edit distance.
                    var cost = (_SecondString[j - 1] == _FirstString[i - 1]) ? 0 : 1;

                    // Assigning the min value to the current D[i,j] i.e. cell value.
                    D[i, j] = Math.Min(
                        Math.Min(
                            D[i - 1, j] + 1, // deletion cost
                            D[i, j - 1] + 1), // insertion cost
                        D[i - 1, j - 1] + cost); // substitution cost
                }
            }
            // returning edit distance after completion of execution of the loops written above .
            return (D[n, m] / (double)Math.Max(n, m));
        }

        /// <summary>
        /// Diffs the two iso program and localize the diff.
        /// </summary>
        public void DiffIso(bool _IsWithComment)
        {
            this.CommandManager.Suspend();

            NbDiff = 0;
            this.LeftEditor.DiffItems.Clear();
            this.RightEditor.DiffItems.Clear();
            int I = 0;
            // Both editors are padded first, so every index below LinesCount is a valid line in
            // each document.
            int LinesCount = this.GetMaxLineNumber();
            while (!LinesCount.Equals(I))
            {
                List<Line> LeftLines = this.GetListOfLine(this.GetStringOfIndex(this.LeftEditor.IsoProgram.TextLines, I));
                List<Line> RightLines =  this.GetListOfLine(this.GetStringOfIndex(this.RightEditor.IsoProgram.TextLines, I));

                string RightString = this.GetIsoProgramFromLine(RightLines);
                string LeftString = this.GetIsoProgramFromLine(LeftLines);

                bool LeftHasNotDiff = this.AllLinesIsComment(LeftLines);
                bool RightHasNotDiff =   this.AllLinesIsComment(RightLines);

                // When one side is only a comment and the other has code, the comment-only side's
                // text is compared as if it were code. A right side whose code is empty or just
                // "\r" is flagged as all comment, so it is coloured as a comment.
                if (LeftHasNotDiff && !RightHasNotDiff)
                {
                    if (RightString == "" || RightString == "\r")
                        foreach (Line Line in RightLines)
                            Line.IsComment = true;
                    LeftString = LeftLines.Aggregate(LeftString, (current, Line) => current + Line.Text);//si la program gauche est un commentaire
                }
                else if (!LeftHasNotDiff & RightHasNotDiff)
                {
                    if (LeftString == "" || LeftString == "\r")
                        foreach (Line Line in LeftLines)
                            Line.IsComment = true;
                    RightString = RightLines.Aggregate(RightString, (current, Line) => current + Line.Text);
                }
                List<Diff> DiffInLine = this.DiffLine(LeftString, RightString);
                // Diff items use 1-based line numbers, matching the document's line numbers.
                this.ColorLine(DiffInLine, LeftLines, RightLines, I + 1, _IsWithComment);
                I++;
            }
            this.CommandManager.Resume();
        }

        /// <summary>
        /// Updates the number of diff.
        /// </summary>
        public void UpdateNbDiff(bool _IsWithComment)
        {
            this.CommandManager.Suspend();
            int DiffsWithCommentCount = 0;

            if (_IsWithComment)
                DiffsWithCommentCount = this.LeftEditor.DiffItems.Count;
            else
                DiffsWithCommentCount += this.LeftEditor.DiffItems.Count(d => !d.AllNotVisible);
            NbDiff = DiffsWithCommentCount;
            this.CommandManager.Resume();
        }

        /// <summary>
        /// Updates the current of diff. Sets IsDiff to true if the current line is diff line.
        /// </summary>
        public void UpdateIsDiff(int _Line, bool _IsWithComment)
        {
            this.CommandManager.Suspend();
            foreach (DiffIsoItem DiffItem in this.LeftEditor.DiffItems)
            {
                // Comment-only items count as a diff only when comments are shown. A hidden
                // comment item on the current line ends the search with IsDiff false, without
                // checking the right editor.
                if (this.AllLinesIsComment(DiffItem.TextLine))
                {
                    if (!_IsWithComment)
                    {
                        if(DiffItem.LineNumber == _Line)
                        {
                            IsDiff = false;
                            this.CommandManager.Resume();
                            return;
                        }
                        continue;
                    }
                }
                if (DiffItem.LineNumber == _Line)
                {
                    IsDiff = true;
                    this.CommandManager.Resume();
                    return;
                }
            }

            foreach (DiffIsoItem DiffItem in this.RightEditor.DiffItems)
            {
                if (this.AllLinesIsComment(DiffItem.TextLine) && !_IsWithComment)
                {
                    if (DiffItem.LineNumber == _Line)
                    {
                        IsDiff = false;
                        this.CommandManager.Resume();
                        return;
                    }
                    continue;
                }

                if (DiffItem.LineNumber == _Line)
                {
                    IsDiff = true;
                    this.CommandManager.Resume();
                    return;
                }
            }
            IsDiff = false;
            this.CommandManager.Resume();
        }

        /// <summary>
        /// Alls the lines is comment.
        /// </summary>
        private bool AllLinesIsComment(IEnumerable<Line> _Lines)
        {
            return _Lines.All(l => l.IsComment);
        }

        /// <summary>
        /// Removes the diff item at the line.
        /// </summary>
        public void RemoveDiffItem(int _Line)
        {
            DiffIsoItem DiffIsoItemLeft = this.LeftEditor.DiffItems.FirstOrDefault(e => e.LineNumber == _Line);
            if (DiffIsoItemLeft != null)
                this.LeftEditor.DiffItems.Remove(DiffIsoItemLeft);
            DiffIsoItem DiffIsoItemRight = this.RightEditor.DiffItems.FirstOrDefault(e => e.LineNumber == _Line);
            if (DiffIsoItemRight != null)
                this.RightEditor.DiffItems.Remove(DiffIsoItemRight);
        }

        /// <summary>
        /// Adds the diff item.
        /// </summary>
        private void AddDiffItem(DiffIsoItem _DiffIsoItem, bool _IsLeft, bool _IsWithComment)
        {
            _DiffIsoItem.CheckAllNotVisible();
            (_IsLeft ? LeftEditor : RightEditor).DiffItems.Add(_DiffIsoItem);
            if (_IsLeft)
            {
                // NbDiff counts left-side items only, so the same line in both editors is counted
                // once. The else-if is always true when reached.
                if (!_IsWithComment)
                {
                    if (!_DiffIsoItem.AllNotVisible)
                        this.NbDiff++;
                }else
                    if (_IsWithComment)
                    NbDiff++;
            }
        }

        /// <summary>
        /// Updates the offset segments.
        /// </summary>
        public void UpdateOffsetSegments(int _Line, int _Length, bool _IsLeft)
        {
            // Shifts every segment on or after _Line by _Length after text is edited. A negative
            // _Length moves segments back.
            foreach (DiffIsoItem Item in (_IsLeft ? LeftEditor : RightEditor).DiffItems)
                foreach (Segment Segment in Item.Segments)
                    if (Segment.LineNumber >= _Line)
                        Segment.Offset += _Length;
        }

        /// <summary>
        /// Gets the diff item with a line number and a editor (left or right).
        /// </summary>
        public DiffIsoItem GetDiffItemByLine(int _Line, bool _IsLeft)
        {
            if (_IsLeft)
                return LeftEditor.DiffItems.FirstOrDefault(e => e.LineNumber == _Line);
            return RightEditor.DiffItems.FirstOrDefault(e => e.LineNumber == _Line);
        }

        /// <summary>
        /// Gets the previous diff.
        /// </summary>
        public DiffIsoItem GetPreviousDiff(int _CurrentLine, bool _IsWithComment)
        {
            // This assumes the left items are in line order, so the last match scanning backwards
            // is the nearest previous diff.
            for (int I = this.LeftEditor.DiffItems.Count - 1; I >= 0; I--)
            {
                DiffIsoItem DiffIsoItem = this.LeftEditor.DiffItems[I];
                if (_IsWithComment)
                {
                    if (DiffIsoItem.LineNumber < _CurrentLine)
                        return DiffIsoItem;
                }
                else
                    if (DiffIsoItem.LineNumber < _CurrentLine)
                    if (!DiffIsoItem.AllNotVisible)
                        return DiffIsoItem;
            }
            return null;
        }

        /// <summary>
        /// Gets the next diff.
        /// </summary>
        public DiffIsoItem GetNextDiff(int _CurrentLine, bool _IsWithComment)
        {
            // Items are assumed to be in ascending line order, which DiffIso produces, so the
            // first match is the nearest next diff.
            foreach (DiffIsoItem DiffIsoItem in this.LeftEditor.DiffItems)
            {
                if (_IsWithComment)
                {
                    if (DiffIsoItem.LineNumber > _CurrentLine)
                        return DiffIsoItem;
                }
                else
                    if (DiffIsoItem.LineNumber > _CurrentLine)
                        if (!DiffIsoItem.AllNotVisible)
                            return DiffIsoItem;
            }
            return null;
        }

        /// <summary>
        /// Updates the if exists previous diff.
        /// </summary>
        public void UpdatePreviousDiff(int _CurrentLine, bool _IsWithComment)
        {
            this.CommandManager.Suspend();
            if (this.GetPreviousDiff(_CurrentLine, _IsWithComment)==null)
            {
                this.IsPreviousDiff = false;
                this.CommandManager.Resume();
                return;
            }
            this.IsPreviousDiff = true;
            this.CommandManager.Resume();
        }

        /// <summary>
        /// Updates the if exists next diff.
        /// </summary>
        public void UpdateNextDiff(int _CurrentLine, bool _IsWithComment)
        {
            this.CommandManager.Suspend();
            if (this.GetNextDiff(_CurrentLine, _IsWithComment)==null)
            {
                this.IsNextDiff = false;
                this.CommandManager.Resume();
                return;
            }
            this.IsNextDiff = true;
            this.CommandManager.Resume();
        }

        #endregion

        #region Dispose
        public void Dispose()
        {
            IsUpdate = false;
        }
        #endregion
    }
}
