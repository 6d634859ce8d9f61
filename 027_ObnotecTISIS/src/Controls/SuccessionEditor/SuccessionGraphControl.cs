/*
 * Styles the nodes of a program succession diagram and writes the diagram back into the document's
 * succession graph model. UpdateNodeAppearance restyles the node of the document's program by
 * whether it is open on the graph and modified. AddProgramNodes builds node views for program
 * relations and links them from a starting node. ExportSuccessionGraph reads the shared diagram,
 * rootNode and eventLinks state and builds a new ProgramSuccessionGraph that replaces
 * Document.SuccessionGraph.
 */
using MindFusion.Diagramming.Wpf;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Obnotec.TISIS.Controls.SuccessionEditor.ViewModel;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.SuccessionGraph;
using Obnotec.TISIS.Controls.ProgramBrowser.ViewModel;
using Obnotec.TISIS.Converters;
using Obnotec.TISIS.Controls.ProgramBrowser.ViewModel.TreeNodeViewModels;
using Obnotec.TISIS.Controls.ProgramBrowser;

namespace Obnotec.TISIS.Controls.SuccessionEditor
{
    public partial class SuccessionGraphControl : UserControl
    {
        private void UpdateNodeAppearance()
        {
            // In execution mode with no editable program, a control that already has a width keeps
            // its current styling untouched.
            if (Mode == EnumSuccessionGraphMode.Execution && EditableProgram == null && this.ActualWidth != 0D)
            { return; }

            // Only the first node matching IsDocumentNode is restyled; with no match nothing
            // changes.
            var programNodeContainer = programNodes.FirstOrDefault(IsDocumentNode);
            if (programNodeContainer == null) { return; }
    
            if (IsOpenedOnTheGraph)
            {
                // A modified program gets a solid 2-pixel outline from the RGB constants, and the
                // return keeps the dashed-outline branch below from running.
                if (programNodeContainer.SourceProgram.IsModified)
                {
                    programNodeContainer.Brush =
                        Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGroundOpenOnGraph) as Brush;
                    
                    programNodeContainer.Stroke = new
                        SolidColorBrush(Color.FromRgb(
                            ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Red,
                            ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Green,
                            ProgramSuccessionGraphBackGroundOpenOnGraph_Item_Blue));
                    programNodeContainer.StrokeThickness = 2;
                    return;
                }
    
                programNodeContainer.Brush =
                    Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGroundOpenOnGraph_Selected) as Brush;
                
                // StrokeDashArray values are multiples of the stroke thickness, so with thickness
                // 2 this draws 6 units and leaves a 4-unit gap.
                DoubleCollection doubleCollection = new DoubleCollection();
                doubleCollection.Add(3D);
                doubleCollection.Add(2D);
                programNodeContainer.StrokeDashArray = doubleCollection;
                programNodeContainer.StrokeThickness = 2;
            
                return;
            }
    
