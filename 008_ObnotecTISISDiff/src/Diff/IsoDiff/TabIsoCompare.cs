/*
 * Owns the programs of one comparison tab and the main editor that shows them. Programs are added
 * first; Initialize then builds one editor per program from its channel's ISO code and links each
 * program to its editor. UpdateProgram later copies edited text back into the channels by matching
 * file names, and Dispose releases the editors. Only MainEditor raises PropertyChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.RightsManagement;
using Obnotec.TISISDiff.Diff.IsoDiff.Document;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISISDiff.Diff.IsoDiff
{
    public class TabIsoCompare : INotifyPropertyChanged, IDisposable
    {
        private MainIsoEditor _MainEditor;
        private List<ExtProgram> _Programs;

        public TabIsoCompare()
        {
            Programs = new List<ExtProgram>();
        }

        public void Initialize(Obnotec.TISIS.CommandManager.CommandManager _CommandManager)
        {
            // The main editor is published only after every editor has been added, so listeners of
            // MainEditor see the complete set. Each program needs a non-null ProgramChannel here.
            MainIsoEditor lMainEditor = new MainIsoEditor();
            lMainEditor.InitializeTrackable(_CommandManager);

            foreach (var program in Programs)
            {
                IsoEditor lTmp = new IsoEditor(program.ProgramChannel.ISOCode)
                {
                    FileName = program.FileName,
                    ReferencePath = program.ReferencePath
                };
                lMainEditor.AddEditor(lTmp);
                program.IsoEditor = lTmp;
            }

            MainEditor = lMainEditor;
        }

        public void AddProgram(ExtProgram _Program)
        {
            // Before Initialize, MainEditor is null and the link stays null; Initialize sets it
            // later.
            _Program.IsoEditor = MainEditor?.Editors?.FirstOrDefault(e => e.FileName == _Program.FileName);
            Programs.Add(_Program);
        }

        public void UpdateProgram()
        {
            foreach (var editor in MainEditor.Editors)
            {
                foreach (var program in Programs)
                {
                    // Matching is by exact file name, and program.FileName must not be null. When
                    // several editors share a name, the last one wins.
                    if (program.FileName.Equals(editor.FileName))
                    {
                        program.ProgramChannel.ISOCode = editor.IsoProgram.Text;
                        program.IsoEditor = editor;
                    }
                }
            }
        }

        public MainIsoEditor MainEditor
        {
            get
            {
                return _MainEditor;
            }
            set
            {
                _MainEditor = value;
                OnPropertyChanged("MainEditor");
            }
        }

        public List<ExtProgram> Programs
        {
            get
            {
                return _Programs;
            }
            set { _Programs = value; }
        }

        /// <summary>
        /// Dispose object MainEditor and IsoEditor
        /// </summary>
        public void Dispose()
        {
            // Requires Initialize to have run. The main editor is disposed before the editors it
            // lists.
            MainEditor.Dispose();
            foreach (var item in MainEditor.Editors)
            {
                item.Dispose();
            }
        }

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the <seealso cref="PropertyChanged"/> event for <paramref name="_PropertyName"/>.
        /// </summary>
        /// <param name="_PropertyName">The name of the property that has changed</param>
        protected virtual void OnPropertyChanged(string _PropertyName)
        {
            // Copying the handler first means a subscriber removed between the check and the call
            // cannot lead to a call on null.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
    }
}
