/*
 * Imports a TTFTX file for a user with import permission: it parses the file, matches it to a
 * known program document or lets the user create one in a dialog, then loads the file into a PTO
 * document and shows its view. Raw ISO files open in an editor document, and an existing view for
 * the same file is reused. Program documents get their add-on rights granted or withdrawn
 * according to the current user's permission for the document type. License information is
 * refreshed on a background task.
 */
using MahApps.Metro.Controls;
using System;
using System.ComponentModel;
using System.Linq;
using System.Management;
using System.Text;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Xml;
using Obnotec.DNCLib;
using Obnotec.DNCLib.TTFTX.Data;
using Obnotec.DNCLib.TTFTX.Exception;
using Obnotec.TISIS.Controls;
using Obnotec.TISIS.Controls.NewPartAssistant;
using Obnotec.TISIS.Controls.StopTasksWindow;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.MultiMachine;
using Obnotec.TISIS.Properties;
using Obnotec.TISIS.Right;
using Obnotec.TISIS.Services;
using Obnotec.TISIS.TTFTX;
using Obnotec.TISIS.Views.AlarmView;
using Obnotec.TISIS.Views.BackendView;
using Obnotec.TISIS.Views.BackendView.BackendStartUpMinitor;
using Obnotec.TISIS.Views.DevelopmentView;
using Obnotec.TISIS.Views.DocumentView;
using Obnotec.TISIS.Views.DocumentView.FocasIO;
using Obnotec.TISIS.Views.DocumentView.ISOAnalyzer;
using Obnotec.TISIS.Views.DocumentView.ManualTest;
using Obnotec.TISIS.Views.DocumentView.MTConnectAgent;
using Obnotec.TISIS.Views.DocumentView.PCUTester;
using Obnotec.TISIS.Views.DocumentView.PicomTester;
using Obnotec.TISIS.Views.DocumentView.RawISOEditor;
using Obnotec.TISIS.Views.DocumentView.RawISOEditor.Agilent;
using Obnotec.TISIS.Views.DocumentView.RawISOEditor.Charting;
using Obnotec.TISIS.Views.DocumentView.SubSoftwareLauncher;
using Obnotec.TISIS.Views.IOView;
using Obnotec.TISIS.Views.IOView.Wrapper;
using Obnotec.TISIS.Views.PTOView;
using Obnotec.TISIS.Views.TTFTXImportView;
using Obnotec.TISIS.Views.ModbusTcpView;

