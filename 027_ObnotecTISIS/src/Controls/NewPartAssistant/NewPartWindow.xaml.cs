/*
 * Runs a modal dialog in which the user picks a part template through an embedded template
 * selector and closes with Create or Cancel. The window binds to itself, and its properties either
 * hold values passed to the constructor or read through to the selector. When a TTFTX file is
 * passed in, the machine family and subtype filters only accept the file's own values, the unit
 * comes from the file, and MasterCam is disallowed. Create copies the selector's choices into
 * GeneralSettings as preferences, sets family and unit on the selected template, and returns
 * DialogResult true, so callers read SelectedTemplate after ShowDialog.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System.Windows.Markup;
using Obnotec.DNCLib;
using Obnotec.DNCLib.MasterCAM.Lib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Settings.Configuration;
using M = Obnotec.TISIS.Localization.ML;

namespace Obnotec.TISIS.Controls.NewPartAssistant
{
  /// <summary>
  ///   Interaction logic for NewPartWindow.xaml
  /// </summary>
  public partial class NewPartWindow : TISISWindow, INotifyPropertyChanged
  {
    #region Fields

    private MainViewModel m_MainViewModel;
    private TTFTXFile     m_TTFTXFile;
    private bool          m_HasISOStandard;
    private string        m_WindowTitle;

    #endregion Fields

    #region Constructors

    public NewPartWindow(MainViewModel _MainViewModel, bool _HasISOStandard = true)
    {
      MainViewModel    = _MainViewModel;
      HasISOStandard   = _HasISOStandard;
      WindowTitle      = M.Info_Window_NewPart;
      // This is set before InitializeComponent and before the window is shown, because WPF rejects
      // changing AllowsTransparency once the window is displayed.
      AllowsTransparency = MainViewModel.GeneralSettings.TransparencySetting == EnumTransparencySetting.On;
      InitializeComponent();
      // XAML bindings such as HasISOStandard, FixedUnit and AllowMasterCam resolve against this
      // window itself.
      DataContext = this;
      // Forwards the selector's IsIsoCType changes so bindings on this window's IsIsoCType
      // refresh. The handler is removed again in NewPartWindow_OnClosing.
      partTemplateSelector.PropertyChanged += PartTemplateSelectorOnPropertyChanged;
    }

    public NewPartWindow(MainViewModel _MainViewModel, TTFTXFile _TTFTXFile)
    {
      MainViewModel      = _MainViewModel;
      // A non-null m_TTFTXFile switches the filters, FixedUnit and AllowMasterCam into file-bound
      // mode. HasISOStandard keeps its default of false here.
      m_TTFTXFile        = _TTFTXFile;
      WindowTitle        = M.Info_Window_NewPart;
      AllowsTransparency = MainViewModel.GeneralSettings.TransparencySetting == EnumTransparencySetting.On;
      InitializeComponent();
      DataContext = this;
    }

    #endregion Constructors

    #region Static Methods

    /// <summary>
    /// Returns null when the file has no machine or its family is not one of the four listed
    /// families. Otherwise it takes the first template for the file's subtype and unit whose
    /// MachineName equals the file's machine name, or null if none matches.
    /// </summary>
    public static PartTemplate GetTemplateFromTTFTX(MainViewModel _MainViewModel, TTFTXFile _TTFTXFile)
    {
      if (_TTFTXFile.Machine == null)
        return null;

      // The numeric FamilyId is cast straight to the enum, so its values must line up with
      // MachineFamilyId.
      MachineFamilyId _MachineFamilyID = (MachineFamilyId) _TTFTXFile.Machine.FamilyId;
      if (_MachineFamilyID != MachineFamilyId.Cam65 &&
          _MachineFamilyID != MachineFamilyId.Cnc8 &&
          _MachineFamilyID != MachineFamilyId.Cnc8I &&
          _MachineFamilyID != MachineFamilyId.Cnc8Eb) return null;
      
      PartTemplate _PartTemplate = _MainViewModel.PartTemplates
                                                 .GetTemplates(_TTFTXFile.PartInformation.MachineSubType,
                                                               _TTFTXFile.PartInformation.Unit)
                                                 .FirstOrDefault(_X => _X.MachineName == _TTFTXFile.Machine.Name);
      // Only a found template gets the family id; a miss still yields null.
      if (_PartTemplate != null) 
        _PartTemplate.MachineFamilyId = _MachineFamilyID;

      return _PartTemplate;
    }

    #endregion Static Methods

    #region Event-Handler

    private void NewPartWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
    {
      if (_E.Key == Key.Escape)
      {
        DialogResult = false;
        Close();
      }

    }

    private void ButtonCancel_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
    {
      DialogResult = false;
      Close();
    }

    private void ButtonCreate_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
    {
      var _MachineSubtype = partTemplateSelector.SelectedMachineSubType;
      // The preferred subtype is left unchanged when the selector has no subtype chosen.
      if (_MachineSubtype.HasValue)
      {
        GeneralSettings _GeneralSettings1 = MainViewModel.GeneralSettings;
        var _NewValue = _MachineSubtype.Value;
        _GeneralSettings1.PreferredMachineSubtype = _NewValue;
      }
      // The unit is stored as 0 when imperial and 1 otherwise, cast to EnumUnit.
      var _NewPartUnit = (EnumUnit) (partTemplateSelector.IsImperial ? 0 : 1);
      MainViewModel.GeneralSettings.PreferredUnit = _NewPartUnit;
      MainViewModel.GeneralSettings.PreferredIsoType = partTemplateSelector.IsIsoCType
                                                             ? EnumIsoType.IsoType
                                                             : EnumIsoType.MasterCam;
      // These selector values are nullable; comparing with true turns null into false.
      MainViewModel.GeneralSettings.PreferredIsLatheInline =
        partTemplateSelector.IsLatheInlineChecked == true;
      MainViewModel.GeneralSettings.PreferedIsMacroEnabled =
        partTemplateSelector.IsMachineMacroEnabled == true;
      PartTemplate _PartTemplate = partTemplateSelector.SelectedTemplate;
      // Falls back to MainViewModel.PreferredModel when no subtype is chosen, and casts whichever
      // value is used to MachineFamilyId.
      _PartTemplate.MachineFamilyId =
        (MachineFamilyId) (partTemplateSelector.SelectedMachineSubType ?? MainViewModel.PreferredModel);
      _PartTemplate.Unit = partTemplateSelector.IsImperial ? EnumUnit.Imperial : EnumUnit.Metric;
      DialogResult = true;
      Close();
    }

    #endregion Event-Handler

    #region Public Methods

    /// <summary>
    /// With a TTFTX file only that file's family passes; without one every family passes.
    /// </summary>
    public bool MachineFamilyFilter(EnumMachineFamily _MachineFamily)
    {
      if (m_TTFTXFile != null) return _MachineFamily == m_TTFTXFile.PartInformation.MachineFamily;
      return true;
    }

    /// <summary>
    /// Same rule as MachineFamilyFilter, applied to the subtype.
    /// </summary>
    public bool MachineSubTypeFilter(EnumMachineSubtype _MachineSubtype)
    {
      if (m_TTFTXFile != null) return _MachineSubtype == m_TTFTXFile.PartInformation.MachineSubType;
      return true;
    }

    #endregion Public Methods

    #region Properties

    /// <summary>
    /// Null means the unit is free to choose, either because there is no file or because the file
    /// has no part information.
    /// </summary>
    public EnumUnit? FixedUnit
    {
      get
      {
        TTFTXFile _TTFTXFile = m_TTFTXFile;
        if (_TTFTXFile == null) return null;
        TTFTXPartInformation _TTFTXPartInformation = _TTFTXFile.PartInformation;
        if (_TTFTXPartInformation == null) return null;
        return _TTFTXPartInformation.Unit;
      }
    }

    /// <summary>
    /// MasterCam is offered only when no TTFTX file is bound.
    /// </summary>
    public bool AllowMasterCam { get { return m_TTFTXFile == null; } }

    public bool HasISOStandard
    {
      get { return m_HasISOStandard; }
      set
      {
        m_HasISOStandard = value;
        OnPropertyChanged();
      }
    }

    public MainViewModel MainViewModel
    {
      get { return m_MainViewModel; }
      set
      {
        m_MainViewModel = value;
        OnPropertyChanged();
      }
    }

    public string WindowTitle
    {
      get { return m_WindowTitle; }
      set
      {
        m_WindowTitle = value;
        OnPropertyChanged();
      }
    }

    public PartTemplate SelectedTemplate { get { return partTemplateSelector.SelectedTemplate; } }

    public bool IsLANBENORAvailable { get { return partTemplateSelector.IsLANBENORAvailable;} }
    public bool IsLANBENORProject { get { return partTemplateSelector.IsLANBENORProject; } }

    public bool HasMultiIsoLanguage { get { return partTemplateSelector.HasMultiIsoLanguage; } } 
    /// <summary>
    /// Declared with new to hide the base member of the same name. OnPropertyChanged raises this
    /// event, so bindings on this window listen here.
    /// </summary>
    public new event PropertyChangedEventHandler PropertyChanged;

    public bool IsIsoCType { get { return partTemplateSelector.IsIsoCType; } }

    #endregion Properties

    #region Non-Public Methods

    private void PartTemplateSelectorOnPropertyChanged(object _Sender, PropertyChangedEventArgs _E)
    {
      if (_E.PropertyName == nameof(PartTemplateSelector.IsIsoCType))
      {
        OnPropertyChanged(nameof(IsIsoCType));
      }
    }

    /// <summary>
    /// Detaching the handler stops the selector's event from keeping a reference to this closed
    /// window.
    /// </summary>
    private void NewPartWindow_OnClosing(object _Sender, CancelEventArgs _E)
    {
      if(partTemplateSelector != null)
        partTemplateSelector.PropertyChanged -= PartTemplateSelectorOnPropertyChanged;
    }

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so the setters pass no argument.
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
    {
      // Copying the handler to a local first means an unsubscribe between the null check and the
      // call cannot cause a null invocation.
      PropertyChangedEventHandler _LocalHandler = PropertyChanged;
      if (_LocalHandler == null)
        return;
      _LocalHandler(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion Non-Public Methods
  }
}
