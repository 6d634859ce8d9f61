/*
 * Prepares ISO analysis for the 2D plot and manages the ISO assistants of a program document. Both
 * Show2DPlotDialog overloads check the Visu2DTool right and then hand RunIsoAnalysis a line range
 * and two callbacks: one collapses the element it receives, the other fills the movement list.
 * ShowAssistantWindow goes through rights and read-only checks, may set the editor configuration,
 * and then keeps a single assistant window open. RefreshPartVariableInitAssistants builds a new
 * assistant collection from analyzer results that are keyed by ISO file index and matched to open
 * editors, then swaps it in. The properties raise change notifications, so bound views follow each
 * replacement.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.DNCLib.HardwareLayer;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Interpreter.Interpreters.Helpers;
using Obnotec.TISIS.Controls.ISOAssistants;
using Obnotec.TISIS.Controls.ISOPlot;
using Obnotec.TISIS.Document.Wrappers;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.ISOEditor;
using Obnotec.TISIS.MachineBackend.Common.Command;
using Obnotec.TISIS.MachineBackend.Common.Exceptions;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Service.Client;
using Obnotec.TISIS.Service.Data;
using Obnotec.TISIS.Service.Data.History;
using Obnotec.TISIS.Service.Data.Machine;
using Obnotec.TISIS.Windows;
using EnumISOFileType = Obnotec.DNCLib.EnumISOFileType;
using ISOTextEditor;
using ISOTextEditor.Data;

namespace Obnotec.TISIS.Document
{
  public abstract partial class ProgramDocumentBase : DocumentBase
  {
    /// <summary>
    /// Writes each axis segment's end position into the channel, keyed by axis; when two segments
    /// share an axis the later one overwrites the earlier, so the channel keeps the last position
    /// per axis.
    /// </summary>
    private static void AddMovementSegmentsToChannel(Movement movement, Channel channel)
    {
      foreach (var segment in movement.AxisSegments)
      {
        channel.AxisPositions[segment.EndPosition.Axis] = segment.EndPosition;
      }
    }

    /// <summary>
    /// The operation's start and end offsets are turned into editor line numbers, so the analysis
    /// range matches the operation's lines while its movements are preloaded from the operation
    /// itself.
    /// </summary>
    public void Show2DPlotDialog(ProgramEditor _ProgramEditor, Operation _Operation)
    {
      // Returns silently when the application lacks the Visu2DTool right.
      if (!Right.ApplicationHasRights(this, EnumApplicationOption.Visu2DTool))
        return;

      RunIsoAnalysis(_ProgramEditor, (pw) => { pw.Visibility = Visibility.Collapsed; }, (movements) => { PreloadMovementsFromOperation(movements, _Operation); },
        _ProgramEditor.Document.GetLineByOffset(_Operation.StartOffset).LineNumber,
        _ProgramEditor.Document.GetLineByOffset(_Operation.EndOffset).LineNumber);
    }

    /// <summary>
    /// The same start and end lines, -1 by default, are given unchanged to both GetMovements and
    /// RunIsoAnalysis.
    /// </summary>
    public void Show2DPlotDialog(ProgramEditor _ProgramEditor, int _StartLine = -1, int _EndLine = -1)
    {
      if (!Right.ApplicationHasRights(this, EnumApplicationOption.Visu2DTool))
        return;

      RunIsoAnalysis(_ProgramEditor, (pw) => { pw.Visibility = Visibility.Collapsed; }, (movements) => { GetMovements(movements, _StartLine, _EndLine); }, _StartLine, _EndLine);
    }

    public ILanguage GetLanguageForMachineType(EnumMachineType _EnumMachineType)
    {
      // The language is looked up from the document's FileMachine.
      return EditorLanguageManager.GetLanguageForFileMachine(FileMachine);
    }

    /// <summary>
    /// Initialisation Assistants for variable partProgram except for Operations
    /// </summary>
    public ObservableCollection<ISOAssistantBase> PartVariableInitAssistants
    {
      // Backed by the machineAssistants field; the setter notifies bindings whenever the whole
      // collection is replaced.
      get => machineAssistants;
      set
      {
        machineAssistants = value;
        OnPropertyChanged("PartVariableInitAssistants");
      }
    }

    /// <summary>
    /// Assistants to create new Element
    /// </summary>
    public ObservableCollection<ISOAssistantBase> CurrentISOAssistants
    {
      get => currentISOAssistants;
      set
      {
        currentISOAssistants = value;
        OnPropertyChanged("CurrentISOAssistants");
      }
    }

    /// <summary>
    /// Engine for Functions Assistants
    /// </summary>
    public List<ISOAssistantData> FunctionsISO
    {
      get => assistantDataList;
      // Unlike the other assistant properties, setting this raises no change notification.
      set => assistantDataList = value;
    }


    /// <summary>
    /// Show the window of assistant
    /// </summary>
    public void ShowAssistantWindow()
    {
      // A missing user right is only logged here and does not stop the method; the
      // ApplicationHasRights check further down decides whether to continue.
      if (!Right.HasRight(Event.UserRight, EnumApplicationOption.LoadAutomaticAssistant))
      {
        Logger.Default.Log(UserLogin.Default, EnumSoftwareComponent.Application, EnumEventLogCategory.Application, "ShowAssistantWindow",
          TranslationManager.Instance.Translate("You don't have right to use automatic assistant.") + $" (User={UserLogin.Default})",
          Event.MachineFile);
      }

      // A busy or read-only program gets an information box and no window.
      if (_FileIsoPartIsBusyOrReadOnly)
      {
        MessageBox.Show(TranslationManager.Instance.Translate("The program is read-only or is busy.") + Environment.NewLine + FileNameForMessageBox, "", MessageBoxButton.OK, MessageBoxImage.Information);
        return;
      }

      if (!Right.ApplicationHasRights(this, EnumApplicationOption.LoadAutomaticAssistant))
        return;

      // With no text editor present, the editor configuration is built from the language's grammar
      // file, but only when the language is an ISOLanguageBase.
      if (base.IsoTextEditor == null)
      {
        if (this.GetLanguageForMachineType(FileManager.GetMachineTypeForFileMachine(FileMachine)) is ISOLanguageBase iSOLanguageMill_)
        {
          ChangeEditorConfiguration(this, EditorLanguageManager.Instance.GetEditorConfigurationFor(FileManager.GetMachineTypeForFileMachine(FileMachine), iSOLanguageMill_.GrammarFile));
        }
      }

      // One window is kept in assistantWindow; a new one is created when none exists or the
      // current one is not visible, and its position is restored per document type before it is
      // shown.
      if (assistantWindow == null || !assistantWindow.IsVisible)
      {
        assistantWindow = new AssistantWindow();
        assistantWindow.Owner = OwnerWindow;
        assistantWindow.Program = this;
        WindowsPositionManager.SetWindowPositionForDocumentType(Setting.Instance.WindowsPosition.AssistantWindows, GetType(), assistantWindow);
        assistantWindow.Show();
        return;
      }
      else
      {
        // A visible window is brought forward instead of a second one being opened.
        assistantWindow.Activate();
        assistantWindow.Focus();
      }
    }

    public void HideAssistantWindow()
    {
      // The instance is only hidden, yet ShowAssistantWindow builds a new window whenever the
      // current one is not visible.
      if (assistantWindow != null)
      {
        if (assistantWindow.IsVisible)
        {
          assistantWindow.Hide();
        }
      }
    }

    /// <summary>
    /// Refresh IsoAssitants with Result ISOAnalyse
    /// </summary>
    /// <param name="_IsoAnalyzerResults"></param>
    public void RefreshPartVariableInitAssistants(Dictionary<int, List<IsoAnalyzerResult>> _IsoAnalyzerResults)
    {
      if (!ApplicationHasRights(EnumApplicationOption.LoadAutomaticAssistant))
        return;

      // While any cycle or repetitive-block assistant is suspended, the list is left as it is, so
      // an assistant in use is not swapped out.
      if (PartVariableInitAssistants.Any(w => ((w as ISOAssistantWithCycleBase)?.IsSuspended ?? false) || ((w as ISOAssistantWithRepetiveBlockBase)?.IsSuspended ?? false)))
        return;

      ObservableCollection<ISOAssistantBase> newAssistants = new ObservableCollection<ISOAssistantBase>();

      foreach (var _IsoAnalyzerResult in _IsoAnalyzerResults)
      {
        // The dictionary key is an ISO file index; results for files with no open editor are
        // skipped.
        var open = ProgramEditors.FirstOrDefault(p => p.IndexIsoFileGet() == _IsoAnalyzerResult.Key);

        if (open != null)
        {
          // The engine is null when the language is not an ISOLanguageBase, and no assistants
          // are then produced for this editor.
          var engine = GetLanguageForMachineType(FileManager.GetMachineTypeForFileMachine(this.FileMachine)) is ISOLanguageBase iSOLanguageMill_
            ? new ISOAssistantEngine2(EditorLanguageManager.Instance.GetGrammar(FileManager.GetMachineTypeForFileMachine(this.FileMachine), iSOLanguageMill_.GrammarFile))
            : null;
          foreach (var iIsoAnalyseResult in _IsoAnalyzerResult.Value)
          {
            // Only results that are a Module produce assistants.
            if (engine == null || !(iIsoAnalyseResult._iInterpreterResult is Obnotec.ISIS.ISOAnalyzer.Data.Module moduleMain)) continue;

            List<Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute> _RealFeedMode = null;
            int chanId = -1;
            if (iIsoAnalyseResult._iInterpreterResult?.InterpretationData?.InterpretationDataChannels != null)
            {
              // Takes the first channel whose RapidFeed mode count is above zero; e.g. channels 1
              // and 2 with counts 0 and 1 give chanId 2 and a feed mode list holding only
              // RapidFeed.
              var pair = iIsoAnalyseResult._iInterpreterResult.InterpretationData.InterpretationDataChannels.FirstOrDefault(p => p.Value._ListModesActif[(int)EnumFunction.RapidFeed] > 0);
              // FirstOrDefault yields the default pair when no channel matches, and this
              // comparison detects that case.
              if (!pair.Equals(default(KeyValuePair<int, InterpretationDataChannel>)))
              {
                chanId = pair.Key;
                _RealFeedMode = new List<Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionAttribute> { new RapidFeed() };
              }
            }
            // Without a rapid channel the modes come from the module, with chanId still -1.
            if (_RealFeedMode == null)
            {
              _RealFeedMode = moduleMain.GetDefinedModeFunctions_Attributes(chanId);
            }

            var ifa2_ = GetEnumFeedModeForTypeUsable(moduleMain, FileMachine);
            // The engine gets both the usable feed mode types of the module and those of the
            // part's DataLift.
            var iisoassistants = engine.GetISOAssistants(iIsoAnalyseResult._iInterpreterResult, open, ifa2_, _RealFeedMode, GetEnumFeedModeForTypeUsable(_Part.DataLift, FileMachine));

            foreach (var iisoassistant in iisoassistants)
            {
              newAssistants.Add(iisoassistant);
            }
          }
        }
      }
      #region Clean
      // Works on a ToList snapshot so that repetitive assistants of the old collection are hidden
      // before the new collection replaces it.
      foreach (var assistant in PartVariableInitAssistants.ToList())
      {
        if (assistant.IsRepetitive)
        {
          assistant.IsVisible = false;
        }
      }
      #endregion
      // Going through the property setter raises the change notification for the new list.
      PartVariableInitAssistants = newAssistants;
    }

    /// <summary>
    /// True if ISOAssistant has no Assistants visibles
    /// </summary>
    public bool SuspendChangeCurrentISOAssistants
    {
      // Backed by the isAnalysing field.
      get => isAnalysing;
      set
      {
        isAnalysing = value;
        OnPropertyChanged("SuspendChangeCurrentISOAssistants");
      }
    }

    /// <summary>
    /// Refresh the visibility of all IsoAssistants and ISOAssitantState of Document.
    /// </summary>
    public void RefreshISOAssistantsVisibility()
    {
      // Acts only when no current assistant is visible: suspension is then switched on while a
      // repetitive unit is being edited (a non-empty id) and off otherwise; when any assistant is
      // visible the flag is left unchanged.
      if (!CurrentISOAssistants.Any(g => g.Visibility == Visibility.Visible))
      {
        Guid ceruiid = CurrentEditingRepetitiveUnitIsoId;
        if (CurrentEditingRepetitiveUnitIsoId != Guid.Empty)
          SuspendChangeCurrentISOAssistants = true;
        else
          SuspendChangeCurrentISOAssistants = false;
      }
    }
  }
}
