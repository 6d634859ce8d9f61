/*
 * Hosts a tool menu bar whose bindings resolve against the control itself, since the constructor
 * makes it its own data context. Document and MainViewModel are dependency properties.
 * ToolsMainView is a plain field that announces its changes through PropertyChanged. Dispose
 * releases toolsTab.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.Ribbon;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
  /// <summary>
  /// Interaction logic for ToolMenuBar.xaml
  /// </summary>
  public partial class ToolMenuBar: UserControl, INotifyPropertyChanged, IDisposable
  {
    #region variables

    private ToolsMainView toolsMainView;

    #endregion //variables

    #region constructors

    /// <summary>
    /// Default class constructor
    /// </summary>
    public ToolMenuBar()
    {
      this.InitializeComponent();
      // Runs after InitializeComponent, so bindings without an explicit source read this control's
      // properties instead of a data context inherited from the parent.
      this.DataContext = this;
    }

    #endregion //constructors

    #region dependency properties

    public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(
        "Document", typeof(ProgramDocumentBase), typeof(ToolMenuBar),
        new FrameworkPropertyMetadata(null,FrameworkPropertyMetadataOptions.AffectsRender));

    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
        "MainViewModel", typeof(MainViewModel), typeof(ToolMenuBar), 
        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

    #endregion //dependency properties

    #region properties

    public ProgramDocumentBase Document
    {
      get
      {
        return (ProgramDocumentBase)this.GetValue(DocumentProperty);
      }
      set
      {
        this.SetValue(DocumentProperty, value);
      }
    }

    public MainViewModel MainViewModel
    {
      get
      {
        return (MainViewModel)this.GetValue(MainViewModelProperty);
      }
      set
      {
        this.SetValue(MainViewModelProperty, value);
      }
    }

    public ToolsMainView ToolsMainView
    {
      get
      {
        return this.toolsMainView;
      }
      set
      {
        this.toolsMainView = value;
        // The setter raises PropertyChanged even when the same view is assigned again.
        this.OnPropertyChanged();
      }
    }

    #endregion //properties

    #region PropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// CallerMemberName fills in the calling member's name, so the ToolsMainView setter reports
    /// "ToolsMainView".
    /// </summary>
    protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
    {
      // Copying the delegate first keeps a handler removed between the null check and the call
      // from causing a null reference.
      var handler = this.PropertyChanged;
      handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
    }

    #endregion //PropertyChanged

    #region IDisposable

    public void Dispose()
    {
      // Disposal is skipped when toolsTab is null.
      this.toolsTab?.Dispose();
    }

    #endregion //IDisposable
  }
}