namespace Obnotec.TISIS
{
    public partial class MainViewModel : INotifyPropertyChanged, IDisposable, IMachineManager, IThreadingManager
    {
        public virtual void OpenTTFTX(string _Filename)
        {
            #region Rechte prüfen

            // The permission check comes before any file access, so a denied user gets only a
            // localized warning and the file is never read.
            if (CurrentSession.CurrentUser.MayI(EnumApplicationOption.TTFTXImport) == false)
            {
                MessageBox.Show(
                   Localization.TISIS_Localization.GetString(7329),
                   "TISIS",
                   MessageBoxButton.OK,
                   MessageBoxImage.Warning);
                return;
            }
            #endregion

            TTFTXFile Data;

            #region Datei TTFTXFile laden

            // Any exception thrown while parsing ends the import after one error box; the handler
            // picks the message text by exception type.
            try
            {
                Data = TTFTXFile.OpenFile(_Filename);
            }
            catch (Exception e)
            {
                if (e is TTFTXParsingException)
                {
                    // The parsing exception's message is used as a localization key, not shown as
                    // raw text.
                    Win32.MessageBox(
                        (e as TTFTXParsingException).Message.TISISGetString(true),
                        "id_TTFTX_Import_ERROR_LOADING_Title".TISISGetString(true),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }
                else if (e is XmlException)
                {
                    XmlException ex = e as XmlException;

                    // For XML errors the load-error text is formatted with the line and column the
                    // parser reported.
                    Win32.MessageBox(
                            string.Format(
                                "id_TTFTX_Import_ERROR_LOADING_File".TISISGetString(true),
                                ex.LineNumber,
                                ex.LinePosition),
                            "id_TTFTX_Import_ERROR_LOADING_Title".TISISGetString(true),
                            MessageBoxButton.OK,
                            MessageBoxImage.Error);
                }
                else
                {
                    // Other exceptions use the same load-error text but without any position
                    // arguments.
                    Win32.MessageBox(
                        "id_TTFTX_Import_ERROR_LOADING_File".TISISGetString(true),
                        "id_TTFTX_Import_ERROR_LOADING_Title".TISISGetString(true),
                        MessageBoxButton.OK,
                        MessageBoxImage.Error);
                }

                return;
            }
            #endregion

            // A null result means the parsed data matches no existing program document, so the
            // user is offered the new-part dialog.
            var x = FindDocument(Data);
            if (x == null)
            {
                var dlg = new NewPartWindow(this, Data);

                // The main window owns the dialog, so it stays modal to it. Only an explicit true
                // result takes the created document; cancelling or closing leaves x null and
                // nothing is opened.
                dlg.Owner = Application.Current.MainWindow;
                var ret = dlg.ShowDialog();
                if (ret == true) x = dlg.ProgramDocument;
            }
            if (x != null)
            {
                // The machine is matched by reference. The as cast yields null for a
                // non-MachineBase entry, and the MultiSpindle check below guards against that
                // null.
                var machine = this.Machines.FirstOrDefault((machine_base) => machine_base == x.Machine) as MachineBase;
                var dt = this.OpenOrCreateProgramDocument(machine, x, true, true);
                // Only PTO documents receive the TTFTX content; any other opened document is left
                // as it is.
                if ((dt != null) && (dt is PTODocument))
                {
                    var doc = dt as PTODocument;
                    (dt as PTODocument).PartNumber = System.IO.Path.GetFileNameWithoutExtension(_Filename).ReplaceSpecialChars("_");
                    // The load runs between BeginUpdate and EndUpdate on the PTO data, so its
                    // changes are applied as one update.
                    doc.PTO.Data.BeginUpdate();
                    doc.Load(_Filename, true, false);
                    doc.PTO.Data.EndUpdate();

                    var ptoview = doc.CreateView();
                    ptoview.IsReadOnly = false;
                    ptoview.MainViewModel = this;
                    this.ViewHost.Add(ptoview);

                    // Multi-spindle machines start on the part-variable view and all others on the
                    // part-info view. First throws if the view has no such subview.
                    if ((machine != null) && (machine.MachineType == Obnotec.DNCLib.EnumMachineType.MultiSpindle))
                        this.ActiveView = ptoview.Views.First((v) => v is PartVariableView);
                    else
                        this.ActiveView = ptoview.Views.First((v) => v is PartInfoView);
                    // The menu is rebuilt so that the newly added view is listed.
                    this.GenerateDocumentsAndViewsMenu();
                }
            }
        }

		/// <summary>
		/// Returns null when a view already shows this file, and that view is activated. Otherwise
		/// it returns the new document even if Load failed; a failed document is neither added to
		/// the host nor shown.
		/// </summary>
		protected DocumentBase OpenRawEditor(string _FileName, bool _AddToMRU)
		{
			#region Suchen, ob Programm schon geöffnet

			foreach (RawISOEditorDocumentView vw in this.ViewHost.OfType<RawISOEditorDocumentView>())
			{
				// Uses exact string equality, so the same file named with different case or path
				// form counts as not yet open.
				if (vw.Document.FileName == _FileName)
				{
					this.ActiveView = vw;
					return null;
				}
			}
			#endregion

			RawISOEditorDocument doc = new RawISOEditorDocument() { Parent = this };

			// Raw files are always loaded as the Turning machine type.
			if (doc.Load(_FileName, Obnotec.DNCLib.EnumMachineType.Turning, _AddToMRU))
			{
				this.DocumentHost.Add(doc);

				RawISOEditorDocumentView vw = doc.CreateView();
				vw.IsReadOnly = false;
				vw.MainViewModel = this;
				this.ViewHost.Add(vw);
				this.ActiveView = vw;
			}

			return doc;
		}

		protected void SetDocumentLicense(ProgramDocumentBase _Document)
		{
			// A user allowed this document type gets every listed add-on right plus AddOnsBought.
			if(CurrentSession.CurrentUser.MayI(_Document.Type) == true)
			{
				_Document.AddOnsBought = true;
				_Document.SetRight(EnumApplicationOption.ShowDocDXFExport, true);
				_Document.SetRight(EnumApplicationOption.ShowDocLSE, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnDivide, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnPivot, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnRdoCompacting, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnRootFind, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnRotate, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnSimulationsMotionF19N, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnSimulationsMotionF21N, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnThreadSingleChannel, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnThreadMultiChannelWithMillS, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnThreadMultiChannelWithoutMillS, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnToolOffsetGenerator, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnRigidPecking, true);
				_Document.SetRight(EnumApplicationOption.ShowDocAddOnChuckChange, true);
			}
			else 
			{
				// Only the flag is cleared here; rights set earlier on this document stay
				// unchanged.
				_Document.AddOnsBought = false;
			}	
		}

        /// <summary>
        /// Updates the Mastercam licenses information.
        /// </summary>
        public async void UpdateMastercamLicensesInfo()
        {
            // The refresh runs on a thread-pool thread. Because the method is async void, callers
            // return at this await and cannot wait for it to finish.
            await Task.Run(RefreshMastercamLicensesInfo);
        }
    }
}
