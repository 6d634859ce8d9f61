// What the edition view names around its editors, the Mastercam output and the
// document's analysis: a Mastercam channel's name (its number as text) and the editor's display
// (its default channel name: its channel number as text) to match them; the editor's display
// parameters (view state the view sets from the XYCoordinate user setting); the document's ISO
// analyzer and posting the document for analysis (not while analysis is suspended); an editor's
// current state made its last valid one (its program's history marked unmodified).
using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using ISOTextEditor;
using Obnotec.TISIS.CAM.Bridge.Result;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.DocumentFeatures;

namespace Obnotec.TISIS.Views.EditionView
{
    /// <summary>What an editor shows: the name of its channel as the CAM output names channels.</summary>
    public sealed class ProgramEditorDisplay
    {
        private readonly ProgramEditor m_Editor;

        public ProgramEditorDisplay(ProgramEditor _Editor)
        {
            m_Editor = _Editor;
        }

        /// <summary>The editor's channel number as text.</summary>
        public string DefaultChannelName
        {
            get { return m_Editor.ChannelNumber.ToString(CultureInfo.InvariantCulture); }
        }
    }

    internal static class EditionEditorDisplayNames
    {
        private sealed class DisplayState
        {
            public bool DisplayParameters;
            public bool AdvancedDisplayParameters;
        }

        private static readonly ConditionalWeakTable<ProgramEditor, DisplayState> s_States = new ConditionalWeakTable<ProgramEditor, DisplayState>();

        extension(ProgramEditor _Editor)
        {
            /// <summary>What the editor shows (<see cref="ProgramEditorDisplay"/>).</summary>
            public ProgramEditorDisplay Display
            {
                get { return new ProgramEditorDisplay(_Editor); }
            }

            /// <summary>The editor's current state becomes its last valid one: its program's history marks it unmodified.</summary>
            public void SetLastValidCommandToPersistence()
            {
                if (_Editor.Program != null && _Editor.Program.CommandManager != null)
                    _Editor.Program.CommandManager.ResetModified();
            }

            /// <summary>Whether the editor shows the parameters of its blocks (XY coordinates).</summary>
            public bool DisplayParameters
            {
                get { return s_States.GetOrCreateValue(_Editor).DisplayParameters; }
                set { s_States.GetOrCreateValue(_Editor).DisplayParameters = value; }
            }

            /// <summary>Whether the editor shows the advanced parameters of its blocks (XY coordinates).</summary>
            public bool AdvancedDisplayParameters
            {
                get { return s_States.GetOrCreateValue(_Editor).AdvancedDisplayParameters; }
                set { s_States.GetOrCreateValue(_Editor).AdvancedDisplayParameters = value; }
            }
        }

        extension(MastercamSwissOutputChannel _Channel)
        {
            /// <summary>The channel's number as text.</summary>
            public string Name
            {
                get { return _Channel.Number.ToString(CultureInfo.InvariantCulture); }
            }
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The document's ISO analyzer (<see cref="ProgramDocumentBase.DocumentAnalyzer"/>).</summary>
            public DocumentAnalyzer IsoAnalyzer
            {
                get { return _Document.DocumentAnalyzer; }
            }
        }

        extension(DocumentAnalyzer _Analyzer)
        {
            /// <summary>Requests an analysis of the document; false (nothing requested) while analysis is suspended.</summary>
            public bool PostForAnalyze()
            {
                if (_Analyzer.SuspendAnalyzer)
                    return false;
                _Analyzer.Document.RequestAnalyseISOCode();
                return true;
            }
        }
    }
}

namespace Obnotec.TISIS.Properties
{
    internal sealed partial class Settings
    {
        /// <summary>Whether the editors show XY coordinates (a saved user choice; no default is given).</summary>
        [global::System.Configuration.UserScopedSettingAttribute()]
        public bool XYCoordinate
        {
            get
            {
                object lValue = this["XYCoordinate"];
                if (lValue is bool)
                    return (bool)lValue;
                throw new NotSupportedException("Settings.XYCoordinate: the setting's default value is not in the source.");
            }
            set { this["XYCoordinate"] = value; }
        }
    }
}
