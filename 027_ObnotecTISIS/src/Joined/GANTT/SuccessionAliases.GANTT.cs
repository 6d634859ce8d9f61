// The succession graph's names for its diagram item kinds: a program node is the node view of a
// program, a succession event is the diagram link that draws it.
global using ProgramNode = Obnotec.TISIS.Controls.SuccessionEditor.ViewModel.ProgramNodeView;
global using SuccessionEvent = MindFusion.Diagramming.Wpf.DiagramLink;
