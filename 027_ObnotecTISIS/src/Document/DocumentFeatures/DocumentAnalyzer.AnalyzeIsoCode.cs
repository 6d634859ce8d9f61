using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Threading;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Views.EditionView.CriticalPathNode;
using ISOTextEditor;
using ISOTextEditor.Helpers;
namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
		/// <summary>
		/// Updates columns operations index with Operations unknowed (node)
		/// unknowed nodes index are unknow
		/// known node index are read from SynchronizedStep
		/// After read Synchronized Steps, nodes index are known because must be ordered
		/// </summary>
		/// <param name="_Operations">Operations per Channel </param>
		/// <param name="_SynchronizedSteps">Synchro Steps per Document EditorPrograms</param>
		/// <param name="_ProgramEditors">list of EditorPrograms </param>
		public void UpdateOperationsColumn(Dictionary<ProgramChannel, ObservableCollection<Operation>> _Operations, Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps, ObservableCollection<ProgramEditor> _ProgramEditors)
		{
			// With no editors passed, the document's editors are used; if those are null too,
			// nothing is renumbered.
			if (_ProgramEditors == null)
				_ProgramEditors = Document.Program.ProgramsEditors;

			if (_ProgramEditors != null)
			{
				DisplayNode StartNode = new DisplayNode();

				DisplayNode EndNode = new DisplayNode();

				List<DisplayNode> _DisplayNodes = CreateDisplayNodes(StartNode, EndNode, _SynchronizedSteps, _ProgramEditors);
				// ToList takes a copy so clearing the links does not act on the live sequence.
				foreach (DisplayNode Node in _DisplayNodes.ToList())
				{
					Node.BlockActiveNode = null;
					Node.BlockEditor = null;
				}
				foreach (var displayNode in _DisplayNodes.Where(Node => Node.IsActive).ToList())
				{
					var _IsoAnalyzer = new { Root = displayNode };

					// Block links are cleared before each walk so one active node's traversal does
					// not leave state behind for the next.
					foreach (DisplayNode Node in _DisplayNodes.ToList())
					{
						Node.BlockActiveNode = null;
						Node.BlockEditor = null;
					}

					// Index of the first operation of this node is the count of operations of
					// active nodes reached before it from StartNode. For example, two earlier
					// active nodes with 3 and 2 operations give a start index of 5.
					int index = StartNode
						.GetChildrenAndAllChildren(_IsoAnalyzer.Root) // Parcours du graphe
						.Where(x => x.IsActive)
						.TakeWhile(x => x != _IsoAnalyzer.Root) // Récupération des opérations de l'analyseur
						.SelectMany(x => x.Operations)
						.Count(); // Compte le nombre d'opérations prises en compte précédemment
					foreach (var operation in _IsoAnalyzer.Root.Source.Operations) // Pour chaque opération de l'analyseur
					{
						operation.Index = index;
						index++;
					}
				}
			}
		}

		#region Parsing
		public Task AnalyzeIsoCodeAsync( Guid _AnalyzeID, Dispatcher _Dispatcher = null)
		{
			// A null return, not a Task, means no analysis was started, so callers must check for
			// null before awaiting.
			if (LoadingFinished)
				return null;
			if (_Dispatcher == null)
				_Dispatcher = System.Windows.Application.Current.Dispatcher;
			if (!Database.Features.GetFeatureItem(Document, EnumApplicationOption.SynchroEnable))
				return null;

			if (Document.Program == null || Document.Program.ProgramsEditors == null || Document.Program.ProgramsEditors.Count <= 0)
				return null;

			// Start time and duration are reset only when an analysis is really queued.
			Document.AnalyzeStartTime = DateTime.Now;
			Document.Statistics.AnalyzeDuration = TimeSpan.Zero;

			// The analysis runs off the UI thread; the dispatcher is passed on so UI-bound work
			// can be marshalled back to it.
			Task StartAnalyzeIsoCodeAsync = Task.Factory.StartNew(() => ApplyDocumentUpdate(_AnalyzeID, _Dispatcher));
			return StartAnalyzeIsoCodeAsync;
		}

		public void  AnalyzeIsoCode(Program _Program, Guid _AnalyzeID,Dispatcher _Dispatcher = null)
		{	
				// Each call stamps a fresh id before taking the lock; a call that waits on the
				// lock sees a newer id and returns, so only the latest request runs.
				Guid currentAnalyzeID = Guid.NewGuid();
				analyzerId = currentAnalyzeID;

				lock ( m_IsoAnalyzeLock)
				{
					// The id changes only when another call starts, so after waiting on the lock
					// an older call is dropped here.
					if (analyzerId != currentAnalyzeID) // m_ParsingsID plus d'actualité on annule le thread en cours
					{
						return;
					}

					// The flag stays set for the whole locked analysis; if an exception is thrown
					// it is not reset.
					Document.ClashIsoParsing = true;

					// Preparation de l'analyse
					List<ISOSynchroStep> _ISOSynchroSteps = PrepareAnalyzer(_Program, _Dispatcher);

					// Passage de _ISOSynchroSteps à l'analyse
					RunIsoSynchroAnalysis(_AnalyzeID,_ISOSynchroSteps,_Dispatcher);

					Document.ClashIsoParsing = false;
				}
		}

		/// <summary>
		/// Créer les différentes liste et sous liste puisque qu'on est en temporaire
		/// </summary>
		/// <param name="_Program"></param>
		/// <param name="_Dispatcher">Implique interaction avec le Thread IHM</param>
		/// <param name="_ProgramEditors"></param>
		/// <returns></returns>
		protected List<ISOSynchroStep> PrepareAnalyzer(Program _Program, Dispatcher _Dispatcher = null, ObservableCollection<ProgramEditor> _ProgramEditors = null)
		{
			if (_ProgramEditors == null)
				_ProgramEditors = Document.Program.ProgramsEditors;
			else
			{
				bool saved = false;
				// Editors are cleared on the dispatcher thread when one is given, since they
				// belong to the UI.
				Action SynchroStepsClear = () =>
				{
					_ProgramEditors.ToList().ForEach(x => x.ClearSynchroSteps());
					saved = true;
				};
				if (_Dispatcher != null)
					_Dispatcher.Invoke(DispatcherPriority.Normal, SynchroStepsClear); 
				else
					SynchroStepsClear();
				// The flag shows the clearing action ran before the analysis goes on.
				if (!saved)
					throw new InvalidOperationException();
			}
			// Steps are built only when the editors belong to this program and every editor
			// reports changed steps; otherwise an empty list is returned.
			if (_ProgramEditors[0].ProgramChannel.Program != _Program)
				return new List<ISOSynchroStep>();
			if (_ProgramEditors.Any(x => !x.SynchroStepsChanged))
				return new List<ISOSynchroStep>();

			var Temp_ISOSyncSteps = new List<ISOSynchroStep>();
			var Temp_ISOSyncStepsChannelTable = new Dictionary<ProgramChannel, ObservableCollection<Operation>>();

			// recupere les operations de chaque channel
			foreach (ProgramChannel programChannel in _Program.ProgramChannels)
			{
				// Document.Operations must hold an entry for every channel, or the lookup throws.
				Temp_ISOSyncStepsChannelTable.Add(programChannel, Document.Operations[programChannel]);
			}

			Action BuildProgramSynchroSteps = () => FillSynchroSteps(_ProgramEditors, Temp_ISOSyncStepsChannelTable, Temp_ISOSyncSteps);
			if (_Dispatcher != null)
				_Dispatcher.Invoke(DispatcherPriority.Normal, BuildProgramSynchroSteps);
			else
				BuildProgramSynchroSteps();

			//rajoute chaque channels upper.
			foreach (ProgramChannel programChannel in _Program.ProgramChannels)
			{
				programChannel.AddRangeProgramChannel(Temp_ISOSyncStepsChannelTable[programChannel]);
			}
			return Temp_ISOSyncSteps;
		}
		#endregion Parsing
	}
}
