/*
 * Swaps post-processing code in and out of the channel texts of a program document.
 * AddPostProcessing expands each synchronized step's post-processor data into full text and
 * returns the previous channel texts, which RecoverPostProcessing can write back later.
 * RemovePostProcessing collapses marker-delimited blocks in a part file back to single lines.
 * ExecuteActionWithPostProcessingCode runs an action while the first program's channels briefly
 * hold only each post-processor command, then restores them. Saved channel texts are keyed by the
 * channel's GetHashCode value.
 */
using ISOTextEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Localization.Properties;
using Obnotec.TISIS.MachineBackend;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public class DocumentPostProcessing
    {
        /// <summary>
        /// Matches the escaped literal text of resource 48625 anywhere in a line.
        /// RemovePostProcessing counts its hits to find block markers.
        /// </summary>
        private static readonly Regex _PostProcessingSynchronizedStepInClassicRegex = new Regex(Regex.Escape(LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48625)));
        /// <summary>
        /// Wraps the escaped marker text between two further localized pattern parts.
        /// RemovePostProcessing reads a named group from its match to get the line that replaces a
        /// block.
        /// </summary>
        private static readonly Regex _PostProcessingSynchronizedStepInLowerOrderChannelsRegex = new Regex(String.Concat(LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48643), Regex.Escape(LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48625)), LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48672)));

        public DocumentPostProcessing(ProgramDocumentBase _Document)
        {
            Document = _Document;
        }

        public ProgramDocumentBase Document
        {
            get;
            set;
        }

		/// <summary>
		/// Each channel of the first program is saved, replaced by its collapsed form, and put back
		/// from the saved copy after the action returns. Only Programs[0] is covered. Two channels
		/// with equal hash codes would make Add throw.
		/// </summary>
		public void ExecuteActionWithPostProcessingCode(Action _Action)
        {
            Dictionary<int, string> PeekPostProcessingData = new Dictionary<int, string>();
            Dictionary<int, string> RemovePostProcessingData = GetRemovePostProcessingDataCollection();

            foreach (ProgramEditor programEditor in Document.Programs[0].Editor)
            {
                PeekPostProcessingData.Add(programEditor.Channel.GetHashCode(), programEditor.Channel.GetDataBlockText());
                // The collapsed texts all come from one pass made before this loop changes any
                // channel.
                programEditor.Channel.SetDataBlockText(RemovePostProcessingData[programEditor.Channel.GetHashCode()]);
            }

            _Action();

            foreach (ProgramEditor programEditor in Document.Programs[0].Editor)
                programEditor.Channel.SetDataBlockText(PeekPostProcessingData[programEditor.Channel.GetHashCode()]);
        }

        /// <summary>
        /// Copies the text between post-processor spans and puts each span's Command plus a newline
        /// in its place. Example: for 20 characters with one span from Start 5 to End 10, the
        /// result is characters 0 to 4, the command line, then characters 10 to 19.
        /// </summary>
        private Dictionary<int, string> GetRemovePostProcessingDataCollection()
        {
            Dictionary<int, string> regularProgramData = new Dictionary<int, string>();
            foreach (ProgramEditor programEditor in Document.Programs[0].Editor)
            {
                StringBuilder postProcessingData = new StringBuilder();
                int offset = 0;

                // Spans are visited in Offset order, and offset holds the End of the last span, so
                // each Substring copies the gap before the next span.
                foreach (ISOSynchronizedStep.PostProcessorData postProcessingSynchronizedStep in programEditor.PostProcessorDatas.OrderBy(c => c.Position.Offset))
                {
                    postProcessingData.Append(programEditor.Channel.GetDataBlockText().Substring(offset, postProcessingSynchronizedStep.Position.Start - offset));
                    postProcessingData.AppendLine(postProcessingSynchronizedStep.Command);
                    offset = postProcessingSynchronizedStep.Position.End;

                }
                // Appends whatever follows the last span, or the whole text when there are no
                // spans.
                postProcessingData.Append(programEditor.Channel.GetDataBlockText().Substring(offset, programEditor.Channel.GetDataBlockText().Length - offset));

                regularProgramData.Add(programEditor.Channel.GetHashCode(), postProcessingData.ToString());
            }

            return regularProgramData;
        }

        /// <summary>
        /// Writes saved texts, such as those AddPostProcessing returns, to the part file's channels
        /// inside one history recording. Channels with no entry keep their text.
        /// </summary>
        public void RecoverPostProcessing(Dictionary<int, string> _PostProcessingData)
        {
            Document.CommandManager.History.BeginRecording();
            Document.History.PreventEmptyHistory();

            foreach (ProgramChannel programChannel in Document.PartFile.Program.Channels)
            {
                if (_PostProcessingData.ContainsKey(programChannel.GetHashCode()))
                    programChannel.SetDataBlockText(_PostProcessingData[programChannel.GetHashCode()]);
            }

            Document.CommandManager.History.EndRecording();
            Document.History.RemoveEmptyHistory();
        }

        public bool HasPostProcessingCode()
        {
            // True as soon as any synchronized step of any editor in any program has
            // post-processor data.
            return Document.Programs.Any(c => c.Editor.Any(d => d.SynchronizedSteps.Any(e => e.StepParserData.PostProcessorDatas.Count > 0)));
        }

        /// <summary>
        /// Replaces every post-processor span in every program's channels with the text
        /// data.GetText builds from resource 48625. Returns the texts as they were before, keyed by
        /// channel hash code.
        /// </summary>
        public Dictionary<int, string> AddPostProcessing()
        {
            Document.CommandManager.History.BeginRecording();
            Document.History.PreventEmptyHistory();

            Dictionary<int, string> postProcessingData = new Dictionary<int, string>();
            foreach (ProgramViewModel programViewModel in Document.Programs)
            {
                foreach (ProgramEditor programEditor in programViewModel.Editor)
                {
                    StringBuilder programEditorData = new StringBuilder(programEditor.Channel.GetDataBlockText());
                    postProcessingData.Add(programEditor.Channel.GetHashCode(), programEditorData.ToString());

                    // offset is the net length change so far. Positions refer to the unedited
                    // text, so later spans shift by this amount. Example: a span from 10 to 14
                    // replaced by 9 characters gives difference 5, so a span starting at 30 is
                    // edited at 35.
                    int offset = 0;
                    foreach (ProgramEditor.SynchronizedStep synchronizedStep in programEditor.SynchronizedSteps)
                    {
                        foreach (ISOSynchronizedStep.PostProcessorData data in synchronizedStep.StepParserData.PostProcessorDatas)
                        {
                            int difference = data.GetText(LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48625)).Length - (data.Position.End - data.Position.Start);

                            programEditorData.Remove(data.Position.Start + offset, data.Position.End - data.Position.Start);
                            programEditorData.Insert(data.Position.Start + offset, data.GetText(LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48625)));

                            offset += difference;
                        }
                    }

                    programEditor.Channel.SetDataBlockText(programEditorData.ToString());
                }
            }

            Document.CommandManager.History.EndRecording();
            Document.History.RemoveEmptyHistory();

            return postProcessingData;
        }

        /// <summary>
        /// Scans each channel line by line and collapses each marker-delimited block to the single
        /// line the lower-order regex yields. isMacroMode and the stack of block starts are shared
        /// by all programs and channels of the file.
        /// </summary>
        public void RemovePostProcessing(PartFile _File)
        {
            if (_File == null)
                return;

            bool isMacroMode = false;
            Stack<int> removedIndexes = new Stack<int>();

            foreach (Program program in _File.Programs)
            {
                foreach (ProgramChannel programChannel in program.Channels)
                {
                    // offset is where the current line begins in channelProgramText, which is
                    // edited as the scan goes.
                    int offset = 0;
                    StringBuilder channelProgramText = new StringBuilder(programChannel.GetDataBlockText());

					string[] lineasPrograma = channelProgramText.ToString().Split('\n');
					for (int i = 0; i < lineasPrograma.Count(); i++)
					{
						// Se pasan los espacioes a mayusculas para que el regular funcione bien.
						string lineaPrograma = lineasPrograma[i].ToUpper();
						// Each split line is measured with the machine's newline appended.
						StringBuilder lineaProgramaSB = new StringBuilder(lineaPrograma + TaskContext.Instance.MachineSettings.GetNewLineChar());

						if (!isMacroMode)
						{
							MatchCollection matches = _PostProcessingSynchronizedStepInClassicRegex.Matches(lineaProgramaSB.ToString());

							// An odd count of marker hits marks a line that opens a block.
							if ((i != lineasPrograma.Length) && (matches.Count % 2) != 0)
							{
								matches = _PostProcessingSynchronizedStepInLowerOrderChannelsRegex.Matches(lineaProgramaSB.ToString());
								if (matches.Count == 1)
								{
									// The named group's trimmed value becomes the kept line,
									// prefixed with "% " unless it already starts with '%'.
									StringBuilder str = new StringBuilder(matches[0].Groups[LocalizedResources.GetString(LocalizedResources.StringIDType.Text, 48634)].Value.ToString().Trim());

									if (str.ToString().IndexOf('%') != 0)
									{
										str.Insert(0, "% ");
									}
									str.Append(TaskContext.Instance.MachineSettings.GetNewLineChar());

									channelProgramText.Remove(offset, lineaProgramaSB.Length);
									channelProgramText.Insert(offset, str);

									// The line buffer now holds the replacement, so the offset
									// step at the end of the loop advances by its length.
									lineaProgramaSB.Remove(0, lineaProgramaSB.Length);
									lineaProgramaSB.Insert(0, str);

									// Pushes the position just after the kept line, where the text
									// to drop begins.
									removedIndexes.Push(offset + lineaProgramaSB.Length);
									isMacroMode = true;
								}
							}
						}
						else if (_PostProcessingSynchronizedStepInClassicRegex.Matches(lineaProgramaSB.ToString()).Count != 0)
						{
							// In a block, the next line with any marker hit closes it. The pushed
							// start is popped, and everything from there through this line is
							// removed.
							int pos = removedIndexes.Pop();
							// Example: pos 40 and a 10-character line at offset 70 give len 40,
							// which removes 40 to 79. offset falls to 30, and the step at the end
							// of the loop brings it back to 40.
							int len = offset + lineaProgramaSB.Length - pos;

							channelProgramText.Remove(pos, len);
							offset -= len;
							isMacroMode = false;
						}

						// Se aumenta el offset para la siguiente línea
						offset += lineaProgramaSB.Length;
					}
					// The channel gets the edited text even when no block was found.
					programChannel.SetDataBlockText(channelProgramText.ToString());
                }
            }
        }
    }
}
