// What the program succession checker (Singletons/ProgramSuccessionChecker) calls
// and that stands nowhere: the analysis entry points of the PTO document analyzer under the checker's
// names, the stored interpretation states, the comparison of two states, the message dialog, resource
// texts and event log of the checker, the part's document feature cache.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Threading;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.EventLogger;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MultiProgram;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class PTODocumentAnalyzer
    {
        /// <summary>Validates and analyses the program (<see cref="AnalyseProgram"/>).</summary>
        public ISOAnalyzerOutput DoValidationAndAnalysis(Program _Program, Dispatcher _Dispatcher)
        {
            return AnalyseProgram(_Program, _Dispatcher);
        }

        /// <summary>The analyzer that keeps the programs' interpretation states (this analyzer).</summary>
        public PTODocumentAnalyzer GetDataAnalyzer()
        {
            return this;
        }

        /// <summary>The interpretation state stored for the program (<see cref="StartStates"/>), null when none is.</summary>
        public InterpretationDataGeneral GetInterpretationIntermedia(Program _Program)
        {
            InterpretationDataGeneral state;
            return _Program != null && StartStates.TryGetValue(_Program, out state) ? state : null;
        }

        /// <summary>The program's next analysis starts from the state (<see cref="StartStates"/>).</summary>
        public void SetStartInterpretation(Program _Program, InterpretationDataGeneral _State)
        {
            StartStates[_Program] = _State;
        }
    }
}

namespace Singletons
{
    /// <summary>An error of the succession check that is not an analyzer finding (the analysis itself failed).</summary>
    internal sealed class ProgramAnalysisException : ISOAnalyzerException
    {
        public ProgramAnalysisException(string _Message) : base(_Message)
        {
        }
    }

    /// <summary>A message box with a text, shown with its caption, buttons and image.</summary>
    internal sealed class MessageDialog
    {
        private readonly string m_Text;

        public MessageDialog(string _Text)
        {
            m_Text = _Text;
        }

        /// <summary>Shows the message (on the application's dispatcher when called from another thread).</summary>
        public MessageBoxResult Show(string _Caption, MessageBoxButton _Button, MessageBoxImage _Image, bool _TopMost)
        {
            Func<MessageBoxResult> show = () => MessageBox.Show(m_Text, _Caption, _Button, _Image);
            Dispatcher dispatcher = Application.Current?.Dispatcher;
            if (dispatcher != null && !dispatcher.CheckAccess())
                return dispatcher.Invoke(show);
            return show();
        }
    }

    /// <summary>The checker's texts by resource key.</summary>
    internal static class TISISServices
    {
        public static string GetResource(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }

    /// <summary>The services of the main program the checker writes to.</summary>
    internal static class MainService
    {
        public static MainServiceEventLogger EventLogger { get; } = new MainServiceEventLogger();
    }

    /// <summary>Writes caught exceptions to the program's event log (<see cref="ObnotecEventLogger"/>).</summary>
    internal sealed class MainServiceEventLogger
    {
        public void Write(Exception _Exception, int _EventId, EventLogEntryType _Type, int _Category)
        {
            ObnotecEventLogger.Instance.WriteEntry(_Exception, _EventId, _Type, _Category);
        }
    }

    /// <summary>Event log categories of the services; their values are not in the code.</summary>
    internal static class EventLogServices
    {
        public static int OutOfRibbon { get { throw new NotSupportedException("EventLogServices.OutOfRibbon is not available."); } }
    }

    /// <summary>The cache of global document features computed for a part.</summary>
    internal sealed class PartDocumentFeatures
    {
        private static readonly ConditionalWeakTable<PartFile, PartDocumentFeatures> s_Features = new ConditionalWeakTable<PartFile, PartDocumentFeatures>();

        public static PartDocumentFeatures Of(PartFile _Part)
        {
            return s_Features.GetValue(_Part, _ => new PartDocumentFeatures());
        }

        /// <summary>The global features by name.</summary>
        public Dictionary<string, object> GlobalDocumentFeatureCache { get; } = new Dictionary<string, object>();

        public void ClearGlobalDocumentFeatureCache()
        {
            GlobalDocumentFeatureCache.Clear();
        }
    }

    internal static class ProgramSuccessionCheckerExtensions
    {
        extension(PartFile _Part)
        {
            internal PartDocumentFeatures DocumentFeatures
            {
                get { return PartDocumentFeatures.Of(_Part); }
            }
        }

        extension(ProgramViewModel _ViewModel)
        {
            /// <summary>One editor per channel of the program (<see cref="ProgramViewModel.ProgramEditors"/>).</summary>
            internal ObservableCollection<ProgramEditor> ProgramChannelViewModels
            {
                get { return _ViewModel.ProgramEditors; }
            }
        }

        extension(InterpretationDataGeneral _State)
        {
            /// <summary>The succession errors between this end state and the successor's start state (<see cref="OutputComparator.CheckInterpretionDataGeneral"/>).</summary>
            internal List<SuccessionErrorBase> CheckSuccessionErrors(InterpretationDataGeneral _Successor)
            {
                return OutputComparator.CheckInterpretionDataGeneral(_State, _Successor);
            }

            /// <summary>Work offset at the end of the execution: its source is not in the code.</summary>
            internal double WorkOffset
            {
                get { throw new NotSupportedException("The work offset of an interpretation state is not available."); }
            }

            /// <summary>Ends the execution at the work offset: what it does is not in the code.</summary>
            internal void FinishExecution(double _WorkOffset)
            {
                throw new NotSupportedException("Finishing an interpretation state's execution is not available.");
            }
        }
    }
}
