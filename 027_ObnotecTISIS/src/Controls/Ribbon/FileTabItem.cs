using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Microsoft.Win32;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Templates;

namespace Obnotec.TISIS.Controls.Ribbon
{
  public partial class FileTabItem : TabItem, IComponentConnector
  {
    public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register(nameof (Document), typeof (ProgramDocumentBase), typeof (FileTabItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));
    public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(nameof (MainViewModel), typeof (MainViewModel), typeof (FileTabItem), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.Inherits));

    public FileTabItem()
    {
      this.InitializeComponent();
    }

    private void ButtonOpen_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.MainViewModel.OpenFile();
    }

    private void ButtonImportTTFTX_OnClick(object _Sender, RoutedEventArgs _E)
    {
      PTODocument document = this.Document as PTODocument;
      if (document == null)
        return;
      document.ImportTTFTX();
    }

    private void ButtonSave_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileSave))
      {
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "SavingOfThe1InTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_SAVE);
        return;
      }
      this.Document.Save();
    }

    private void ButtonSaveAs_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileSaveAs))
      {
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "SavingOfTheInTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_SAVE_AS);
        return;
      }
      this.Document.SaveAs();
    }

    private void ButtonTransfer_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileTransfer))
      {
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "TransfertOfTheInTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_SEND);
        return;
      }
      this.Document.Transfer();
    }

    private void ButtonNew_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileNew))
      {
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "NewFileOfTheInTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_NEW);
        return;
      }
      this.MainViewModel.NewFile();
    }

    public ProgramDocumentBase Document
    {
      get
      {
        return (ProgramDocumentBase) this.GetValue(FileTabItem.DocumentProperty);
      }
      set
      {
        this.SetValue(FileTabItem.DocumentProperty, value);
      }
    }

    public MainViewModel MainViewModel
    {
      get
      {
        return (MainViewModel) this.GetValue(FileTabItem.MainViewModelProperty);
      }
      set
      {
        this.SetValue(FileTabItem.MainViewModelProperty, value);
      }
    }

    private void ButtonPrint_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.Document.Print();
    }

    private void ButtonClose_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileNew))
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "CloseOfTheInTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_CLOSE);
      bool canClose = true;
      if (this.Document.ProgramReadWrite.ModificationState.IsModified)
      {
        switch (MessageBox.Show(Obnotec.TISIS.Language.Language.GetMessage("SaveDocumentQuestion", false), "", MessageBoxButton.YesNoCancel, MessageBoxImage.Question))
        {
          case MessageBoxResult.Cancel:
            canClose = false;
            break;
          case MessageBoxResult.Yes:
            canClose = this.Document.Save();
            break;
        }
      }
      if (!canClose)
        return;
      this.MainViewModel.CloseDocument(this.Document);
    }

    private void ButtonCompare_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.Document.Compare();
    }

    private void ButtonActivate_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileActivate))
      {
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "ApplicationOfTheToTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_APPLIQUER);
        return;
      }
      this.Document.Activate();
    }

    private void ButtonRetrieve_OnClick(object _Sender, RoutedEventArgs _E)
    {
      if (!UserApplicationRight.Instance.RightMenu(EnumApplicationOption.OptionFileRetrieve))
      {
        EventLogger.Instance.LogUserAction(App.CurrentUser.UserName, Environment.MachineName, "RetrieveForTheLocalization", "", "", Obnotec.TISIS.Language.EnumUserResource.TITLE_RETRIEVE);
        return;
      }
      this.Document.Retrieve();
    }

    private void SaveAsNewTemplate_OnClick(object sender, RoutedEventArgs e)
    {
      if (this.Document.Settings.ModuleType == EnumModuleType.PTO)
      {
        Console.WriteLine(Document.Settings.ModuleType);
        PartTemplateManager currentTemplateManager = PartTemplateManager.GetCurrentTemplateManager(this.MainViewModel);
        string programName = this.Document.ProgramReadWrite.ProgramMachining.Name;
        string machineType = Path.Combine(currentTemplateManager.PartTemplateFolder, programName + ".ttn");
        bool templateExists = Directory.Exists(machineType);
        int copyNumber = 1;
        if (templateExists)
        {
          while (templateExists)
          {
            ++copyNumber;
            templateExists = Directory.Exists(Path.Combine(currentTemplateManager.PartTemplateFolder, programName + copyNumber.ToString() + ".ttn"));
          }
          machineType = Path.Combine(currentTemplateManager.PartTemplateFolder, programName + copyNumber.ToString() + ".ttn");
        }
        PTODocument document = this.Document as PTODocument;
        if (document != null && document.SaveTemplateFile(true, machineType))
        {
          MessageBox.Show(Obnotec.TISIS.Language.Language.GetMessage("TemplateSaveSuccess", false));
          this.MainViewModel.CloseDocument(this.Document);
        }
      }
      else
      {
        PartTemplateManager currentTemplateManager = PartTemplateManager.GetCurrentTemplateManager(this.MainViewModel);
        string machineType = Path.Combine(currentTemplateManager.PartTemplateFolder, this.Document.FilenameShort + ".pgn");
        bool templateExists = Directory.Exists(machineType);
        int copyNumber = 1;
        if (templateExists)
        {
          while (templateExists)
          {
            ++copyNumber;
            templateExists = Directory.Exists(Path.Combine(currentTemplateManager.PartTemplateFolder, this.Document.FilenameShort + copyNumber.ToString() + ".pgn"));
          }
          machineType = Path.Combine(currentTemplateManager.PartTemplateFolder, this.Document.FilenameShort + copyNumber.ToString() + ".pgn");
        }
        ProgramDocument programDocument = this.Document as ProgramDocument;
        if (programDocument == null)
          return;
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.InitialDirectory = programDocument.PartTemplateProgramFolder;
        saveFileDialog.FileName = Path.GetFileName(machineType);
        saveFileDialog.Title = Path.GetFileNameWithoutExtension(machineType) + ".pgn";
        bool? dialogResult = saveFileDialog.ShowDialog();
        bool confirmed = true;
        if (dialogResult.GetValueOrDefault() == confirmed & dialogResult.HasValue)
          programDocument.Save(saveFileDialog.FileName);
      }
    }

    private void ButtonNewSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
    {
      string subProgram = this.MainViewModel.NewSubProgram(false);
    }

    private void ButtonOpenSubProgram_OnClick(object _Sender, RoutedEventArgs _E)
    {
      this.MainViewModel.OpenSubProgram();
    }
  }
}
