/*
 * Loads template program text into a part's channels and adds missing succession links from a
 * template, doing each set of changes inside one command transaction while the document is flagged
 * as loading. RetrieveProgramFromTemplate fetches the template program by machine type and program
 * id, pairs channels by name, converts the text with PTOProgramTranslator.TranslateToEditor, and
 * writes the result to the editor and to the channel. RestoreSuccession keys both link lists by a
 * composite string and adds only the template links the document lacks. Before adding such a link,
 * it adds any program the link references that the document lacks, filling that program's editors
 * through InitializeProgramEditors. The code language is Part.Language when non-zero, otherwise
 * the localizer's code language.
 */
using ISOTextEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.Data.Succession;
using ProgramSuccessionLink = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLink;
using ProgramSuccessionLinks = Obnotec.DNCLib.Part.Data.Succession.ProgramSuccessionLinks;
using Obnotec.TISIS.Document.DocumentFeatures;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;
using Obnotec.TISIS.Monitoring.MachineDefinition;
using Obnotec.TISIS.MachineBackend.Common.Feature.Backend;

namespace Obnotec.TISIS.Document
{
	public partial class PTODocument : Obnotec.TISIS.Document.ProgramDocumentBase
	{
		public void RetrieveProgramFromTemplate(Obnotec.DNCLib.Part.Data.Program _Program)
		{
			// The loading flag and the transaction are opened here and closed in reverse order at
			// the end, so every channel change below is grouped into one transaction.
			SetIsLoading(true);
			CommandManager.BeginTransaction();
			PTOTemplateManager templateManager = PTOTemplateManager.GetInstance(FeaturesManager);
			Obnotec.DNCLib.Part.Data.Program templateProgram = templateManager.RetrieveProgram(Part.MachineType, _Program.Id);
			Obnotec.TISIS.Localization.Data.Language language = Obnotec.TISIS.Localization.Localizer.GetCodeLanguage();
			// A Part.Language of 0 falls back to the localizer language; otherwise the number is
			// parsed as the enum, e.g. 3 becomes the text "3" and then the Language value 3.
			if (Part.Language != 0L)
			{
				language = (Obnotec.TISIS.Localization.Data.Language)Enum.Parse(typeof(Obnotec.TISIS.Localization.Data.Language), ((long)Part.Language).ToString());
			}
			foreach (Obnotec.DNCLib.Part.Data.ProgramChannel _ProgramChannel in _Program.ProgramChannels)
			{
				// Channels are paired by name, so a part channel with no same-named template
				// channel is left unchanged.
				Obnotec.DNCLib.Part.Data.ProgramChannel templateChannel = templateProgram.ProgramChannels.FirstOrDefault(channel => channel.Name == _ProgramChannel.Name);
				// The view model is matched by reference to _Program and does not depend on the
				// channel, so the same result is found on every pass.
				Obnotec.TISIS.Document.ViewModel.ProgramViewModel viewModel = ProgramVM.FirstOrDefault(programViewModel => programViewModel.Program == _Program);
				if (viewModel != null && templateChannel != null)
				{
					ISOTextEditor.ProgramEditor programEditor = viewModel.Editors.FirstOrDefault(edit => edit.Channel?.Name == _ProgramChannel.Name);
					ICSharpCode.AvalonEdit.TextEditor textEditor = ((programEditor != null) ? programEditor.Editor : null);
					// Every "<S1180>" occurrence is removed from the template text before
					// conversion.
					string programText = templateChannel.GetCycleProgram().Replace("<S1180>", "");
					bool isCommentStringClosed = Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.CommentString);
					bool isBlockNumberClosed = Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.BlockNumbers);
					string programText2 = PTOProgramTranslator.TranslateToEditor(programText, language, isCommentStringClosed, isBlockNumberClosed);
					// The editor is only filled when one exists for this channel, but the channel
					// data below is updated either way.
					if (textEditor != null)
					{
						isocodehelp.TextEditorAddString(textEditor, programText2);
					}
					// The current and template cycle programs receive the same converted text.
					_ProgramChannel.SetCycleProgram(programText2);
					_ProgramChannel.SetTemplateCycleProgram(programText2);
				}
			}
			// Refresh runs once after all channels have been written, still inside the
			// transaction.
			_Program.Refresh(true);
			CommandManager.EndTransaction();
			SetIsLoading(false);
		}

		public void RestoreSuccession()
		{
			PTOTemplateManager templateManager = PTOTemplateManager.GetInstance(FeaturesManager);
			ProgramSuccessionLinks programSuccessionLinks = templateManager.RetrieveProgramSuccessionLinks(this);
			Dictionary<string, ProgramSuccessionLink> existingLinks = new Dictionary<string, ProgramSuccessionLink>();
			Dictionary<string, ProgramSuccessionLink> templateLinks = new Dictionary<string, ProgramSuccessionLink>();
			Obnotec.TISIS.Localization.Data.Language codeLanguage = Obnotec.TISIS.Localization.Localizer.GetCodeLanguage();
			if (Part.Language != 0L)
			{
				codeLanguage = (Obnotec.TISIS.Localization.Data.Language)Enum.Parse(typeof(Obnotec.TISIS.Localization.Data.Language), ((long)Part.Language).ToString());
			}
			foreach (ProgramSuccessionLink link in Et.Links)
			{
				// The key is built from Id, SubId, LinkType and Position joined as text with a
				// "|" separator between them, so links that differ in any part get different
				// keys. Duplicate keys in either list make Add throw before the transaction
				// starts.
				existingLinks.Add(link.Id.ToString() + "|" + link.SubId.ToString() + "|" + link.LinkType.ToString() + "|" + link.Position.ToString(), link);
			}
			foreach (ProgramSuccessionLink link in programSuccessionLinks.Links)
			{
				templateLinks.Add(link.Id.ToString() + "|" + link.SubId.ToString() + "|" + link.LinkType.ToString() + "|" + link.Position.ToString(), link);
			}
			SetIsLoading(true);
			CommandManager.BeginTransaction();
			// A template link is skipped when its key already exists, e.g. a template key
			// "5|7|A|0" that matches an existing link adds nothing.
			foreach (KeyValuePair<string, ProgramSuccessionLink> _programLink in templateLinks)
			{
				if (existingLinks.ContainsKey(_programLink.Key))
				{
					continue;
				}
				int id = templateLinks[_programLink.Key].Id;
				int subId = templateLinks[_programLink.Key].SubId;
				// Both ends of the link must exist as programs; a missing one is taken from the
				// template, renamed through the translator and registered with an
				// AddProgramCommand.
				if (Programs.FirstOrDefault(_program => _program.Id == id) == null)
				{
					Obnotec.DNCLib.Part.Data.Program program = (Obnotec.DNCLib.Part.Data.Program)templateManager.GetTemplateProgram(Part.MachineType, id).Clone();
					program.Name = PTOProgramTranslator.TranslateToEditor(program.Name, codeLanguage, Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.CommentString), Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.BlockNumbers));
					Programs.Add(program);
					// The editors of the new program are filled before its command is recorded and
					// before it is given the command manager.
					InitializeProgramEditors(program);
					CommandManager.Add(new AddProgramCommand(this, null, program));
					program.SetCommandManager(CommandManager);
				}
				// When subId equals id, this lookup finds the program added just above, so no
				// duplicate is created.
				if (Programs.FirstOrDefault(_program => _program.Id == subId) == null)
				{
					Obnotec.DNCLib.Part.Data.Program program2 = (Obnotec.DNCLib.Part.Data.Program)templateManager.GetTemplateProgram(Part.MachineType, subId).Clone();
					program2.Name = PTOProgramTranslator.TranslateToEditor(program2.Name, codeLanguage, Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.CommentString), Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.BlockNumbers));
					Programs.Add(program2);
					InitializeProgramEditors(program2);
					CommandManager.Add(new AddProgramCommand(this, null, program2));
					program2.SetCommandManager(CommandManager);
				}
				// Recording the key keeps existingLinks in step with the links actually added.
				existingLinks.Add(_programLink.Key, _programLink.Value);
				// A clone of the template link is put into Et.Links and recorded with an
				// AddSuccessionLinkCommand.
				ProgramSuccessionLink item = (ProgramSuccessionLink)_programLink.Value.Clone();
				Et.Links.Add(item);
				CommandManager.Add(new AddSuccessionLinkCommand(this, null, item));
			}
			CommandManager.EndTransaction();
			SetIsLoading(false);
		}

		/// <summary>
		/// Fills each channel editor of _program with its own cycle text after the same
		/// "&lt;S1180&gt;" removal and translator call used elsewhere. Unlike
		/// RetrieveProgramFromTemplate, it does not write the converted text back to the channel.
		/// ProgramVM must already hold a view model for _program, because the result of the lookup
		/// is used without a null check. Channels whose editor is not found are skipped.
		/// </summary>
		private void InitializeProgramEditors(Obnotec.DNCLib.Part.Data.Program _program)
		{
			Obnotec.TISIS.Localization.Data.Language codeLanguage = Obnotec.TISIS.Localization.Localizer.GetCodeLanguage();
			if (Part.Language != 0L)
			{
				codeLanguage = (Obnotec.TISIS.Localization.Data.Language)Enum.Parse(typeof(Obnotec.TISIS.Localization.Data.Language), ((long)Part.Language).ToString());
			}
			foreach (Obnotec.DNCLib.Part.Data.ProgramChannel channel in _program.ProgramChannels)
			{
				ISOTextEditor.ProgramEditor programEditor = ProgramVM.FirstOrDefault(programViewModel => programViewModel.Program == _program).Editors.FirstOrDefault(edit => edit.Channel?.Name == channel.Name);
				if (programEditor != null)
				{
					string programText = PTOProgramTranslator.TranslateToEditor(channel.GetCycleProgram().Replace("<S1180>", ""), codeLanguage, Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.CommentString), Obnotec.Monitoring.MachineDefinition.MachineDefinition.Features.IsActiveFeature(MachineDefinitionFeatureGroup.BlockNumbers));
					isocodehelp.TextEditorAddString(programEditor.Editor, programText);
				}
			}
		}
	}
}
