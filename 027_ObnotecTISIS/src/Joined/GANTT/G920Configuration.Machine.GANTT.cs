using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Markup;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    public partial class G920Configuration
    {
        /// <summary>
        /// Gives the window the language of a culture (empty: the application's current culture), so
        /// its bindings format numbers as the user reads them.
        /// </summary>
        private static void SetCurrentCulture(FrameworkElement _Element, string _CultureName)
        {
            CultureInfo culture = string.IsNullOrEmpty(_CultureName) ? CultureInfo.CurrentCulture : new CultureInfo(_CultureName);
            _Element.Language = XmlLanguage.GetLanguage(culture.IetfLanguageTag);
        }
    }

    // The G920 window's names for the machine's axes and spindles.
    internal static class G920MachineNames
    {
        extension(MachineBase _Machine)
        {
            /// <summary>The machine's axes (<see cref="MachineBase.Axes"/>).</summary>
            public IList<Axis> Axis => _Machine.Axes;
        }

        extension(Axis _Axis)
        {
            /// <summary>The direction the axis moves in (<see cref="Axis.Direction"/>).</summary>
            public EnumAxisDirection AxisDirection => _Axis.Direction;

            /// <summary>The channel (program) the axis belongs to (<see cref="Axis.PathNumber"/>).</summary>
            public int ProgramNumber => _Axis.PathNumber;
        }

        extension(Obnotec.DNCLib.Part.Data.ProgramChannel _Channel)
        {
            /// <summary>The number of the channel (program, path) in the machine (<see cref="Obnotec.DNCLib.Part.Data.ProgramChannel.Path"/>).</summary>
            public int ProgramNumber => _Channel.Path;
        }

        extension(Obnotec.TISIS.Document.DocumentProgram _Program)
        {
            /// <summary>The document's channel editors (<see cref="Obnotec.TISIS.Document.DocumentProgram.ProgramsEditors"/>).</summary>
            public System.Collections.ObjectModel.ObservableCollection<ISOTextEditor.ProgramEditor> ProgramEditors => _Program.ProgramsEditors;
        }

        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>The name of the program whose channel the editor shows.</summary>
            public string ProgramName => _Editor.Channel?.Program?.Name;
        }

        extension(ISOTextEditor.ISOProgramEditor _Editor)
        {
            /// <summary>The name of the program of the editor's active channel editor.</summary>
            public string ProgramName => _Editor.ActiveProgramEditor?.Channel?.Program?.Name;
        }

        extension(Spindle _Spindle)
        {
            /// <summary>The kind of spindle (<see cref="Spindle.SpindleType"/>).</summary>
            public EnumSpindleType Type => _Spindle.SpindleType;
        }
    }
}
