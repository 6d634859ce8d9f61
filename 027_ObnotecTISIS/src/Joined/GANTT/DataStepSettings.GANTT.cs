// The data-step settings the operation element inserts before or after an
// operation (OperationElement.MenuItems InsertOperation): the zones of an editor's document, the kind of a
// zone, the settings block of a data step and its values, and the commands the element gives the
// editor (recompile, comment a block). The text of a settings block and of a comment are hidden
// layouts: throwing stand-ins.
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.TISIS.Document;

namespace ISOTextEditor.Data
{
    /// <summary>The kind of a data step.</summary>
    public enum DataStepType
    {
        Movement
    }

    /// <summary>A value of a data-step settings block.</summary>
    public sealed class DataStepSettingValue
    {
        public string Value { get; set; }
    }

    /// <summary>The settings block of a data step: its kind and the reel position and G920 configuration it includes.</summary>
    public sealed class DataStepSettings
    {
        public DataStepType DataStepType { get; set; }

        public DataStepSettingValue IncludeReelPosition { get; } = new DataStepSettingValue();

        public DataStepSettingValue IncludeG920Configuration { get; } = new DataStepSettingValue();

        /// <summary>
        /// Inserts a new settings block in the document beside the operation (before or after its data
        /// step) inside the global zone. The text of a settings block is a hidden layout.
        /// </summary>
        public static DataStepSettings CreateNewDataStepSettings(TextDocument _Document, Obnotec.DNCLib.Part.Data.Operation _Operation, TextZone _GlobalZone, EnumOperationPlacement _Placement)
        {
            throw new NotSupportedException("The text layout of a data-step settings block is not available.");
        }
    }

    internal static class DataStepSettingsNames
    {
        extension(TextZone _Zone)
        {
            /// <summary>The kind of the zone: the type of its group.</summary>
            public TextZoneType TextZoneType => _Zone.TextZoneGroup == null ? TextZoneType.ReadOnly : _Zone.TextZoneGroup.Type;

            /// <summary>The settings block a data-step settings zone stands for (null: none).</summary>
            public DataStepSettings DataStepSettings => null;
        }

        extension(TextZone)
        {
            /// <summary>The zone spanning the most text among the groups' zones (the global zone; null: none).</summary>
            public static TextZone GetGlobalZone(IEnumerable<TextZoneGroup> _Groups)
            {
                if (_Groups == null)
                    return null;
                return _Groups.SelectMany(_Group => _Group.TextZones).Where(_Zone => _Zone.AnchorSegment != null).OrderByDescending(_Zone => _Zone.AnchorSegment.Length).FirstOrDefault();
            }
        }

        extension(TextDocument _Document)
        {
            /// <summary>The zone groups of the open editor whose document this is (empty: none).</summary>
            public IEnumerable<TextZoneGroup> TextZoneGroups
            {
                get
                {
                    Obnotec.TISIS.MainViewModel main = Obnotec.TISIS.MainViewModel.Instance;
                    if (main == null || main.Documents == null)
                        return Enumerable.Empty<TextZoneGroup>();
                    ProgramEditor editor = main.Documents.OfType<ProgramDocumentBase>().Where(_Doc => _Doc.Content != null && _Doc.Content.ProgramEditors != null).SelectMany(_Doc => _Doc.Content.ProgramEditors).FirstOrDefault(_Editor => _Editor.Document == _Document);
                    return editor == null || editor.TextZoneGroups == null ? Enumerable.Empty<TextZoneGroup>() : editor.TextZoneGroups;
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    internal static class ProgramEditorCommands
    {
        extension(ISOTextEditor.ProgramEditor _Editor)
        {
            /// <summary>Compiles the program again: the open document whose editors hold the editor asks for a new analysis of its ISO code.</summary>
            public void ProgramRecompilationWithProgress()
            {
                MainViewModel main = MainViewModel.Instance;
                if (main == null || main.Documents == null)
                    return;
                ProgramDocumentBase document = main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_Doc => _Doc.Content != null && _Doc.Content.ProgramEditors != null && _Doc.Content.ProgramEditors.Contains(_Editor));
                if (document != null)
                    document.RequestAnalyseISOCode();
            }

            /// <summary>
            /// Writes <paramref name="_Text"/> as a comment block of the controller between the two offsets
            /// (not inside a literal). The comment layout of each controller is a hidden value.
            /// </summary>
            public void OperationBlockComment(Obnotec.DNCLib.Part.Data.CncControllerType _ControllerType, int _StartOffset, int _EndOffset, string _Text, bool _IsInLiteral)
            {
                throw new NotSupportedException("The comment layout of the controller is not available.");
            }
        }
    }
}

namespace ISOTextEditor.Data
{
    /// <summary>The definition of a zone: its kind.</summary>
    public sealed class TextZoneDefinition
    {
        public TextZoneDefinition(TextZoneType _ZoneType)
        {
            ZoneType = _ZoneType;
        }

        public TextZoneType ZoneType { get; }
    }

    internal static class TextZoneDefinitionNames
    {
        extension(TextZone _Zone)
        {
            /// <summary>The definition of the zone (its kind: the type of its group).</summary>
            public TextZoneDefinition Definition => new TextZoneDefinition(_Zone.TextZoneType);
        }
    }
}
