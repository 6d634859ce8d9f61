// The machine names of ProgramDocumentBase.ShowPrintDialog.cs: the machine manager's active
// item (the machine of the document whose view is active) and whether its model prints paths, and the
// comparison of a program with the copy on the machine.
using System;
using System.Linq;
using System.Threading.Tasks;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Services.Focas;

namespace Obnotec.TISIS.Document
{
    /// <summary>The machine manager's active item: the document whose view is active and its machine.</summary>
    public class ActiveMachineItem
    {
        public ActiveMachineItem(ProgramDocumentBase _Document)
        {
            Document = _Document;
        }

        /// <summary>The document whose view is active.</summary>
        public ProgramDocumentBase Document { get; private set; }

        /// <summary>The machine (model) of the document.</summary>
        public MachineBase Model
        {
            get { return Document != null ? Document.Machine : null; }
        }
    }

    public static class MachineManagerActiveItemExtensions
    {
        extension(MainViewModel _MainViewModel)
        {
            /// <summary>The active item: the program document of the active view (null when none is active).</summary>
            public ActiveMachineItem ActiveItem
            {
                get
                {
                    var view = _MainViewModel.ActiveView as Obnotec.TISIS.Views.DocumentView.DocumentView;
                    var document = view != null ? view.Document : null;
                    return document != null ? new ActiveMachineItem(document) : null;
                }
            }
        }

        extension(MachineBase _Machine)
        {
            /// <summary>Whether the machine model prints paths (a machine capability the code does not give).</summary>
            public bool IsPathPrintable
            {
                get { throw new NotSupportedException("Whether the machine model prints paths is not available."); }
            }
        }

        extension(ProgramDocumentWindow _Window)
        {
            /// <summary>
            /// Compares the document's programs with the copies the local NC controller holds under the same
            /// names; the task gives true when every program's ISO code equals the machine's (false without a
            /// controller).
            /// </summary>
            public Task<bool> MachineComparison(DocumentProgram _Program)
            {
                MainViewModel mainViewModel = MainViewModel.Instance;
                NCControllerService service = mainViewModel != null ? mainViewModel.Services.OfType<NCControllerService>().FirstOrDefault() : null;
                if (_Program == null || _Program.Programs == null || service == null || service.LocalController == null)
                    return Task.FromResult(false);

                NCController controller = service.LocalController;
                Program[] programs = _Program.Programs.ToArray();
                return Task.Run(() =>
                {
                    foreach (Program program in programs)
                    {
                        Task<string> read = controller.GetProgramFromNCAsync(program.Name);
                        read.Start();
                        string machineCode = read.Result ?? string.Empty;
                        string localCode = program.Channels != null ? string.Concat(program.Channels.Select(c => c.ISOCode)) : string.Empty;
                        if (!string.Equals(Normalize(machineCode), Normalize(localCode), StringComparison.Ordinal))
                            return false;
                    }
                    return true;
                });
            }
        }

        /// <summary>The code with its line ends unified and trailing blanks removed.</summary>
        private static string Normalize(string _Code)
        {
            return (_Code ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n').TrimEnd();
        }
    }
}
