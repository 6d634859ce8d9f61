/*
 * Splits the text of one ISO synchronized step into a list of Block objects, each holding the
 * CodeElement tokens found on it, by running a character-driven state machine inside Tokenize. The
 * state is an integer that the switch compares against the s* constants. Each branch either
 * extends the pending string s, finishes the current CodeElement and attaches it to the current
 * block, or closes the block, adds it to the result and opens the next one. A running absolute
 * position dx and each block's Length advance as characters are consumed, so tokens carry offsets
 * into the step text. Problems are not thrown but collected as TokenizerException objects in
 * TokenizerErrors and TokenizerWarnings, which are replaced on every call, so callers read them
 * after Tokenize returns.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Tokenizer.Exceptions;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Tokenizer
{
    /// <summary>
    /// Stateless between calls except for the error and warning lists, which Tokenize overwrites;
    /// all per-character state lives in locals of Tokenize, so one instance can tokenize several
    /// steps in sequence but not on two threads at once.
    /// </summary>
    public class Tokenizer
    {
        /// <summary>
        /// Configuration handed in by the constructor and kept for the lifetime of the instance.
        /// </summary>
        private IsoAnalyzerConfig isoAnalyzerConfig;

        /// <summary>
        /// Fixed set of three upper-case names, loaded once by the static constructor; in the
        /// sGotOpenBracketOnComment state the growing upper-cased ShortDesc text is compared
        /// against these entries, and an exact match ends the name.
        /// </summary>
        private static readonly List<string> CodeElements;

        /// <summary>
        /// Errors from the most recent Tokenize call; each entry records the Block and CodeElement
        /// that were current when the problem was seen, and the entries are never thrown.
        /// </summary>
        public IList<TokenizerException> TokenizerErrors { get; set; }

        /// <summary>
        /// Warnings from the most recent Tokenize call, filled only by the digit check in the
        /// shared sGotSpecialCollagingMarker and sGotMap16CloseBracket branch; kept apart from
        /// TokenizerErrors so callers can treat them as non-fatal.
        /// </summary>
        public IList<TokenizerException> TokenizerWarnings { get; set; }

        /// <summary>
        /// State labels for the switch in Tokenize; the state variable is compared against these
        /// values, and a state value outside 0 to 7 matches no case, so the character only updates
        /// lastChar, block length and dx.
        /// </summary>
        private const int sBegin = 0;
        private const int sGotOpenBracketOnBegin = 1;
        private const int sGotOpenBracketOnComment = 2;
        private const int sGotSpecialCommentMarker = 3;
        private const int sGotSpecialCollagingMarker = 4;
        private const int sGotNormalText = 5;
        private const int sGotMap16CloseBracket = 6;
        private const int sGotDigitIdentifier = 7;


        /// <summary>
        /// Runs once before first use, so CodeElements is filled before any Tokenize call reads it.
        /// </summary>
        static Tokenizer()
        {
            CodeElements = new List<string>();
            CodeElements.Add(StringResources.ReadString(1451));
            CodeElements.Add(StringResources.ReadString(1460));
            CodeElements.Add(StringResources.ReadString(1469));
        }

        /// <summary>
        /// Only stores the configuration; no tokenizing happens until Tokenize is called.
        /// </summary>
        public Tokenizer(IsoAnalyzerConfig _Config)
        {
            isoAnalyzerConfig = _Config;
        }

        /// <summary>
        /// Walks the step text once, left to right, and returns the blocks closed during the walk
        /// in the order they were closed; only blocks finished by one of the block-ending branches
        /// are added to the result, so the block still open when the loop ends is not returned.
        /// </summary>
        public IEnumerable<Block> Tokenize(ISOSynchroStep _ISOSynchroStep)
        {
            // Fresh lists on every call, so errors from an earlier step never leak into this one;
            // any reference a caller kept to the old lists stays unchanged.
            TokenizerErrors = new List<TokenizerException>();
            TokenizerWarnings = new List<TokenizerException>();

            // The block currently being filled; its line number and absolute start are seeded from
            // the step so positions are relative to the whole source, not to this step.
            Block InitialBlock = new Block();

            InitialBlock.StartLineNumber = _ISOSynchroStep.LineIni;
            InitialBlock.StartTextAbsolutePosition = _ISOSynchroStep.SeqIni;

            // Element being built; stays null until the first branch that creates one, so an error
            // raised before that records a null CodeElement.
            CodeElement CurrentCodeElement = null;

            List<Block> result = new List<Block>();
            // Starting state for the machine, read from the embedded table rather than set to
            // sBegin directly.
            int state = EmbeddedDataReader.ReadInt32(252);

            // Absolute character position in the whole source, starting at the step's offset;
            // every branch must advance it by exactly the characters it consumed or all later
            // offsets shift.
            int dx = _ISOSynchroStep.SeqIni;

            // Pending characters of the token in progress; branches either append to it, copy it
            // into the element's text, or reset it when a token ends.
            string s = "";
            // Copies the step text and makes sure it ends with a fixed suffix, appending it once
            // if missing, so the loop always sees that suffix as its final characters.
            string TempString = _ISOSynchroStep.CurrentStep;
            if(!TempString.EndsWith(StringResources.ReadString(991)))
            {
                TempString = TempString + StringResources.ReadString(991);
            }

            // Previous character handled by the switch; characters skipped by the first two
            // branches, and those in paths that continue early, do not update it.
            char lastChar = (char)EmbeddedDataReader.ReadInt32(256);
            // Set on certain transitions so that, back in sGotDigitIdentifier, a following letter
            // is appended to s instead of starting a new element; the branch that closes a block
            // resets it as well.
            bool ignoreOne = EmbeddedDataReader.ReadInt32(260) != 0;
            // Set by the first branch and cleared again on each later character, so it affects
            // only the character right after the one that set it.
            bool ignoreNext = EmbeddedDataReader.ReadInt32(264) != 0;

            string sourceData = TempString;
            // Both the start index and the step of k come from the embedded table; k indexes
            // sourceData, the suffixed copy, not the original step text.
            for (int k = EmbeddedDataReader.ReadInt32(268); k < sourceData.Length; k += EmbeddedDataReader.ReadInt32(880))
            {
                char c = sourceData[k];
                // Characters matched here bypass the state machine entirely: one value is skipped
                // in every state, another only while the state differs from four table values;
                // they advance dx but not the block's Length or lastChar.
                if (c == EmbeddedDataReader.ReadInt32(272) || (c == EmbeddedDataReader.ReadInt32(276) && state != EmbeddedDataReader.ReadInt32(280) && state != EmbeddedDataReader.ReadInt32(284) && state != EmbeddedDataReader.ReadInt32(288) && state != EmbeddedDataReader.ReadInt32(292)))
                {
                    ignoreNext = EmbeddedDataReader.ReadInt32(296) != 0;
                    dx += EmbeddedDataReader.ReadInt32(300);
                }
                else if (ignoreNext && c == EmbeddedDataReader.ReadInt32(304))
                {
                    // A character matching the value checked here, right after a skipped one, is
                    // also consumed without touching the state machine; both flags are
                    // table-driven, so whether it clears is decided by the data.
                    ignoreNext = EmbeddedDataReader.ReadInt32(308) != 0;
                    dx += EmbeddedDataReader.ReadInt32(312);
                }
                else
                {
                    // Cleared before dispatch so the pairing in the branch above only spans one
                    // character.
                    ignoreNext = EmbeddedDataReader.ReadInt32(316) != 0;
                    // Every case either breaks to the shared tail that updates lastChar, Length
                    // and dx, or uses continue and must advance dx itself.
                    switch (state)
                    {
                        case sBegin:
                            if (c == EmbeddedDataReader.ReadInt32(320))
                            {
                                state = EmbeddedDataReader.ReadInt32(324);
                                s = "";
                                // A new element is parented to the block that is current now; if
                                // the block is later replaced, this element still points at the
                                // block it was started on.
                                CurrentCodeElement = new CodeElement();
                                CurrentCodeElement.ParentBlock = InitialBlock;
                                CurrentCodeElement.EnumCodeElementType = (EnumCodeElementType)EmbeddedDataReader.ReadInt32(328);
                                CurrentCodeElement.ShortDesc.Text = StringResources.ReadString(834);
                                CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                // The text offset is placed a fixed distance after the marker,
                                // while ShortDesc starts on the marker itself, so text and
                                // description hold separate spans.
                                CurrentCodeElement.text.AbsoluteStart = dx + EmbeddedDataReader.ReadInt32(332);
                                CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(336);
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(340))
                            {
                                state = EmbeddedDataReader.ReadInt32(344);
                                s = "";
                                CurrentCodeElement = new CodeElement();
                                CurrentCodeElement.ParentBlock = InitialBlock;
                                CurrentCodeElement.EnumCodeElementType = (EnumCodeElementType)EmbeddedDataReader.ReadInt32(348);
                                CurrentCodeElement.ShortDesc.Text = StringResources.ReadString(994);
                                CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                CurrentCodeElement.text.AbsoluteStart = dx + EmbeddedDataReader.ReadInt32(352);
                                CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(356);
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(360))
                            {
                                // Closes the current block, then starts the next one with the line
                                // number advanced and its start placed just past this character.
                                result.Add(InitialBlock);
                                var NewBlock = new Block();
                                NewBlock.StartLineNumber = InitialBlock.StartLineNumber + EmbeddedDataReader.ReadInt32(364);
                                InitialBlock = NewBlock;
                                InitialBlock.StartTextAbsolutePosition = dx + EmbeddedDataReader.ReadInt32(368);
                                dx += EmbeddedDataReader.ReadInt32(372);
                                // Skips the shared tail, so lastChar is not updated and the new
                                // block's Length starts at its default instead of counting this
                                // character.
                                continue;
                            }
                            else if (char.IsLetter(c) || c == EmbeddedDataReader.ReadInt32(376) || c == EmbeddedDataReader.ReadInt32(380) || c == EmbeddedDataReader.ReadInt32(384))
                            {
                                // A letter or one of three other characters starts a named
                                // element; ShortDesc holds the upper-cased first character, and s
                                // is cleared to collect the value that follows.
                                state = EmbeddedDataReader.ReadInt32(388);
                                s = "";
                                CurrentCodeElement = new CodeElement();
                                CurrentCodeElement.ParentBlock = InitialBlock;
                                CurrentCodeElement.ShortDesc.Text = c.ToString().ToUpper();
                                CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(392);
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(396) || c == EmbeddedDataReader.ReadInt32(400))
                            {
                                // Characters matched here are counted into both dx and the block's
                                // Length, but state and lastChar stay as they were.
                                dx += EmbeddedDataReader.ReadInt32(404);
                                InitialBlock.Length += EmbeddedDataReader.ReadInt32(408);
                                continue;
                            }
                            else
                            {
                                // Any other character in sBegin is recorded as an error and
                                // otherwise dropped; the state does not change, so tokenizing
                                // continues with the next character.
                                TokenizerException te = new TokenizerException(StringResources.ReadString(997), null);
                                te.CodeElement = CurrentCodeElement;
                                te.Block = InitialBlock;
                                TokenizerErrors.Add(te);
                            }
                            break;

                        // Collects text until a closing character; each character is appended to
                        // text with its Length grown, so text.Length tracks the text as it is
                        // built.
                        case sGotOpenBracketOnBegin:
                            if (c == EmbeddedDataReader.ReadInt32(412))
                            {
                                state = EmbeddedDataReader.ReadInt32(416);
                                CurrentCodeElement.text.Text += StringResources.ReadString(837);
                                CurrentCodeElement.text.Length += EmbeddedDataReader.ReadInt32(420);
                                // The element is attached to the block only when its closing
                                // character is seen, so an element that never closes is not in any
                                // block.
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(424))
                            {
                                // A block-ending character before the closing one still attaches
                                // the element and closes the block, but also records an error for
                                // the unterminated element.
                                state = EmbeddedDataReader.ReadInt32(428);
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                result.Add(InitialBlock);
                                TokenizerException te = new TokenizerException(StringResources.ReadString(1082), null);
                                te.Block = InitialBlock;
                                te.CodeElement = CurrentCodeElement;
                                TokenizerErrors.Add(te);
                                s = "";
                                var NewBlock = new Block();
                                NewBlock.StartLineNumber = InitialBlock.StartLineNumber + EmbeddedDataReader.ReadInt32(432);
                                InitialBlock = NewBlock;
                                InitialBlock.StartTextAbsolutePosition = dx + EmbeddedDataReader.ReadInt32(436);
                                dx += EmbeddedDataReader.ReadInt32(440);
                                continue;
                            }
                            else
                            {
                                // Ordinary characters are copied as-is; no case change is applied
                                // here, unlike the ShortDesc letters in other states.
                                CurrentCodeElement.text.Text += c.ToString();
                                CurrentCodeElement.text.Length += EmbeddedDataReader.ReadInt32(444);
                            }
                            break;

                        // Same pattern as the branch above but without an error when the block
                        // ends first: text runs until a closing character or block end.
                        case sGotNormalText:
                            if (c == EmbeddedDataReader.ReadInt32(448))
                            {
                                state = EmbeddedDataReader.ReadInt32(452);
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(456))
                            {
                                state = EmbeddedDataReader.ReadInt32(460);
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                result.Add(InitialBlock);
                                s = "";
                                var NewBlock = new Block();
                                NewBlock.StartLineNumber = InitialBlock.StartLineNumber + EmbeddedDataReader.ReadInt32(464);
                                InitialBlock = NewBlock;
                                InitialBlock.StartTextAbsolutePosition = dx + EmbeddedDataReader.ReadInt32(468);
                                dx += EmbeddedDataReader.ReadInt32(472);
                                continue;
                            }
                            else
                            {
                                CurrentCodeElement.text.Text += c.ToString();
                                CurrentCodeElement.text.Length += EmbeddedDataReader.ReadInt32(476);
                            }
                            break;

                        // Accumulates a value in s; the three exits below compare the counts of
                        // two characters in s and treat a mismatch as an unbalanced value.
                        case sGotDigitIdentifier:
                            if (c == EmbeddedDataReader.ReadInt32(480))
                            {
                                // Example: if s holds the first counted character twice and the
                                // second once, the counts 2 and 1 differ, so the error is
                                // recorded, but the value is still stored and the block still
                                // closes.
                                if (s.Count(_S => _S == EmbeddedDataReader.ReadInt32(273392)) != s.Count(_S => _S == EmbeddedDataReader.ReadInt32(273396)))
                                {
                                    TokenizerException te = new TokenizerException(StringResources.ReadString(1173), null);
                                    te.Block = InitialBlock;
                                    te.CodeElement = CurrentCodeElement;
                                    TokenizerErrors.Add(te);
                                }
                                state = EmbeddedDataReader.ReadInt32(484);
                                // The element's text is replaced wholesale by s rather than
                                // appended to, and its Length is set from s, so anything written
                                // to text earlier is dropped.
                                CurrentCodeElement.text.Text = s;
                                CurrentCodeElement.text.Length = s.Length;
                                CurrentCodeElement.text.EnumTokenType = (EnumTokenType)EmbeddedDataReader.ReadInt32(488);
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                result.Add(InitialBlock);
                                s = "";
                                var NewBlock = new Block();
                                NewBlock.StartLineNumber = InitialBlock.StartLineNumber + EmbeddedDataReader.ReadInt32(492);
                                InitialBlock = NewBlock;
                                InitialBlock.StartTextAbsolutePosition = dx + EmbeddedDataReader.ReadInt32(496);
                                dx += EmbeddedDataReader.ReadInt32(500);
                                // The flag is reset here as a block closes, so the next block does
                                // not inherit it.
                                ignoreOne = EmbeddedDataReader.ReadInt32(504) != 0;
                                continue;
                            }
                            // This exit ends the current value and immediately opens a new element
                            // of a table-chosen type at this position, without leaving the block.
                            if (c == EmbeddedDataReader.ReadInt32(508))
                            {
                                if (s.Count(_S => _S == EmbeddedDataReader.ReadInt32(273400)) != s.Count(_S => _S == EmbeddedDataReader.ReadInt32(273404)))
                                {
                                    TokenizerException te = new TokenizerException(StringResources.ReadString(1173), null);
                                    te.Block = InitialBlock;
                                    te.CodeElement = CurrentCodeElement;
                                    TokenizerErrors.Add(te);
                                }
                                state = EmbeddedDataReader.ReadInt32(512);
                                CurrentCodeElement.text.Text = s;
                                CurrentCodeElement.text.Length = s.Length;
                                CurrentCodeElement.text.EnumTokenType = (EnumTokenType)EmbeddedDataReader.ReadInt32(516);
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                s = "";
                                // The new element is built in the same way as the matching branch
                                // in sBegin, so later states handle it the same way wherever it
                                // was started.
                                CurrentCodeElement = new CodeElement();
                                CurrentCodeElement.EnumCodeElementType = (EnumCodeElementType)EmbeddedDataReader.ReadInt32(520);
                                CurrentCodeElement.ParentBlock = InitialBlock;
                                CurrentCodeElement.ShortDesc.Text = StringResources.ReadString(834);
                                CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                CurrentCodeElement.text.AbsoluteStart = dx + EmbeddedDataReader.ReadInt32(524);
                                CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(528);
                                ignoreOne = EmbeddedDataReader.ReadInt32(532) != 0;
                                dx += EmbeddedDataReader.ReadInt32(536);
                                // Uses the same table value as the shared tail, so this early exit
                                // counts the character in the block's Length just as the tail
                                // would.
                                InitialBlock.Length += EmbeddedDataReader.ReadInt32(872);
                                continue;
                            }
                            // A letter ends the value only when ignoreOne is clear and the counted
                            // characters balance; in every other case it falls through and is
                            // appended to s.
                            if (!ignoreOne && (char.IsLetter(c) || c == EmbeddedDataReader.ReadInt32(540)))
                            {
                                // With unbalanced counts, for example two of the first character
                                // and one of the second, the letter stays part of the value, which
                                // lets a letter sit inside the value until the counts balance.
                                if (s.Count(_S => _S == EmbeddedDataReader.ReadInt32(273408)) == s.Count(_S => _S == EmbeddedDataReader.ReadInt32(273412)))
                                {
                                    state = EmbeddedDataReader.ReadInt32(544);
                                    CurrentCodeElement.text.Text = s;
                                    CurrentCodeElement.text.Length = s.Length;
                                    CurrentCodeElement.text.EnumTokenType = (EnumTokenType)EmbeddedDataReader.ReadInt32(548);
                                    InitialBlock.CodeElements.Add(CurrentCodeElement);
                                    s = "";
                                    CurrentCodeElement = new CodeElement();
                                    CurrentCodeElement.ParentBlock = InitialBlock;
                                    CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                    CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(552);
                                    CurrentCodeElement.ShortDesc.Text = c.ToString().ToUpper();
                                    dx += EmbeddedDataReader.ReadInt32(556);
                                    InitialBlock.Length += EmbeddedDataReader.ReadInt32(872);
                                    continue;
                                }
                            }
                            // Reached by every character that did not end the value, including
                            // letters held back by ignoreOne or by unbalanced counts.
                            s += c.ToString();
                            break;

                        // Decides what kind of value follows the marker: a digit-like start, a
                        // single special character, a character whose text offset is shifted,
                        // characters that only change state, or an error for anything else.
                        case sGotSpecialCommentMarker:
                            if (char.IsDigit(c) || c == EmbeddedDataReader.ReadInt32(560) || c == EmbeddedDataReader.ReadInt32(564) || c == EmbeddedDataReader.ReadInt32(568))
                            {
                                state = EmbeddedDataReader.ReadInt32(572);
                                CurrentCodeElement.text.AbsoluteStart = dx;
                                // One of the digit-like starters also sets the token type, so the
                                // element is tagged from its first character.
                                if (c == EmbeddedDataReader.ReadInt32(576))
                                {
                                    CurrentCodeElement.text.EnumTokenType = (EnumTokenType)EmbeddedDataReader.ReadInt32(580);
                                }
                                s = c.ToString();
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(584))
                            {
                                state = EmbeddedDataReader.ReadInt32(588);
                                CurrentCodeElement.text.AbsoluteStart = dx;
                                s = c.ToString();
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(592))
                            {
                                // Here the character itself is not kept; s starts empty and the
                                // text offset is shifted past it.
                                state = EmbeddedDataReader.ReadInt32(596);
                                CurrentCodeElement.text.AbsoluteStart = dx + EmbeddedDataReader.ReadInt32(600);
                                s = string.Empty;
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(604) || c == EmbeddedDataReader.ReadInt32(608))
                            {
                                // These characters change state only; s, the element and its
                                // offsets are left as they are.
                                state = EmbeddedDataReader.ReadInt32(612);
                            }
                            else
                            {
                                // An unexpected character is recorded as an error and also sets
                                // the state, so the machine is moved on by this branch rather than
                                // staying in this state.
                                state = EmbeddedDataReader.ReadInt32(616);
                                TokenizerException te = new TokenizerException(StringResources.ReadString(1260), null);
                                te.Block = InitialBlock;
                                te.CodeElement = CurrentCodeElement;
                                TokenizerErrors.Add(te);
                            }
                            break;

                        // Builds the element's name letter by letter; once the upper-cased name
                        // equals an entry in CodeElements, the element is attached and the state
                        // moves on.
                        case sGotOpenBracketOnComment:
                            if (char.IsLetter(c))
                            {
                                // Each letter is upper-cased before appending, so names match
                                // CodeElements whatever case the source uses.
                                CurrentCodeElement.ShortDesc.Text += c.ToString().ToUpper();
                                CurrentCodeElement.ShortDesc.Length += EmbeddedDataReader.ReadInt32(620);
                                // Contains compares whole strings, so the name ends only on an
                                // exact match; a longer name that merely begins with an entry is
                                // matched as soon as its first part matches.
                                if (CodeElements.Contains(CurrentCodeElement.ShortDesc.Text.ToUpper()))
                                {
                                    state = EmbeddedDataReader.ReadInt32(624);
                                    InitialBlock.CodeElements.Add(CurrentCodeElement);
                                }
                            }
                            else if (char.IsDigit(c) || c == EmbeddedDataReader.ReadInt32(628) || c == EmbeddedDataReader.ReadInt32(632) || c == EmbeddedDataReader.ReadInt32(636))
                            {
                                // A digit or one of three characters starts the value straight
                                // after the name, placing the text offset on this character.
                                state = EmbeddedDataReader.ReadInt32(640);
                                CurrentCodeElement.text.AbsoluteStart = dx;
                                if (c == EmbeddedDataReader.ReadInt32(644))
                                {
                                    CurrentCodeElement.text.EnumTokenType = (EnumTokenType)EmbeddedDataReader.ReadInt32(648);
                                }
                                s = c.ToString();
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(652))
                            {
                                state = EmbeddedDataReader.ReadInt32(656);
                                CurrentCodeElement.text.AbsoluteStart = dx;
                                s = c.ToString();
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(660))
                            {
                                state = EmbeddedDataReader.ReadInt32(664);
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                // If no text position was ever set, or it is below the table
                                // limit, the element is still attached and the block closed, with
                                // an error recorded.
                                if (CurrentCodeElement.text.AbsoluteStart < EmbeddedDataReader.ReadInt32(668))
                                {
                                    TokenizerException te = new TokenizerException(StringResources.ReadString(1260), null);
                                    te.Block = InitialBlock;
                                    te.CodeElement = CurrentCodeElement;
                                    TokenizerErrors.Add(te);
                                }
                                // The block is closed here whether or not the error above was
                                // recorded.
                                result.Add(InitialBlock);
                                s = "";
                                var NewBlock = new Block();
                                NewBlock.StartLineNumber = InitialBlock.StartLineNumber + EmbeddedDataReader.ReadInt32(672);
                                InitialBlock = NewBlock;
                                InitialBlock.StartTextAbsolutePosition = dx + EmbeddedDataReader.ReadInt32(676);
                                dx += EmbeddedDataReader.ReadInt32(680);
                                continue;
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(684))
                            {
                                // Like the matching branch in sGotSpecialCommentMarker, the text
                                // offset is shifted and s starts empty.
                                state = EmbeddedDataReader.ReadInt32(688);
                                CurrentCodeElement.text.AbsoluteStart = dx + EmbeddedDataReader.ReadInt32(692);
                                s = string.Empty;
                            }
                            else if (CurrentCodeElement.ShortDesc.Text == StringResources.ReadString(1351) && c == EmbeddedDataReader.ReadInt32(696))
                            {
                                // Allowed only after one particular name, so this character can
                                // extend that name but is an error after any other.
                                CurrentCodeElement.ShortDesc.Text += c.ToString().ToUpper();
                                CurrentCodeElement.ShortDesc.Length += EmbeddedDataReader.ReadInt32(700);
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(704) || c == EmbeddedDataReader.ReadInt32(708))
                            {
                                state = EmbeddedDataReader.ReadInt32(712);
                            }
                            else
                            {
                                // Any other character ends name collection with an error and a
                                // state change.
                                state = EmbeddedDataReader.ReadInt32(716);
                                TokenizerException te = new TokenizerException(StringResources.ReadString(1260), null);
                                te.Block = InitialBlock;
                                te.CodeElement = CurrentCodeElement;
                                TokenizerErrors.Add(te);
                            }
                            break;

                        // Two states share one body; they differ only in the warning check inside,
                        // which runs just for one table-chosen state.
                        case sGotSpecialCollagingMarker:
                        case sGotMap16CloseBracket:
                            // This character moves the collected s into ShortDesc instead of text,
                            // growing its Length by the same count, and clears s.
                            if (c == EmbeddedDataReader.ReadInt32(720))
                            {
                                state = EmbeddedDataReader.ReadInt32(724);
                                // Appended, not assigned, so ShortDesc keeps the letter that began
                                // the element and gains the collected characters after it.
                                CurrentCodeElement.ShortDesc.Text += s;
                                CurrentCodeElement.ShortDesc.Length += s.Length;
                                s = string.Empty;
                            }
                            else if (char.IsDigit(c) || c == EmbeddedDataReader.ReadInt32(728) || c == EmbeddedDataReader.ReadInt32(732))
                            {
                                // The text offset is taken from the first character of the value
                                // only, because later characters arrive while s is no longer
                                // empty.
                                if (s == "")
                                {
                                    CurrentCodeElement.text.AbsoluteStart = dx;
                                }
                                // Only one of the value characters sets the token type; digits
                                // leave whatever type the element already has.
                                if (c == EmbeddedDataReader.ReadInt32(736))
                                {
                                    CurrentCodeElement.text.EnumTokenType = (EnumTokenType)EmbeddedDataReader.ReadInt32(740);
                                }
                                s += c.ToString();
                                // A warning, not an error: in the checked state, a value character
                                // right after another digit-like character is reported, but the
                                // value is kept.
                                if (state == EmbeddedDataReader.ReadInt32(744))
                                {
                                    // lastChar is the previous character that reached the switch,
                                    // so characters skipped by the first two branches or by
                                    // continue paths do not count here.
                                    if (char.IsDigit(lastChar) || lastChar == EmbeddedDataReader.ReadInt32(748) || lastChar == EmbeddedDataReader.ReadInt32(752) || lastChar == EmbeddedDataReader.ReadInt32(756))
                                    {
                                        TokenizerException te = new TokenizerException(StringResources.ReadString(1354), null);
                                        te.Block = InitialBlock;
                                        te.CodeElement = CurrentCodeElement;
                                        TokenizerWarnings.Add(te);
                                    }
                                }
                            }
                            else if (char.IsLetter(c) || c == EmbeddedDataReader.ReadInt32(760))
                            {
                                // After one particular previous character, a letter stays inside
                                // the value and sets ignoreOne; otherwise the value is finished
                                // and this letter starts a new element.
                                if (lastChar == EmbeddedDataReader.ReadInt32(764))
                                {
                                    state = EmbeddedDataReader.ReadInt32(768);
                                    s += c.ToString();
                                    CurrentCodeElement.text.AbsoluteStart = dx;
                                    // The flag read here is later used in sGotDigitIdentifier, so
                                    // letters there are appended to the value instead of splitting
                                    // it.
                                    ignoreOne = EmbeddedDataReader.ReadInt32(772) != 0;
                                }
                                else
                                {
                                    // Ends the element with s as its text and starts the next
                                    // element at this letter, parented to the current block, with
                                    // an upper-cased one-character ShortDesc.
                                    state = EmbeddedDataReader.ReadInt32(776);
                                    CurrentCodeElement.text.Text = s;
                                    CurrentCodeElement.text.Length = s.Length;
                                    InitialBlock.CodeElements.Add(CurrentCodeElement);
                                    s = "";
                                    CurrentCodeElement = new CodeElement();
                                    CurrentCodeElement.ParentBlock = InitialBlock;
                                    CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                    CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(780);
                                    CurrentCodeElement.ShortDesc.Text = c.ToString().ToUpper();
                                }
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(784))
                            {
                                // Like the letter case, but the new element also gets a type from
                                // the table, so the character itself decides what kind of element
                                // follows.
                                state = EmbeddedDataReader.ReadInt32(788);
                                CurrentCodeElement.text.Text = s;
                                CurrentCodeElement.text.Length = s.Length;
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                s = "";
                                CurrentCodeElement = new CodeElement();
                                // The type is set before the parent block, matching the order used
                                // in sGotDigitIdentifier; the order does not affect the result.
                                CurrentCodeElement.EnumCodeElementType = (EnumCodeElementType)EmbeddedDataReader.ReadInt32(792);
                                CurrentCodeElement.ParentBlock = InitialBlock;
                                CurrentCodeElement.ShortDesc.AbsoluteStart = dx;
                                CurrentCodeElement.ShortDesc.Length = EmbeddedDataReader.ReadInt32(796);
                                CurrentCodeElement.ShortDesc.Text = c.ToString().ToUpper();
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(800) || c == EmbeddedDataReader.ReadInt32(804) || c == EmbeddedDataReader.ReadInt32(808) || c == EmbeddedDataReader.ReadInt32(812) || c == EmbeddedDataReader.ReadInt32(816))
                            {
                                // Any of five characters begins a value collected in s, placing
                                // its text offset on this character.
                                state = EmbeddedDataReader.ReadInt32(820);
                                s += c.ToString();
                                CurrentCodeElement.text.AbsoluteStart = dx;
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(824) || c == EmbeddedDataReader.ReadInt32(828))
                            {
                                // These characters always count toward dx and Length, but the
                                // state changes only when the previous character differs from the
                                // table value; lastChar is not updated, so a run of them is
                                // compared against the character before the run.
                                if (lastChar != EmbeddedDataReader.ReadInt32(832))
                                {
                                    state = EmbeddedDataReader.ReadInt32(836);
                                }
                                // Both counters are advanced here because continue skips the
                                // shared tail below.
                                dx += EmbeddedDataReader.ReadInt32(840);
                                InitialBlock.Length += EmbeddedDataReader.ReadInt32(844);
                                continue;
                            }
                            else if (c == EmbeddedDataReader.ReadInt32(848))
                            {
                                // Finishes the element with s as its text, attaches it, and closes
                                // the block, in the same way as the block-ending branches of the
                                // other states.
                                state = EmbeddedDataReader.ReadInt32(852);
                                CurrentCodeElement.text.Text = s;
                                CurrentCodeElement.text.Length = s.Length;
                                InitialBlock.CodeElements.Add(CurrentCodeElement);
                                result.Add(InitialBlock);
                                s = "";
                                var NewBlock = new Block();
                                NewBlock.StartLineNumber = InitialBlock.StartLineNumber + EmbeddedDataReader.ReadInt32(856);
                                InitialBlock = NewBlock;
                                InitialBlock.StartTextAbsolutePosition = dx + EmbeddedDataReader.ReadInt32(860);
                                dx += EmbeddedDataReader.ReadInt32(864);
                                continue;
                            }
                            else
                            {
                                // Any character not handled above is recorded as an error and the
                                // state is changed, so the rest of the value is tokenized from
                                // that state.
                                state = EmbeddedDataReader.ReadInt32(868);
                                TokenizerException te = new TokenizerException(StringResources.ReadString(1260), null);
                                te.Block = InitialBlock;
                                te.CodeElement = CurrentCodeElement;
                                TokenizerErrors.Add(te);
                            }
                            break;
                    }
                    // Shared tail for every branch that breaks instead of continuing; this is the
                    // only place lastChar is updated.
                    lastChar = c;
                    // The block grows by the same table value the early exits in
                    // sGotDigitIdentifier add, so Length counts every character that reaches the
                    // switch.
                    InitialBlock.Length += EmbeddedDataReader.ReadInt32(872);
                    dx += EmbeddedDataReader.ReadInt32(876);
                }
            }
            // Holds only blocks closed during the walk, in the order they were closed.
            return (result);
        }
    }
}
