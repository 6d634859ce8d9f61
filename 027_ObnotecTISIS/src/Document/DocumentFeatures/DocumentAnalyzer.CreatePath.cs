/*
 * Builds a directed graph of DisplayNode objects for the editors' synchronized steps, where each
 * node's _LeftNode list holds its successors, and returns all nodes created with the start and end
 * nodes first. When any editor is in Normal left margin mode, every editor with synchronizations
 * gets a temporary closing synchronization on its last line, and these are cross-linked.
 * Per-editor nodes and cross-channel edges are then built, and the temporary synchronizations are
 * removed before returning.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using ISOTextEditor;
using ISOTextEditor.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using ISOTextEditor.Synchronizer;

using Obnotec.TISIS.Views.EditionView.CriticalPathNode;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
	/// <summary>
	/// Fonctions pour gérer la dimension temporelle du programme.
	/// </summary>
	public partial class DocumentAnalyzer
	{
		/// <summary>
		/// If _SynchronizedSteps is given, it must hold a key for every editor used, because the
		/// indexer below throws on a missing key.
		/// </summary>
		public List<DisplayNode> CreatePath(DisplayNode _Start, DisplayNode _End, Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps = null, ObservableCollection<ProgramEditor> _ProgramEditors = null)
		{
			var _Result = new List<DisplayNode>();
			_Result.Add(_Start);
			_Result.Add(_End);

			var _prgEditors = _ProgramEditors ?? Document.ProgramEditors.ToObservableCollection();
			// A single editor in Normal mode is enough to add temporary closing synchronizations
			// to all editors.
			var _CheckTimeIsAllowed = _prgEditors.Any(_prgEditor => _prgEditor.LeftMarginVisualizer == Obnotec.TISIS.ViewModels.TimeStamp.LeftMarginVisualizerMode.Normal);

			// Ajoute une synchro de fin temporaire à chaque canal
			foreach (var _prgEditor in _prgEditors)
			{
				if ((_prgEditor.Synchronizations.Count > 0) && (_CheckTimeIsAllowed == true))
				{
					var _Synchro0 = _prgEditor.Synchronizations.Last();

					var _Synchro0_Moved = new Synchronization();
					_Synchro0_Moved.Previous = _Synchro0;
					// Walks that follow Next from the original last synchronization reach the
					// temporary one. The removal step clears this link again.
					_Synchro0.Next = _Synchro0_Moved;
					_Synchro0_Moved.Group = Document.Synchronizer.SynchronizedGroups.FirstOrDefault(_test => _test.IsSynchronized);
					_Synchro0_Moved.ProgramEditor = _prgEditor;
					_Synchro0_Moved.Channel = _Synchro0.Channel;
					_Synchro0_Moved.LineNumber = _prgEditor.TextDocument.LineCount - 1;
					_prgEditor.Synchronizations.Add(_Synchro0_Moved);
				}
			}

			// Relie les synchros de fin entre elles
			foreach (var _prgEditor in _prgEditors)
			{
				if ((_prgEditor.Synchronizations.Count > 0) && (_CheckTimeIsAllowed == true))
				{
					// This is the temporary synchronization just added. It is linked to the last
					// synchronization of every editor, including its own.
					var _Synchro0 = _prgEditor.Synchronizations.Last();

					foreach (var _side in _prgEditors)
					{
						var _Synchro1 = _side.Synchronizations.LastOrDefault();

						if (_Synchro1 != null)
						{
							_Synchro0.LinkedSynchronizations.Add(_Synchro1);
						}
					}
				}
			}

			foreach (var _prgEditor in _prgEditors)
			{
				var _prgSteps = _prgEditor.ReadOnlySynchronizedSteps;

				if (_SynchronizedSteps != null)
				{
					_prgSteps = _SynchronizedSteps[_prgEditor];
				}

				var _IAR_SYNCES = new DisplayNode();
				_IAR_SYNCES.ProgramEditor = _prgEditor;
				_IAR_SYNCES._Step = _prgSteps.FirstOrDefault();

				_Start._LeftNode.Add(_IAR_SYNCES);
				_Result.Add(_IAR_SYNCES);

				DisplayNode _IAR_SYNCES_REAL = null;

				// With two or more steps, a closing node with an empty step comes before the end
				// node. With one step or none, the entry node leads straight to the end node.
				if (_prgSteps.Count > 1)
				{
					_IAR_SYNCES_REAL = new DisplayNode();
					_IAR_SYNCES_REAL.ProgramEditor = _prgEditor;
					_IAR_SYNCES_REAL._Step = new ProgramEditor.SynchronizedStep();
					_IAR_SYNCES_REAL._Step.Line.Text = "";
				}
				else
				{
					_IAR_SYNCES._LeftNode.Add(_End);
				}

				// 가운데 Timer를 추가함
				foreach (var _Synchro in _prgEditor.Synchronizations.Where(_test => _test.ProgramEditor != null && _test.ProgramEditor.IsActive))
				{
					if (!_Synchro.IsHidden)
					{
						var _IAR_TIMER = new DisplayNode();
						_IAR_TIMER._Synchro = _Synchro;
						_IAR_TIMER.ProgramEditor = _prgEditor;
						_Result.Add(_IAR_TIMER);

						// 그 다음 Step 찾기
						var _Synchro_Next = _Synchro.NextInProgram;
						// Synchronizations with inactive owners are skipped, so the step looked up
						// spans to the next active synchronization.
						while ((_Synchro_Next != null) && (!_Synchro_Next.Owner.IsActive))
						{
							_Synchro_Next = _Synchro_Next.NextInProgram;
						}

						if (_Synchro_Next != null)
						{
							var _Test = _prgSteps.FirstOrDefault(_step => _step.StartSynchronizer == _Synchro && _step.EndSynchronizer == _Synchro_Next);
							_IAR_TIMER._Step = _Test;
						}

						// This compares against the unfiltered list, so no timer is attached to
						// the entry node when the first synchronization is hidden or filtered out.
						if (_Synchro == _prgEditor.Synchronizations.FirstOrDefault())
						{
							_IAR_SYNCES._LeftNode.Add(_IAR_TIMER);
						}

						if ((_IAR_SYNCES_REAL != null) && (_Synchro == _prgEditor.Synchronizations.LastOrDefault()))
						{
							_IAR_TIMER._LeftNode.Add(_IAR_SYNCES_REAL);
						}
					}
				}

				if (_IAR_SYNCES_REAL != null)
				{
					_IAR_SYNCES_REAL._LeftNode.Add(_End);
					_Result.Add(_IAR_SYNCES_REAL);
				}
			}

			// This pass runs after all editors' nodes exist, so synchronizations in other channels
			// can be found. Self-links are skipped.
			foreach (var _Node in _Result)
			{
				if (_Node._Synchro != null)
				{
					foreach (var _Synchro_2 in _Node._Synchro.LinkedSynchronizations)
					{
						var _Synchro_2_Final = _Synchro_2.Next;

						while ((_Synchro_2_Final != null) && (!_Synchro_2_Final.Owner.IsActive))
						{
							_Synchro_2_Final = _Synchro_2_Final.Next;
						}

						if (_Synchro_2_Final != null)
						{
							var _Node_Existing = _Result.FirstOrDefault(_fuga => _fuga._Synchro == _Synchro_2_Final);

							if ((_Node_Existing != null) && (_Node_Existing != _Node))
							{
								_Node._LeftNode.Add(_Node_Existing);
							}
						}
					}
				}
			}

			// Retire les synchros de fin temporaires
			foreach (var _prgEditor in _prgEditors)
			{
				// After an addition, Count is at least two. For example, one original
				// synchronization becomes two, the last is removed and the remaining one's Next is
				// cleared.
				if ((_prgEditor.Synchronizations.Count > 1) && (_CheckTimeIsAllowed == true))
				{
					_prgEditor.Synchronizations.Remove(_prgEditor.Synchronizations.Last());
					_prgEditor.Synchronizations.Last().Next = null;
				}
			}

			return _Result;
		}
	}
}
