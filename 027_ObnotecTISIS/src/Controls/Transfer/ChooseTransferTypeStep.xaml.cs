/*
 * Lets the user choose how a program is transferred (memory card, SolroTro, file) or close the
 * step, passing the owning window to TransferProgramHelpers for each choice. It also exposes
 * MachineTransferAvailable, which reports whether a connected machine fits the window's document.
 * The value is computed once in the constructor and again whenever a machine's State changes or
 * the application's machine collection changes. Those subscriptions are attached on Loaded and
 * detached on Unloaded.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Right;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using EnumMachineType = Obnotec.DNCLib.EnumMachineType;
using RIEnumMachineType = SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType;

namespace Obnotec.TISIS.Controls.Transfer
{
  public partial class ChooseTransferTypeStep
    : UserControl, INotifyPropertyChanged
  {
    private TransferProgramWindow mWindow;

    private bool mMachineTransferAvailable;

    public ChooseTransferTypeStep(
      TransferProgramWindow _Window
    )
      : base()
    {
      mWindow = _Window;

      // Runs before InitializeComponent so the property already holds a value when the XAML is
      // loaded. mWindow must be non-null here, since the update reads mWindow.Document at once.
      UpdateMachineTransferAvailable();

      InitializeComponent();
    }

    private void MemoryCardButton_OnClick(
      object _Sender,
      RoutedEventArgs _E
    )
    {
      TransferProgramHelpers.HandleMemoryCard(mWindow,
        TransferProgramHelpers.InitializeMinimalMemoryCardInfos(mWindow)
      );
    }

    private void SolroTroButton_OnClick(
      object _Sender,
      RoutedEventArgs _E
    )
    {
      // The SolroTro path only runs when IsObserverMode returns true for the SolroTroChangeStates
      // option; otherwise the click does nothing.
      if (!TISISApplication.IsObserverMode(mWindow.Document,
            EnumApplicationOption.SolroTroChangeStates))
      {
        return;
      }

      TransferProgramHelpers.HandleSolroTro(mWindow,
        TransferProgramHelpers.InitializeMinimalSolroTroInfos(mWindow)
      );
    }

    private void FileButton_OnClick(
      object _Sender,
      RoutedEventArgs _E
    )
    {
      TransferProgramHelpers.HandleFile(mWindow,
        TransferProgramHelpers.InitializeMinimalFileInfos(mWindow)
      );
    }

    private void CloseButton_OnClick(
      object _Sender,
      RoutedEventArgs _E
    )
    {
      TransferProgramHelpers.HandleClose(mWindow);
    }

    public bool MachineTransferAvailable
    {
      get => mMachineTransferAvailable;
      // Raises PropertyChanged on every assignment, including when the new value equals the old
      // one.
      private set
      {
        mMachineTransferAvailable = value;
        OnPropertyChanged();
      }
    }

    /// <summary>
    /// Subscribes only to machines present at this moment; machines added later are subscribed in
    /// MachineMonitorsCollectionChangedEvent.
    /// </summary>
    private void AddMachineTransferAvailable()
    {
      foreach (var lMachine in TISISApplication.Instance.Machines)
      {
        lMachine.PropertyChanged += MachinePropertyChangedEvent;
      }
    }

    private void RemoveMachineTransferAvailable()
    {
      foreach (var lMachine in TISISApplication.Instance.Machines)
      {
        lMachine.PropertyChanged -= MachinePropertyChangedEvent;
      }
    }

    private void MachinePropertyChangedEvent(
      object _Sender,
      PropertyChangedEventArgs _E
    )
    {
      // Only a State change triggers a recompute; other machine property changes are ignored.
      if (_E.PropertyName == nameof(TRIMachine.State))
      {
        UpdateMachineTransferAvailable();
      }
    }

    /// <summary>
    /// Picks the rule from the document's runtime type. For any document type not matched below,
    /// the property keeps its previous value, which starts as false.
    /// </summary>
    private void UpdateMachineTransferAvailable()
    {
      if (mWindow.Document is ProgramDocumentBase lProgramDocumentBase)
      {
        var lProgramType = lProgramDocumentBase.ProgramDataForTransfer.MachineType;
        var lProgramMachineType = lProgramDocumentBase.ProgramDataForTransfer.SelectedMachine.Machine;

        // DNE and DNL programs need a connected Delta machine rather than a match on the program's
        // MachineType. Example: with one connected Delta and one disconnected machine of the
        // program's type, a DNL program yields true; the same machines with a non-DNE/DNL program
        // yield false.
        if (lProgramMachineType == EnumMachineType.DNE ||
            lProgramMachineType == EnumMachineType.DNL)
        {
          MachineTransferAvailable = TISISApplication.Instance.Machines.Any(
            _Machine =>
            {
              // The null pattern check stops a connected entry with no Machine info from being
              // dereferenced.
              return _Machine.IsConnected
                     && _Machine.Machine is { }
                     && _Machine.Machine.MachineType == RIEnumMachineType.Delta;
            }
          );
        }
        else
        {
          MachineTransferAvailable = TISISApplication.Instance.Machines.Any(
            _Machine => _Machine.IsConnected
                        && _Machine.Machine is { }
                        && _Machine.Machine.MachineType == lProgramType
          );
        }
      }
      else if (mWindow.Document is ArticleCatalogDocument lArticleCatalogDocument)
      {
        // Same rules as the program document branch, read from the catalog's transfer data.
        var lProgramType = lArticleCatalogDocument.ProgramDataForTransfer.MachineType;
        var lProgramMachineType = lArticleCatalogDocument.ProgramDataForTransfer.SelectedMachine.Machine;

        if (lProgramMachineType == EnumMachineType.DNE ||
            lProgramMachineType == EnumMachineType.DNL)
        {
          MachineTransferAvailable = TISISApplication.Instance.Machines.Any(
            _Machine =>
            {
              return _Machine.IsConnected
                     && _Machine.Machine is { }
                     && _Machine.Machine.MachineType == RIEnumMachineType.Delta;
            }
          );
        }
        else
        {
          MachineTransferAvailable = TISISApplication.Instance.Machines.Any(
            _Machine => _Machine.IsConnected
                        && _Machine.Machine is { }
                        && _Machine.Machine.MachineType == lProgramType
          );
        }
      }
      else if (mWindow.Document is RawISOEditorDocument)
      {
        // Raw ISO documents accept any connected machine whose type reports SupportsRawISO.
        MachineTransferAvailable = TISISApplication.Instance.Machines.Any(
          _Machine => _Machine.IsConnected
                      && _Machine.Machine is { }
                      && _Machine.Machine.MachineType.SupportsRawISO()
        );
      }
      else if (mWindow.Document is SubProgramEditorDocument)
      {
        // Sub-programs accept any connected machine that has Machine info, regardless of type.
        MachineTransferAvailable = TISISApplication.Instance.Machines.Any(
          _Machine => _Machine.IsConnected
                      && _Machine.Machine is { }
        );
      }
    }

    private void MachineMonitorsCollectionChangedEvent(
      object _Sender,
      System.Collections.Specialized.NotifyCollectionChangedEventArgs _E
    )
    {
      // Only added items get the handler and only removed items lose it; either list is null when
      // the change has no items of that kind.
      if (_E.NewItems != null)
      {
        foreach (var lMachineAdded in _E.NewItems)
        {
          (lMachineAdded as TRIMachine).PropertyChanged += MachinePropertyChangedEvent;
        }
      }

      if (_E.OldItems != null)
      {
        foreach (var lMachineRemoved in _E.OldItems)
        {
          (lMachineRemoved as TRIMachine).PropertyChanged -= MachinePropertyChangedEvent;
        }
      }

      // Recomputed after every collection change, since a matching connected machine may have been
      // added or removed.
      UpdateMachineTransferAvailable();
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected virtual void OnPropertyChanged(
      [CallerMemberName] String _PropertyName = null
    )
    {
      // Copying to a local keeps the handler reference stable between the null check and the call.
      var lPropertyChanged = PropertyChanged;

      lPropertyChanged?.Invoke(
        this,
        new PropertyChangedEventArgs(_PropertyName)
      );
    }

    private void ChooseTransferTypeStep_OnLoaded(
      object _Sender,
      RoutedEventArgs _E
    )
    {
      // Subscribing here rather than in the constructor pairs each attach with the detach in the
      // Unloaded handler.
      TISISApplication.Instance.Machines.CollectionChanged +=
        MachineMonitorsCollectionChangedEvent;

      AddMachineTransferAvailable();
    }

    private void ChooseTransferTypeStep_OnUnloaded(
      object _Sender,
      RoutedEventArgs _E
    )
    {
      // Detaching stops the application-wide collection and the machines from keeping this control
      // referenced after it is unloaded.
      TISISApplication.Instance.Machines.CollectionChanged -=
        MachineMonitorsCollectionChangedEvent;

      RemoveMachineTransferAvailable();
    }
  }
}
