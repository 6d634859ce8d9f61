/*
 * Aligns the programs of several channel editors so that matching synchronization codes sit on the
 * same row in every channel, then reports the result back to each editor. Synchronize rebuilds two
 * shared maps and runs a fixed pipeline. Matches are extracted per editor from each group's
 * regexes, chained in line order, paired with partners on other channels and checked block by
 * block. They are then aligned by shifting their Index values and by inserting and removing blank
 * lines, and finally written out as synchronized lines, blocks, added and empty lines, warnings
 * and errors. Each step reads what earlier steps left in the maps and in each entry's Index,
 * Opposite and TemporarySwitch, so the steps must run in this order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Text.RegularExpressions;
using SynchronizationType = ISOTextEditor.Data.EnumSynchronizedCodeType;
using SynchronizedBlock = ISOTextEditor.Data.SwitchZone;
using System.Globalization;

using ICSharpCode.AvalonEdit.Document;

using ISOTextEditor.Data;
using ISOTextEditor.Errors;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace ISOTextEditor.Synchronizer.MultiChannel
{
	//######################################################################################
	public partial class MultiChannelSynchronizer : ISynchronizer
	{
		/// <summary>
		/// Each editor's entries in document order. The same list instance is also stored in
		/// m_SynchoByChannel, so a change made through one map shows in the other.
		/// </summary>
		Dictionary<ProgramEditor, List<SynchronizationBase>> m_SynchoByEditor = null;
		/// <summary>
		/// Keyed by the editor's channel name parsed as an integer, and used to look up partner
		/// entries on another channel.
		/// </summary>
		Dictionary<int, List<SynchronizationBase>> m_SynchoByChannel = null;

		//######################################################################################
		public MultiChannelSynchronizer()
		{
		}

		//######################################################################################
		public void Synchronize(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
			// Fresh maps on every call, so entries from an earlier run never take part in linking
			// or alignment.
			m_SynchoByEditor = new Dictionary<ProgramEditor, List<SynchronizationBase>>();
			m_SynchoByChannel = new Dictionary<int, List<SynchronizationBase>>();

			DateTime l_TimeStart = DateTime.Now;

			ExtractSynchronizations(_ProgramEditors, _SynchronizationElement);
			LinkSynchronizations(_ProgramEditors, _SynchronizationElement);
			FindInterlocks(_ProgramEditors, _SynchronizationElement);

			DateTime l_TimeAddedLines = DateTime.Now;

			// Runs only after every error check, because entries that carry errors are left out of
			// alignment; OutputResults then reads the final Index values.
			ComputeAddedLines(_ProgramEditors, _SynchronizationElement);
			OutputResults(_ProgramEditors, _SynchronizationElement);

			DateTime l_TimeEnd = DateTime.Now;
		}

		//######################################################################################
		void ExtractSynchronizations(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				List<SynchronizationBase> l_Synchros = new List<SynchronizationBase>();

				string l_Text = l_ProgramEditor.TextDocument.Text;

				foreach (SynchronizedGroup l_SynchronizationGroup in _SynchronizationElement.SynchronizedGroup)
				{
					// Only codes declared for this editor's channel are searched in its text; a
					// channel name that is not an integer makes int.Parse throw.
					foreach (SynchronizedCode l_SynchronizedCode in l_SynchronizationGroup.SynchronizedCode.Where(_S => _S.Channel == int.Parse(l_ProgramEditor.ChannelName)))
					{
						// Each regex match becomes one entry, read through the named groups Code,
						// Number, Switch and Interlock.
						foreach (Match l_Match in l_SynchronizedCode.Regex.Matches(l_Text))
						{
							SynchronizationBase l_Synchronization = new Synchronization { Channel = int.Parse(l_ProgramEditor.ChannelName) };

							Group l_MatchGroup = l_Match.Groups["Switch"];
							// Code followed by Number, e.g. "M" and "200" give "M200"; symmetric
							// partners on other channels are matched against this text.
							string l_MatchFirstGroup = string.Format("{0}{1}", l_Match.Groups["Code"].Value, l_Match.Groups["Number"].Value).Trim();

							// Convert.ToInt32 throws on empty or non-numeric text, so the Number
							// group must hold digits.
							int l_Block = Convert.ToInt32(l_Match.Groups["Number"].Value);

							// A successful Switch group turns the entry into a
							// SwitchSynchronization, whose channel pairing is read from the switch
							// text.
							if (l_MatchGroup.Success)
							{
								SwitchSynchronization l_SwitchSynchronization = new SwitchSynchronization { Channel = int.Parse(l_ProgramEditor.ChannelName) };

								l_Synchronization = l_SwitchSynchronization;
								l_Synchronization.Type = l_SynchronizationGroup.Type;

								string l_FirstMatch = l_MatchGroup.Value.Trim();

								List<string> l_LsNotAllowedChars = new List<string>();
								string l_NotAllowed = string.Empty;
								// Splits the switch text into tokens that start at a letter and
								// run over the following letters and digits; other characters are
								// skipped without ending a token, so "C 2" yields "C2".
								// Single-character tokens are dropped.
								foreach (char l_Char in l_FirstMatch)
								{
									if (char.IsLetter(l_Char))
									{
										if (l_NotAllowed.Length > 1)
										{
											l_LsNotAllowedChars.Add(l_NotAllowed);
										}

										l_NotAllowed = string.Empty;
									}

									if (char.IsLetterOrDigit(l_Char))
									{
										l_NotAllowed += l_Char.ToString();
									}
								}
								if (l_NotAllowed.Length > 1)
								{
									l_LsNotAllowedChars.Add(l_NotAllowed);
								}

								// The token starting with C names the other channel of the switch.
								string l_AssociatedString = l_LsNotAllowedChars.FirstOrDefault(_S => _S[0] == 'C');
								if (l_AssociatedString != null)
								{
									// Appends this channel's number and sorts the characters, so
									// both sides of a pair produce the same text: "C2" on channel
									// 1 gives "C21", sorted "12C", and "C1" on channel 2 gives
									// "C12", also "12C".
									string l_AllChannelNames = string.Format(l_AssociatedString + "{0}", l_SynchronizedCode.Channel).OrderBy(_S => _S).Aggregate(string.Empty, (_Current, _C) => _Current + _C.ToString());
									// The remaining digits are the other channel number;
									// non-numeric text makes the conversion throw, which is caught
									// below.
									string l_OtherChannel = l_AssociatedString.Replace("C", string.Empty);

									int l_IndexOfOtherChannel;
									try
									{
										l_IndexOfOtherChannel = Convert.ToInt32(l_OtherChannel, CultureInfo.InvariantCulture);

										l_SwitchSynchronization.SynchronizedChannel = l_SynchronizedCode.Channel;
										l_SwitchSynchronization.IndexOfOtherChannel = l_IndexOfOtherChannel;

										l_LsNotAllowedChars.Remove(l_AssociatedString);
										l_LsNotAllowedChars.Add(l_AllChannelNames);
									}
									catch (Exception)
									{
										// On a missing or non-numeric channel token, continue
										// moves on to the next match and this entry is not added
										// to l_Synchros.
										l_Synchronization.AddError(Translator.Translate("At least one number must be provided"));
										continue;
									}
								}
								else
								{
									l_Synchronization.AddError(Translator.Translate("At least one number must be provided"));
									continue;
								}

								// Joins all tokens in sorted order; switch pairing later requires
								// equal ChannelNames on both channels.
								string l_ChannelNames = l_LsNotAllowedChars.OrderBy(_S => _S).Aggregate(string.Empty, (_Current, _Source) => _Current + _Source);

								// The "M200" code marks one side of a switch, and a pair needs one
								// entry with IsRight set and one without.
								if (l_MatchFirstGroup == "M200")
								{
									l_SwitchSynchronization.IsRight = true;
								}

								l_SwitchSynchronization.ChannelNames = l_ChannelNames;
							}

							l_Synchronization.ValueInParenth = l_Block;
							l_Synchronization.Description = l_MatchFirstGroup;

							// Index starts as the 1-based number of the line holding the match
							// start, and alignment moves it later; FirstLine keeps the actual
							// document line.
							l_Synchronization.FirstLine = l_ProgramEditor.TextDocument.GetLineByOffset(l_Match.Index);
							l_Synchronization.Index = l_Synchronization.FirstLine.LineNumber;
							l_Synchronization.ProgramEditor = l_ProgramEditor;
							l_Synchronization.Match = l_Match;
							l_Synchronization.SynchronizationGroup = l_SynchronizationGroup;

							// Adds one warning per character outside A–Z and 0–9, so "M2a0" gets
							// one warning.
							foreach (object l_InvalidMatch in new Regex(@"[^A-Z0-9]").Matches(l_Synchronization.Description))
							{
								l_Synchronization.AddWarning(Translator.Translate("Invalid character in synchronization code"));
							}

							Group l_InterlockGroup = l_Match.Groups["Interlock"];

							// Each digit of an explicit interlock names a channel, and the digits
							// are sorted so descriptions compare equally. For example, "31" on
							// "M100" with channels 1 and 3 present gives "M100/13" and Interlocks
							// {1, 3}. A digit with no matching editor adds an error.
							if (l_InterlockGroup.Success)
							{
								l_Synchronization.Description = l_Synchronization.Description + "/";

								foreach (char l_Channel in l_InterlockGroup.Value.OrderBy(c => c))
								{
									int l_ChannelNumber = l_Channel - '0';

									if (_ProgramEditors.Any(_P => int.Parse(_P.ChannelName) == l_ChannelNumber))
									{
										l_Synchronization.Interlocks.Add(l_Channel - '0');
										l_Synchronization.Description = l_Synchronization.Description + l_Channel.ToString();
									}
									else
									{
										l_Synchronization.AddError(Translator.Translate("At least one number must be provided"));
									}
								}
							}
							else
							{
								// Without an explicit list, every editor whose channel has a code
								// in this group is interlocked, including this editor's own
								// channel.
								foreach (ProgramEditor l_Editor in _ProgramEditors)
								{
									if (l_SynchronizationGroup.SynchronizedCode.Any(_S => _S.Channel == int.Parse(l_Editor.ChannelName)))
									{
										l_Synchronization.Interlocks.Add(int.Parse(l_Editor.ChannelName));
									}
								}
							}

							l_Synchros.Add(l_Synchronization);
						}
					}
				}

				// Merges entries from all groups into document order; the copy lets the scan below
				// remove items from l_OrderedSynchs while enumerating.
				List<SynchronizationBase> l_OrderedSynchs = l_Synchros.OrderBy(_S1 => _S1.FirstLine.LineNumber).ToList();
				List<SynchronizationBase> l_SynchsToCheck = new List<SynchronizationBase>(l_OrderedSynchs);

				bool l_FirstFound = false;
				int l_Block2 = 0;

				// Keeps Start/End pairs flat: the first Start opens a region, further Starts
				// before the closing End are removed, the next End closes the region, and an End
				// with no open region is removed. Start, Start, End, End keeps only the first
				// Start and the first End.
				foreach (SynchronizationBase l_Synchro in l_SynchsToCheck.Where(_S => _S.SynchronizationGroup.Type == SynchronizationType.Start || _S.SynchronizationGroup.Type == SynchronizationType.End))
				{
					if (l_FirstFound == false)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.Start)
						{
							l_FirstFound = true;
							continue;
						}
					}

					if (l_FirstFound)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.Start)
						{
							l_OrderedSynchs.Remove(l_Synchro);
							continue;
						}
					}

					if (l_FirstFound)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.End)
						{
							l_FirstFound = false;
							continue;
						}
					}

					if (l_FirstFound == false && l_Synchro.SynchronizationGroup.Type == SynchronizationType.End)
					{
						bool l_Removed = l_OrderedSynchs.Remove(l_Synchro);
					}

					if (l_Block2 == 0)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.Start)
						{
							++l_Block2;
							continue;
						}
					}

					if (l_Block2 > 0)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.Start)
						{
							++l_Block2;
							continue;
						}
					}

					if (l_Block2 > 0)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.End)
						{
							--l_Block2;
							continue;
						}
					}

					if (l_Block2 == 0)
					{
						if (l_Synchro.SynchronizationGroup.Type == SynchronizationType.End)
						{
							bool l_Removed = l_OrderedSynchs.Remove(l_Synchro);
						}
					}
				}

				// Add throws ArgumentException if an editor or a channel number appears twice.
				m_SynchoByEditor.Add(l_ProgramEditor, l_OrderedSynchs);

				m_SynchoByChannel.Add(int.Parse(l_ProgramEditor.ChannelName), l_OrderedSynchs);
			}
		}

		//######################################################################################
		void LinkSynchronizations(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				SynchronizationBase l_SynchroBase = null;

				// Chains each editor's entries in line order through NextInSameBlock and
				// PreviousInSameBlock.
				foreach (SynchronizationBase l_Synchronization in m_SynchoByEditor[l_ProgramEditor])
				{
					if (l_SynchroBase != null)
					{
						l_SynchroBase.NextInSameBlock = l_Synchronization;
						l_Synchronization.PreviousInSameBlock = l_SynchroBase;
					}
					l_SynchroBase = l_Synchronization;

					// Non-switch entries claim one partner per interlocked channel.
					// TemporarySwitch marks a partner already claimed in this pass, so one partner
					// is not taken twice.
					if (l_Synchronization.SynchronizationGroup.Type != SynchronizationType.Switch)
					{
						foreach (int l_SynchronizedChannel in l_Synchronization.Interlocks)
						{
							if (m_SynchoByChannel.ContainsKey(l_SynchronizedChannel))
							{
								if (l_Synchronization.SynchronizationGroup.IsSymmetric)
								{
									// The symmetric partner has the same Description and does not
									// yet list this entry. Since the interlocks can include the
									// entry's own channel, the partner found can be the entry
									// itself. The link is stored in the partner's Opposite.
									SynchronizationBase l_OtherSynchro = m_SynchoByChannel[l_SynchronizedChannel].FirstOrDefault(_S => _S.Description == l_Synchronization.Description && _S.Opposite.Any(_L => _L == l_Synchronization) == false && _S.TemporarySwitch == false);
									if (l_OtherSynchro != null)
									{
										l_OtherSynchro.Opposite.Add(l_Synchronization);
										l_OtherSynchro.TemporarySwitch = true;
									}
									else
									{
										l_Synchronization.AddError(Translator.Translate("At least one number must be provided"));
									}
								}
								else
								{
									SynchronizedCode l_SecondSynchroCode = l_Synchronization.SynchronizationGroup.SynchronizedCode.FirstOrDefault(_S => _S.Channel == l_SynchronizedChannel);

									// Asymmetric partners are found by matching the group's regex
									// for that channel against each candidate's Description.
									SynchronizationBase l_OtherSynchro = m_SynchoByChannel[l_SynchronizedChannel].FirstOrDefault(_S => l_SecondSynchroCode.Regex.IsMatch(_S.Description) && _S.TemporarySwitch == false);

									if (l_OtherSynchro != null)
									{
										l_OtherSynchro.Opposite.Add(l_Synchronization);
										l_OtherSynchro.TemporarySwitch = true;
									}
									else
									{
										l_Synchronization.AddError(Translator.Translate("At least one number must be provided"));
									}
								}
							}
							else
							{
								l_Synchronization.AddError(Translator.Translate("First line in destination not synchronized"));
							}
						}
					}
				}

				// Runs after each editor's linking pass. It clears the claim flags on every entry
				// in the interlocked channels and on the entries themselves, so the next editor's
				// entries can claim afresh. Any Synchro entry there that is still without a
				// partner gets an error.
				foreach (ProgramEditor l_EditorToInterlocks in _ProgramEditors)
				{
					foreach (SynchronizationBase l_EditorToInterlock in m_SynchoByEditor[l_EditorToInterlocks])
					{
						foreach (int l_Channel in l_EditorToInterlock.Interlocks)
						{
							if (m_SynchoByChannel.ContainsKey(l_Channel))
							{
								foreach (SynchronizationBase l_Sync in m_SynchoByChannel[l_Channel])
								{
									l_Sync.TemporarySwitch = false;

									if (l_Sync.SynchronizationGroup.Type == SynchronizationType.Synchro)
									{
										if (l_Sync.Opposite.Count == 0)
										{
											l_Sync.AddError(Translator.Translate("At least one number must be provided"));
										}
									}
								}
							}
						}

						l_EditorToInterlock.TemporarySwitch = false;
					}
				}
			}

			// Switch pass: an unclaimed switch entry looks on its other channel for an unclaimed
			// switch with the opposite IsRight and equal ChannelNames, e.g. both "12C".
			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				foreach (SynchronizationBase l_Synchronization in m_SynchoByEditor[l_ProgramEditor].Where(_S => _S.SynchronizationGroup.Type == SynchronizationType.Switch))
				{
					if (l_Synchronization.TemporarySwitch)
					{
						continue;
					}

					SwitchSynchronization l_SwitchSynchronization = l_Synchronization as SwitchSynchronization;

					if (l_SwitchSynchronization == null)
					{
						continue;
					}

					int l_OtherChannel = int.Parse(l_Synchronization.ProgramEditor.ChannelName) == l_SwitchSynchronization.SynchronizedChannel ? l_SwitchSynchronization.IndexOfOtherChannel : l_SwitchSynchronization.SynchronizedChannel;

					if (m_SynchoByChannel.ContainsKey(l_OtherChannel))
					{
						SynchronizationBase l_OtherSynchro = m_SynchoByChannel[l_OtherChannel].FirstOrDefault(_S => _S.TemporarySwitch == false && _S is SwitchSynchronization && ((SwitchSynchronization)_S).IsRight != l_SwitchSynchronization.IsRight && ((SwitchSynchronization)_S).ChannelNames == l_SwitchSynchronization.ChannelNames);

						if (l_OtherSynchro != null)
						{
							// Both entries end up listing themselves and each other in Opposite,
							// and stay flagged so that neither is paired again.
							l_Synchronization.Opposite.Add(l_OtherSynchro);
							l_Synchronization.Opposite.Add(l_Synchronization);
							l_OtherSynchro.Opposite.Add(l_OtherSynchro);
							l_OtherSynchro.Opposite.Add(l_Synchronization);

							l_Synchronization.TemporarySwitch = true;
							l_OtherSynchro.TemporarySwitch = true;
						}
					}
				}
			}
		}

		//######################################################################################
		void FindInterlocks(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
			// Any entry serves as the starting point; GetBlocks on it supplies the blocks checked
			// here.
			SynchronizationBase l_SynchroBase = m_SynchoByChannel.SelectMany<KeyValuePair<int, List<SynchronizationBase>>, SynchronizationBase>(_S => _S.Value).FirstOrDefault();

			if (l_SynchroBase != null)
			{
				foreach (List<SynchronizationBase> l_Block in l_SynchroBase.GetBlocks())
				{
					bool l_Warn = false;
					// A block is consistent only when every member's Opposite contains every
					// member of the block, itself included; one missing link flags the whole
					// block.
					foreach (SynchronizationBase l_ToBeInterlocked in l_Block)
					{
						if (l_Block.Any(s => s.Opposite.Contains(l_ToBeInterlocked) == false))
						{
							l_Warn = true;
						}
					}

					if (l_Warn)
					{
						foreach (SynchronizationBase l_ToBeInterlocked in l_Block)
						{
							if (l_ToBeInterlocked.Type != SynchronizationType.Switch)
							{
								l_ToBeInterlocked.AddError(Translator.Translate("First line in destination not synchronized"));
							}
							else
							{
								l_ToBeInterlocked.AddError(Translator.Translate("Missing first line in block in channel"));
							}
						}
					}
				}
			}
		}

		//######################################################################################
		void ComputeAddedLines(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
			// Maps each error-free entry to the shared list of its group, so entries connected
			// through Opposite hold the same list instance.
			Dictionary<SynchronizationBase, List<SynchronizationBase>> l_MultiChannelConnectedSyncros = new Dictionary<SynchronizationBase, List<SynchronizationBase>>();

			DateTime l_TimeAllSynchros = DateTime.Now;

			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				foreach (SynchronizationBase l_Synchronization in m_SynchoByEditor[l_ProgramEditor])
				{
					if (l_Synchronization.HasErrors)
					{
						continue;
					}

					SynchronizationBase l_MultiChannelSynchro = null;

					// Joins the group of the first partner already seen; with no such partner, the
					// entry starts a new group.
					foreach (SynchronizationBase l_Opposite in l_Synchronization.Opposite)
					{
						if (l_MultiChannelConnectedSyncros.ContainsKey(l_Opposite))
						{
							l_MultiChannelConnectedSyncros[l_Opposite].Add(l_Synchronization);
							l_MultiChannelSynchro = l_Opposite;
							break;
						}
					}

					if (l_MultiChannelSynchro == null)
					{
						l_MultiChannelConnectedSyncros.Add(l_Synchronization, new List<SynchronizationBase> { l_Synchronization });
					}
					else
					{
						l_MultiChannelConnectedSyncros.Add(l_Synchronization, l_MultiChannelConnectedSyncros[l_MultiChannelSynchro]);
					}
				}
			}

			// Distinct on list references yields one item per group, ordered by earliest Index.
			// The query is deferred, so the second loop re-evaluates it against the Index values
			// left by the first.
			var l_MultiChannelOrdered = l_MultiChannelConnectedSyncros.Values.Distinct().OrderBy(_S => _S.Min(s => s.Index));

			List<List<SynchronizationBase>> l_Done = new List<List<SynchronizationBase>>();

			DateTime l_TimeMultiChannel = DateTime.Now;

			// Aligning one group shifts later entries in the same editors, which can misalign
			// groups done earlier, so every earlier group is re-aligned after each new one.
			foreach (List<SynchronizationBase> l_MultiChannelSynchro in l_MultiChannelOrdered)
			{
				ComputeBlockAlignment(l_MultiChannelSynchro);

				foreach (List<SynchronizationBase> l_DoneSynchro in l_Done)
				{
					ComputeBlockAlignment(l_DoneSynchro);
				}

				l_Done.Add(l_MultiChannelSynchro);
			}

			DateTime l_TimeTravelFinished = DateTime.Now;

			// A second full pass repeats the process while l_Done still holds the groups from the
			// first pass.
			foreach (List<SynchronizationBase> l_MultiChannelSynchro in l_MultiChannelOrdered)
			{
				ComputeBlockAlignment(l_MultiChannelSynchro);

				foreach (List<SynchronizationBase> l_DoneSynchro in l_Done)
				{
					ComputeBlockAlignment(l_DoneSynchro);
				}

				l_Done.Add(l_MultiChannelSynchro);
			}

			// Per editor, the rows treated as padding; the value becomes true once
			// RemoveExtraLines takes the row.
			Dictionary<ProgramEditor, Dictionary<int, bool>> l_ProgramEmptyLines = new Dictionary<ProgramEditor, Dictionary<int, bool>>();

			DateTime l_TimePushed = DateTime.Now;

			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				if (l_ProgramEmptyLines.ContainsKey(l_ProgramEditor) == false)
				{
					l_ProgramEmptyLines.Add(l_ProgramEditor, new Dictionary<int, bool>());
				}

				int l_InitialAdd = 0;

				foreach (SynchronizationBase l_Syncho in m_SynchoByEditor[l_ProgramEditor])
				{
					// Records the gap between Index and Added, minus rows already recorded. For
					// example, Added 3 and Index 6 record rows 3, 4 and 5 and set l_InitialAdd to
					// 3; a next entry with Added 7 and Index 12 then records 2 rows, 10 and 11.
					int l_TotalAdd = l_Syncho.Index - l_Syncho.Added - l_InitialAdd;

					if (l_TotalAdd > 0)
					{
						int l_InitialIndex = l_Syncho.Added + l_InitialAdd;

						for (int i = 0; i < l_TotalAdd; ++i)
						{
							int l_TheIndex = l_InitialIndex + i;
							if (l_ProgramEmptyLines[l_ProgramEditor].ContainsKey(l_TheIndex) == false)
							{
								l_ProgramEmptyLines[l_ProgramEditor].Add(l_TheIndex, false);
								l_InitialAdd += 1;
							}
						}
					}
				}
			}

			DateTime l_EndTime = DateTime.Now;

			// Repeats until a full pass removes nothing.
			while (RemoveExtraLines(_ProgramEditors, l_ProgramEmptyLines))
			{
				System.Diagnostics.Debug.WriteLine("Still removing lines");
			}

			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				// Inserts newlines above each entry's line until its line number reaches Index,
				// e.g. Index 10 with FirstLine at 7 inserts 3. Working top-down matters because
				// AvalonEdit's DocumentLine already reflects lines inserted above it.
				foreach (SynchronizationBase l_Syncho in m_SynchoByEditor[l_ProgramEditor].OrderBy(_S => _S.Index))
				{
					int l_Difference = l_Syncho.Index - l_Syncho.FirstLine.LineNumber;

					if (l_Difference > 0)
					{
						String l_Diff = new string('\n', l_Difference);

						l_ProgramEditor.TextDocument.Insert(l_Syncho.FirstLine.Offset, l_Diff);
					}
				}
			}

			// Collapses rows that are blank in every channel; the upper bound is re-read on each
			// iteration because the Index values drop.
			if (m_SynchoByEditor.SelectMany(e => e.Value).Any())
			{
				for (int i = 1; i < m_SynchoByEditor.SelectMany(e => e.Value).Max(s => s.Index); i++)
				{
					bool l_EmptyInAllChannels = true;

					foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
					{
						if (i <= l_ProgramEditor.TextDocument.LineCount)
						{
							DocumentLine l_LineInEditor = l_ProgramEditor.TextDocument.GetLineByNumber(i);
							DocumentLine l_CaretLine = l_ProgramEditor.TextDocument.GetLineByOffset(l_ProgramEditor.TextEditor.CaretOffset);

							// A row counts as used if it has text, or if the focused editor's
							// caret is on it or on the row below it, so the user's current blank
							// line survives. Editors shorter than row i don't block removal.
							if (l_LineInEditor.Length != 0 || (l_ProgramEditor.IsKeyboardFocusWithin && (l_CaretLine.LineNumber == l_LineInEditor.LineNumber || l_CaretLine.LineNumber - 1 == l_LineInEditor.LineNumber)))
							{
								l_EmptyInAllChannels = false;
							}
						}
					}

					if (l_EmptyInAllChannels)
					{
						foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
						{
							if (i <= l_ProgramEditor.TextDocument.LineCount)
							{
								DocumentLine l_LineToRemove = l_ProgramEditor.TextDocument.GetLineByNumber(i);

								// The last line has no line break to remove and is left in the
								// document.
								if (l_LineToRemove.NextLine != null)
								{
									l_ProgramEditor.TextDocument.Remove(l_LineToRemove.Offset, l_LineToRemove.TotalLength);
								}

								foreach (SynchronizationBase l_Sync in m_SynchoByEditor[l_ProgramEditor].Where(_S => _S.Index > i).ToList())
								{
									l_Sync.Index--;
								}
							}
						}

						// Rechecks the same row, since the next row has moved into it.
						i--;
					}
				}
			}
		}

		//######################################################################################
		bool RemoveExtraLines(IList<ProgramEditor> _ProgramEditors, Dictionary<ProgramEditor, Dictionary<int, bool>> _ProgramEmptyLines)
		{
			bool l_RemovedALine = false;

			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				foreach (SynchronizationBase l_Synchro in m_SynchoByEditor[l_ProgramEditor])
				{
					// An editor's first entry has no predecessor to bound its movement, so it is
					// not moved here.
					if (l_Synchro.PreviousInSameBlock == null)
					{
						continue;
					}

					bool l_CanRemove = true;
					bool l_LoopOnWhile = true;

					while (l_LoopOnWhile)
					{
						l_LoopOnWhile = false;
						// The row just above the entry can go only if it is recorded padding in
						// this editor and in the editor of every partner.
						int l_IndexMinusOne = l_Synchro.Index - 1;
						if (_ProgramEmptyLines[l_ProgramEditor].ContainsKey(l_IndexMinusOne) == false)
						{
							l_CanRemove = false;
						}
						else
						{
							foreach (ProgramEditor l_EditorToIter in l_Synchro.Opposite.Select(s => s.ProgramEditor))
							{
								if (_ProgramEmptyLines[l_EditorToIter].ContainsKey(l_IndexMinusOne) == false)
								{
									l_CanRemove = false;
								}
							}
						}

						// Marks that row as taken everywhere, moves the entry and its connected
						// entries up one row, and then tries the next row above.
						if (l_CanRemove)
						{
							if (_ProgramEmptyLines[l_ProgramEditor].ContainsKey(l_IndexMinusOne))
							{
								_ProgramEmptyLines[l_ProgramEditor][l_IndexMinusOne] = true;
								foreach (ProgramEditor l_EditorToIter in l_Synchro.Opposite.Select(s => s.ProgramEditor))
								{
									_ProgramEmptyLines[l_EditorToIter][l_IndexMinusOne] = true;
								}

								PushSynchroUp(l_Synchro, _ProgramEmptyLines);

								l_RemovedALine = true;
								l_LoopOnWhile = true;
							}
						}

						// Stops once the entry sits directly below its predecessor, e.g.
						// predecessor at 4 and entry at 5.
						if (l_Synchro.Index <= l_Synchro.PreviousInSameBlock.Index + 1)
						{
							break;
						}
					}
				}
			}

			return l_RemovedALine;
		}

		//######################################################################################
		void PushSynchroUp(SynchronizationBase _Synchronization, Dictionary<ProgramEditor, Dictionary<int, bool>> _ProgramsEmptyLines, List<SynchronizationBase> _Done = null)
		{
			// _Done stops the recursion from cycling, because Opposite links are mutual and
			// include the entry itself.
			if (_Done == null)
			{
				_Done = new List<SynchronizationBase>();
			}

			if (_Done.Contains(_Synchronization))
			{
				return;
			}

			_Done.Add(_Synchronization);

			_Synchronization.Index--;

			bool l_ExistsOneBefore;
			_ProgramsEmptyLines[_Synchronization.ProgramEditor].TryGetValue(_Synchronization.Index, out l_ExistsOneBefore);

			// The next entry in the same editor also moves if, for one of its partners, the Index
			// gap to that partner's predecessor equals the Added gap. For example, Index 9 against
			// 6 and Added 7 against 4 are both 3. Without a predecessor, Index is compared to
			// Added directly.
			if (_Synchronization.NextInSameBlock != null)
			{
				bool l_Follows = false;

				foreach (var l_Foll in _Synchronization.NextInSameBlock.Opposite)
				{
					int l_BeforeOpposite = 0;
					int l_BeforeThis = 0;

					if (l_Foll.PreviousInSameBlock != null)
					{
						l_BeforeOpposite = l_Foll.PreviousInSameBlock.Index;
						l_BeforeThis = l_Foll.PreviousInSameBlock.Added;
					}

					int l_DiffOpposite = l_Foll.Index - l_BeforeOpposite;
					int l_DiffThis = l_Foll.Added - l_BeforeThis;

					if (l_DiffOpposite == l_DiffThis)
					{
						l_Follows = true;
						break;
					}
				}

				if (l_Follows)
				{
					PushSynchroUp(_Synchronization.NextInSameBlock, _ProgramsEmptyLines, _Done);
				}
			}

			// Every partner moves up too, which keeps the group on one row.
			foreach (var l_Foll in _Synchronization.Opposite)
			{
				PushSynchroUp(l_Foll, _ProgramsEmptyLines, _Done);
			}
		}

		//######################################################################################
		void ComputeBlockAlignment(List<SynchronizationBase> _Block)
		{
			// Moves every member to the group's lowest row. For example, members at 5 on channel 1
			// and 8 on channel 2 both end at 8, and channel 1's later entries shift down by 3.
			var l_MaxBlock = _Block.Max(b => b.Index);

			foreach (SynchronizationBase l_Sync in _Block)
			{
				// ToList snapshots the followers before any Index changes; they shift by the same
				// amount to keep their spacing.
				var l_Followers = m_SynchoByEditor[l_Sync.ProgramEditor].Where(_S => _S.Index > l_Sync.Index).ToList();

				foreach (SynchronizationBase l_Follower in l_Followers)
				{
					if (l_Follower != l_Sync)
					{
						l_Follower.Index += (l_MaxBlock - l_Sync.Index);
					}
				}
				l_Sync.Index = l_MaxBlock;
			}
		}

		//######################################################################################
		void OutputResults(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
			foreach (ProgramEditor l_ProgramEditor in _ProgramEditors)
			{
				SynchronizationBase l_BeforeSynchronization = null;
				List<SynchronizationBase> l_ElementsToBeInterlocked = new List<SynchronizationBase>();
				ObservableCollection<ErrorBase> l_ProgramEditorErrors = new ObservableCollection<ErrorBase>();

				foreach (SynchronizationBase l_Synchronization in m_SynchoByEditor[l_ProgramEditor])
				{
					if (l_Synchronization.HasWarnings)
					{
						DocumentLine l_SynchronizationLine = l_ProgramEditor.TextDocument.GetLineByNumber(l_Synchronization.Index);

						l_ProgramEditor.Warnings.Add(new SynchronizationError
						{
							Length = l_SynchronizationLine.Length,
							Description = l_Synchronization.Warnings.ToString(),
							ChannelName = l_ProgramEditor.ChannelName,
							Location = l_ProgramEditor.TextDocument.GetLocation(l_ProgramEditor.TextDocument.GetLineByNumber(l_Synchronization.Index).Offset),
						});
					}

					if (l_Synchronization.HasErrors == false)
					{
						// SynchronizedLines uses 0-based row numbers.
						l_ProgramEditor.SynchronizedLines.Add(l_Synchronization.Index - 1);

						// A Start followed by an End gives one SynchronizedBlock spanning their
						// rows; an End without an open Start is ignored.
						if (l_Synchronization.SynchronizationGroup.Type == SynchronizationType.Start)
						{
							l_BeforeSynchronization = l_Synchronization;
						}
						else if (l_Synchronization.SynchronizationGroup.Type == SynchronizationType.End && l_BeforeSynchronization != null)
						{
							l_ProgramEditor.SynchronizedBlocks.Add(new SynchronizedBlock(l_BeforeSynchronization.Index, l_Synchronization.Index));
							l_BeforeSynchronization = null;
						}

						// BlockStart and BlockEnd nest like a stack: each BlockEnd closes the most
						// recent open BlockStart, and an unmatched BlockEnd is ignored.
						if (l_Synchronization.SynchronizationGroup.Type == SynchronizationType.BlockStart)
						{
							l_ElementsToBeInterlocked.Add(l_Synchronization);
						}
						else if (l_Synchronization.SynchronizationGroup.Type == SynchronizationType.BlockEnd)
						{
							if (l_ElementsToBeInterlocked.Count > 0)
							{
								l_ProgramEditor.SynchronizedBlocks.Add(new SynchronizedBlock(l_ElementsToBeInterlocked.Last().Index, l_Synchronization.Index));
								l_ElementsToBeInterlocked.RemoveAt(l_ElementsToBeInterlocked.Count - 1);
							}
						}

						if (l_Synchronization.PreviousInSameBlock != null)
						{
							DocumentLine l_PreviousSynchroLine = l_ProgramEditor.TextDocument.GetLineByNumber(l_Synchronization.PreviousInSameBlock.Index);
							DocumentLine l_TheSynchroLine = l_ProgramEditor.TextDocument.GetLineByNumber(l_Synchronization.Index);

							if (l_PreviousSynchroLine.LineNumber < l_TheSynchroLine.LineNumber)
							{
								// If only whitespace lies between the previous entry and this one,
								// every row between them is reported as added. For example, the
								// previous entry at 4 and this one at 7 add 0-based rows 4 and 5.
								if (l_ProgramEditor.TextDocument.GetText(l_PreviousSynchroLine.EndOffset, l_TheSynchroLine.Offset - l_PreviousSynchroLine.EndOffset).Trim().Length == 0)
								{
									for (int i = 1; i < l_Synchronization.Index - l_Synchronization.PreviousInSameBlock.Index; ++i)
									{
										l_ProgramEditor.AddedLines.Add(l_Synchronization.PreviousInSameBlock.Index + i - 1);
									}
								}
								else
								{
									// Otherwise only the blank rows in between are listed, as
									// 0-based EmptyLines.
									for (int k = 1; k < l_Synchronization.Index - l_Synchronization.PreviousInSameBlock.Index; ++k)
									{
										int l_LineNumber = l_Synchronization.PreviousInSameBlock.Index + k;

										if (l_ProgramEditor.TextDocument.GetText(l_ProgramEditor.TextDocument.GetLineByNumber(l_LineNumber)).Trim().Length == 0)
										{
											l_ProgramEditor.EmptyLines.Add(l_LineNumber - 1);
										}
									}
								}
							}
						}
						else if (l_Synchronization.FirstLine.IsDeleted || l_ProgramEditor.TextDocument.GetText(0, l_Synchronization.FirstLine.Offset).Trim().Length == 0)
						{
							for (int j = 1; j < l_Synchronization.Index; ++j)
							{
								l_ProgramEditor.AddedLines.Add(j - 1);
							}
						}
						else
						{
							for (int j = 1; j <= l_Synchronization.Index; ++j)
							{
								int l_LineNumber = j;

								if (l_ProgramEditor.TextDocument.GetText(l_ProgramEditor.TextDocument.GetLineByNumber(l_LineNumber)).Trim().Length == 0)
								{
									l_ProgramEditor.EmptyLines.Add(l_LineNumber - 1);
								}
							}
						}
					}
					else
					{
						// Errors are collected into a fresh collection that replaces Errors at the
						// end, while warnings are appended to the existing Warnings.
						l_ProgramEditorErrors.Add(new SynchronizationError
						{
							Length = l_Synchronization.FirstLine.Length,
							Description = l_Synchronization.Errors.ToString(),
							ChannelName = l_ProgramEditor.ChannelName,
							Location = l_ProgramEditor.TextDocument.GetLocation(l_ProgramEditor.TextDocument.GetLineByNumber(l_Synchronization.Index).Offset),
						});
					}
				}

				l_ProgramEditor.Synchronizations = m_SynchoByEditor[l_ProgramEditor].ToList();

				SynchronizationBase l_LastSynchronization = l_ProgramEditor.Synchronizations.LastOrDefault();

				// When the last entry sits on the document's final row, a newline is appended so
				// that a line follows it. With no entries, ?. yields null and the comparison is
				// false.
				if (l_LastSynchronization?.Index == l_ProgramEditor.TextDocument.LineCount)
				{
					TextDocument l_Document = l_ProgramEditor.TextDocument;
					l_Document.Text = l_Document.Text + "\n";
				}

				l_ProgramEditor.Errors = l_ProgramEditorErrors;
			}
		}

		//######################################################################################
		public void SynchronizationControl(IList<ProgramEditor> _ProgramEditors, SynchronizationElement _SynchronizationElement)
		{
		}
	}
	//######################################################################################
}
