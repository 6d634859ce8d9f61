/*
 * Exposes the chosen machine and the machines offered for choosing. Machines builds a deferred
 * query over the database's machine container. The query keeps one machine per subtype, leaves out
 * subtypes None and ISOSTANDARD, and sorts by the converter's display text in the current UI
 * culture.
 */
using System.Collections.Generic;
using System.Linq;
using ArticleEditor;
using Obnotec.DNCLib;
using Obnotec.TISIS.Authorization.Utils;
using Obnotec.TISIS.Common.Converters;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Localization;

namespace ArticleEditor.ViewModels
{
    public class MachineSelectionViewModel : ViewModelBase
    {
        #region Attributes

        private MachineBase machine;
        /// <summary>
        /// Used only to produce the sort key in Machines.
        /// </summary>
        private MachineTypeToMachineNameConverter machineConverter;

        #endregion

        public MachineSelectionViewModel(MachineBase _SelectedMachine)
            : base()
        {
            SelectedMachine = _SelectedMachine;
            machineConverter = new MachineTypeToMachineNameConverter();
        }

        #region ICloneable methods

        /// <summary>
        /// The copy shares the same SelectedMachine reference rather than duplicating the machine.
        /// </summary>
        public override object Clone()
        {
            return new MachineSelectionViewModel(this.SelectedMachine);
        }

        #endregion

        public MachineBase SelectedMachine
        {
            get { return machine; }
            set
            {
                machine = value;
                PerformPropertyChangeWithoutCommand(A.ce35e6a4b5bcf76a4b820524837158b3c.c206a2f177652b83c49486a7cc10e8f46(5812));
            }
        }

        public IEnumerable<IMachine> Machines
        {
            get
            {
                // Grouping by subtype and taking the first of each group leaves one machine per
                // subtype. The query is deferred, so it reads the container again each time the
                // result is enumerated.
                IEnumerable<IMachine> result =
                    from machine in DatabaseManager.MachineContainer.Machines.Where(e => e.MachineSubtype != EnumMachineSubtype.None && e.MachineSubtype != EnumMachineSubtype.ISOSTANDARD)
                    group machine by machine.MachineSubtype into machines
                    select machines.First() into machines
                    orderby machineConverter.Convert(machines, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture)
                    select machines;

                // Only the SoftwareEngineer role keeps the unfiltered query. Every other role gets
                // the same query limited to machines with IsExistingMachine set.
                if (ArticleEditor.Properties.Settings.Default.Role != ArticleEditor.Authorization.EnumRoles.SoftwareEngineer)
                {
                    result =
                        from machine in DatabaseManager.MachineContainer.Machines.Where(e => e.IsExistingMachine && e.MachineSubtype != EnumMachineSubtype.None && e.MachineSubtype != EnumMachineSubtype.ISOSTANDARD)
                        group machine by machine.MachineSubtype into machines
                        select machines.First() into machines
                        orderby machineConverter.Convert(machines, typeof(string), null, System.Globalization.CultureInfo.CurrentUICulture)
                        select machines;
                }

                return result;
            }
        }
    }
}
