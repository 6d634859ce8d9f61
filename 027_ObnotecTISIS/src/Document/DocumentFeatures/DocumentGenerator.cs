/*
 * Generates a control table file for a program document and reports what blocks it. The work is
 * done only when the document's active generator is the PCS tool one. Checks run in order:
 * subprogram editor errors and the unreferenced-tool check come first, then analyzer and
 * post-processor errors. All of them post into the shared generator output collection. When the
 * checks pass, every program is compiled with one shared corrector-information dictionary, the
 * velocity bounds are summed, the output text is built and written to the document's file path.
 * Failures show a dialog and return false.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Synchronization.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.Controls.MessageDialogs;
using Obnotec.TISIS.Controls.ProgramingError;
using Obnotec.TISIS.Database.Data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.Service;
using TISIS.Database;
using TISIS.Generator;
using TISIS.Generator.Data;
using TISIS.Generator.Exception;
using TISIS.Generator.SyntaxAnalysis;
using TISIS.ISOAnalyzer;
using TISIS.Localization;
using TISIS.MachineBackend;
using TISIS.MachineBackend.Wrapper;
using SolroTro.Client;
using SolroTro.ServiceInterface.Base;
using SolroTro.ServiceInterface.Base.Parameters;
using SolroTro.ServiceInterface.Base.Responses;
using SolroTro.ServiceInterface.Client.CreateExt;
using SolroTro.ServiceInterface.Commun;
using SolroTro.ServiceInterface.Commun.Document;
using SolroTro.ServiceInterface.Commun.Document.Generate;
using Obnotec.TISIS.Document.DocumentFeatures;
using ISOTextEditor.Errors;
using ISOTextEditor;
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    using Machine = Obnotec.TISIS.MachineBackend.Data.MachineDataBase.Machine;
    public partial class DocumentGenerator
    {

        #region Attributs

        ProgramDocumentBase _Document;

        /// <summary>
        /// Must be assigned before a table is generated, because the constructor sets only the
        /// document and GenerateSolo calls Compile on this instance.
        /// </summary>
        global::TISIS.Generator.Generator _Generator;

        #endregion

        #region Constructeurs

        public DocumentGenerator(ProgramDocumentBase _Document)
        {
            Document = _Document;
        }

        #endregion

        #region Propriétés

        public ProgramDocumentBase Document
        {
            get { return _Document; }
            set { _Document = value; }
        }

        public global::TISIS.Generator.Generator Generator
        {
            get { return _Generator; }
            set { _Generator = value; }
        }
        #endregion

        #region Méthode

        /// <summary>
        /// Génère les tables de pilotage
        /// </summary>
        public bool GenerateTable(out string _PTOFileName, Machine _MachineDatabase = null)
        {
            // Delegates unchanged to GenerateAllTable, with the same out name and optional
            // machine.
            return GenerateAllTable(out _PTOFileName, _MachineDatabase);
        }

        public bool GenerateAllTable(out string _PTOFileName, Machine _MachineDatabase = null)
        {
            _PTOFileName = "";
            if (Document.GeneratorActif == GeneratorActifEnum.ActifPCSTool)
            {

                // Short-circuit order matters: IsErrorSynch runs only when CheckError passed. On
                // either failure the out name stays empty rather than null, so callers can tell
                // these failures from a failed file write.
                if (!CheckError() || !IsErrorSynch(Document.Programs.ToList()))
                {
                    _PTOFileName = "";
                    return false;
                }

                // Sums of each program's velocity bounds. The short cast wraps silently in the
                // default unchecked context, so 20000 + 20000 yields -25536.
                short lVelocityMin = 0;
                short lVelocityMax = 0;

                //Reset
                GeneratorModel.Instance.Reset();

                // One dictionary instance is passed to every GenerateSolo call and then to
                // GenerateAllOutput. Any entries that Compile records are therefore visible to
                // later programs and to the output step.
                Dictionary<int, Dictionary<int, List<CorrectorInformation>>> lGlobalCorrectorInformation = GeneratorModel.Instance.GetCorrectorInformation();

                foreach (ProgramViewModel lPrgviewmodel in Document.Programs)
                {
                    global::TISIS.Generator.Data.PostProcessorResult lPostProcessorResult = GenerateSolo(lPrgviewmodel, lGlobalCorrectorInformation);

                    // Stored on the view model so that the next run's IsErrorSynch can read this
                    // run's post-processor errors.
                    lPrgviewmodel.PostProcessorResult = lPostProcessorResult;

                    lVelocityMin = (short)(lVelocityMin + lPostProcessorResult.VelocityMinimum);

                    lVelocityMax = (short)(lVelocityMax + lPostProcessorResult.VelocityMaximum);
                }

                // Called after the loop, so every program passed in already carries its fresh
                // PostProcessorResult.
                string lContainer = GenerateAllOutput(Document.Programs.ToList(), lVelocityMin, lVelocityMax, lGlobalCorrectorInformation, _MachineDatabase);

                if (Document.PTOFileName != "")
                {
                    if (Path.HasExtension(Document.PTOFileName))
                    {
                        // Rebuilds the path from its directory and file name. A bare name such as
                        // table.pto has an empty directory and becomes \table.pto, which is rooted
                        // at the current drive.
                        _PTOFileName = Path.GetDirectoryName(Document.PTOFileName) + "\\" + Path.GetFileName(Document.PTOFileName);
                        
                        try
                        {
                            File.WriteAllText(_PTOFileName, lContainer);
                        }
                        catch (Exception _Exception)
                        {
                            MessageBoxResult lResult = DialogMessage.Show(Obnotec.Base.DocumentResources.error_access_denied_file_message + Environment.NewLine + _Exception.Message, "", MessageBoxButton.YesNo, MessageBoxImage.Error);

                            Monitoring.MonitoringService.sendLogError(Monitoring.EventLogger.GetCurrentClassName(), _Exception, (short)ReturnCodeConstant.EVENT_REMOTE_PROCESS_CENTER_ERROR, System.Diagnostics.EventLogEntryType.Error, ErrorEventID.Save_File_Fail);

                            // A null out name marks a write or path failure. An empty name marks a
                            // failed check.
                            _PTOFileName = null;

                            return false;
                        }
                    }
                    else
                    {
                        // A name without an extension gets the same message and null result as an
                        // empty name.
                        DialogMessage.Show(Obnotec.Base.DocumentResources.error_no_file_for_generate_table, "", MessageBoxButton.YesNo, MessageBoxImage.Error);
                        _PTOFileName = null;
                        return false;
                    }
                }
                else
                {
                    DialogMessage.Show(Obnotec.Base.DocumentResources.error_no_file_for_generate_table, "", MessageBoxButton.YesNo, MessageBoxImage.Error);
                    _PTOFileName = null;
                    return false;
                }
            }

            // With any other active generator nothing is checked or written. The method reports
            // success with an empty file name.
            return true;
        }

        private bool CheckError()
        {
            // The collection is shared with IsErrorSynch and the error views. The test below
            // counts every entry in it, not only the ones added here.
            ObservableCollection<ProgramingErrorBase> lOutput = Obnotec.TISIS.ProgramingError.GeneratorOutput.GetCurrent();

            foreach (ProgramViewModel lPrgviewmodel in Document.Programs)
            {
                if (lPrgviewmodel.Programs.Any(i => i.Errors.Any()))
                {
                    foreach (ProgramEditor lPoSubprogEditor in lPrgviewmodel.Programs.Where(i => i.Errors.Any()))
                    {
                        foreach (ErrorBase lError in lPoSubprogEditor.Errors)
                        {
                            // Each editor error becomes one synchronisation error tagged with its
                            // subprogram's part name. Two errors in one subprogram add two
                            // entries.
                            ProgramingErrorBase lProgramingErrorBase = new SynchronisationError();

                            lProgramingErrorBase.ErrorMessage = lError.Message;

                            lProgramingErrorBase.Add(lPoSubprogEditor.Program.PartName);

                            lOutput.Add(lProgramingErrorBase);
                        }
                    }
                }
            }

            // Editor errors block generation outright, and the tool check is not reached.
            if (lOutput.Any())
            {
                return false;
            }
            else
            {
                // The document is cast to PTODocument, so any other document type throws
                // InvalidCastException here.
                List<ProgramingErrorBase> lAllUnReferencedTool = PTOGenerator.CheckTool((PTODocument)Document, null);

                if (lAllUnReferencedTool.Count() > 0)
                {
                    // The skip dialog is offered only when every entry is a ProgramError and every
                    // one is flagged virtual. A single other entry falls through to return false.
                    if (!lAllUnReferencedTool.Any(iProgramError => (iProgramError is ProgramError) == false))
                    {
                        List<ProgramError> lProgramErrorGeneratorOutput = lAllUnReferencedTool.Where(iProgramError => iProgramError is ProgramError).Cast<ProgramError>().Where(iProgramError => iProgramError.IsVirtual == true).ToList();

                        if (lProgramErrorGeneratorOutput.Count() == lAllUnReferencedTool.Count())
                        {
                            //On ignore l'erreur car tous les outils en faute sont des outils virtuels
                            SkipISOErrorDialog lSkipISOErrorDialog = new SkipISOErrorDialog(lProgramErrorGeneratorOutput, Document.ISOAnalyzerResult, Document);

                            bool? lResult = lSkipISOErrorDialog.ShowDialog();

                            // The dialog's answer decides the outcome. A null result makes the
                            // cast throw InvalidOperationException.
                            return (bool)lResult;
                        }
                    }

                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Returns true when the shared output is empty after the analyzer and post-processor
        /// errors are added, and false otherwise.
        /// </summary>
        private bool IsErrorSynch(List<ProgramViewModel> Programs)
        {
            ObservableCollection<ProgramingErrorBase> lOutput = Obnotec.TISIS.ProgramingError.GeneratorOutput.GetCurrent();

            foreach (ProgramViewModel lPrgviewmodel in Programs)
            {
                Program lPrg = lPrgviewmodel.Program;

                if (lPrgviewmodel.ISOAnalyzerResult != null)
                {
                    foreach (ISOAnalyzerException lException in lPrgviewmodel.ISOAnalyzerResult.Errors)
                    {
                        GeneratorError lGeneratorError = new GeneratorError();

                        lGeneratorError.Program = lPrg;

                        // Fills the message placeholders from the exception arguments. For
                        // example, "Tool {0} missing" with argument 5 gives "Tool 5 missing".
                        lGeneratorError.ErrorMessage = string.Format(lException.Message, lException.Arguments);

                        lOutput.Add(lGeneratorError);
                    }
                }

                // This runs before the compile loop, so the result read here comes from the
                // previous generation run. It is null on a first run.
                if (lPrgviewmodel.PostProcessorResult != null)
                {
                    foreach (ISOAnalyzerException lException in lPrgviewmodel.PostProcessorResult.Errors)
                    {
                        GeneratorError lGeneratorError = new GeneratorError();

                        lGeneratorError.Program = lPrg;

                        lGeneratorError.ErrorMessage = string.Format(lException.Message, lException.Arguments);

                        lOutput.Add(lGeneratorError);
                    }
                }
            }
            // Counts everything in the shared collection, including entries added before this
            // call.
            if (lOutput.Count > 0)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Compil program (objet of the ISOTextEditor required)
        /// </summary>
        global::TISIS.Generator.Data.PostProcessorResult GenerateSolo(ProgramViewModel _ProgramViewModel, Dictionary<int, Dictionary<int, List<CorrectorInformation>>> GlobalCorrectorInformations)
        {
            Program lPrg = _ProgramViewModel.Program;

            // The program is compiled with its analyzer result, its subprogram editors, its caller
            // information and the shared corrector dictionary.
            global::TISIS.Generator.Data.PostProcessorResult Result = Generator.Compile(lPrg, _ProgramViewModel.ISOAnalyzerResult, _ProgramViewModel.Programs, _ProgramViewModel.CallerInformations, GlobalCorrectorInformations);

            // A null result skips error reporting and is returned unchanged.
            if (Result != null)
            {
                if (Result.Errors.Count() > 0)
                {
                    foreach (ISOAnalyzerException lException in Result.Errors)
                    {
                        // Only a GeneratorException carries a file name; any other kind is not
                        // attached to an editor here.
                        GeneratorException lGeneratorException = lException as GeneratorException;

                        if (lGeneratorException == null)
                        {
                            continue;
                        }

                        // The error is attached to the subprogram whose file name matches; if none
                        // matches, it is still reported, with no editor to redraw.
                        MainWindow.AddError(_ProgramViewModel.Programs.FirstOrDefault(x => x.Program.PartFileName == lGeneratorException.FileName)?.Editor.Plot, lGeneratorException);
                    }
                }
            }

            // Returned with its errors still attached. GenerateAllTable stores it on the view
            // model and sums its velocity bounds.
            return Result;
        }


        #endregion

    }
}
