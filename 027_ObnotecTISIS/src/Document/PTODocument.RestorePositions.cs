/*
 * Restores the editor layout of the current part's succession graph from positions stored in the
 * settings under the part's name. Nodes and links are each matched to their stored entries, and
 * anything without a match keeps its current layout. Disposal detaches the document from the
 * change notifications it subscribed to.
 */
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib;
using Obnotec.TISIS.ProgramingError;
using System.Windows.Threading;
using System.Linq;
using ISOTextEditor.Base;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Striping;
using Obnotec.TISIS.Properties;
using System.Windows.Controls;
using ISOTextEditor.Errors;
using System.Diagnostics;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.StockMaterial;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.M02Analysis;
using Obnotec.ISIS.ISOAnalyzer.Data.Geometry.GeometryElements;
using Obnotec.TISIS.Document.BackendProgram;
using Obnotec.TISIS.Backend;
using Obnotec.TISIS.Configuration;
using Obnotec.TISIS.Document.PackageSystem;

namespace Obnotec.TISIS.Document
{
	#region Класс PTODocument

	public partial class PTODocument : ProgramDocumentBase
	{
		#region Public methods

		/// <summary>
		/// Restore positions of programs in editor by stored values
		/// </summary>
		public void RestoreProgramsPositions()
		{
			// Stored optimal node for this part; when nothing is stored this is null and the
			// current optimal node keeps its layout.
			var _Optimal = this.Settings.GraphPositions.GetOptimalNode(this.OBJECT.Part.Name);

			if (_Optimal != null)
			{
				// Position and centre are copied only when the stored node has the same node type
				// as the current optimal node.
				if (_Optimal.NodeType == this.OBJECT.SuccessionGraph.OptimalNode.NodeType)
				{
					this.OBJECT.SuccessionGraph.OptimalNode.Position = _Optimal.Position;
					this.OBJECT.SuccessionGraph.OptimalNode.Center = _Optimal.Center;
				}
			}

			var _nodes = this.Settings.GraphPositions.GetNodes(this.OBJECT.Part.Name);
			foreach (var _node in this.OBJECT.SuccessionGraph.Nodes)
			{
				// Nodes are matched by program number, and the first stored match wins; a node
				// without a program never matches.
				var _matchedNode = _nodes.FirstOrDefault(nd => nd.NodeProgram != null && _node.NodeProgram != null && nd.NodeProgram.Number == _node.NodeProgram.Number);

				// Unmatched nodes keep their current position and centre.
				if (_matchedNode != null)
				{
					_node.Position = _matchedNode.Position;
					_node.Center = _matchedNode.Center;
				}
				else
				{
					Trace.WriteLine("");
				}
			}
		}

		/// <summary>
		/// Restore positions of links in editor by stored values
		/// </summary>
		public void RestoreLinksPositions()
		{
			var _links = this.Settings.GraphPositions.GetLinks(this.OBJECT.Part.Name);

			foreach (var _link in this.OBJECT.SuccessionGraph.Links)
			{
				// The stored link decides equality through GetIsEqual; unmatched links keep their
				// current pivots and points.
				var _matchedLink = _links.FirstOrDefault(l => l.GetIsEqual(_link));

				if (_matchedLink != null)
				{
					_link.PivotPositionA = _matchedLink.PivotPositionA;
					_link.PivotPositionB = _matchedLink.PivotPositionB;
					_link.SetPoints(_matchedLink.Points);
				}
			}
		}

		public override void SaveCopy(string _FileName, int _NewProgramNumber)
		{
		}

		public override void Dispose()
		{
			// Unsubscribing here stops the document from reacting to property changes after
			// disposal.
			this.PropertyChanged -= this.OnSourcePropertyChanged;

			this.UnsubscribeProgramsChanges();
		}
		#endregion
	}
	#endregion
}
