/*
 * Starts the comparison tool by reading the command-line options into local values. It then adds
 * parameter entries to the main view model and runs its setup and license check. If either file
 * path is missing, a selection dialog asks for both before going on. The extension of the first
 * path sets the document type of the compare entry. That entry is added before InitParameters runs
 * and the main window is shown with the view model attached. On exit the view model is disposed.
 */
using System;
using System.IO;

using Mono.Options;

using Obnotec.TISISDiff.Parameters;
using Obnotec.TISISDiff.Views.OpeningView;

using Obnotec.TISIS.CAM.Project;

using System.Windows;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISISDiff
{
    public partial class App : Application
    {
        private MainViewModel _MainViewModel;
        private MainWindow _Window;

        public App() { }

        protected override void OnStartup(StartupEventArgs _E)
        {
            base.OnStartup(_E);

            // The selection dialog may be the first window to open and close. With the default
            // shutdown mode, closing it would end the application before the main window appears.
            ShutdownMode = ShutdownMode.OnExplicitShutdown;

            _MainViewModel = new MainViewModel();

            string Arg1 = null, Arg2 = null, StrCultureInfo = null;

            bool NoMinWindow = false;
            
            // A trailing "=" means the option needs a value. "noMinWindow" is a flag with no
            // value. Unrecognised arguments are returned by Parse and ignored here.
            OptionSet Options = new OptionSet{

                {"c1=", "first program to compare", f => Arg1 = f},
                {"c2=", "second program to compare", f => Arg2 = f},

                {"cultureInfo=", "CultureInfo : default is a system culture info", f => StrCultureInfo = f},

                {"noMinWindow", "active not minimizable window", f => NoMinWindow = true},
            };

            Options.Parse(_E.Args);

            Obnotec.TISISDiff.Parameters.Parameter cultureParam = null;

            // A culture entry is only added when the option was given.
            if (StrCultureInfo != null)
            {
                cultureParam = new Parameter { TypeParameters = EnumTypeParameters.CultureInfo, Arguments = new string[1] };

                cultureParam.Arguments[0] = StrCultureInfo;

                _MainViewModel.ListParameters.Add(cultureParam);
            }

            _MainViewModel.Init();
            _MainViewModel.InitLanguages();
            _MainViewModel.CheckLicense();

            // If only c1 was given, the dialog opens with the first name filled in and the second
            // left for the user.
            if(Arg1 == null || Arg2 == null)
            {
                OpeningCompareView _SelectionDialog = new OpeningCompareView();
                if (Arg1 != null)
                    _SelectionDialog.FirstProgramName = Arg1;
                if (Arg2 != null)
                    _SelectionDialog.SecondProgramName = Arg2;

                // ShowDialog returns a nullable bool. Only an explicit false quits; a null result
                // carries on with the dialog's names.
                if (_SelectionDialog.ShowDialog() == false)
                {
                    string msg = LocalizationManager.GetLocalizedString("MsgQuitApp", false);

                    Environment.Exit(0);

                    return;
                }
                
                Arg1 = _SelectionDialog.FirstProgramName;
                
                Arg2 = _SelectionDialog.SecondProgramName;
            }


            cultureParam = new Parameter { TypeParameters = EnumTypeParameters.Compare, Arguments = new string[2] };

            cultureParam.Arguments[0] = Arg1;

            cultureParam.Arguments[1] = Arg2;

            // Only the first file's extension decides the document type. A file with no extension
            // gives an empty string, matches no branch and yields None.
            string Extension = Path.GetExtension(Arg1);

            // Lower-casing makes the match case-insensitive on the path side. For example, "X.EXT"
            // and "x.ext" select the same branch.
            if (Extension != null && (Extension.ToLower() == TISIS.Program.ProgramFilesManager.PROGRAM_FILE_EXTENSION || Extension.ToLower() == TISIS.Program.ProgramFilesManager.NUMERICAL_CONTROL_FILE_EXTENSION))
                cultureParam.TypeDocument = EnumTypeDocument.Program;
            else if (Extension != null && (Extension.ToLower() == TISIS.Article.ArticleFilesManager.ARTICLE_FILE_EXTENSION || Extension.ToLower() == TISIS.Article.ArticleFilesManager.ENCRYPTED_ARTICLE))
                cultureParam.TypeDocument = EnumTypeDocument.Article;
            else if (Extension != null && (Extension.ToLower() == CAMProjectManager.PROJECT_FILE_EXTENSION))
                cultureParam.TypeDocument = EnumTypeDocument.CAMProgram;
            else if (Extension != null && (Extension.ToLower() == TISIS.MachineBackend.Common.OptimoveFilesManager.OPTIMOVE_FILE_EXTENSION))
                cultureParam.TypeDocument = EnumTypeDocument.Optimove;
            else
                cultureParam.TypeDocument = EnumTypeDocument.None;

            _MainViewModel.ListParameters.Add(cultureParam);

            _MainViewModel.InitParameters();

            _Window = new MainWindow();
            _Window.MainViewModel = _MainViewModel;
            _Window.ShowMinButton = !NoMinWindow;
            _Window.ResizeMode = ResizeMode.CanResize;

            _Window.Show();
        }

        protected override void OnExit(ExitEventArgs _E)
        {
            base.OnExit(_E);

            // _MainViewModel is always assigned in OnStartup.
            _MainViewModel.Dispose();
        }
    }
}
