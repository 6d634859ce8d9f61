using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.ISO.Parser;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
	/// <summary>
	/// Klasa za PTO dokument.
	/// </summary>
	public partial class PTODocument : ProgramDocumentBase
	{
		#region Override methods

		/// <summary>
		/// Metoda koja otvara fajl u dokument.
		/// </summary>
		/// <param name="_FileName">Ime fajla.</param>
		/// <param name="_MachineType">Tip masine za koju je potrebno otvoriti fajl.</param>
		/// <param name="_AddToMRU">Da li treba dodati u MRU folder.</param>
		/// <param name="_NormalizeAfterOpening">Da li treba uraditi normalizaciju koda nakon otvaranja.</param>
		/// <returns>True ako je sve proslo okej, false inace.</returns>
		public override bool Open(string _FileName, EnumMachineType _MachineType, bool _AddToMRU, bool _NormalizeAfterOpening)
		{
			try
			{
				// Ucitavanje fajla.
				PartFile PartFile_LoadedFile = PartFile.LoadFromFile(ProgramDocumentBase.s_mainWindow.CreateLoadConfiguration(), _FileName);
				// Dodela korektora.
				AssignCorrectorSlots(PartFile_LoadedFile);
				// Brisanje svega iz prozora.
				this.FileViews.Clear();

				// Ucitavanje offse-ta.
				foreach (Program program in PartFile_LoadedFile.PartProgram.Programs)
				{
					ProgramViewModel newModel = new ProgramViewModel();
					newModel.LoadFromProgram(program);

					this.FileViews.Add(newModel);
				}

				// Selektovanje novog glavnog programa.
				ProgramViewModel viewModel = this.FileViews.FirstOrDefault(x => x.IsMainProgram == true);
				// If no program is flagged as main, the first program with the main-program prefix
				// is chosen instead; SelectedProgram can still end up null.
				if (viewModel == null)
					viewModel = this.FileViews.FirstOrDefault(x => x.ProgramType == Constants.PrefixMainProgram);

				this.SelectedProgram = viewModel;

				// Unos kanala programa.
				foreach (Program program in PartFile_LoadedFile.PartProgram.Programs)
				{
					// Channels are applied only after every view model exists and the main program
					// is selected.
					ApplyProgramChannels(program);
				}

				// Vracanje alata kod otvaranja ako program ne postoji.
				if (!this.IfProgramDefinedShowRestoreToolDialog(PartFile_LoadedFile, PartFile_LoadedFile.PartProgram.Programs.Count()))
					return false;

				// Unos svih alata koji su definisani.
				if (PartFile_LoadedFile.ToolingSchemaSet != null)
				{
					// Vrsi se iteracija po seme data.
					foreach (ToolCorrector toolCorrector in PartFile_LoadedFile.ToolingSchemaSet.ToolCorrectors)
					{
						// Copied into a local so the lambda below captures this iteration's
						// corrector.
						ToolCorrector newToolCorrector = toolCorrector;

						// Prolazak kroz sve ose i trazenje one koja je referencirana preko assignment-a.
						Axis axis = MachineStructure.Axes.FirstOrDefault((Axis axisInner) =>
						{
							// A corrector applies only to the axis whose assignment equals its
							// area window; correctors with no matching axis are ignored.
							return (axisInner.Assignment == newToolCorrector.AreaWindow);
						});

						// Ako se nasla osa za koju je trazeno zaduzenje.
						if (axis != null)
						{
							// Postavljanje novog alata.
							(this as IProgramDocument).SetTool(axis, (int)toolCorrector.DVal);
						}
					}
				}

				// Normalizacija rednih brojeva kod optimizacije normalizacije.
				if (_NormalizeAfterOpening == true)
				{
					IEnumerator<ProgramChannel> iterator = PartFile_LoadedFile.PartProgram.ProgramChannels.GetEnumerator();
					while (iterator.MoveNext() == true)
					{
						ProgramChannel ch = iterator.Current;
						// A channel whose renumbering throws is skipped, and the remaining
						// channels are still processed.
						try
						{
							// The counter restarts at 100 for every channel, so each channel is
							// numbered from the same starting value.
							int progID = 100;
							ch.NormalizeProgramBlocksID(GetUniqueID(ch, ref progID));
						}
						catch (Exception)
						{
						}
					}
				}

				// Optimizacija normalizacije.
				if (this.FirstProgram.Blocks.Count > 3000)
				{
					// Above 3000 blocks the part file is rebuilt from the first program, which
					// replaces the program set loaded from disk.
					PartFile_LoadedFile.SetPartProgram(this.FirstProgram);
					this.FirstProgram.CreatePartFile(PartFile_LoadedFile);
				}

				// Provera grupa programa.
				if (!PartFile_LoadedFile.PartProgram.Programs.GroupBy(SelectProgramKey).All(GroupHasFixedSize))
				{
					MessageBox.Show(LanguageDictionary.Current.Translate<string>("OpenDocumentProgramGroupsMessage", LanguageID.Base, Constants.TranslationIDDocuments),
						LanguageDictionary.Current.Translate<string>("ApplicationMessageBoxCaption", LanguageID.Base), MessageBoxButton.OK, MessageBoxImage.Warning);

					// On mismatched group sizes the views have already been filled, but FileName
					// and the recent-files list are not updated.
					return false;
				}
			}
			catch (IncompatibleArticlesException incompatibleEx)
			{
				string messageText = LanguageDictionary.Current.Translate<string>("IncompatibleArticlesOpeningExceptionFormat", LanguageID.Base,
						Constants.TranslationIDDocuments,
						incompatibleEx.SetupDataDeserializationError.IncompatibleBlocks.Count(),
						Environment.NewLine,
						incompatibleEx.SetupDataDeserializationError.IncompatibleBlocks.Count() != 1 ? LanguageDictionary.Current.Translate<string>("IncompatibleArticlesOpeningExceptionMultipleBlocks", LanguageID.Base, Constants.TranslationIDDocuments) : LanguageDictionary.Current.Translate<string>("IncompatibleArticlesOpeningExceptionSingleBlock", LanguageID.Base, Constants.TranslationIDDocuments));

				MessageBoxResult dialogResult = MessageBox.Show(messageText, LanguageDictionary.Current.Translate<string>("ApplicationMessageBoxCaption", LanguageID.Base),
						MessageBoxButton.YesNo, MessageBoxImage.Question);

				// Answering Yes reports the open as successful even though the file was not fully
				// loaded; FileName, the recent-files list and IsDocumentChanged are then left
				// unchanged.
				return dialogResult == MessageBoxResult.Yes ? true : false;
			}
			catch (DNCParserException)
			{
				// Parser errors are rethrown to the caller, while any other exception falls
				// through to the generic dialog below.
				throw;
			}
			catch (Exception)
			{
				#region Ispis poruke

				MessageBoxResult dialogResult = MessageBox.Show(LanguageDictionary.Current.Translate<string>("OpenDocumentExceptionMessage", LanguageID.Base, Constants.TranslationIDDocuments),
					LanguageDictionary.Current.Translate<string>("ApplicationMessageBoxCaption", LanguageID.Base), MessageBoxButton.YesNo, MessageBoxImage.Question);

				// As with incompatible data, Yes returns true without running the steps after the
				// try block.
				return dialogResult == MessageBoxResult.Yes ? true : false;

				#endregion
			}

			// FileName is set only after all checks pass, and the machine lookup below depends on
			// it.
			this.FileName = _FileName;

			// Pokusaj upisa u MRU listu.
			if (_AddToMRU == true)
			{
				// Ubacivanje u pocetak liste imena skorijeg fajla.
				MainWindow.MRUManager.Add(_FileName);
			}

			// Izracunavanje expression-a.
			this.GetIfExpressionResult();

			// Postavljanje posle ucitavanja dokumenta obavezno.
			this.IsDocumentChanged = false;

			// Provera checkboxa za SPC.
			this.SectorToSectorCommandHandler(MachineTable.MachineManager.SelectMachine(this.FileName));

			// IsDocumentChanged is cleared after the expression evaluation, so changes made while
			// loading do not mark the document as modified.
			return true;
		}

		#endregion
	}
}
