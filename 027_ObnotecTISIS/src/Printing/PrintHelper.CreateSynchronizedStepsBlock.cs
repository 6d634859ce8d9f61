/*
 * Builds a printable section that lays out each channel's operation sheets side by side, grouped
 * by operation number. A header grid gets one labelled column for each program editor. Then every
 * synchronized step of every editor is walked, and each of its operations is rendered through
 * BuildOperationSheet into a grid shared by all operations with the same number. A single flag,
 * which start-timer and stop-timer machine actions can switch when consistency checking and
 * inconsistency display are both on, decides whether operations are laid out. The grids are
 * appended in ascending operation-number order once all editors are done.
 */
using ISOTextEditor;
using ISOTextEditor.Analyzer;
using ISOTextEditor.Data;
using ISOTextEditor.ToolPath;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Singletons;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.TISIS.CAM;
using Obnotec.TISIS.Common.Configurations;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.ObnotecException;
using Obnotec.TISIS.ObnotecException.Data;

namespace Obnotec.TISIS.Printing {
  public static partial class PrintHelper {

    private static Block CreateSynchronizedStepsBlock(IEnumerable<ProgramEditor> programEditors, ProgramDocumentBase document, PrintConfiguration configuration) {
      Section section = new Section();
      section.BreakPageBefore = (ResourceReader.ReadInt32(15796) != 0);
      // The title depends on DisplayIfInconsistent: either a translated heading or the machine
      // name of the first editor's channel. First throws on an empty programEditors, and this is
      // the only place the parameter is read.
      if (configuration.DisplayIfInconsistent) {
        section.Blocks.Add(new BlockUIContainer(CreateSectionHeader(LocalizationManager.Translate(StringResources.ReadInternedString(40082), ResourceReader.ReadInt32(15800) != 0))));
      } else {
        section.Blocks.Add(new BlockUIContainer(CreateLabeledPanel(programEditors.First<ProgramEditor>().Channel.Machine.Name)));
      }
      Regex regex = null;
      // Only the first block-separator parameter flagged as a unit parameter is used. Its value is
      // compiled as a pattern and handed to every BuildOperationSheet call; without such a
      // parameter, null is passed.
      MachineParameter machineParameter = document.CNCCodingDocument.BlockSeparatorParameters.FirstOrDefault<MachineParameter>(parameter => parameter.IsUnitParameter);
      if (machineParameter != null) {
        regex = new Regex(machineParameter.ParamValue);
      }
      // The flag gates whether operations are placed in grids. It starts from one resource value.
      // If any analyzer result contains a start-timer action, it is replaced by another resource
      // value so the walk can begin in a different state.
      bool flag = ResourceReader.ReadInt32(15804) != 0;
      if (configuration.CheckForConsistency && configuration.DisplayIfInconsistent && document.MultiChannelEditor.AnalyzerResults.SelectMany(entry => entry.Value).SelectMany(result => result.SynchroSteps).SelectMany(step => step.MachineActions).Any<MachineAction>(action => action.IsStartTimer)) {
        flag = (ResourceReader.ReadInt32(15808) != 0);
      }
      Grid grid = new Grid();
      grid.Background = new SolidColorBrush(Color.FromArgb((byte)ResourceReader.ReadInt32(15812), (byte)ResourceReader.ReadInt32(15816), (byte)ResourceReader.ReadInt32(15820), (byte)ResourceReader.ReadInt32(15824)));
      Dictionary<int, Grid> dictionary;
      // Each label's column is the channel number minus a resource offset, so channel numbers must
      // map onto the column indices created by this loop.
      foreach (ProgramEditor current in document.MultiChannelEditor.ProgramEditors) {
        grid.ColumnDefinitions.Add(new ColumnDefinition {
          Width = new GridLength(ResourceReader.ReadDouble(15828), (GridUnitType)ResourceReader.ReadInt32(15836))
        });
        TextBlock textBlock = new TextBlock(new Run(StringResources.ReadInternedString(2830) + LocalizationManager.Translate(StringResources.ReadInternedString(40794), ResourceReader.ReadInt32(15840) != 0) + (object)current.Channel.Number));
        textBlock.SetValue(Grid.RowProperty, ResourceReader.ReadInt32(15844));
        textBlock.SetValue(Grid.ColumnProperty, current.Channel.Number - ResourceReader.ReadInt32(15848));
        textBlock.Margin = new Thickness(ResourceReader.ReadDouble(15852), ResourceReader.ReadDouble(15860), ResourceReader.ReadDouble(15868), ResourceReader.ReadDouble(15876));
        textBlock.FontWeight = FontWeights.Bold;
        textBlock.TextAlignment = (TextAlignment)ResourceReader.ReadInt32(15884);
        grid.Children.Add(textBlock);
      }
      section.Blocks.Add(new BlockUIContainer(grid));
      // Keying by operation number puts the same number from different channels into one grid,
      // with one column per channel.
      dictionary = new Dictionary<int, Grid>();
      foreach (ProgramEditor current2 in document.MultiChannelEditor.ProgramEditors) {
        foreach (ProgramEditor.SynchronizedStep current3 in current2.SynchronizedSteps) {
          foreach (DNCLib.Part.Data.Operation current4 in current3.Operations) {
            // The flag is read per operation but changed only after a step's operations are done.
            // It is never reset, so a timer action carries over into later steps and into the next
            // editor.
            if (flag) {
              Grid grid2;
              // The grid is created on first sight of a number and gets a column for every editor,
              // whether or not that editor has the number.
              if (!dictionary.ContainsKey(current4.Number)) {
                grid2 = new Grid();
                foreach (ProgramEditor programEditor in document.MultiChannelEditor.ProgramEditors) {
                  grid2.ColumnDefinitions.Add(new ColumnDefinition {
                    Width = new GridLength(ResourceReader.ReadDouble(15888), (GridUnitType)ResourceReader.ReadInt32(15896))
                  });
                }
                dictionary.Add(current4.Number, grid2);
              } else {
                grid2 = dictionary[current4.Number];
              }
              Border element = null;
              // Skipped operations, and operations with empty text unless PrintEmptyOperations is
              // set, get no sheet and leave element null.
              if (!current4.IsSkipped) {
                if (configuration.PrintEmptyOperations || !string.IsNullOrEmpty(current4.Text)) {
                  element = BuildOperationSheet(document, current2, current4, configuration, regex);
                }
              }
              // The first operation of each step is wrapped in a black border even when it has no
              // sheet, so an empty bordered box still marks the start of the step.
              if (current4 == current3.Operations.First<DNCLib.Part.Data.Operation>()) {
                Border border = new Border();
                border.BorderBrush = Brushes.Black;
                border.BorderThickness = new Thickness(ResourceReader.ReadDouble(15900), ResourceReader.ReadDouble(15908), ResourceReader.ReadDouble(15916), ResourceReader.ReadDouble(15924));
                border.Child = element;
                border.Margin = new Thickness(ResourceReader.ReadDouble(15932), ResourceReader.ReadDouble(15940), ResourceReader.ReadDouble(15948), ResourceReader.ReadDouble(15956));
                if (element != null) {
                  element.Margin = new Thickness(ResourceReader.ReadDouble(15964), ResourceReader.ReadDouble(15972), ResourceReader.ReadDouble(15980), ResourceReader.ReadDouble(15988));
                }
                element = border;
              }
              else {
                if (element != null) {
                  element.Margin = new Thickness(ResourceReader.ReadDouble(15996));
                }
              }
              // The row is one fixed resource value, so only the column separates channels inside
              // a grid.
              if (element != null) {
                element.SetValue(Grid.RowProperty, ResourceReader.ReadInt32(16004));
                element.SetValue(Grid.ColumnProperty, current2.Channel.Number - ResourceReader.ReadInt32(16008));
                element.VerticalAlignment = (VerticalAlignment)ResourceReader.ReadInt32(16012);
                grid2.Children.Add(element);
              }
            }
          }
          // Start is checked before stop, so a step holding both actions leaves the flag at the
          // stop value.
          if (configuration.CheckForConsistency) {
            if (configuration.DisplayIfInconsistent && current3.SynchroStep.MachineActions.Any<MachineAction>(action => action.IsStartTimer)) {
              flag = (ResourceReader.ReadInt32(16016) != 0);
            }
          }
          if (configuration.CheckForConsistency) {
            if (configuration.DisplayIfInconsistent && current3.SynchroStep.MachineActions.Any<MachineAction>(action => action.IsStopTimer)) {
              flag = (ResourceReader.ReadInt32(16020) != 0);
            }
          }
        }
      }
      // Grids are appended by ascending key regardless of the order they were found: operations
      // met as 30, 10, 20 print as 10, 20, 30.
      foreach (KeyValuePair<int, Grid> current5 in dictionary.OrderBy<KeyValuePair<int, Grid>, int>(entry => entry.Key)) {
        section.Blocks.Add(new BlockUIContainer(current5.Value));
      }
      return section;
    }
  }

}
