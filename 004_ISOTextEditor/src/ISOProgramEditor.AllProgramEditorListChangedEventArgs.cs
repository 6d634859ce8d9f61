/*
 * Adds to the ISOProgramEditor control a check for whether a ProgramEditor wraps the currently
 * selected text editor, and an event-args type whose flag tells handlers whether a change to the
 * program editor list calls for a new analysis.
 */
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Rendering;
using ISOTextEditor.Data;
using ISOTextEditor.Synchronizer.MultiChannel;
using Obnotec.EventLogger.EventArgs;
using ISOTextEditor.Structures;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.PhantomMachine;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Collections;
using Obnotec.LocalizationManager;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Media.TextFormatting;
using Obnotec.DNCLib;
using Obnotec.Common;
using Obnotec.ISIS.ISOAnalyzer.Weintek;

namespace ISOTextEditor
{
    public partial class ISOProgramEditor : UserControl, INotifyPropertyChanged, IDisposable
    {
        #region Selection helpers

        /// <summary>
        /// Matches by reference, so a ProgramEditor counts as selected only when its TextEditor is
        /// the exact instance held in m_SelectedEditor; a null e throws.
        /// </summary>
        private bool IsSelectedEditor(ProgramEditor e)
        {
            return e.TextEditor == m_SelectedEditor;
        }

        #endregion

        #region Event Args

        public partial class AllProgramEditorListChangedEventArgs : EventArgs
        {
            /// <summary>
            /// The flag is fixed at construction but stays settable afterwards.
            /// </summary>
            public AllProgramEditorListChangedEventArgs(bool _AnalyzeNeeded)
            {
                AnalyzeNeeded = _AnalyzeNeeded;
            }

            public bool AnalyzeNeeded { get; set; }
        }

        #endregion Event Args


    }
}
