// The short names the edition view uses when it builds and reads insertion
// requests, joined to the request's members.
using ICSharpCode.AvalonEdit.Document;
using Obnotec.TISIS.CAM.Bridge.Result;

namespace Obnotec.TISIS.Views.EditionView
{
    public partial class ComplexOperationInsertionRequest
    {
        /// <summary>The operation to insert (<see cref="MastercamSwissOutputOperation"/>).</summary>
        public MastercamSwissOutputOperation Operation
        {
            get { return MastercamSwissOutputOperation; }
            set { MastercamSwissOutputOperation = value; }
        }

        /// <summary>The channel editor that receives the operation (<see cref="ProgramEditor"/>).</summary>
        public ISOTextEditor.ProgramEditor Editor
        {
            get { return ProgramEditor; }
            set { ProgramEditor = value; }
        }

        /// <summary>Where the operation goes in the editor's text (<see cref="InsertionAnchor"/>).</summary>
        public ITextAnchor Anchor
        {
            get { return InsertionAnchor; }
            set { InsertionAnchor = value; }
        }

        /// <summary>Where the operation goes in the editor's text (<see cref="InsertionAnchor"/>).</summary>
        public ITextAnchor InsertionPoint => InsertionAnchor;

        /// <summary>Before or after the anchor line (<see cref="InsertionLocation"/>).</summary>
        public Controls.CAM.EnumInsertionLocation Location => InsertionLocation;

        /// <summary>True when operations of the same output follow this one.</summary>
        public bool HasFollowingOperations { get; set; }
    }
}
