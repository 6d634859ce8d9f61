/*
 * Saves a PTO file after applying template changes to the part, then puts back the part-variable
 * entries that were there before the save.
 */
using System.Collections.ObjectModel;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Writer;
using Obnotec.TISISDiff.Templates;

namespace Obnotec.TISISDiff.DncFile
{
    public class ExtOptimoveFile : ExtDncFileBase
    {
        public ExtOptimoveFile()
        {
        }

        public override void Save(MainViewModel _MainViewModel = null)
        {
            // The current entries are collected so the list can be restored after writing.
            ObservableCollection<PartVariableValue> currentPartVars = new ObservableCollection<PartVariableValue>();
            foreach (PartVariableValue s in PartFile.PartVariables)
            {
                currentPartVars.Add(s);
            }

            // The template step may alter PartFile before it is written. _MainViewModel is passed
            // through unchanged and is null by default.
            PTOTemplateManager.InstanceOf(_MainViewModel).AnalyseAndSaveChangesFromTemplate(PartFile);
            new PTOWriterBase().WriteToFile(PartFile, FilePath);

            // The file keeps the template-adjusted variables, while the PartFile in memory gets
            // back the entries it had before Save.
            PartFile.PartVariables.Clear();
            foreach (PartVariableValue s in currentPartVars)
            {
                PartFile.PartVariables.Add(s);
            }
        }
    }
}
