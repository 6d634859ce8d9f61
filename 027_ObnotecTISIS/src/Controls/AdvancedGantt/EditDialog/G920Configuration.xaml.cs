/*
 * A WPF dialog for choosing an operation name, one active axis name for each of the X, Y, Z, A, B
 * and C directions, and a material spindle, which it turns into a Config_G920(&...) command text.
 * PrepareG920Elements pre-fills these choices from the analyzer's interpreted machine state at the
 * editor's current line. If no interpreted state is found, CreateEmptyConfig falls back to the
 * machine's static definition, so Machine must be set first. The option-list properties rebuild
 * their lists from Machine on every read. Pressing OK, or Enter in the name box, writes
 * Interpreted_Command_Line and sets Result to true before closing.
 */
using ISOTextEditor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Controls.AdvancedGantt.EditDialog
{
    /// <summary>
    /// Chargement automatique de la configuration machine pour le G920....
    /// </summary>
    public partial class G920Configuration : TISISWindow, INotifyPropertyChanged
    {
        #region --- Attributs ---

        /// <summary>
        /// Backing fields for the bound properties; the selected axis and spindle fields hold
        /// names, and stay null until a prefill or a user choice sets them.
        /// </summary>
        private string _OperationName;

        private string _SelectedAxisX;
        private string _SelectedAxisY;
        private string _SelectedAxisZ;
        private string _SelectedAxisA;
        private string _SelectedAxisB;
        private string _SelectedAxisC;
        private string _SelectedMaterialSpindle;
        private MachineBase _Machine;

        private string _Configurationg920;
        #endregion      

        #region --- Constructeurs ---

        
        public G920Configuration()
        {
            InitializeComponent();

            //mise en place de la culture de l'application dans la fenêtre
            SetCurrentCulture(this, "");
            // Puts keyboard focus in the operation name box so that Enter typed there reaches
            // OperationName_OnKeyDown and confirms the dialog at once.
            bool result = operationNameTextBox.Focus();
        }

        public void PrepareG920Elements(ProgramDocumentBase _Document, ISOProgramEditor _IsoProgramEditor)
        {
            int hProgram;
            int currentLine;

            ProgramEditor g920ProgramEditor;
            g920ProgramEditor = _Document.Program.ProgramEditors.FirstOrDefault(_PrgEdt => _PrgEdt.ProgramName == _IsoProgramEditor.ProgramName);

            if (g920ProgramEditor != null)
            {
                hProgram = g920ProgramEditor.Channel.ProgramNumber;
                currentLine = g920ProgramEditor.CurrentLineNumber;

                var g920InterpreterResult = _Document.Program.ISOAnalyzer.ChannelResults.FirstOrDefault(_IntRes => _IntRes.ChannelNumber == hProgram);

                if (g920InterpreterResult != null)
                {
                    var lastG920InterpreterResult = g920InterpreterResult.InterpreterResults.LastOrDefault(_CanRes => _CanRes.LineDefinition.Line.LineNumber <= currentLine);

                    if (lastG920InterpreterResult != null)
                    {
                        // Only active axes are copied; an inactive one leaves that direction's
                        // selection as it was. Directions outside X, Y, Z, A, B and C fall through
                        // the switch.
                        foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> axisInfo in lastG920InterpreterResult.MachineState.ChannelStates[hProgram].CurrentAxesInfo)
                        {
                            switch (axisInfo.Key)
                            {
                                case EnumAxisDirection.X:
                                    if (axisInfo.Value.Item2.IsActive)
                                    {
                                        SelectedAxisX = axisInfo.Value.Item2.Name;
                                    }
                                    break;

                                case EnumAxisDirection.Y:
                                    if (axisInfo.Value.Item2.IsActive)
                                    {
                                        SelectedAxisY = axisInfo.Value.Item2.Name;
                                    }
                                    break;

                                case EnumAxisDirection.Z:
                                    if (axisInfo.Value.Item2.IsActive)
                                    {
                                        SelectedAxisZ = axisInfo.Value.Item2.Name;
                                    }
                                    break;

                                case EnumAxisDirection.A:
                                    if (axisInfo.Value.Item2.IsActive)
                                    {
                                        SelectedAxisA = axisInfo.Value.Item2.Name;
                                    }
                                    break;

                                case EnumAxisDirection.B:
                                    if (axisInfo.Value.Item2.IsActive)
                                    {
                                        SelectedAxisB = axisInfo.Value.Item2.Name;
                                    }
                                    break;

                                case EnumAxisDirection.C:
                                    if (axisInfo.Value.Item2.IsActive)
                                    {
                                        SelectedAxisC = axisInfo.Value.Item2.Name;
                                    }
                                    break;
                            }
                        }

                        // The spindle state is indexed directly by the channel program number
                        // here, whereas CreateEmptyConfig offsets it by
                        // EnumProgramIndex.MainProgram.
                        var currentSpindleInfo = lastG920InterpreterResult.MachineState.SpindleStates.CurrentSpindlesInfo[hProgram].Item2;

                        if (currentSpindleInfo != null)
                        {
                            SelectedMaterialSpindle = currentSpindleInfo.Name;
                        }

                        // Returning here skips the fallback, so a found interpreted state is the
                        // only source of the prefill.
                        return;
                    }
                    else
                    {
                        // No interpreted line lies at or before the cursor, so the machine's
                        // static axes and spindle are used instead.
                        CreateEmptyConfig(hProgram);
                        return;
                    }
                }
                else
                {
                    // The channel has no analyzer result at all; the same static fallback applies.
                    CreateEmptyConfig(hProgram);
                }

            }
        }

        /// <summary>
        /// Fills the selections from the machine definition alone, using the active axes assigned
        /// to this program number. If several active axes share a direction, the last one in
        /// Machine.Axis order wins.
        /// </summary>
        private void CreateEmptyConfig(int _hProgram)
        {
            foreach (Axis axis in Machine.Axis.Where(_Ax => _Ax.ProgramNumber == _hProgram && _Ax.IsActive))
            {
                switch (axis.AxisDirection)
                {
                    case EnumAxisDirection.X:
                        SelectedAxisX = axis.Name;
                        break;

                    case EnumAxisDirection.Y:
                        SelectedAxisY = axis.Name;
                        break;

                    case EnumAxisDirection.Z:
                        SelectedAxisZ = axis.Name;
                        break;

                    case EnumAxisDirection.A:
                        SelectedAxisA = axis.Name;
                        break;

                    case EnumAxisDirection.B:
                        SelectedAxisB = axis.Name;
                        break;

                    case EnumAxisDirection.C:
                        SelectedAxisC = axis.Name;
                        break;
                }
            }

            // ChannelSpindles is indexed relative to the main program's enum value, so the main
            // program itself maps to index 0.
            var spindle = Machine.ChannelSpindles[_hProgram - (int)EnumProgramIndex.MainProgram].Item2;
            if (spindle != null)
            {
                SelectedMaterialSpindle = spindle.Name;
            }

        }

        #endregion

        #region --- Proprietes ---

        public string OperationName { get { return _OperationName; } set { _OperationName = value; OnPropertyChanged(); } }
        /// <summary>
        /// Setting Machine raises no change notification, so bound lists only reflect it if it is
        /// assigned before bindings read them.
        /// </summary>
        public MachineBase Machine { get { return _Machine; } set { _Machine = value; } }


        /// <summary>
        /// Builds a new list on each call: an empty entry first, so the user can leave a direction
        /// unset, then the names of active axes in that direction sorted by name. If Machine is
        /// null, the list holds only the empty entry.
        /// </summary>
        private ObservableCollection<string> GetAxisAvailable(EnumAxisDirection _Direction)
        {
            ObservableCollection<string> AxesList = new ObservableCollection<string>();

            AxesList.Add("");
            if (Machine != null)
            {
                foreach (Axis axis in Machine.Axis.Where(_Ax => _Ax.AxisDirection == _Direction && _Ax.IsActive).OrderBy(_Ax => _Ax.Name))
                {
                    AxesList.Add(axis.Name);
                }
            }
            return AxesList;
        }
        public ObservableCollection<string> AxesX
        {
            get { return GetAxisAvailable(EnumAxisDirection.X); }
        }
        public string SelectedAxisX
        {
            get { return _SelectedAxisX; }
            set { _SelectedAxisX = value; OnPropertyChanged(); }
        }

        public ObservableCollection<string> AxesY
        {
            get { return GetAxisAvailable(EnumAxisDirection.Y); }
        }
        public string SelectedAxisY
        {
            get { return _SelectedAxisY; }
            set { _SelectedAxisY = value; OnPropertyChanged(); }
        }

        public ObservableCollection<string> AxesZ
        {
            get { return GetAxisAvailable(EnumAxisDirection.Z); }
        }
        public string SelectedAxisZ
        {
            get { return _SelectedAxisZ; }
            set { _SelectedAxisZ = value; OnPropertyChanged(); }
        }

        public ObservableCollection<string> AxesA
        {
            get { return GetAxisAvailable(EnumAxisDirection.A); }
        }
        public string SelectedAxisA
        {
            get { return _SelectedAxisA; }
            set { _SelectedAxisA = value; OnPropertyChanged(); }
        }

        public ObservableCollection<string> AxesB
        {
            get { return GetAxisAvailable(EnumAxisDirection.B); }
        }
        public string SelectedAxisB
        {
            get { return _SelectedAxisB; }
            set { _SelectedAxisB = value; OnPropertyChanged(); }
        }

        public ObservableCollection<string> AxesC
        {
            get { return GetAxisAvailable(EnumAxisDirection.C); }
        }
        public string SelectedAxisC
        {
            get { return _SelectedAxisC; }
            set { _SelectedAxisC = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Same shape as GetAxisAvailable: an empty entry, then the names of spindles of the given
        /// type sorted by name. Machine is used without a null check here, so it must be set before
        /// this list is read.
        /// </summary>
        private ObservableCollection<string> GetSpindlesAvailable(EnumSpindleType _SpindleType)
        {
            ObservableCollection<string> SpindleList = new ObservableCollection<string>();

            SpindleList.Add("");
            foreach (Spindle spindle in Machine.Spindles.Where(_Sp => _Sp.Type == _SpindleType).OrderBy(_Sp => _Sp.Name))
            {
                SpindleList.Add(spindle.Name);
            }
            return SpindleList;
        }

        public ObservableCollection<string> MaterialSpindles
        {
            get { return GetSpindlesAvailable(EnumSpindleType.Material); }
        }
        public string SelectedMaterialSpindle
        {
            get { return _SelectedMaterialSpindle; }
            set { _SelectedMaterialSpindle = value; OnPropertyChanged(); }
        }


        public string ConfigurationG920
        {
            get { return _Configurationg920; }
            set { _Configurationg920 = value; }
        }


        #endregion
        #region --- UI Methodes ---

        /// <summary>
        /// The command line is built before Result is set and the window closes, so the caller can
        /// read it once the dialog returns.
        /// </summary>
        private void TryCloseWithOk()
        {
            CheckConfiguration();
            Result = true;
            Close();
        }

        /// <summary>
        /// Appends each non-empty value with a ", " prefix, in the fixed order name, X, Y, Z, A, B,
        /// C, spindle. Empty values are skipped, so later values move forward in the list. For
        /// example, name "Op1", X "X1" and spindle "S1" give "Config_G920(&amp;, Op1, X1, S1);". If
        /// every value is empty, Interpreted_Command_Line stays "".
        /// </summary>
        private void CheckConfiguration()
        {
            ///On genere la ligne de fonction TISIS Config_G920(&nom de l’opération, Ax_x, Ax_y, Ax_z, Ax_a, Ax_b, Ax_c, broche_matiere);
            Interpreted_Command_Line = "";
            string configString = "";
            if (!string.IsNullOrEmpty(OperationName))
            {
                configString = ", " + OperationName;
            }

            if (!string.IsNullOrEmpty(SelectedAxisX))
            {
                configString = configString + ", " + SelectedAxisX;
            }

            if (!string.IsNullOrEmpty(SelectedAxisY))
            {
                configString = configString + ", " + SelectedAxisY;
            }

            if (!string.IsNullOrEmpty(SelectedAxisZ))
            {
                configString = configString + ", " + SelectedAxisZ;
            }

            if (!string.IsNullOrEmpty(SelectedAxisA))
            {
                configString = configString + ", " + SelectedAxisA;
            }

            if (!string.IsNullOrEmpty(SelectedAxisB))
            {
                configString = configString + ", " + SelectedAxisB;
            }

            if (!string.IsNullOrEmpty(SelectedAxisC))
            {
                configString = configString + ", " + SelectedAxisC;
            }

            if (!string.IsNullOrEmpty(SelectedMaterialSpindle))
            {
                configString = configString + ", " + SelectedMaterialSpindle;
            }

            if (!string.IsNullOrEmpty(configString))
            {
                Interpreted_Command_Line = "Config_G920(&" + configString + ");";
            }
        }
        #endregion

        #region --- INotifyPropertyChanged Impl ---

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the name of the calling property setter, so each setter raises
        /// its own property name without passing it.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion



        private void ButtonOk_OnClick(object _Sender, RoutedEventArgs _E)
        {
            TryCloseWithOk();
        }

        /// <summary>
        /// Marks the dialog as cancelled and leaves Interpreted_Command_Line untouched; Close is
        /// not called in this handler.
        /// </summary>
        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            Result = false;
        }

        /// <summary>
        /// Enter in the operation name box acts like OK, building the command line and closing the
        /// dialog.
        /// </summary>
        private void OperationName_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Enter)
            {
                TryCloseWithOk();
            }
        }
    }
}
