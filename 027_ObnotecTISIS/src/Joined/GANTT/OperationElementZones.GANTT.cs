// The zone headers and the header reader the operation element checks an
// unload zone by before deleting its operation (OperationElement.Popup IsZoneInRange), the channel row
// an element stands in, and the machine of an editor. Header names and the layout of a zone's
// header data are hidden values: throwing stand-ins.
using System;
using System.Linq;
using ISOTextEditor;
using ISOTextEditor.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    /// <summary>The header names of the zones (hidden values).</summary>
    internal static class TextHeaders
    {
        public static string UNLOAD_PART { get { throw new NotSupportedException("The zone header name is not available."); } }

        public static string SPINDLE_NUMBER { get { throw new NotSupportedException("The zone header name is not available."); } }
    }

    /// <summary>Reads the values of a zone's header data.</summary>
    public sealed class TextHeaderTranslator
    {
        /// <summary>The integer value of <paramref name="_Header"/> in a zone's data (the layout of the data is a hidden value).</summary>
        public int? GetInt(string _Header, string _Data)
        {
            throw new NotSupportedException("The layout of the zone header data is not available.");
        }
    }

    /// <summary>A lathe machine: the spindle the parts are unloaded on by the sub-spindle.</summary>
    public interface ILthrMachine
    {
        int UnloadSubSPID { get; }
    }

    /// <summary>The row of the gantt an editor's (channel's) operations stand in.</summary>
    public class GanttControlChannel : System.Windows.Controls.ContentControl
    {
        public ProgramEditor ProgramEditor { get; set; }
    }

    internal static class OperationElementZones
    {
        private static readonly TextHeaderTranslator s_Translator = new TextHeaderTranslator();

        extension(TextZone)
        {
            /// <summary>The header of a zone: its name.</summary>
            public static string GetHeader(TextZone _Zone) => _Zone == null ? null : _Zone.Name;

            /// <summary>The data of a zone: its text.</summary>
            public static string GetData(TextZone _Zone) => _Zone == null ? null : _Zone.Text;
        }

        extension(IEditionView _View)
        {
            /// <summary>The reader of the zones' header data.</summary>
            public TextHeaderTranslator translator => s_Translator;
        }

        extension(ProgramEditor _Editor)
        {
            /// <summary>The machine of the open document whose editors hold the editor (null: none).</summary>
            public Obnotec.TISIS.Database.MachineBase AssociatedMachine
            {
                get
                {
                    MainViewModel main = MainViewModel.Instance;
                    if (main == null || main.Documents == null)
                        return null;
                    ProgramDocumentBase document = main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_Document => _Document.Content != null && _Document.Content.ProgramEditors != null && _Document.Content.ProgramEditors.Contains(_Editor));
                    return document == null ? null : document.Machine;
                }
            }
        }
    }
}