            // The height-to-width ratio, capped at 1, is where the gradient switches colour. For
            // example, a 400-wide, 200-high control gives 0.5, so the first half is the open
            // colour and the rest the background. Zero width with nonzero height gives infinity,
            // which is capped to 1.
            var value = Math.Min(this.ActualHeight / this.ActualWidth, 1D);
            GradientStopCollection gradientStopCollection = new GradientStopCollection();
            // The resources are read as Color values; if either is not a Color, no stops are added
            // and the brush has an empty stop collection.
            Color? color = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGroundOpenOnGraph) as Color?;
            Color? color2 = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGround) as Color?;
            if (color != null && color2 != null)
            {
                // Pairs of stops at the same offsets make a hard edge between the two colours
                // rather than a blend.
                gradientStopCollection.Add(
                    new GradientStop(color.Value, 0D));
                gradientStopCollection.Add(
                    new GradientStop(color.Value, value));
                gradientStopCollection.Add(
                    new GradientStop(color2.Value, value));
                gradientStopCollection.Add(
                    new GradientStop(color2.Value, 1D));
            }
            // An angle of 90 degrees runs the gradient from top to bottom.
            LinearGradientBrush value2 = new LinearGradientBrush(gradientStopCollection, 90D);
            programNodeContainer.Brush = value2;
        }
    
        private Program BuildProgram()
        {
            Program program = new Program();
            // First() throws if programNodes is empty. The new program copies only the channel
            // numbers of the first node's program, and each channel points back to the new program
            // through MacroStep.
            foreach (ProgramChannel obj in programNodes.First().SourceProgram.Channels)
            {
                ProgramChannel item = new ProgramChannel();
                item.MacroStep = program;
                item.ChannelNumber = obj.ChannelNumber;
                program.Channels.Add(item);
            }
            return program;
        }
    
        /// <summary>
        /// Populate the node list of program relation
        /// </summary>
        private static void AddProgramNodes(Diagram graph,
            List<ProgramViewModel> programsRelations,
            ObservableCollection<ProgramNodeView> programNodeViews,
            DiagramNode graphStartingNode,
            EnumSuccessionGraphMode programSuccessionGraphMode)
        {
            foreach (var programRelation in programsRelations)
            {
                // Each view is added to both the diagram and the caller's collection, keeping the
                // two in step.
                ProgramNodeView programNodeView = CreateNodeView(graph, programRelation, programSuccessionGraphMode);
                
                graph.Nodes.Add(programNodeView);
                programNodeViews.Add(programNodeView);
    
                // A link from the starting node is drawn only for programs with a defined
                // next-program condition.
                if (programRelation.Program.IsNextProgramConditionDefined)
                {
                    DiagramLink directedLink =
                        graph.Factory.CreateDiagramLink(graphStartingNode, programNodeView);
                    if (programSuccessionGraphMode == EnumSuccessionGraphMode.CollectionViewer)
                    {
                        directedLink.Brush = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphCollect) as Brush;
                        directedLink.Stroke = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphCollect) as Brush;
                        directedLink.HeadStroke = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphCollect) as Brush;
                        // The continue skips the default colouring below, so collection-viewer
                        // links keep the collect colour.
                        continue;
                    }
                    directedLink.Brush = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGroundAvailable) as Brush;
                    directedLink.Stroke = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGroundAvailable) as Brush;
                    directedLink.HeadStroke = Application.Current.FindResource(StyleResource.ProgramSuccessionGraphBackGroundAvailable) as Brush;
                }
            }
        }
    
        private void ExportSuccessionGraph()
        {
            var programSuccessionGraph = new ProgramSuccessionGraph();
            // The root node stores only a position and no program number.
            Node node = new Node();
            node.X = rootNode.Bounds.X;
            node.Y = rootNode.Bounds.Y;
            programSuccessionGraph.RootNode = node;

            foreach (var iter in diagram.Nodes)
            {
                if (iter != rootNode)
                {
                    // Every node other than the root is cast to ProgramNodeView, so any other node
                    // type would throw here.
                    var node1 = new Node
                    {
                        X = iter.Bounds.X,
                        Y = iter.Bounds.Y,
                        ProgramSource = ((ProgramNodeView)iter).SourceProgram.Number
                    };
                    programSuccessionGraph.MainNodes.Add(node1);
                }
            }

            foreach (var item in diagram.Links)
            {
                // An origin of -1 marks a link that starts at the root or at a node that is not a
                // program view. Its event stays Validated unless eventLinks holds an entry for
                // that exact link.
                int originNumber = -1;
                EnumSuccessionEvent eventSuccession = EnumSuccessionEvent.Validated;

                if (item.Origin != rootNode && item.Origin is ProgramNodeView)
                {
                    var programNodeView = (ProgramNodeView)item.Origin;
                    originNumber = programNodeView.SourceProgram.Number;
                    var eventLink = eventLinks.FirstOrDefault(p => p.Link == item);
                    if (eventLink != null)
                    {
                        eventSuccession = eventLink.OwnerEvent.EventType;
                    }
                }
                var link = new Link();
                link.StartPoint = ToControlPoint(item.StartPoint);
                link.EndPoint = ToControlPoint(item.EndPoint);
                link.Origin = originNumber;
                // The destination is always cast to ProgramNodeView, so a link must end at a
                // program node.
                link.Target = ((ProgramNodeView)item.Destination).SourceProgram.Number;
                
                link.EventSuccession = eventSuccession;
                // Control points are copied in diagram order so the exported link keeps its route.
                foreach (Point iterPoint in item.ControlPoints)
                {
                    link.ControlPoints.Add(ToControlPoint(iterPoint));
                }
                programSuccessionGraph.Links.Add(link);
            }
            // The document's graph is replaced as a whole, not merged.
            Document.SuccessionGraph = programSuccessionGraph;
        }
    
        private static Point ToPoint(ControlPoint point)
        {
            // This is the inverse of ToControlPoint and copies only X and Y.
            return new Point(point.X, point.Y);
        }
    
        private static ControlPoint ToControlPoint(Point point)
        {
            ControlPoint controlPoint = new ControlPoint();
            controlPoint.X = point.X;
            controlPoint.Y = point.Y;
            return controlPoint;
        }
    }
}
