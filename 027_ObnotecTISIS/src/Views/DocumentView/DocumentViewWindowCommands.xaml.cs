using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;
using MahApps.Metro.Controls;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Main;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.DocumentView
{
   public partial class DocumentViewWindowCommands : WindowCommands, INotifyPropertyChanged, IComponentConnector
   {
      #region Constructors ***********************************************************************
      /// <summary>
      ///  Initializes the commands of the document window
      /// </summary>
      public DocumentViewWindowCommands()
      {
         InitializeComponent();
      }
      #endregion Constructors ********************************************************************

      #region MainViewModel Public Property ******************************************************
      public MainViewModel MainViewModel
      {
         get { return _MainViewModel; }
         set
         {
            _MainViewModel = value;
            OnPropertyChanged();
         }
      }
      #endregion MainViewModel Public Property ***************************************************

      #region Document Public Property ***********************************************************
      public ProgramDocumentBase Document
      {
         get { return _Document; }
         set
         {
            _Document = value;
            OnPropertyChanged();
         }
      }
      #endregion Document Public Property ********************************************************

      #region PropertyChanged (PropertyChangedEventHandler Event) *********************************
      public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = delegate { };

      protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
      {
         PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
      }
      #endregion PropertyChanged (PropertyChangedEventHandler Event) ******************************

      #region Private Methods *********************************************************************
      private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
      {
         if (!Program.UserRights.HasOption(EnumApplicationOption.SaveDocument))
            Program.FeaturesLogger.Log(Program.TisisComputer.Name, Program.ApplicationName, "SaveDocument", "", "", 11118);
         Document.Save();
      }
      private void ButtonUndo_OnClick(object _Sender, RoutedEventArgs _E)
      {
         if (!Program.UserRights.HasOption(EnumApplicationOption.UndoDocument))
            Program.FeaturesLogger.Log(Program.TisisComputer.Name, Program.ApplicationName, "Undo", "", "", 11126);
         Document.Editor.CorrectionMemory.Undo();
      }
      private void ButtonRedo_OnClick(object _Sender, RoutedEventArgs _E)
      {
         if (!Program.UserRights.HasOption(EnumApplicationOption.RedoDocument))
            Program.FeaturesLogger.Log(Program.TisisComputer.Name, Program.ApplicationName, "Redo", "", "", 11134);
         Document.Editor.CorrectionMemory.Redo();
      }
      private void ButtonTransfert_OnClick(object _Sender, RoutedEventArgs _E)
      {
         if (!Program.UserRights.HasOption(EnumApplicationOption.TransferDocument))
            Program.FeaturesLogger.Log(Program.TisisComputer.Name, Program.ApplicationName, "Transfert", "", "", 11142);
         Document.Transfer();
      }
      #endregion Private Methods ******************************************************************

      private MainViewModel _MainViewModel;
      private Obnotec.TISIS.Document.ProgramDocumentBase _Document;
      private bool ContentLoaded;

      [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      public void InitializeComponent()
      {
          if (ContentLoaded) {
              return;
          }
          ContentLoaded = true;
          System.Uri resourceLocater = new System.Uri("/TISIS.Views.DocumentView;component/windows/documentview/documentviewwindowco" +
                  "mmands.xaml", System.UriKind.Relative);

          System.Windows.Application.LoadComponent(this, resourceLocater);
      }

      [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
      [System.Diagnostics.DebuggerNonUserCodeAttribute()]
      [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
      void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
      {
          switch (connectionId)
          {
          case 2:
              ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonSave_OnClick);
              return;
          case 3:
              ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonUndo_OnClick);
              return;
          case 4:
              ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonRedo_OnClick);
              return;
          case 5:
              ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.ButtonTransfert_OnClick);
              return;
          }
          this.ContentLoaded = true;
      }
   }
}
